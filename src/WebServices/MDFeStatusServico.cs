// Clientes SOAP de status do serviço do MDF-e (MDFeStatusServico): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Sends one XML node to the MDFeStatusServico SOAP service through mdfeStatusServicoMDF and
    /// returns the reply node. The abstract generic class supplies the header property and the
    /// operation. The Hom and Prod subclasses only set Url in their constructors, and each
    /// namespace declares its own empty mdfeCabecMsg.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/mdfe/wsdl/MDFeStatusServico")]
    public abstract class MDFeStatusServico<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// If this header is left null, the request goes out with no header element. Set cUF and
        /// versaoDados on it before calling if the service expects them.
        /// </summary>
        public TCabec sceCabecMsgValue { get; set; }

        [SoapHeader("sceCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("mdfeStatusServicoMDFResult")]
        public XmlNode mdfeStatusServicoMDF(XmlNode mdfeDadosMsg)
        {
            return (XmlNode)Invoke("mdfeStatusServicoMDF", new object[] { mdfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsMDFeStatusServicoHom
{
    public class MDFeStatusServico : MDFeStatusServico<mdfeCabecMsg>
    {
        public MDFeStatusServico() { Url = "https://mdfe-hml.sefaz.rs.gov.br/ws/MDFeStatusServico/MDFeStatusServico.asmx"; }
    }

    public class mdfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsMDFeStatusServicoProd
{
    public class MDFeStatusServico : MDFeStatusServico<mdfeCabecMsg>
    {
        public MDFeStatusServico() { Url = "https://mdfe.sefaz.rs.gov.br/ws/MDFeStatusServico/MDFeStatusServico.asmx"; }
    }

    public class mdfeCabecMsg : CabecalhoSoap { }
}
