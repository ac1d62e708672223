// Clientes SOAP de recepção de lote de NF-e (NfeRecepcao2): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Abstract base for the NfeRecepcao2 clients below, shaped like the NfeInutilizacao2 base but
    /// with a single operation. A derived class supplies the header type and the Url, and inherits
    /// nfeRecepcaoLote2 as is. None of the derived classes here declares its own WebServiceBinding,
    /// so this binding namespace applies to all of them.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeRecepcao2")]
    public abstract class NfeRecepcao2<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// Header sent with nfeRecepcaoLote2. The [SoapHeader] attribute finds it by the string
        /// "nfeCabecMsgValue", so the property and that string must be renamed together. The caller
        /// sets it before the call, and it stays on the instance for later calls.
        /// </summary>
        public TCabec nfeCabecMsgValue { get; set; }

        /// <summary>
        /// Bare parameter style puts the XmlNode argument into the body as an element named
        /// nfeDadosMsg, with no element named after the method around it, and Literal use adds no
        /// SOAP encoding. The reply is read from the nfeRecepcaoLote2Result element, whose name
        /// must match the service's answer.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeRecepcaoLote2Result")]
        public XmlNode nfeRecepcaoLote2(XmlNode nfeDadosMsg)
        {
            // "nfeRecepcaoLote2" must equal the method name, because Invoke resolves the method's
            // SOAP settings by that string. Element 0 of the returned object array is the return
            // value. The cast passes null through and throws InvalidCastException for any
            // non-XmlNode. The call blocks until the reply arrives.
            return (XmlNode)Invoke("nfeRecepcaoLote2", new object[] { nfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsRecepcaoHomAM
{
    /// <summary>
    /// Plain client for wsRecepcaoHomAM: it sets only the endpoint and declares neither an
    /// operation nor a header property, so it relies on whatever ClienteSoap offers. Each plain
    /// NfeRecepcao class here has this same shape.
    /// </summary>
    public class NfeRecepcao : ClienteSoap
    {
        /// <summary>
        /// Set after the base constructor has run, so this address wins over any default from
        /// ClienteSoap; callers can still reassign Url later.
        /// </summary>
        public NfeRecepcao() { Url = "https://homnfe.sefaz.am.gov.br/ws/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoHomAM_2
{
    /// <summary>
    /// Closing TCabec over this namespace's nfeCabecMsg restricts nfeCabecMsgValue to that one
    /// type. A header created for another namespace's client will not compile when assigned here.
    /// </summary>
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://homnfe.sefaz.am.gov.br/services2/services/NfeRecepcao2"; }
    }

    /// <summary>
    /// Empty header type whose content all comes from CabecalhoSoap. It is declared per namespace
    /// so each client has its own header type, and its class name is the element name XmlSerializer
    /// uses by default.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomBA
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfe/NfeRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoHomBA_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// The BA pair share one host and differ by directory, nfe for the plain client and nfenw
        /// for this one.
        /// </summary>
        public NfeRecepcao2() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfenw/NfeRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomCE
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfeh.sefaz.ce.gov.br/nfe/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoHomCE_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfeh.sefaz.ce.gov.br/nfe2/services/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomGO
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoHomGO_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomMG
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://hnfe.fazenda.mg.gov.br/nfe/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoHomMG_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomMS
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoHomMS_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services2/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomMT
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoHomMT_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// MT keeps the versioned client under a v2/services path next to the plain client's
        /// directory; only Url distinguishes it from the other _2 clients.
        /// </summary>
        public NfeRecepcao2() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomPE
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoHomPE_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomPR_2
{
    /// <summary>
    /// wsRecepcaoHomPR_2 has no plain NfeRecepcao counterpart, so this generic client is the only
    /// reception client for that group.
    /// </summary>
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://homologacao.nfe2.fazenda.pr.gov.br/nfe/NFeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomRS
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/nferecepcao/NfeRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoHomRS_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/Nferecepcao/NFeRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomSCAN
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/nferecepcao/NfeRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoHomSCAN_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/NfeRecepcao2/NfeRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomSP
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nferecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoHomSP_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/NfeRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomSV
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://hom.nfe.fazenda.gov.br/NfeRecepcao/NfeRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoHomSVAN_2
{
    /// <summary>
    /// The generic client in wsRecepcaoHomSVAN_2 pairs with the plain client in wsRecepcaoHomSV on
    /// a different host. The pair cannot be found by appending _2 to the plain namespace.
    /// </summary>
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://hom.sefazvirtual.fazenda.gov.br/NfeRecepcao2/NfeRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomSVCAN
{
    /// <summary>
    /// wsRecepcaoHomSVCAN holds only a generic client even though its namespace has no _2 suffix.
    /// The class name NfeRecepcao2, not the namespace, shows that it carries nfeRecepcaoLote2.
    /// </summary>
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://hom.svc.fazenda.gov.br/NfeRecepcao2/NfeRecepcao2.asmx"; }
    }

    /// <summary>
    /// Header type for the SVCAN client; like the others, it cannot be exchanged with a header from
    /// another namespace.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoHomSVRS
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nferecepcao/NfeRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoHomSVRS_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/Nferecepcao/NFeRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdAM
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfe.sefaz.am.gov.br/ws/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoProdAM_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfe.sefaz.am.gov.br/services2/services/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdBA
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfe/NfeRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoProdBA_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfenw/NfeRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdCE
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfe.sefaz.ce.gov.br/nfe/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoProdCE_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfe.sefaz.ce.gov.br/nfe2/services/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdGO
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoProdGO_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/v2/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdMG
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfe.fazenda.mg.gov.br/nfe/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoProdMG_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfe.fazenda.mg.gov.br/nfe2/services/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdMS
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://producao.nfe.ms.gov.br/producao/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoProdMS_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// For ProdMS, the plain and _2 clients sit on different host names, so each address must
        /// be maintained on its own.
        /// </summary>
        public NfeRecepcao2() { Url = "https://nfe.fazenda.ms.gov.br/producao/services2/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdMT
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfe.sefaz.mt.gov.br/nfews/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoProdMT_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdPE
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeRecepcao"; }
    }
}

namespace NFE_dll.wsRecepcaoProdPE_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdPR_2
{
    /// <summary>
    /// wsRecepcaoProdPR_2 likewise has only this generic client, with no plain sibling.
    /// </summary>
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfe2.fazenda.pr.gov.br/nfe/NFeRecepcao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdRS
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfe.sefaz.rs.gov.br/ws/nferecepcao/NfeRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoProdRS_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfe.sefaz.rs.gov.br/ws/Nferecepcao/NFeRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdSCAN
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://www.scan.fazenda.gov.br/NfeRecepcao/NfeRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoProdSCAN_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://www.scan.fazenda.gov.br/NfeRecepcao2/NfeRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdSP
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nferecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoProdSP_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// Only the trailing 2 in the file name separates this path from the plain ProdSP client's
        /// path; the directory is shared.
        /// </summary>
        public NfeRecepcao2() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nferecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdSV
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://www.sefazvirtual.fazenda.gov.br/NfeRecepcao/NfeRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoProdSVAN_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        /// <summary>
        /// ProdSV and ProdSVAN_2 share one host, unlike the HomSV and HomSVAN_2 pair.
        /// </summary>
        public NfeRecepcao2() { Url = "https://www.sefazvirtual.fazenda.gov.br/NfeRecepcao2/NfeRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdSVCAN
{
    /// <summary>
    /// wsRecepcaoProdSVCAN mirrors wsRecepcaoHomSVCAN: one generic client in a namespace without
    /// the _2 suffix, differing only in Url.
    /// </summary>
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://www.svc.fazenda.gov.br/NfeRecepcao2/NfeRecepcao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsRecepcaoProdSVRS
{
    public class NfeRecepcao : ClienteSoap
    {
        public NfeRecepcao() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/nferecepcao/NfeRecepcao.asmx"; }
    }
}

namespace NFE_dll.wsRecepcaoProdSVRS_2
{
    public class NfeRecepcao2 : NfeRecepcao2<nfeCabecMsg>
    {
        public NfeRecepcao2() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/Nferecepcao/NFeRecepcao2.asmx"; }
    }

    /// <summary>
    /// Last header type of the family. Assigning one to the ProdSVRS_2 client's nfeCabecMsgValue is
    /// what puts the header into that client's request.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}
