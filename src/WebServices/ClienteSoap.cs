// Base comum dos clientes SOAP e cabeçalho comum das mensagens.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace NFE_dll
{
    /// <summary>
    /// Base of every web service client. It sends SOAP 1.2, and when the appSettings key
    /// NFE_dll.Servidor is set (for example "http://127.0.0.1:8085"), each request goes to that
    /// scheme, host and port with the path of the client's own Url. Its binding is the default one
    /// (Mono requires one on every client); each service family declares its own.
    /// </summary>
    [WebServiceBinding]
    public class ClienteSoap : SoapHttpClientProtocol
    {
        // The caller's appSettings, read before the first client is created: under Mono that
        // replaces the configuration system with System.Web's, which does not see the settings
        // of a caller running in another application domain.
        internal static readonly NameValueCollection Configuracao;

        static ClienteSoap()
        {
            Configuracao = new NameValueCollection(ConfigurationManager.AppSettings);
        }

        public ClienteSoap()
        {
            SoapVersion = SoapProtocolVersion.Soap12;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            string servidor = Configuracao["NFE_dll.Servidor"];
            if (!string.IsNullOrEmpty(servidor))
            {
                uri = new Uri(new Uri(servidor), uri.PathAndQuery);
            }
            return base.GetWebRequest(uri);
        }
    }

    /// <summary>
    /// Header of the messages. It goes out in the service's namespace under the name of the class
    /// that derives from it (nfeCabecMsg, mdfeCabecMsg, sceCabecMsg); a null cUF is left out.
    /// </summary>
    public class CabecalhoSoap : SoapHeader
    {
        public string cUF { get; set; }

        public string versaoDados { get; set; }
    }
}
