// Clientes SOAP de recepção de DPEC (contingência) (SCERecepcaoRFB): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/SCERecepcaoRFB")]
    public abstract class SCERecepcaoRFB<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// The SoapHeader attribute on sceRecepcaoDPEC refers to this property by name; set it
        /// before calling, because it is read when the request is built.
        /// </summary>
        public TCabec sceCabecMsgValue { get; set; }

        [SoapHeader("sceCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("sceRecepcaoDPECResult")]
        public XmlNode sceRecepcaoDPEC(XmlNode sceDadosMsg)
        {
            // The XmlNode passed in is sent unwrapped as the body content, and the
            // sceRecepcaoDPECResult reply comes back as the first item of Invoke's array.
            return (XmlNode)Invoke("sceRecepcaoDPEC", new object[] { sceDadosMsg })[0];
        }
    }
}

namespace NFE_dll.sceRecepcaoDPECHom
{
    /// <summary>
    /// This client and the Prod one share everything but the Url set in their constructors; each
    /// namespace also declares its own sceCabecMsg.
    /// </summary>
    public class SCERecepcaoRFB : SCERecepcaoRFB<sceCabecMsg>
    {
        public SCERecepcaoRFB() { Url = "https://hom.nfe.fazenda.gov.br/SCERecepcaoRFB/SCERecepcaoRFB.asmx"; }
    }

    public class sceCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.sceRecepcaoDPECProd
{
    public class SCERecepcaoRFB : SCERecepcaoRFB<sceCabecMsg>
    {
        public SCERecepcaoRFB() { Url = "https://www.nfe.fazenda.gov.br/SCERecepcaoRFB/SCERecepcaoRFB.asmx"; }
    }

    public class sceCabecMsg : CabecalhoSoap { }
}
