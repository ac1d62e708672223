// Clientes SOAP de consulta ao cadastro de contribuintes (CadConsultaCadastro2): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// Sends one XML node to a CadConsultaCadastro2 SOAP endpoint and returns the XML node the
    /// service answers with. The abstract generic class holds the whole exchange: a header property
    /// typed by its parameter and one operation that hands the node to Invoke. Each namespace below
    /// pairs a subclass, which only sets Url in its constructor, with its own empty header class
    /// used as that type parameter. A caller creates the client of the chosen namespace, can fill
    /// the header property, and then calls consultaCadastro2. ClienteSoap's constructor has already
    /// chosen SOAP 1.2 by the time Url is set.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/CadConsultaCadastro2")]
    public abstract class CadConsultaCadastro2<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// Header sent with consultaCadastro2. The SoapHeader attribute below finds this property
        /// by its name, so renaming one means renaming the other. When it is left null, no header
        /// goes out. Its type is the namespace's own nfeCabecMsg, so a header object built for one
        /// endpoint's client cannot be assigned to another endpoint's client.
        /// </summary>
        public TCabec nfeCabecMsgValue { get; set; }

        /// <summary>
        /// The node goes out as a bare, literal body. In the bare style the parameter name
        /// nfeDadosMsg names the body element, so renaming the parameter changes the request. The
        /// reply is read from an element named consultaCadastro2Result.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("consultaCadastro2Result")]
        public XmlNode consultaCadastro2(XmlNode nfeDadosMsg)
        {
            // Invoke looks the operation up by this string on the client's type, so it must match
            // the method name. The result array holds the return value first, hence [0]. SOAP
            // faults and HTTP errors surface as exceptions from Invoke, not as a null node.
            return (XmlNode)Invoke("consultaCadastro2", new object[] { nfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsCadConsultaHomBA_2
{
    /// <summary>
    /// Adds no member. The operation, the header property and SOAP 1.2 all come from the bases, so
    /// only the address differs from the sibling clients.
    /// </summary>
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        /// <summary>
        /// Runs after ClienteSoap's constructor. When NFE_dll.Servidor is set, only the path and
        /// query of this Url reach the substitute server.
        /// </summary>
        public CadConsultaCadastro2() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/nfenw/CadConsultaCadastro2.asmx"; }
    }

    /// <summary>
    /// Inherits cUF and versaoDados and adds nothing. Its class name becomes the header element's
    /// name, so renaming it changes the message even though the code still compiles.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaHomCE_2
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://nfeh.sefaz.ce.gov.br/nfe2/services/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaHomGO
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/v2/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaHomMG_2
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://hnfe.fazenda.mg.gov.br/nfe2/services/cadconsultacadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaHomMS
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services2/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaHomMT_3
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaHomPR
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://homologacao.nfe2.fazenda.pr.gov.br/nfe/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaHomPR_3
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://homologacao.nfe.fazenda.pr.gov.br/nfe/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaHomSP
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/CadConsultaCadastro2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaHomSP_3
{
    /// <summary>
    /// Second client for the same authority, in a namespace with a different suffix. Only the path
    /// of its address differs from the one above.
    /// </summary>
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/ws/cadconsultacadastro2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaHomSVRS_2
{
    /// <summary>
    /// Named CadConsultaCadastroWS, unlike every other client here. Anything that creates it by its
    /// full type name has to use this name, not CadConsultaCadastro2.
    /// </summary>
    public class CadConsultaCadastroWS : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastroWS() { Url = "https://cad-homologacao.svrs.rs.gov.br/ws/cadconsultacadastro/cadconsultacadastro2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaProdBA_2
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://nfe.sefaz.ba.gov.br/webservices/nfenw/CadConsultaCadastro2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaProdCE_2
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://nfe.sefaz.ce.gov.br/nfe2/services/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaProdGO
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/v2/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaProdMS
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://nfe.fazenda.ms.gov.br/producao/services2/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaProdMT_2
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaProdPE
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaProdPR
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://nfe2.fazenda.pr.gov.br/nfe/CadConsultaCadastro2"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaProdRS_2
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://sef.sefaz.rs.gov.br/ws/cadconsultacadastro/cadconsultacadastro2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaProdSP
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://nfe.fazenda.sp.gov.br/nfeweb/services/cadconsultacadastro2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaProdSP_3
{
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://nfe.fazenda.sp.gov.br/ws/cadconsultacadastro2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsCadConsultaProdSVRS_2
{
    /// <summary>
    /// The client in the matching Prod namespace keeps the common CadConsultaCadastro2 name, so the
    /// class name is not the same in both environments.
    /// </summary>
    public class CadConsultaCadastro2 : CadConsultaCadastro2<nfeCabecMsg>
    {
        public CadConsultaCadastro2() { Url = "https://cad.svrs.rs.gov.br/ws/cadconsultacadastro/cadconsultacadastro2.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}
