// Clientes SOAP de cancelamento de NF-e (NfeCancelamento2): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Sends cancellation messages as XML nodes over SOAP 1.2, through clients of two kinds. The
    /// abstract generic NfeCancelamento2 class carries a header property and the nfeCancelamento2
    /// operation, and the NfeCancelamento2 subclasses in the namespaces with suffixes only set
    /// their address. The NfeCancelamento classes in the namespaces without a suffix derive from
    /// ClienteSoap directly and set only Url. Each NfeCancelamento2 namespace also declares its own
    /// empty nfeCabecMsg, which types its client's header.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeCancelamento2")]
    public abstract class NfeCancelamento2<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// Header for nfeCancelamentoNF2, found by this name through the attribute below. A null
        /// value sends no header, and its type ties it to the client of the same namespace.
        /// </summary>
        public TCabec nfeCabecMsgValue { get; set; }

        /// <summary>
        /// The node is sent as the bare literal body element nfeDadosMsg, and the answer is taken
        /// from nfeCancelamentoNF2Result.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeCancelamentoNF2Result")]
        public XmlNode nfeCancelamentoNF2(XmlNode nfeDadosMsg)
        {
            // The operation name passed to Invoke must equal the method name. Errors from the
            // service or the transport come out of Invoke as exceptions, and the return value sits
            // at index 0.
            return (XmlNode)Invoke("nfeCancelamentoNF2", new object[] { nfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsCancelamentoHomAM
{
    /// <summary>
    /// Declares no operation and no header property. Apart from its address, it offers only what
    /// ClienteSoap and SoapHttpClientProtocol expose publicly, and it uses ClienteSoap's default
    /// binding rather than the NfeCancelamento2 family's namespace.
    /// </summary>
    public class NfeCancelamento : ClienteSoap
    {
        /// <summary>
        /// Its constructor only fixes Url, after ClienteSoap has selected SOAP 1.2.
        /// </summary>
        public NfeCancelamento() { Url = "https://homnfe.sefaz.am.gov.br/ws/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoHomAM_2
{
    /// <summary>
    /// The typed counterpart of the class above. It shares that class's host, but the path differs,
    /// so the two never send to the same address.
    /// </summary>
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        /// <summary>
        /// With NFE_dll.Servidor set, this path is kept and only the scheme, host and port change.
        /// </summary>
        public NfeCancelamento2() { Url = "https://homnfe.sefaz.am.gov.br/services2/services/NfeCancelamento2"; }
    }

    /// <summary>
    /// Renaming this class renames the header element the serializer writes, because the element
    /// takes the class name.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomBA
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfe/NfeCancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoHomBA_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfenw/NfeCancelamento2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomCE
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://nfeh.sefaz.ce.gov.br/nfe/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoHomCE_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfeh.sefaz.ce.gov.br/nfe2/services/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomGO
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoHomGO_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomMG
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://hnfe.fazenda.mg.gov.br/nfe/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoHomMG_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomMS
{
    public class NfeCancelamento : ClienteSoap
    {
        /// <summary>
        /// The plain and NfeCancelamento2 clients for this authority share a host and differ only
        /// in the path's directory.
        /// </summary>
        public NfeCancelamento() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoHomMS_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services2/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomMT
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoHomMT_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomPE
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoHomPE_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomPR_2
{
    /// <summary>
    /// This authority has no plain NfeCancelamento client in this file, only the typed one.
    /// </summary>
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://homologacao.nfe2.fazenda.pr.gov.br/nfe/NFeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomRS
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/nfecancelamento/NfeCancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoHomRS_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/NfeCancelamento/NfeCancelamento2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomSCAN
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/nfecancelamento/NfeCancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoHomSCAN_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/NfeCancelamento2/NfeCancelamento2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomSP
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nfecancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoHomSP_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/NfeCancelamento2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomSV
{
    /// <summary>
    /// The namespace is SV here, but its typed counterpart below is SVAN_2. That counterpart also
    /// uses a different host, not just a different path.
    /// </summary>
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://hom.nfe.fazenda.gov.br/NFeCancelamento/NFeCancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoHomSVAN_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://hom.sefazvirtual.fazenda.gov.br/NfeCancelamento2/NfeCancelamento2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoHomSVRS
{
    /// <summary>
    /// Plain client. Its typed pair follows in the SVRS_2 namespace on the same host.
    /// </summary>
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nfecancelamento/NfeCancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoHomSVRS_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/NfeCancelamento/NfeCancelamento2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdAM
{
    /// <summary>
    /// The Prod namespaces repeat the same plain-and-typed pairing with their own addresses.
    /// </summary>
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://nfe.sefaz.am.gov.br/ws/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoProdAM_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe.sefaz.am.gov.br/services2/services/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdBA
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfe/NfeCancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoProdBA_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfenw/NfeCancelamento2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdCE
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://nfe.sefaz.ce.gov.br/nfe/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoProdCE_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe.sefaz.ce.gov.br/nfe2/services/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdGO
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoProdGO_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/v2/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdMG
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://nfe.fazenda.mg.gov.br/nfe/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoProdMG_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe.fazenda.mg.gov.br/nfe2/services/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdMS
{
    public class NfeCancelamento : ClienteSoap
    {
        /// <summary>
        /// Unlike most pairs, this plain client and the MS_2 client below use different hosts, not
        /// just different paths.
        /// </summary>
        public NfeCancelamento() { Url = "https://producao.nfe.ms.gov.br/producao/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoProdMS_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe.fazenda.ms.gov.br/producao/services2/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdMT
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://nfe.sefaz.mt.gov.br/nfews/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoProdMT_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdPE
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeCancelamento"; }
    }
}

namespace NFE_dll.wsCancelamentoProdPE_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdPR_2
{
    /// <summary>
    /// Typed client only, matching the HomPR_2 namespace. There is no plain Prod client for this
    /// authority.
    /// </summary>
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe2.fazenda.pr.gov.br/nfe/NFeCancelamento2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdRS
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://nfe.sefaz.rs.gov.br/ws/nfecancelamento/NfeCancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoProdRS_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe.sefaz.rs.gov.br/ws/NfeCancelamento/NfeCancelamento2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdSCAN
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://www.scan.fazenda.gov.br/NfeCancelamento/NfeCancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoProdSCAN_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://www.scan.fazenda.gov.br/NfeCancelamento2/NfeCancelamento2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdSP
{
    public class NfeCancelamento : ClienteSoap
    {
        /// <summary>
        /// Same host as the SP_2 client that follows. The paths differ in their last segment.
        /// </summary>
        public NfeCancelamento() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nfecancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoProdSP_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nfecancelamento2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdSV
{
    /// <summary>
    /// Plain client in the SV namespace. Its typed pair lives under SVAN_2 and uses the same host
    /// in this environment.
    /// </summary>
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://www.sefazvirtual.fazenda.gov.br/NFeCancelamento/NFeCancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoProdSVAN_2
{
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://www.sefazvirtual.fazenda.gov.br/NFeCancelamento2/NFeCancelamento2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCancelamentoProdSVRS
{
    public class NfeCancelamento : ClienteSoap
    {
        public NfeCancelamento() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/nfecancelamento/NfeCancelamento.asmx"; }
    }
}

namespace NFE_dll.wsCancelamentoProdSVRS_2
{
    /// <summary>
    /// The last typed client follows the same pattern: only Url is set, and everything else comes
    /// from NfeCancelamento2&lt;nfeCabecMsg&gt;.
    /// </summary>
    public class NfeCancelamento2 : NfeCancelamento2<nfeCabecMsg>
    {
        public NfeCancelamento2() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/NfeCancelamento/NfeCancelamento2.asmx"; }
    }

    /// <summary>
    /// Header type for the client above. Being declared again in each namespace keeps every
    /// client's header a separate type.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}
