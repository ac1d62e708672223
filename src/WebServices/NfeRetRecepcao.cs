// Clientes SOAP de retorno da recepção de lote de NF-e (NfeRetRecepcao2): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Requests and responses of nfeRetRecepcao2 are qualified with this binding namespace. None of
    /// the derived clients in this file declares a binding of its own, so every wsRetRecepcao
    /// version-2 client below, the SVCAN ones included, sends its calls under this single string,
    /// and changing it changes what each server receives.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeRetRecepcao2")]
    public abstract class NfeRetRecepcao2<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// The SOAP header for each call is read from this property by member name, so the string
        /// in the SoapHeader attribute below must keep matching it. Callers set it to the
        /// namespace's nfeCabecMsg before calling nfeRetRecepcao2. The value then stays on the
        /// client for every later call until it is replaced.
        /// </summary>
        public TCabec nfeCabecMsgValue { get; set; }

        /// <summary>
        /// Literal use with the Bare parameter style places the nfeDadosMsg node itself as the
        /// single child of the SOAP body, with no wrapper element named after the method. The
        /// return element name tells the serializer which element of the response body to hand
        /// back.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeRetRecepcao2Result")]
        public XmlNode nfeRetRecepcao2(XmlNode nfeDadosMsg)
        {
            // The inherited Invoke finds the operation by this name, so the string must stay equal
            // to the method name. Its result array holds the return value in the first slot, which
            // is cast to XmlNode; a null entry passes through the cast as null. The request array
            // carries exactly the one node that the Bare method takes.
            return (XmlNode)Invoke("nfeRetRecepcao2", new object[] { nfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsRetRecepcaoHomAM
{
    /// <summary>
    /// The client without the version suffix derives from ClienteSoap directly and declares no
    /// operation here. Its only content is the endpoint that its constructor assigns.
    /// </summary>
    public class NfeRetRecepcao : ClienteSoap
    {
        /// <summary>
        /// Every new instance starts at this endpoint. Url is assignable, so a caller can still
        /// point an instance elsewhere after construction.
        /// </summary>
        public NfeRetRecepcao() { Url = "https://homnfe.sefaz.am.gov.br/ws/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomAM_2
{
    /// <summary>
    /// Closing the generic over this namespace's own nfeCabecMsg gives each authority and
    /// environment a distinct header type. As a result, a header built in one namespace cannot be
    /// assigned, without a compile error, to the nfeCabecMsgValue of another namespace's client.
    /// </summary>
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// Among the version-2 clients only this endpoint differs. The operation, binding namespace
        /// and header handling all come from NfeRetRecepcao2&lt;TCabec&gt;.
        /// </summary>
        public NfeRetRecepcao2() { Url = "https://homnfe.sefaz.am.gov.br/services2/services/NfeRetRecepcao2"; }
    }

    /// <summary>
    /// This empty subclass takes all of its content from CabecalhoSoap. Because it satisfies the
    /// SoapHeader constraint of the generic base, CabecalhoSoap must itself derive from SoapHeader.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomBA
{
    /// <summary>
    /// Like the AM client, this client adds nothing beyond its endpoint. BA's endpoints are .asmx
    /// pages, while AM's are not.
    /// </summary>
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfe/NfeRetRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomBA_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// BA's version-2 endpoint sits in a different folder from its earlier one, so the second
        /// path is not just the first with the version number appended.
        /// </summary>
        public NfeRetRecepcao2() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfenw/NfeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomCE
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfeh.sefaz.ce.gov.br/nfe/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomCE_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// CE's version-2 path changes both the folder and the service name, each gaining a 2.
        /// </summary>
        public NfeRetRecepcao2() { Url = "https://nfeh.sefaz.ce.gov.br/nfe2/services/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomGO
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomGO_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// GO keeps its base folder and inserts a v2 folder before the service name.
        /// </summary>
        public NfeRetRecepcao2() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomMG
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://hnfe.fazenda.mg.gov.br/nfe/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomMG_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomMS
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomMS_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// The Hom MS pair share one host and differ in folder and service name. The Prod MS pair
        /// further down use two different hosts.
        /// </summary>
        public NfeRetRecepcao2() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services2/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomMT
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomMT_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomPE
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomPE_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// PE keeps both endpoints in one folder, and they differ only in the trailing 2 of the
        /// service name.
        /// </summary>
        public NfeRetRecepcao2() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomPR_2
{
    /// <summary>
    /// In both the Hom and the Prod group of this file, PR appears only as a version-2 client. Its
    /// path writes the service name with a capital NFe prefix.
    /// </summary>
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://homologacao.nfe2.fazenda.pr.gov.br/nfe/NFeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomRS
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/nferetrecepcao/NfeRetRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomRS_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/NfeRetRecepcao/NfeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomSCAN
{
    public class NfeRetRecepcao : ClienteSoap
    {
        /// <summary>
        /// The Hom SCAN endpoints share their host with the Hom SV endpoint and are set apart by
        /// the SCAN folder at the start of the path.
        /// </summary>
        public NfeRetRecepcao() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/nferetrecepcao/NfeRetRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomSCAN_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/NfeRetRecepcao2/NfeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomSP
{
    public class NfeRetRecepcao : ClienteSoap
    {
        /// <summary>
        /// SP's earlier endpoint writes the service name in lower case, while the Hom version-2
        /// endpoint below capitalizes it.
        /// </summary>
        public NfeRetRecepcao() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nferetrecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomSP_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/NfeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomSV
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://hom.nfe.fazenda.gov.br/NFeRetRecepcao/NFeRetRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomSVAN_2
{
    /// <summary>
    /// The namespace without a version suffix is named SV, while its version-2 counterpart is
    /// SVAN_2. A caller that builds both namespace names from one prefix will therefore not reach
    /// both of them.
    /// </summary>
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://hom.sefazvirtual.fazenda.gov.br/NfeRetRecepcao2/NfeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomSVCAN
{
    /// <summary>
    /// The SVCAN namespace carries no _2 suffix even though its class is a version-2 client.
    /// </summary>
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://hom.svc.fazenda.gov.br/NfeRetRecepcao2/NfeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoHomSVRS
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nferetrecepcao/NfeRetRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoHomSVRS_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/NfeRetRecepcao/NfeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdAM
{
    /// <summary>
    /// The Prod namespaces repeat the Hom layout authority by authority, each with its own hosts.
    /// </summary>
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfe.sefaz.am.gov.br/ws/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdAM_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://nfe.sefaz.am.gov.br/services2/services/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdBA
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfe/NfeRetRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdBA_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfenw/NfeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdCE
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfe.sefaz.ce.gov.br/nfe/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdCE_21
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://nfe.sefaz.ce.gov.br/nfe2/services/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdGO
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdGO_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/v2/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdMG
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfe.fazenda.mg.gov.br/nfe/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdMG_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://nfe.fazenda.mg.gov.br/nfe2/services/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdMS
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://producao.nfe.ms.gov.br/producao/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdMS_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// This endpoint's host differs from the one used by the Prod MS client above, unlike the
        /// Hom MS pair, which share a host.
        /// </summary>
        public NfeRetRecepcao2() { Url = "https://nfe.fazenda.ms.gov.br/producao/services2/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdMT
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfe.sefaz.mt.gov.br/nfews/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdMT_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdPE
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeRetRecepcao"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdPE_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdPR_2
{
    /// <summary>
    /// As in the Hom group, PR has only a version-2 client.
    /// </summary>
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://nfe2.fazenda.pr.gov.br/nfe/NFeRetRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdRS
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfe.sefaz.rs.gov.br/ws/nferetrecepcao/NfeRetRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdRS_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://nfe.sefaz.rs.gov.br/ws/NfeRetRecepcao/NfeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdSCAN
{
    public class NfeRetRecepcao : ClienteSoap
    {
        /// <summary>
        /// Unlike Hom SCAN, the Prod SCAN endpoints have a host of their own instead of a SCAN
        /// folder on a shared host.
        /// </summary>
        public NfeRetRecepcao() { Url = "https://www.scan.fazenda.gov.br/NfeRetRecepcao/NfeRetRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdSCAN_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://www.scan.fazenda.gov.br/NfeRetRecepcao2/NfeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdSP
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nferetrecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdSP_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// In the Prod group, SP's version-2 service name is all lower case, unlike its Hom
        /// counterpart.
        /// </summary>
        public NfeRetRecepcao2() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nferetrecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdSV
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://www.sefazvirtual.fazenda.gov.br/NFeRetRecepcao/NFeRetRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdSVAN_2
{
    /// <summary>
    /// Prod keeps the same split between the SV and SVAN_2 namespace names as Hom.
    /// </summary>
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        public NfeRetRecepcao2() { Url = "https://www.sefazvirtual.fazenda.gov.br/NFeRetRecepcao2/NFeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdSVCAN
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// The Prod SVCAN client, like the Hom one, is a version-2 client in a namespace without
        /// the _2 suffix.
        /// </summary>
        public NfeRetRecepcao2() { Url = "https://www.svc.fazenda.gov.br/NfeRetRecepcao2/NfeRetRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRetRecepcaoProdSVRS
{
    public class NfeRetRecepcao : ClienteSoap
    {
        public NfeRetRecepcao() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/nferetrecepcao/NfeRetRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRetRecepcaoProdSVRS_2
{
    public class NfeRetRecepcao2 : NfeRetRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// SVRS repeats RS's folder and service path on a host of its own, in both environments.
        /// </summary>
        public NfeRetRecepcao2() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/NfeRetRecepcao/NfeRetRecepcao2.asmx"; }
    }

    /// <summary>
    /// As with every nfeCabecMsg in this file, this is the only header type that this namespace's
    /// client accepts in nfeCabecMsgValue.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}
