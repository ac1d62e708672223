// Clientes SOAP de recepção de lote de MDF-e (MDFeRecepcao): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Sends one XML node to the MDFeRecepcao SOAP service through mdfeRecepcaoLote and returns the
    /// node found in the reply. The generic base holds the header property and the operation. The
    /// Hom and Prod namespaces each add a subclass that only fixes Url, plus their own mdfeCabecMsg
    /// header type.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/mdfe/wsdl/MDFeRecepcao")]
    public abstract class MDFeRecepcao<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        public TCabec sceCabecMsgValue { get; set; }

        [SoapHeader("sceCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("mdfeRecepcaoLoteResult")]
        public XmlNode mdfeRecepcaoLote(XmlNode mdfeDadosMsg)
        {
            // The node travels as the bare body element mdfeDadosMsg. The reply is unwrapped from
            // mdfeRecepcaoLoteResult, which is the first entry of Invoke's result array.
            return (XmlNode)Invoke("mdfeRecepcaoLote", new object[] { mdfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsMDFeRecepcaoHom
{
    public class MDFeRecepcao : MDFeRecepcao<mdfeCabecMsg>
    {
        public MDFeRecepcao() { Url = "https://mdfe-hml.sefaz.rs.gov.br/ws/MDFerecepcao/MDFeRecepcao.asmx"; }
    }

    public class mdfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsMDFeRecepcaoProd
{
    public class MDFeRecepcao : MDFeRecepcao<mdfeCabecMsg>
    {
        public MDFeRecepcao() { Url = "https://mdfe.sefaz.rs.gov.br/ws/MDFerecepcao/MDFeRecepcao.asmx"; }
    }

    public class mdfeCabecMsg : CabecalhoSoap { }
}
