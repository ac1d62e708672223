// Clientes SOAP de download de NF-e (NfeDownloadNF): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Same pattern as the consultation family, but with a single download operation: subclasses
    /// supply only the header type and the Url.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeDownloadNF")]
    public abstract class NfeDownloadNF<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// Written as the SOAP header of each nfeDownloadNF call, and kept on the instance across
        /// calls until replaced.
        /// </summary>
        public TCabec nfeCabecMsgValue { get; set; }

        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeDownloadNFResult")]
        public XmlNode nfeDownloadNF(XmlNode nfeDadosMsg)
        {
            // Invoke finds the method by the name nfeDownloadNF, so the string must follow any
            // rename of the C# method. Element 0 of the result is the node read from
            // nfeDownloadNFResult.
            return (XmlNode)Invoke("nfeDownloadNF", new object[] { nfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsDownloadNFeHomAN
{
    /// <summary>
    /// AN, RS and SVAN each have one Hom and one Prod namespace for this family, and each pairs the
    /// client with its own header type.
    /// </summary>
    public class NfeDownloadNF : NfeDownloadNF<nfeCabecMsg>
    {
        public NfeDownloadNF() { Url = "https://hom.nfe.fazenda.gov.br/NfeDownloadNF/NfeDownloadNF.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsDownloadNFeHomRS
{
    public class NfeDownloadNF : NfeDownloadNF<nfeCabecMsg>
    {
        public NfeDownloadNF() { Url = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/nfeDownloadNF/nfeDownloadNF.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsDownloadNFeHomSVAN
{
    public class NfeDownloadNF : NfeDownloadNF<nfeCabecMsg>
    {
        public NfeDownloadNF() { Url = "https://hom.sefazvirtual.fazenda.gov.br/NfeDownloadNF/NfeDownloadNF.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsDownloadNFeProdAN
{
    public class NfeDownloadNF : NfeDownloadNF<nfeCabecMsg>
    {
        public NfeDownloadNF() { Url = "https://www.nfe.fazenda.gov.br/NfeDownloadNF/NfeDownloadNF.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsDownloadNFeProdRS
{
    public class NfeDownloadNF : NfeDownloadNF<nfeCabecMsg>
    {
        public NfeDownloadNF() { Url = "https://nfe.sefazrs.rs.gov.br/ws/nfeDownloadNF/nfeDownloadNF.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsDownloadNFeProdSVAN
{
    public class NfeDownloadNF : NfeDownloadNF<nfeCabecMsg>
    {
        public NfeDownloadNF() { Url = "https://www.sefazvirtual.fazenda.gov.br/NfeDownloadNF/NfeDownloadNF.asmx"; }
    }

    /// <summary>
    /// As with the consultation clients, this empty header type is distinct from every other
    /// namespace's nfeCabecMsg.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}
