// Clientes SOAP de status do serviço da NF-e (NfeStatusServico2): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Both status operations are qualified with this binding namespace unless a derived client
    /// declares its own, as the BA_3 and PR_3 clients below do. The other version-2 clients in this
    /// file declare none and therefore send their calls under this string.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico2")]
    public abstract class NfeStatusServico2<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// The header for both operations is taken from this single property by member name, so
        /// each SoapHeader attribute below must name it exactly. Once set, it is sent with
        /// whichever operation the caller invokes next, until it is replaced.
        /// </summary>
        public TCabec nfeCabecMsgValue { get; set; }

        /// <summary>
        /// Bare literal style sends the nfeDadosMsg node as the body's only child. The return
        /// element name must match the element the server puts in its response for the version-2
        /// operation.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeStatusServicoNF2Result")]
        public XmlNode nfeStatusServicoNF2(XmlNode nfeDadosMsg)
        {
            // The name passed to Invoke selects this method's SOAP metadata, so it has to equal
            // the method name. The first slot of the returned array holds the result, and a null
            // entry stays null through the cast.
            return (XmlNode)Invoke("nfeStatusServicoNF2", new object[] { nfeDadosMsg })[0];
        }

        /// <summary>
        /// This operation shares the header property and the Bare literal style with
        /// nfeStatusServicoNF2; only the operation name and the result element differ. Every
        /// concrete status client inherits both operations, so the caller decides which one to
        /// send.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeStatusServicoNFResult")]
        public XmlNode nfeStatusServicoNF(XmlNode nfeDadosMsg)
        {
            // Invoke is given this method's own name, so the request is built from this method's
            // attributes and not from those of nfeStatusServicoNF2.
            return (XmlNode)Invoke("nfeStatusServicoNF", new object[] { nfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsStatusServicoHomAM
{
    /// <summary>
    /// The client without the version suffix derives from ClienteSoap directly and declares no
    /// operation here, so its only content is the endpoint it assigns.
    /// </summary>
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://homnfe.sefaz.am.gov.br/ws/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoHomAM_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://homnfe.sefaz.am.gov.br/services2/services/NfeStatusServico2"; }
    }

    /// <summary>
    /// Each namespace's own nfeCabecMsg type keeps headers from being assigned across namespaces at
    /// compile time.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomBA
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfe/NfeStatusServico.asmx"; }
    }
}

namespace NFE_dll.wsStatusServicoHomBA_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfenw/NfeStatusServico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomBA_3
{
    /// <summary>
    /// BA_3 declares its own binding, whose namespace has no version number. Its calls are
    /// therefore qualified differently from BA_2's, even though it inherits the same two
    /// operations.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico")]
    public class NfeStatusServico : NfeStatusServico2<nfeCabecMsg>
    {
        /// <summary>
        /// Although it is named NfeStatusServico, this class derives from the version-2 family. The
        /// HomBA class of the same name derives from ClienteSoap directly, so code that tells the
        /// two apart must use the namespace as well as the class name.
        /// </summary>
        public NfeStatusServico() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/NfeStatusServico/NfeStatusServico.asmx"; }
    }

    /// <summary>
    /// This is the header type for the BA_3 client only. A BA_2 header cannot be assigned in its
    /// place.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomCE
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfeh.sefaz.ce.gov.br/nfe/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoHomCE_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfeh.sefaz.ce.gov.br/nfe2/services/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomGO
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoHomGO_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomMG
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://hnfe.fazenda.mg.gov.br/nfe/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoHomMG_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomMS
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoHomMS_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services2/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomMT
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoHomMT_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomPE
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoHomPE_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomPR_2
{
    /// <summary>
    /// PR_2 writes the service name in its path with a capital NFe prefix.
    /// </summary>
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://homologacao.nfe2.fazenda.pr.gov.br/nfe/NFeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomPR_3
{
    /// <summary>
    /// PR_3 overrides the binding with a namespace ending in 3 and names its class
    /// NfeStatusServico3. It still inherits both operation methods from the version-2 family.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico3")]
    public class NfeStatusServico3 : NfeStatusServico2<nfeCabecMsg>
    {
        /// <summary>
        /// PR_3's host differs from PR_2's Hom host, so the two PR clients are separated by host as
        /// well as by binding.
        /// </summary>
        public NfeStatusServico3() { Url = "https://homologacao.nfe.fazenda.pr.gov.br/nfe/NFeStatusServico3"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomRS
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/nfestatusservico/NfeStatusServico.asmx"; }
    }
}

namespace NFE_dll.wsStatusServicoHomRS_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/NfeStatusServico/NfeStatusServico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomSCAN
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/nfestatusservico/NfeStatusServico.asmx"; }
    }
}

namespace NFE_dll.wsStatusServicoHomSCAN_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        /// <summary>
        /// The Hom SCAN endpoint shares its host with the Hom SV endpoint and is set apart by the
        /// SCAN folder.
        /// </summary>
        public NfeStatusServico2() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/NfeStatusServico2/NfeStatusServico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomSP
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nfestatusservico.asmx"; }
    }
}

namespace NFE_dll.wsStatusServicoHomSP_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/NfeStatusServico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomSP_3
{
    /// <summary>
    /// SP_3 keeps the class name NfeStatusServico2 in a namespace ending in _3. It has no binding
    /// of its own, so it sends the same namespace as SP_2 and differs only in its folder and
    /// lower-case service name.
    /// </summary>
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfestatusservico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomSV
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://hom.nfe.fazenda.gov.br/NFeStatusServico/NFeStatusServico.asmx"; }
    }
}

namespace NFE_dll.wsStatusServicoHomSVAN_2
{
    /// <summary>
    /// The status file keeps the same split between the SV and SVAN_2 names as the reception file.
    /// </summary>
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://hom.sefazvirtual.fazenda.gov.br/NfeStatusServico2/NfeStatusServico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomSVCAN
{
    /// <summary>
    /// The SVCAN namespace has no _2 suffix even though its class is a version-2 client.
    /// </summary>
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://hom.svc.fazenda.gov.br/NfeStatusServico2/NfeStatusServico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoHomSVRS
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nfestatusservico/NfeStatusServico.asmx"; }
    }
}

namespace NFE_dll.wsStatusServicoHomSVRS_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/NfeStatusServico/NfeStatusServico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdAM
{
    /// <summary>
    /// The Prod namespaces follow the Hom layout authority by authority, each with its own hosts.
    /// </summary>
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfe.sefaz.am.gov.br/ws/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoProdAM_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfe.sefaz.am.gov.br/services2/services/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdBA
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfe/NfeStatusServico.asmx"; }
    }
}

namespace NFE_dll.wsStatusServicoProdBA_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfenw/NfeStatusServico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdBA_3
{
    /// <summary>
    /// Like Hom BA_3, this client replaces the base binding with the namespace that has no version
    /// number, while it inherits both operations.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico")]
    public class NfeStatusServico : NfeStatusServico2<nfeCabecMsg>
    {
        /// <summary>
        /// This keeps the BA_3 folder layout of the Hom client on BA's other host.
        /// </summary>
        public NfeStatusServico() { Url = "https://nfe.sefaz.ba.gov.br/webservices/NfeStatusServico/NfeStatusServico.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdCE
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfe.sefaz.ce.gov.br/nfe/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoProdCE_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfe.sefaz.ce.gov.br/nfe2/services/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdGO
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoProdGO_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/v2/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdMG
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfe.fazenda.mg.gov.br/nfe/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoProdMG_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfe.fazenda.mg.gov.br/nfe2/services/NfeStatus2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdMS
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://producao.nfe.ms.gov.br/producao/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoProdMS_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        /// <summary>
        /// This endpoint's host differs from the one used by the Prod MS client above, while the
        /// Hom MS pair share one host.
        /// </summary>
        public NfeStatusServico2() { Url = "https://nfe.fazenda.ms.gov.br/producao/services2/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdMT
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfe.sefaz.mt.gov.br/nfews/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoProdMT_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdPE
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeStatusServico"; }
    }
}

namespace NFE_dll.wsStatusServicoProdPE_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdPR_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        /// <summary>
        /// In the Prod group, PR appears only as this version-2 client with the default binding.
        /// </summary>
        public NfeStatusServico2() { Url = "https://nfe2.fazenda.pr.gov.br/nfe/NFeStatusServico2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdRS
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfe.sefaz.rs.gov.br/ws/nfestatusservico/NfeStatusServico.asmx"; }
    }
}

namespace NFE_dll.wsStatusServicoProdRS_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfe.sefaz.rs.gov.br/ws/NfeStatusServico/NfeStatusServico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdSP
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nfestatusservico.asmx"; }
    }
}

namespace NFE_dll.wsStatusServicoProdSP_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nfestatusservico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdSP_3
{
    /// <summary>
    /// Like its Hom counterpart, Prod SP_3 keeps the class name NfeStatusServico2 and the default
    /// binding, and it differs from SP_2 only in folder.
    /// </summary>
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        public NfeStatusServico2() { Url = "https://nfe.fazenda.sp.gov.br/ws/nfestatusservico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdSVCAN
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        /// <summary>
        /// The Prod SVCAN client is a version-2 client in a namespace without the _2 suffix, as in
        /// Hom.
        /// </summary>
        public NfeStatusServico2() { Url = "https://www.svc.fazenda.gov.br/NfeStatusServico2/NfeStatusServico2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsStatusServicoProdSVRS
{
    public class NfeStatusServico : ClienteSoap
    {
        public NfeStatusServico() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/nfestatusservico/NfeStatusServico.asmx"; }
    }
}

namespace NFE_dll.wsStatusServicoProdSVRS_2
{
    public class NfeStatusServico2 : NfeStatusServico2<nfeCabecMsg>
    {
        /// <summary>
        /// SVRS repeats RS's folder and service path on a host of its own.
        /// </summary>
        public NfeStatusServico2() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/NfeStatusServico/NfeStatusServico2.asmx"; }
    }

    /// <summary>
    /// This is the header type for the Prod SVRS version-2 client. As in every namespace here, it
    /// is distinct from the other nfeCabecMsg types despite the shared name.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}
