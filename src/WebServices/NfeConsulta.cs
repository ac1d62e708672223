// Clientes SOAP de consulta da situação da NF-e (NfeConsulta2): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Generic family shared by every versioned consultation client: it holds the header property
    /// and the two operations, and each subclass only chooses a header type and a Url. Derived
    /// clients with no binding attribute of their own get this binding namespace through
    /// inheritance of the attribute.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeConsulta2")]
    public abstract class NfeConsulta2<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// Whatever object is here when an operation runs is what gets written as the SOAP header.
        /// It stays set between calls, so one instance keeps sending the same header until the
        /// caller replaces it.
        /// </summary>
        public TCabec nfeCabecMsgValue { get; set; }

        /// <summary>
        /// The string must match the property name exactly, because the framework finds the member
        /// by that name; renaming the property without changing this string breaks header binding.
        /// With Bare and Literal, the node passed in goes out under the parameter's element rather
        /// than inside a wrapper named after the operation.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeConsultaNF2Result")]
        public XmlNode nfeConsultaNF2(XmlNode nfeDadosMsg)
        {
            // Invoke looks the method up by this name among the client's SOAP methods, so the
            // string must stay equal to the C# method name. The array holds the arguments in
            // declaration order, and element 0 of the returned array is the return value, read
            // from the nfeConsultaNF2Result element and cast to XmlNode.
            return (XmlNode)Invoke("nfeConsultaNF2", new object[] { nfeDadosMsg })[0];
        }

        /// <summary>
        /// Earlier operation of the same service, with the same header and message shape. Every
        /// client derived from this family exposes both operations, and nothing here checks which
        /// one a given endpoint answers.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeConsultaNFResult")]
        public XmlNode nfeConsultaNF(XmlNode nfeDadosMsg)
        {
            // Same Invoke pattern as nfeConsultaNF2, so the same rule applies: the operation name
            // string and the method name must change together.
            return (XmlNode)Invoke("nfeConsultaNF", new object[] { nfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsConsultaHomAM
{
    /// <summary>
    /// Declares no operations and no header property: it only fixes Url, so any call it can make
    /// comes from ClienteSoap.
    /// </summary>
    public class NfeConsulta : ClienteSoap
    {
        /// <summary>
        /// Url is assigned after the base constructors have run, so it replaces any default they
        /// set; callers can still reassign it after construction.
        /// </summary>
        public NfeConsulta() { Url = "https://homnfe.sefaz.am.gov.br/ws/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaHomAM_2
{
    /// <summary>
    /// Binds the family to this namespace's own header type and endpoint; apart from Url, it is
    /// identical to the other versioned clients.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://homnfe.sefaz.am.gov.br/services2/services/NfeConsulta2"; }
    }

    /// <summary>
    /// Empty subclass, so all header content comes from CabecalhoSoap, which must derive from
    /// SoapHeader for the family's type constraint to hold. It gives the family's TCabec a type
    /// local to this namespace.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomBA
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfe/NfeConsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaHomBA_2
{
    /// <summary>
    /// The _2 suffix marks the namespace holding the NfeConsulta2 client; the namespace without a
    /// suffix holds the plain class for the same authority, which only sets Url.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfenw/NfeConsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomCE
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfeh.sefaz.ce.gov.br/nfe/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaHomCE_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfeh.sefaz.ce.gov.br/nfe2/services/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomGO
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaHomGO_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomMG
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://hnfe.fazenda.mg.gov.br/nfe/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaHomMG_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://hnfe.fazenda.mg.gov.br/nfe2/services/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomMS
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaHomMS_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services2/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomMT
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaHomMT_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomPE
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaHomPE_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomPR_2
{
    /// <summary>
    /// PR has only versioned clients here: there is no plain NfeConsulta namespace for it in either
    /// Hom or Prod.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://homologacao.nfe2.fazenda.pr.gov.br/nfe/NFeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomPR_3
{
    /// <summary>
    /// Declares a binding namespace of its own, different from the family's, while still reusing
    /// the family's header property and its operations, which keep the names nfeConsultaNF2 and
    /// nfeConsultaNF.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeConsulta3")]
    public class NfeConsulta3 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta3() { Url = "https://homologacao.nfe.fazenda.pr.gov.br/nfe/NFeConsulta3"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomRS
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/nfeconsulta/NfeConsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaHomRS_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://homologacao.nfe.sefaz.rs.gov.br/ws/NfeConsulta/NfeConsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomSCAN
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/nfeconsulta/NfeConsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaHomSCAN1
{
    /// <summary>
    /// The namespace ends in 1 rather than _2. References to this client must use that name as it
    /// stands, even though the class is the same versioned NfeConsulta2 found in the _2 namespaces.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/NfeConsulta2/NfeConsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomSP
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nfeconsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaHomSP_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/NfeConsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomSP_3
{
    /// <summary>
    /// Second versioned SP client in Hom, beside wsConsultaHomSP_2. Both expose the same operations
    /// and differ only in Url, so the namespace a caller picks decides which endpoint it reaches.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/ws/nfeconsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomSV
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://hom.nfe.fazenda.gov.br/nfeconsulta/nfeconsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaHomSVAN_2
{
    /// <summary>
    /// The plain client is under the SV name, while the versioned one is under SVAN_2, not SV_2.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://hom.sefazvirtual.fazenda.gov.br/NfeConsulta2/NfeConsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomSVCRS
{
    /// <summary>
    /// The namespace has no version suffix but holds a versioned client. Its Url is identical to
    /// that of wsConsultaHomSVRS_2.NfeConsulta2, so both classes reach one endpoint.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nfeconsulta/NfeConsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaHomSVRS
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nfeconsulta/NfeConsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaHomSVRS_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nfeconsulta/NfeConsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdAM
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfe.sefaz.am.gov.br/ws/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaProdAM_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.sefaz.am.gov.br/services2/services/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdBA
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfe/NfeConsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaProdBA_2
{
    /// <summary>
    /// BA has three Prod namespaces: the plain client, this versioned one, and wsConsultaProdBA_3.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfenw/NfeConsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdBA_3
{
    /// <summary>
    /// Named NfeConsulta like the plain clients, but it derives from the versioned family, so it
    /// has the header property and both operations. Its binding namespace lacks the 2 suffix that
    /// the family's binding namespace uses.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeConsulta")]
    public class NfeConsulta : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta() { Url = "https://nfe.sefaz.ba.gov.br/webservices/NfeConsulta/NfeConsulta.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdCE
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfe.sefaz.ce.gov.br/nfe/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaProdCE_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.sefaz.ce.gov.br/nfe2/services/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdGO
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaProdGO_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/v2/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdMG
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfe.fazenda.mg.gov.br/nfe/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaProdMG_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.fazenda.mg.gov.br/nfe2/services/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdMS
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://producao.nfe.ms.gov.br/producao/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaProdMS_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.fazenda.ms.gov.br/producao/services2/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdMT
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfe.sefaz.mt.gov.br/nfews/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaProdMT_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdPE
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeConsulta"; }
    }
}

namespace NFE_dll.wsConsultaProdPE_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/NfeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdPR_2
{
    /// <summary>
    /// This is the only Prod PR client here; there is no Prod counterpart of wsConsultaHomPR_3.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe2.fazenda.pr.gov.br/nfe/NFeConsulta2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdRS
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfe.sefaz.rs.gov.br/ws/nfeconsulta/NfeConsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaProdRS_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.sefaz.rs.gov.br/ws/NfeConsulta/NfeConsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdSCAN
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://www.scan.fazenda.gov.br/NfeConsulta/NfeConsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaProdSCAN_2
{
    /// <summary>
    /// Prod counterpart of wsConsultaHomSCAN1, but this namespace uses the _2 suffix.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://www.scan.fazenda.gov.br/NfeConsulta2/NfeConsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdSP
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nfeconsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaProdSP_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/nfeconsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdSP_3
{
    /// <summary>
    /// Prod counterpart of wsConsultaHomSP_3; like there, two versioned SP clients coexist and
    /// differ only in Url.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.fazenda.sp.gov.br/ws/nfeconsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdSV
{
    /// <summary>
    /// Plain client; its versioned counterpart is under wsConsultaProdSVAN_2.
    /// </summary>
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://www.sefazvirtual.fazenda.gov.br/nfeconsulta/nfeconsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaProdSVAN_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://www.sefazvirtual.fazenda.gov.br/nfeconsulta2/nfeconsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdSVCAN
{
    /// <summary>
    /// SVCAN appears only among the Prod namespaces, just as SVCRS appears only among the Hom ones.
    /// </summary>
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://www.svc.fazenda.gov.br/NfeConsulta2/NfeConsulta2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsConsultaProdSVRS
{
    public class NfeConsulta : ClienteSoap
    {
        public NfeConsulta() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/nfeconsulta/NfeConsulta.asmx"; }
    }
}

namespace NFE_dll.wsConsultaProdSVRS_2
{
    public class NfeConsulta2 : NfeConsulta2<nfeCabecMsg>
    {
        public NfeConsulta2() { Url = "https://nfe.sefazvirtual.rs.gov.br/ws/NfeConsulta/NfeConsulta2.asmx"; }
    }

    /// <summary>
    /// Each namespace declares its own nfeCabecMsg, so header types from different namespaces are
    /// distinct. A header built for one client cannot be assigned to another client's
    /// nfeCabecMsgValue.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}
