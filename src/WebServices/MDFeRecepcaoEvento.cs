// Clientes SOAP de recepção de eventos do MDF-e (MDFeRecepcaoEvento): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Sends one XML node to the MDFeRecepcaoEvento SOAP service and returns the reply node. The
    /// abstract base defines the header property, the binding namespace and the single
    /// mdfeRecepcaoEvento operation. Two subclasses, one per namespace, only set their address, and
    /// each one is typed by that namespace's empty mdfeCabecMsg.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/mdfe/wsdl/MDFeRecepcaoEvento")]
    public abstract class MDFeRecepcaoEvento<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        public TCabec sceCabecMsgValue { get; set; }

        [SoapHeader("sceCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("mdfeRecepcaoEventoResult")]
        public XmlNode mdfeRecepcaoEvento(XmlNode mdfeDadosMsg)
        {
            // This string must stay equal to the method name, because Invoke resolves the
            // operation by it. The cast holds because the method's declared return type is
            // XmlNode.
            return (XmlNode)Invoke("mdfeRecepcaoEvento", new object[] { mdfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsMDFeRecepcaoEventoHom
{
    public class MDFeRecepcaoEvento : MDFeRecepcaoEvento<mdfeCabecMsg>
    {
        public MDFeRecepcaoEvento() { Url = "https://mdfe-hml.sefaz.rs.gov.br/ws/MDFeRecepcaoEvento/MDFeRecepcaoEvento.asmx"; }
    }

    public class mdfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsMDFeRecepcaoEventoProd
{
    public class MDFeRecepcaoEvento : MDFeRecepcaoEvento<mdfeCabecMsg>
    {
        public MDFeRecepcaoEvento() { Url = "https://mdfe.sefaz.rs.gov.br/ws/MDFeRecepcaoEvento/MDFeRecepcaoEvento.asmx"; }
    }

    public class mdfeCabecMsg : CabecalhoSoap { }
}
