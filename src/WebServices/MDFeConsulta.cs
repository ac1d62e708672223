// Clientes SOAP de consulta da situação do MDF-e (MDFeConsulta): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Sends one XML node to the MDFeConsulta SOAP service and returns the reply node through the
    /// mdfeConsultaMDF operation. The abstract generic class carries the header property and that
    /// operation. The two subclasses below differ only in the Url their constructors set, and each
    /// namespace declares its own empty mdfeCabecMsg header type.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/mdfe/wsdl/MDFeConsulta")]
    public abstract class MDFeConsulta<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// The property is named sceCabecMsgValue while its type is mdfeCabecMsg. Only the
        /// SoapHeader attribute depends on this property name; the header element takes the type's
        /// name.
        /// </summary>
        public TCabec sceCabecMsgValue { get; set; }

        [SoapHeader("sceCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("mdfeConsultaMDFResult")]
        public XmlNode mdfeConsultaMDF(XmlNode mdfeDadosMsg)
        {
            return (XmlNode)Invoke("mdfeConsultaMDF", new object[] { mdfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsMDFeConsultaHom
{
    public class MDFeConsulta : MDFeConsulta<mdfeCabecMsg>
    {
        public MDFeConsulta() { Url = "https://mdfe-hml.sefaz.rs.gov.br/ws/MDFeConsulta/MDFeConsulta.asmx"; }
    }

    public class mdfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsMDFeConsultaProd
{
    public class MDFeConsulta : MDFeConsulta<mdfeCabecMsg>
    {
        public MDFeConsulta() { Url = "https://mdfe.sefaz.rs.gov.br/ws/MDFeConsulta/MDFeConsulta.asmx"; }
    }

    public class mdfeCabecMsg : CabecalhoSoap { }
}
