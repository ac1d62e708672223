// Clientes SOAP de inutilização de numeração de NF-e (NfeInutilizacao2): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Abstract base for the versioned clients that follow: a derived class chooses the header type
    /// for TCabec, sets Url in its constructor and inherits both operations unchanged. TCabec must
    /// derive from SoapHeader so the framework can write it as a SOAP header. The namespace in
    /// WebServiceBinding names the binding these operations belong to. A derived class that belongs
    /// to another binding declares its own attribute instead of changing this base, as
    /// wsInutilizacaoHomPR_3 and wsInutilizacaoProdPR4 do.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeInutilizacao2")]
    public abstract class NfeInutilizacao2<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// Header object sent with either operation. The two [SoapHeader] attributes find it by the
        /// string "nfeCabecMsgValue", so renaming the property without changing those strings
        /// breaks the binding. Nothing here creates or clears it, so the caller assigns it before
        /// the first call, and the same instance is reused on later calls until it is replaced.
        /// </summary>
        public TCabec nfeCabecMsgValue { get; set; }

        /// <summary>
        /// Literal use with Bare parameters writes each parameter as its own body element, named
        /// nfeDadosMsg after the parameter. There is no wrapper element named after the method and
        /// no SOAP encoding attributes. The return attribute names the body element the reply is
        /// read from, so it has to match the element name in the service's answer.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeInutilizacaoNF2Result")]
        public XmlNode nfeInutilizacaoNF2(XmlNode nfeDadosMsg)
        {
            // The operation name handed to Invoke must stay equal to this method's name, because
            // the framework looks up the method's SOAP settings by that string. Invoke returns the
            // reply values as an object array, and element 0 is the return value. The cast gives
            // null for a null reply and throws InvalidCastException for any object that is not an
            // XmlNode.
            return (XmlNode)Invoke("nfeInutilizacaoNF2", new object[] { nfeDadosMsg })[0];
        }

        /// <summary>
        /// Second operation on the same contract, differing only in operation name and result
        /// element. It shares nfeCabecMsgValue with nfeInutilizacaoNF2, so one header assignment
        /// serves both calls.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeInutilizacaoNFResult")]
        public XmlNode nfeInutilizacaoNF(XmlNode nfeDadosMsg)
        {
            // Same rules as the other call: the string matches the method name, and element 0 of
            // the array is the reply node.
            return (XmlNode)Invoke("nfeInutilizacaoNF", new object[] { nfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsInutilizacaoHomAM
{
    /// <summary>
    /// Client for wsInutilizacaoHomAM that only fixes the endpoint. Unlike the generic family, it
    /// declares no operation and no header property, so whatever it can call must come from
    /// ClienteSoap. Each plain NfeInutilizacao class below follows this same pattern.
    /// </summary>
    public class NfeInutilizacao : ClienteSoap
    {
        /// <summary>
        /// The assignment runs after the base constructor, so this address replaces any default
        /// ClienteSoap sets. A caller can still change Url on the instance afterwards.
        /// </summary>
        public NfeInutilizacao() { Url = "https://homnfe.sefaz.am.gov.br/ws/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomAM_2
{
    /// <summary>
    /// Closing TCabec over this namespace's own nfeCabecMsg means nfeCabecMsgValue accepts only
    /// that type. A header built for another namespace's client will not compile here, even though
    /// every nfeCabecMsg is declared the same way.
    /// </summary>
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://homnfe.sefaz.am.gov.br/services2/services/NfeInutilizacao2"; }
    }

    /// <summary>
    /// Empty subclass: the header's content comes entirely from CabecalhoSoap. The class gives this
    /// client a distinct header type whose name, nfeCabecMsg, is what XmlSerializer uses as the
    /// element name when no attribute overrides it.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomBA
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfe/NfeInutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomBA_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        /// <summary>
        /// Like the other _2 clients, this one differs from its plain sibling by endpoint and by
        /// exposing the generic operations. The BA pair share one host and use different
        /// directories, nfe for the plain client and nfenw for this one.
        /// </summary>
        public NfeInutilizacao2() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfenw/NfeInutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomCE
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfeh.sefaz.ce.gov.br/nfe/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomCE_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfeh.sefaz.ce.gov.br/nfe2/services/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomGO
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomGO_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomMG
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://hnfe.fazenda.mg.gov.br/nfe/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomMG_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomMS
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomMS_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services2/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomMT
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomMT_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomPE
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomPE_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomPR_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        /// <summary>
        /// wsInutilizacaoHomPR_2 has no plain NfeInutilizacao sibling, so this generic client is
        /// the only one given for that group.
        /// </summary>
        public NfeInutilizacao2() { Url = "https://homologacao.nfe2.fazenda.pr.gov.br/nfe/NFeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomPR_3
{
    /// <summary>
    /// Redeclaring WebServiceBinding on the subclass gives this client the NfeInutilizacao3 binding
    /// namespace. It keeps the inherited operation names nfeInutilizacaoNF2 and nfeInutilizacaoNF
    /// and their result element names. Only that namespace and the Url separate it from the _2
    /// clients.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeInutilizacao3")]
    public class NfeInutilizacao3 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao3() { Url = "https://homologacao.nfe.fazenda.pr.gov.br/nfe/NFeInutilizacao3"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomRS
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/nfeinutilizacao/NfeInutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomRS_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomSCAN
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/nfeinutilizacao/NfeInutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomSCAN_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/NfeInutilizacao2/NfeInutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomSP
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nfeinutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomSP3
{
    /// <summary>
    /// wsInutilizacaoHomSP3 and wsInutilizacaoHomSP_2 each declare a class named NfeInutilizacao2
    /// on the same contract but with different paths. Which endpoint a caller reaches therefore
    /// depends only on the namespace it imports or qualifies.
    /// </summary>
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfeinutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomSP_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/NfeInutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomSV
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://hom.nfe.fazenda.gov.br/NFeInutilizacao/NFeInutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomSVAN_2
{
    /// <summary>
    /// The generic client for this group lives in wsInutilizacaoHomSVAN_2, while the plain one
    /// lives in wsInutilizacaoHomSV, and the two point at different hosts. The pair cannot be found
    /// by appending _2 to the plain namespace.
    /// </summary>
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://hom.sefazvirtual.fazenda.gov.br/NfeInutilizacao2/NfeInutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoHomSVRS
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nfeinutilizacao/NfeInutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoHomSVRS_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/NfeInutilizacao/NfeInutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdAM
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfe.sefaz.am.gov.br/ws/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdAM_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfe.sefaz.am.gov.br/services2/services/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdBA
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfe/NfeInutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdBA_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfenw/NfeInutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdCE
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfe.sefaz.ce.gov.br/nfe/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdCE_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfe.sefaz.ce.gov.br/nfe2/services/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdGO
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdGO_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/v2/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdMG
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfe.fazenda.mg.gov.br/nfe/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdMG_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfe.fazenda.mg.gov.br/nfe2/services/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdMS
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://producao.nfe.ms.gov.br/producao/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdMS_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        /// <summary>
        /// For ProdMS, the plain and _2 clients use different host names, so moving one endpoint
        /// does not move the other.
        /// </summary>
        public NfeInutilizacao2() { Url = "https://nfe.fazenda.ms.gov.br/producao/services2/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdMT
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfe.sefaz.mt.gov.br/nfews/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdMT_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdPE
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeInutilizacao"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdPE_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeInutilizacao2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdPR4
{
    /// <summary>
    /// Same shape as wsInutilizacaoHomPR_3 with its own Url. The namespace suffix here is 4, while
    /// the class and binding carry NfeInutilizacao3.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeInutilizacao3")]
    public class NfeInutilizacao3 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao3() { Url = "https://nfe.fazenda.pr.gov.br/nfe/NFeInutilizacao3"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdRS
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfe.sefaz.rs.gov.br/ws/nfeinutilizacao/NfeInutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdRS_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfe.sefaz.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdSCAN
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://www.scan.fazenda.gov.br/NfeInutilizacao/NfeInutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdSCAN_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://www.scan.fazenda.gov.br/NfeInutilizacao2/NfeInutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdSP
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nfeinutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdSP_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nfeinutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdSP_3
{
    /// <summary>
    /// Second NfeInutilizacao2 for ProdSP beside wsInutilizacaoProdSP_2, on the same contract but a
    /// different path; callers choose between them by namespace.
    /// </summary>
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfe.fazenda.sp.gov.br/ws/nfeinutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdSV
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://www.sefazvirtual.fazenda.gov.br/NFeInutilizacao/NFeInutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdSVAN_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://www.sefazvirtual.fazenda.gov.br/NFeInutilizacao2/NFeInutilizacao2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsInutilizacaoProdSVRS
{
    public class NfeInutilizacao : ClienteSoap
    {
        public NfeInutilizacao() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/nfeinutilizacao/NfeInutilizacao.asmx"; }
    }
}

namespace NFE_dll.wsInutilizacaoProdSVRS_2
{
    public class NfeInutilizacao2 : NfeInutilizacao2<nfeCabecMsg>
    {
        public NfeInutilizacao2() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/nfeinutilizacao/nfeinutilizacao2.asmx"; }
    }

    /// <summary>
    /// As in every generic namespace, this header class is separate from the equally named ones
    /// above, so the SVRS_2 client accepts a header of this exact type only.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}
