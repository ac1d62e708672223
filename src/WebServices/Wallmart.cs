// Clientes SOAP 1.1 do serviço de envio de NF-e do varejista (cls_403_nfe_xml). Sem endereço
// público: cada um toma o Url da chave appSettings com o nome do seu namespace.
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace NFE_dll.wsWallmartSUDESTE
{
    public class cls_403_nfe_xml : ClienteSoap
    {
        public cls_403_nfe_xml() : this("NFE_dll.wsWallmartSUDESTE") { }

        protected cls_403_nfe_xml(string chaveUrl)
        {
            SoapVersion = SoapProtocolVersion.Soap11;
            string url = Configuracao[chaveUrl];
            if (url != null)
            {
                Url = url;
            }
        }

        [SoapDocumentMethod(Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SqlExecutionRetn fu_upld(string tpCodUsuario, decimal CodUsuario, string xmlNFe)
        {
            return (SqlExecutionRetn)Invoke("fu_upld", new object[] { tpCodUsuario, CodUsuario, xmlNFe })[0];
        }
    }

    public class SqlExecutionRetn
    {
        public decimal return_code { get; set; }

        public string return_chav { get; set; }
    }
}

namespace NFE_dll.wsWallmartNORDESTE
{
    public class cls_403_nfe_xml : wsWallmartSUDESTE.cls_403_nfe_xml
    {
        public cls_403_nfe_xml() : base("NFE_dll.wsWallmartNORDESTE") { }
    }
}
