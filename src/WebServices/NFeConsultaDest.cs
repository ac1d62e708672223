// Clientes SOAP de consulta de NF-e por destinatário (NFeConsultaDest): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Sends one XML node to the NFeConsultaDest SOAP service through nfeConsultaNFDest and returns
    /// the reply node. The generic base holds the header property and the operation. Four
    /// subclasses, one per namespace, differ only in the address set by their constructors, and
    /// each is typed by that namespace's own nfeCabecMsg.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeConsultaDest")]
    public abstract class NFeConsultaDest<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// Unlike the other NF-e families, this header property is named sceCabecMsgValue. Code
        /// that fills the header generically across families has to allow for the different
        /// property name.
        /// </summary>
        public TCabec sceCabecMsgValue { get; set; }

        [SoapHeader("sceCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeConsultaNFDestResult")]
        public XmlNode nfeConsultaNFDest(XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("nfeConsultaNFDest", new object[] { nfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsConsultaDestHomAN
{
    public class NFeConsultaDest : NFeConsultaDest<nfeCabecMsg>
    {
        public NFeConsultaDest() { Url = "https://hom.nfe.fazenda.gov.br/NFeConsultaDest/NFeConsultaDest.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaDestHomRS
{
    /// <summary>
    /// This client is spelled NfeConsultaDest, while the AN client is NFeConsultaDest. The full
    /// type name a caller uses therefore changes with the authority as well as with the namespace.
    /// </summary>
    public class NfeConsultaDest : NFeConsultaDest<nfeCabecMsg>
    {
        public NfeConsultaDest() { Url = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/nfeConsultaDest/nfeConsultaDest.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaDestProdAN
{
    public class NFeConsultaDest : NFeConsultaDest<nfeCabecMsg>
    {
        public NFeConsultaDest() { Url = "https://www.nfe.fazenda.gov.br/NFeConsultaDest/NFeConsultaDest.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaDestProdRS
{
    public class NfeConsultaDest : NFeConsultaDest<nfeCabecMsg>
    {
        public NfeConsultaDest() { Url = "https://nfe.sefazrs.rs.gov.br/ws/nfeConsultaDest/nfeConsultaDest.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}
