// Clientes SOAP de consulta de DPEC (contingência) (SCEConsultaRFB): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/SCEConsultaRFB")]
    public abstract class SCEConsultaRFB<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// The SoapHeader attribute below names this property as a string, so both must change
        /// together; it is typed by TCabec, so only the sceCabecMsg from the client's own namespace
        /// fits.
        /// </summary>
        public TCabec sceCabecMsgValue { get; set; }

        [SoapHeader("sceCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("sceConsultaDPECResult")]
        public XmlNode sceConsultaDPEC(XmlNode sceDadosMsg)
        {
            // With Bare literal style, sceDadosMsg goes straight into the body; the reply mapped
            // from sceConsultaDPECResult is the first item of Invoke's array.
            return (XmlNode)Invoke("sceConsultaDPEC", new object[] { sceDadosMsg })[0];
        }
    }
}

namespace NFE_dll.sceConsultaDPECHom
{
    /// <summary>
    /// The two concrete clients here differ only in the Url their constructors set.
    /// </summary>
    public class SCEConsultaRFB : SCEConsultaRFB<sceCabecMsg>
    {
        public SCEConsultaRFB() { Url = "https://hom.nfe.fazenda.gov.br/SCEConsultaRFB/SCEConsultaRFB.asmx"; }
    }

    public class sceCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.sceConsultaDPECProd
{
    public class SCEConsultaRFB : SCEConsultaRFB<sceCabecMsg>
    {
        public SCEConsultaRFB() { Url = "https://www.nfe.fazenda.gov.br/SCEConsultaRFB/SCEConsultaRFB.asmx"; }
    }

    public class sceCabecMsg : CabecalhoSoap { }
}
