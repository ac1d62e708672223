// Clientes SOAP de recepção de eventos da NF-e (RecepcaoEvento): a família, depois um namespace
// por autoridade, versão e ambiente, com o endereço publicado.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace NFE_dll
{
    /// <summary>
    /// The binding namespace and the operation's attributes live only on this generic base, so
    /// every client below sends the same operation and message names and differs only in endpoint
    /// and header type; a change here reaches all of them. TCabec must derive from SoapHeader
    /// because the SoapHeader attribute below can only attach a member of such a type as a header.
    /// </summary>
    [WebServiceBinding(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/RecepcaoEvento")]
    public abstract class RecepcaoEvento<TCabec> : ClienteSoap where TCabec : SoapHeader
    {
        /// <summary>
        /// The SoapHeader attribute on nfeRecepcaoEvento finds this property by its name as a
        /// string, so renaming it without that string breaks the request. It is read each time the
        /// method runs, so set it before the first call; the same header then goes out on every
        /// later call until it is replaced.
        /// </summary>
        public TCabec nfeCabecMsgValue { get; set; }

        /// <summary>
        /// With Literal use and Bare style, the framework puts nfeDadosMsg into the body as it is,
        /// with no wrapper named after the method and no SOAP encoding, so the node handed in must
        /// already be the message element the service expects.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeRecepcaoEventoResult")]
        public XmlNode nfeRecepcaoEvento(XmlNode nfeDadosMsg)
        {
            // Invoke returns an array whose first item is the return value, here deserialized from
            // the nfeRecepcaoEventoResult element named by the return attribute; the cast matches
            // the declared XmlNode type.
            return (XmlNode)Invoke("nfeRecepcaoEvento", new object[] { nfeDadosMsg })[0];
        }
    }
}

namespace NFE_dll.wsEventoRecepcaoHomAM
{
    /// <summary>
    /// Within this namespace, RecepcaoEvento with one type argument still resolves to the generic
    /// base in NFE_dll, because C# tells types apart by their number of type parameters, so the
    /// non-generic class declared here does not hide it. Each namespace below repeats this class
    /// and header pair, and a caller picks an endpoint by the namespace-qualified type it creates.
    /// </summary>
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        /// <summary>
        /// Only this Url assignment differs from client to client. Since it runs in the
        /// constructor, a caller can still assign another Url to the instance afterwards, and the
        /// later value is the one used.
        /// </summary>
        public RecepcaoEvento() { Url = "https://homnfe.sefaz.am.gov.br/services2/services/RecepcaoEvento"; }
    }

    /// <summary>
    /// An empty subclass that gives the header a type of its own in each namespace; its content
    /// comes wholly from CabecalhoSoap.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomAN1
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://hom.nfe.fazenda.gov.br/RecepcaoEvento/RecepcaoEvento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomBA
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://hnfe.sefaz.ba.gov.br/webservices/sre/recepcaoevento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomCE
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfeh.sefaz.ce.gov.br/nfe2/services/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomGO
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://homolog.sefaz.go.gov.br/nfe/services/v2/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomMG
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://hnfe.fazenda.mg.gov.br/nfe2/services/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomMS
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://homologacao.nfe.ms.gov.br/homologacao/services2/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomMT
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://homologacao.sefaz.mt.gov.br/nfews/v2/services/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomPE
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfehomolog.sefaz.pe.gov.br/nfe-service/services/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomPR4
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://homologacao.nfe.fazenda.pr.gov.br/nfe/NFeRecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomRS
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/recepcaoevento/recepcaoevento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomRS2
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        /// <summary>
        /// This constructor sets the same Url as the wsEventoRecepcaoHomRS client, so the two reach
        /// one endpoint and differ only in namespace and header type.
        /// </summary>
        public RecepcaoEvento() { Url = "https://nfe-homologacao.sefazrs.rs.gov.br/ws/recepcaoevento/recepcaoevento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomSCAN
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://hom.nfe.fazenda.gov.br/SCAN/RecepcaoEvento/RecepcaoEvento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomSP3
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://homologacao.nfe.fazenda.sp.gov.br/ws/recepcaoevento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomSVAN
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://hom.sefazvirtual.fazenda.gov.br/RecepcaoEvento/RecepcaoEvento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomSVCAN
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://hom.svc.fazenda.gov.br/RecepcaoEvento/RecepcaoEvento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoHomSVRS
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe-homologacao.svrs.rs.gov.br/ws/recepcaoevento/recepcaoevento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdAM
{
    /// <summary>
    /// The namespaces from here on carry Prod where the ones above carry Hom; the classes are built
    /// in the same way, so the request a client sends differs only in the address it goes to.
    /// </summary>
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.sefaz.am.gov.br/services2/services/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdAN
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://www.nfe.fazenda.gov.br/RecepcaoEvento/RecepcaoEvento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdBA
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.sefaz.ba.gov.br/webservices/sre/recepcaoevento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdCE1
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.sefaz.ce.gov.br/nfe2/services/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdGO
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.sefaz.go.gov.br/nfe/services/v2/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdMG
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.fazenda.mg.gov.br/nfe2/services/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdMS1
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.fazenda.ms.gov.br/producao/services2/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdMT1
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.sefaz.mt.gov.br/nfews/v2/services/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdPE1
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.sefaz.pe.gov.br/nfe-service/services/RecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdPR4
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.fazenda.pr.gov.br/nfe/NFeRecepcaoEvento"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdRS
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.sefazrs.rs.gov.br/ws/recepcaoevento/recepcaoevento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdSP1
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.fazenda.sp.gov.br/ws/recepcaoevento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdSVAN
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://www.sefazvirtual.fazenda.gov.br/RecepcaoEvento/RecepcaoEvento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdSVCAN
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://www.svc.fazenda.gov.br/RecepcaoEvento/RecepcaoEvento.asmx"; }
    }

    public class nfeCabecMsg : CabecalhoSoap { }
}

namespace NFE_dll.wsEventoRecepcaoProdSVRS
{
    public class RecepcaoEvento : RecepcaoEvento<nfeCabecMsg>
    {
        public RecepcaoEvento() { Url = "https://nfe.svrs.rs.gov.br/ws/recepcaoevento/recepcaoevento.asmx"; }
    }

    /// <summary>
    /// Like every header class in this file, it is declared anew per namespace rather than shared,
    /// and nfeCabecMsgValue is typed by TCabec, so a header made for one namespace's client does
    /// not compile when assigned to another client's property; build the header from the client's
    /// own namespace.
    /// </summary>
    public class nfeCabecMsg : CabecalhoSoap { }
}
