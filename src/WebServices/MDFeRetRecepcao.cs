// Clientes SOAP de retorno da recepção de lote de MDF-e (MDFeRetRecepcao): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Sends one XML node to the MDFeRetRecepcao SOAP service through mdfeRetRecepcao and hands
    /// back the reply node. The generic base carries everything the call needs. The subclasses in
    /// the two namespaces below only choose the address, and each pairs with its own header type so
    /// the header element is named mdfeCabecMsg.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/mdfe/wsdl/MDFeRetRecepcao")]
    public abstract class MDFeRetRecepcao<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        public TCabec sceCabecMsgValue { get; set; }

        [SoapHeader("sceCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("mdfeRetRecepcaoResult")]
        public XmlNode mdfeRetRecepcao(XmlNode mdfeDadosMsg)
        {
            // Index 0 is the return value in Invoke's result array. The reply element it comes
            // from is mdfeRetRecepcaoResult, as declared on the method.
            return (XmlNode)Invoke("mdfeRetRecepcao", new object[] { mdfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsMDFeRetRecepcaoHom
{
    public class MDFeRetRecepcao : MDFeRetRecepcao<mdfeCabecMsg>
    {
        public MDFeRetRecepcao() { Url = "https://mdfe-hml.sefaz.rs.gov.br/ws/MDFeRetRecepcao/MDFeRetRecepcao.asmx"; }
    }

    public class mdfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsMDFeRetRecepcaoProd
{
    public class MDFeRetRecepcao : MDFeRetRecepcao<mdfeCabecMsg>
    {
        public MDFeRetRecepcao() { Url = "https://mdfe.sefaz.rs.gov.br/ws/MDFeRetRecepcao/MDFeRetRecepcao.asmx"; }
    }

    public class mdfeCabecMsg : CabecalhoSoap { }
}
