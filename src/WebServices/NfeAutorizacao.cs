// Clientes SOAP de autorização de lote de NF-e (NfeAutorizacao): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Sends one XML node to an NfeAutorizacao SOAP endpoint and returns the reply node, with one
    /// client class per namespace. The generic base defines the header property, the
    /// nfeAutorizacaoLote operation and an alias that forwards to it. Most subclasses only set Url.
    /// The two MG namespaces also accept a wrapper object holding nodes and return the reply inside
    /// an array. The PR namespaces use a class named NfeAutorizacao3 that declares a different
    /// binding namespace.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeAutorizacao")]
    public abstract class NfeAutorizacao<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// Found by name through the SoapHeader attribute below. It must be a public member of a
        /// SoapHeader type, which the TCabec constraint guarantees.
        /// </summary>
        public TCabec nfeCabecMsgValue { get; set; }

        /// <summary>
        /// The parameter name nfeDadosMsg becomes the bare body element, and the reply is expected
        /// inside nfeAutorizacaoLoteResult.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeAutorizacaoLoteResult")]
        public XmlNode nfeAutorizacaoLote(XmlNode nfeDadosMsg)
        {
            // This string is the operation name Invoke resolves, so it has to stay in step with
            // the method name. Index 0 is the return value.
            return (XmlNode)Invoke("nfeAutorizacaoLote", new object[] { nfeDadosMsg })[0];
        }

        // The asynchronous batch goes through the same operation: indSinc in the XML tells the
        // service which answer to give.
        public XmlNode nfeAutorizacaoLoteAsync(XmlNode nfeDadosMsg)
        {
            // Sends the same node with the same header to the same address. It returns only once
            // the reply has arrived, just as nfeAutorizacaoLote does.
            return nfeAutorizacaoLote(nfeDadosMsg);
        }
    }
}

namespace NFE_dll.wsAutorizacaoHomAM
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        /// <summary>
        /// Only the address differs among these subclasses. ClienteSoap may still swap the server
        /// part while keeping this path.
        /// </summary>
        public NfeAutorizacao() { Url = "https://homnfe.sefaz.am.gov.br/services2/services/NfeAutorizacao"; }
    }

    /// <summary>
    /// Distinct per namespace, so the header object must be created from the same namespace as the
    /// client.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomBA
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/NfeAutorizacao/NfeAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomCE
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfeh.sefaz.ce.gov.br/nfe2/services/NfeAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomGO
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomMG4
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        /// <summary>
        /// Besides the inherited operation, this client keeps a second entry point that takes the
        /// nfeDadosMsg wrapper declared below.
        /// </summary>
        public NfeAutorizacao() { Url = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NfeAutorizacao"; }

        // Sends Any[0] through nfeAutorizacaoLote and returns the reply in an XmlNode[].
        public object[] NfeAutorizacaoLote(nfeDadosMsg nfeDadosMsg)
        {
            // Only Any[0] is sent and any later elements are ignored. A null wrapper, a null Any
            // or an empty array throws before anything goes out. The reply is returned as a
            // one-element XmlNode array typed as object[], so a caller reads its result at index
            // 0.
            return new XmlNode[] { nfeAutorizacaoLote(nfeDadosMsg.Any[0]) };
        }
    }

    public class nfeCabecMsg : CabecalhoSoap { }

    /// <summary>
    /// Plain holder for the nodes passed to NfeAutorizacaoLote above. Outside that method nothing
    /// here reads it.
    /// </summary>
    public class nfeDadosMsg
    {
        /// <summary>
        /// Public field, not a property. The caller fills it, and only its first element is used.
        /// </summary>
        public XmlNode[] Any;
    }
}

namespace NFE_dll.wsAutorizacaoHomMS
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services2/NfeAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomMT
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomPE
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomPR
{
    /// <summary>
    /// Replaces the family's binding namespace with the NfeAutorizacao3 one for this class, while
    /// the operation and header property are still inherited from NfeAutorizacao&lt;TCabec&gt;.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeAutorizacao3")]
    public class NfeAutorizacao3 : NfeAutorizacao<nfeCabecMsg>
    {
        /// <summary>
        /// Both the class name and the path end in NfeAutorizacao3 here, so callers create this
        /// client by that name and not by NfeAutorizacao.
        /// </summary>
        public NfeAutorizacao3() { Url = "https://homologacao.nfe.fazenda.pr.gov.br/nfe/NFeAutorizacao3"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomRS
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomSCAN
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/NfeAutorizacao/NfeAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomSP
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfeautorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomSVAN
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://hom.sefazvirtual.fazenda.gov.br/NfeAutorizacao/NfeAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoHomSVRS
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdAM
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe.sefaz.am.gov.br/services2/services/NfeAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdBA4
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe.sefaz.ba.gov.br/webservices/NfeAutorizacao/NfeAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdCE
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe.sefaz.ce.gov.br/nfe2/services/NfeAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdGO
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/v2/NfeAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdMG
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        /// <summary>
        /// Same extra entry point as in the HomMG4 namespace, repeated because each namespace has
        /// its own nfeDadosMsg type.
        /// </summary>
        public NfeAutorizacao() { Url = "https://nfe.fazenda.mg.gov.br/nfe2/services/NfeAutorizacao"; }

        // Sends Any[0] through nfeAutorizacaoLote and returns the reply in an XmlNode[].
        public object[] NfeAutorizacaoLote(nfeDadosMsg nfeDadosMsg)
        {
            // Behaves like the HomMG4 version: one node in, a one-element array out, and an
            // exception when Any is null or empty.
            return new XmlNode[] { nfeAutorizacaoLote(nfeDadosMsg.Any[0]) };
        }
    }

    public class nfeCabecMsg : CabecalhoSoap { }

    public class nfeDadosMsg
    {
        public XmlNode[] Any;
    }
}

namespace NFE_dll.wsAutorizacaoProdMS
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe.fazenda.ms.gov.br/producao/services2/NfeAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdMT
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdPE
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdPR
{
    /// <summary>
    /// Repeats the HomPR binding override. The two classes share a name and differ only in the
    /// namespace and the address.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeAutorizacao3")]
    public class NfeAutorizacao3 : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao3() { Url = "https://nfe.fazenda.pr.gov.br/nfe/NFeAutorizacao3"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdRS
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe.sefazrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdSCAN
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://www.scan.fazenda.gov.br/NfeAutorizacao/NfeAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdSP
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe.fazenda.sp.gov.br/ws/nfeautorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdSVAN
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://www.sefazvirtual.fazenda.gov.br/NfeAutorizacao/NfeAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsAutorizacaoProdSVRS
{
    public class NfeAutorizacao : NfeAutorizacao<nfeCabecMsg>
    {
        public NfeAutorizacao() { Url = "https://nfe.svrs.rs.gov.br/ws/NfeAutorizacao/NFeAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}
