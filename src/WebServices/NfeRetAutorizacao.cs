// Clientes SOAP de retorno da autorização de lote de NF-e (NfeRetAutorizacao): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Abstract base for the NfeRetAutorizacao clients below, with two operations sharing one
    /// header property. Every concrete class here derives from it, and none derives from
    /// ClienteSoap directly. The PR classes replace this binding namespace with their own.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeRetAutorizacao")]
    public abstract class NfeRetAutorizacao<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// Header for both operations, found by the string "nfeCabecMsgValue" in each [SoapHeader],
        /// so the property and the strings must change together. Set it before the first call; it
        /// persists on the instance.
        /// </summary>
        public TCabec nfeCabecMsgValue { get; set; }

        /// <summary>
        /// Bare parameters send the XmlNode as a body element named nfeDadosMsg with no method
        /// wrapper. The reply is read from the nfeRetAutorizacaoLoteResult element, which must
        /// match the service's answer.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeRetAutorizacaoLoteResult")]
        public XmlNode nfeRetAutorizacaoLote(XmlNode nfeDadosMsg)
        {
            // The string passed to Invoke must equal the method name so the framework can find its
            // SOAP settings. Element 0 of the returned array is the reply. The cast passes null
            // through and throws InvalidCastException for anything that is not an XmlNode.
            return (XmlNode)Invoke("nfeRetAutorizacaoLote", new object[] { nfeDadosMsg })[0];
        }

        /// <summary>
        /// Same contract as nfeRetAutorizacaoLote under the shorter operation name and the result
        /// element nfeRetAutorizacaoResult; both calls send the same header.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeRetAutorizacaoResult")]
        public XmlNode nfeRetAutorizacao(XmlNode nfeDadosMsg)
        {
            // As above, the string tracks the method name, and element 0 is the reply node.
            return (XmlNode)Invoke("nfeRetAutorizacao", new object[] { nfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsRetAutorizacaoHomAM
{
    /// <summary>
    /// Concrete client for wsRetAutorizacaoHomAM. Closing TCabec over this namespace's nfeCabecMsg
    /// restricts the header property to that type. The constructor sets Url after the base
    /// constructor, overriding any default ClienteSoap sets.
    /// </summary>
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://homnfe.sefaz.am.gov.br/services2/services/NfeRetAutorizacao"; }
    }

    /// <summary>
    /// Empty header type; its content comes from CabecalhoSoap, and by default XmlSerializer names
    /// the element after the class.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomBA
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/NfeRetAutorizacao/NfeRetAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomCE1
{
    /// <summary>
    /// The digit ending this namespace name, as in ProdBA4, ProdGO1 and ProdRS4, changes nothing in
    /// the class, which has the same shape as the other concrete clients.
    /// </summary>
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfeh.sefaz.ce.gov.br/nfe2/services/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomGO
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomMG
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomMG5
{
    /// <summary>
    /// Same endpoint as wsRetAutorizacaoHomMG. This variant adds an overload of
    /// nfeRetAutorizacaoLote taking the wrapper type nfeDadosMsg declared below.
    /// </summary>
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NfeRetAutorizacao"; }

        // Sends Any[0] through nfeRetAutorizacaoLote and returns the reply in an XmlNode[].
        public XmlNode[] nfeRetAutorizacaoLote(nfeDadosMsg nfeDadosMsg)
        {
            // Overload resolution picks the inherited XmlNode method here because Any[0] is an
            // XmlNode, so this does not recurse. A null wrapper or a null Any throws
            // NullReferenceException, an empty Any throws IndexOutOfRangeException, and elements
            // after the first are ignored. The returned array always has length 1 and holds null
            // when the reply is null.
            return new XmlNode[] { nfeRetAutorizacaoLote(nfeDadosMsg.Any[0]) };
        }
    }

    public class nfeCabecMsg : CabecalhoSoap { }

    /// <summary>
    /// Plain holder for the request. Only Any[0] is read by the overload above, so callers must put
    /// the request node first.
    /// </summary>
    public class nfeDadosMsg
    {
        /// <summary>
        /// Public field left null on construction; it must be set to a non-empty array before the
        /// overload is called.
        /// </summary>
        public XmlNode[] Any;
    }
}

namespace NFE_dll.wsRetAutorizacaoHomMS
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services2/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomMT
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomPE
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomPR
{
    /// <summary>
    /// Redeclaring WebServiceBinding gives this client the NfeRetAutorizacao3 binding namespace. It
    /// keeps the inherited operation names nfeRetAutorizacaoLote and nfeRetAutorizacao and their
    /// result element names. Only the class name, the binding and the Url differ from the other
    /// namespaces.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeRetAutorizacao3")]
    public class NfeRetAutorizacao3 : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao3() { Url = "https://homologacao.nfe.fazenda.pr.gov.br/nfe/NFeRetAutorizacao3"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomRS
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomSCAN
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/NfeRetAutorizacao/NfeRetAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomSP
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/ws/nferetautorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomSVAN
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://hom.sefazvirtual.fazenda.gov.br/NfeRetAutorizacao/NfeRetAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoHomSVRS
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe-homologacao.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdAM
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.sefaz.am.gov.br/services2/services/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdBA4
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.sefaz.ba.gov.br/webservices/NfeRetAutorizacao/NfeRetAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdCE
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.sefaz.ce.gov.br/nfe2/services/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdGO1
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/v2/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdMG
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.fazenda.mg.gov.br/nfe2/services/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdMG5
{
    /// <summary>
    /// Same arrangement as wsRetAutorizacaoHomMG5: it shares its Url with wsRetAutorizacaoProdMG
    /// and adds the wrapper overload.
    /// </summary>
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.fazenda.mg.gov.br/nfe2/services/NfeRetAutorizacao"; }

        // Sends Any[0] through nfeRetAutorizacaoLote and returns the reply in an XmlNode[].
        public XmlNode[] nfeRetAutorizacaoLote(nfeDadosMsg nfeDadosMsg)
        {
            // Identical to the HomMG5 overload: it forwards Any[0] to the inherited XmlNode
            // method, throws on a null or empty Any, ignores later elements and returns a
            // one-element array.
            return new XmlNode[] { nfeRetAutorizacaoLote(nfeDadosMsg.Any[0]) };
        }
    }

    public class nfeCabecMsg : CabecalhoSoap { }

    /// <summary>
    /// Distinct from the HomMG5 nfeDadosMsg despite an identical declaration, so a wrapper built
    /// for one client cannot be passed to the other.
    /// </summary>
    public class nfeDadosMsg
    {
        public XmlNode[] Any;
    }
}

namespace NFE_dll.wsRetAutorizacaoProdMS
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.fazenda.ms.gov.br/producao/services2/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdMT
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdPE
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeRetAutorizacao"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdPR
{
    /// <summary>
    /// Mirrors wsRetAutorizacaoHomPR with a different Url; both carry the NfeRetAutorizacao3
    /// binding namespace.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeRetAutorizacao3")]
    public class NfeRetAutorizacao3 : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao3() { Url = "https://nfe.fazenda.pr.gov.br/nfe/NFeRetAutorizacao3"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdRS4
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.sefazrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdSCAN
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://www.scan.fazenda.gov.br/NfeRetAutorizacao/NfeRetAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdSP
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.fazenda.sp.gov.br/ws/nferetautorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdSVAN
{
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://www.sefazvirtual.fazenda.gov.br/NfeRetAutorizacao/NfeRetAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetAutorizacaoProdSVRS
{
    /// <summary>
    /// Ends the family: like every class here, it inherits both operations and adds only its
    /// endpoint and header type.
    /// </summary>
    public class NfeRetAutorizacao : NfeRetAutorizacao<nfeCabecMsg>
    {
        public NfeRetAutorizacao() { Url = "https://nfe.svrs.rs.gov.br/ws/NfeRetAutorizacao/NFeRetAutorizacao.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}
