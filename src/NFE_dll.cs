/*
 * Exposes two COM classes: one lets the user pick a signing certificate from the current user's
 * personal store and reports a certificate's validity period, the other validates XML text against
 * a schema file. BuscaNome shows a selection dialog over certificates that are valid now and allow
 * digital signature, and keeps the choice in oCertificado. BuscaValidade looks a certificate up by
 * subject name on its own, without using that choice. ValidaXML reads the text through a
 * schema-validating reader whose static handler collects every violation into shared static
 * fields.
 */
using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

namespace NFE_dll
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), ProgId("NFE_dll.BuscarCertificado")]
    public class BuscarCertificado {
        public BuscarCertificado() { }

        private string _ResultadoString;
        public string vResultadoString { get { return _ResultadoString; } private set { _ResultadoString = value; } }


        private X509Certificate2 _oCertificado;
        public X509Certificate2 oCertificado { get { return _oCertificado; } set { this._oCertificado = value; } }

        public void Sair() { }

        /// <summary>
        /// Returns true and the chosen certificate's subject through the out parameter, keeping the
        /// certificate in oCertificado; when the dialog is cancelled or the list is empty, it
        /// returns false with a message instead.
        /// </summary>
        public bool BuscaNome(out string vResultadoString) {
            vResultadoString = "";
            bool ResultadoBool;

            X509Certificate2 certificado = new X509Certificate2();
            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            // OpenExistingOnly makes the open fail rather than create the store when it does not
            // exist.
            store.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Collection CertColl = store.Certificates;
            // Narrows first to certificates whose validity period contains the current local time,
            // then to those whose key usage includes digital signature; validOnly false skips
            // chain checks, so certificates that are not trusted still appear.
            X509Certificate2Collection validos = CertColl.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
            X509Certificate2Collection validosUso = validos.Find(X509FindType.FindByKeyUsage, X509KeyUsageFlags.DigitalSignature, false);
            // Opens a modal dialog; SingleSelection limits the result to zero or one certificate,
            // so index 0 below is the user's choice.
            X509Certificate2Collection collection = X509Certificate2UI.SelectFromCollection(validosUso, "Certificado(s) Digital(is) disponível(is)", "Selecione o certificado digital para uso no aplicativo", X509SelectionFlag.SingleSelection);
            if (collection.Count == 0) { //Nenhum
                vResultadoString = "Nenhum certificado digital foi selecionado ou o certificado selecionado está com problemas.";
                ResultadoBool = false;
            } else { //Algum selecionado
                certificado = collection[0];
                _oCertificado = certificado;
                vResultadoString = certificado.Subject;
                ResultadoBool = true;
            }
            return ResultadoBool;
        }

        /// <summary>
        /// Matches on subject distinguished name, such as the Subject returned by BuscaNome, with
        /// no time filter, so expired certificates are found too and the first match wins. The
        /// result is the start date, " a ", then the end date, as local date-time text; when
        /// nothing matches, a fixed error text is returned instead of throwing.
        /// </summary>
        public string BuscaValidade(string NomeCertificado)
        {
            string cNome="";
            string dValidade;

            X509Certificate x509 = new X509Certificate();
            if (NomeCertificado != "")
            {
                cNome = NomeCertificado;
            }

            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Collection CertColl = store.Certificates;
            X509Certificate2Collection collection = CertColl.Find(X509FindType.FindBySubjectDistinguishedName, cNome, false);
            if (collection.Count == 0) { //Nenhum
                dValidade = "Problemas no certificado digital";
            }
            else { //Algum selecionado
                x509 = collection[0];

                dValidade = x509.GetEffectiveDateString() + " a " + x509.GetExpirationDateString();
            }
            return dValidade;
        }


    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), ProgId("NFE_dll.ValidaXML")]
    public class ValidarXML
    {
        /// <summary>
        /// These fields are static, so every instance and every call shares them.
        /// </summary>
        public static int Retorno;
        public static string RetornoString;
        static string cErro;
        public static int qErro;

        private int _nRetornoTipoArq;
        public int nRetornoTipoArq { get { return _nRetornoTipoArq; } private set { _nRetornoTipoArq = value; } }
        private string _cRetornoTipoArq;
        public string cRetornoTipoArq { get { return _cRetornoTipoArq; } private set { _cRetornoTipoArq = value; } }

        private string _cArquivoSchema;
        public string cArquivoSchema { get { return _cArquivoSchema; } private set { _cArquivoSchema = value; } }

        /// <summary>
        /// pArqXML is the XML content itself, not a path; only the schema argument is checked on
        /// disk. Returns true only when the text parses and raises no validation event; otherwise
        /// oRetornoErrosString carries the reason. When the text is empty and the schema is
        /// missing, only the XML message is reported.
        /// </summary>
        public bool ValidaXML(string pArqXML, string cRotaArqSchema, out string oRetornoErrosString)  
        {

            bool xRetorno = false;
            bool isExisteXml = (pArqXML != "");            
            bool isExisteXsd = System.IO.File.Exists(cRotaArqSchema);           
            oRetornoErrosString = "";           
            int xRetornoInt = 0;
            string xRetornoString = "";   
            
            if (isExisteXml && isExisteXsd)
            {

                XmlReader xr = null;
                try
                {
                    XmlSchemaSet schemas = new XmlSchemaSet();
                    // Add throws when the schema's target namespace differs from this one, and the
                    // catch below reports that as code 4.
                    schemas.Add("http://www.portalfiscal.inf.br/nfe", cRotaArqSchema);
                

                    XmlReaderSettings xSettings = new XmlReaderSettings();
                    xSettings.ValidationType = ValidationType.Schema;
                    xSettings.Schemas = schemas;

                    xSettings.ValidationEventHandler += new ValidationEventHandler(reader_ValidationEventHandler);
                    // The text is read as it is, whatever encoding its declaration names.
                    StringReader sr = new StringReader(pArqXML);

                    xr = XmlReader.Create(sr, xSettings);


                    // Reset just before reading, so errors left by an earlier call are not counted
                    // again.
                    cErro = "";
                    qErro = 0;
                    // Reading to the end fires the handler once per schema violation. XML that is not
                    // well-formed throws from Read instead, as a schema that cannot be loaded does
                    // from Add; the catch below reports either.
                    while (xr.Read())
                    {
                    }
                    xr.Close();

                    xRetornoInt = 0;
                    xRetornoString = "";
                    if (cErro != "")
                    {
                        xRetornoInt = 1;
                        // For example, two violations give "Quantidade de Erros: 2", a blank line,
                        // then one "Linha: … Coluna: … Erro: …" line per violation.
                        xRetornoString = xRetornoString + "Quantidade de Erros: " + Convert.ToString(qErro) + "\r\n\r\n";
                        xRetornoString = xRetornoString + cErro;
                    }
                    else
                    {
                        xRetorno = true;
                    }
                }
                catch (Exception ex)
                {
                    // xr is still null when the failure happened before Create, for example when
                    // Add rejects the schema.
                    if (xr != null)
                    {
                        xr.Close();
                    }
                    xRetornoInt = 4;
                    xRetornoString = ex.Message;
                }
      
            }

            else
            {
                if (!isExisteXml)
                {
                    xRetornoInt = 2;
                    xRetornoString = "Arquivo XML não foi encontrato";
                }
                else if (!isExisteXsd)
                {
                    xRetornoInt = 3;
                    xRetornoString = "Arquivo XSD (schema) não foi encontrato";
                }
                

            }

            // Codes 1 to 4 only decide whether a message is returned to the caller.
            if (xRetornoInt != 0)
            {
                
                    oRetornoErrosString = xRetornoString;
                
            }

            return xRetorno;
        }

        /// <summary>
        /// Each event adds one to the count and appends one line giving the line, column and
        /// message of the event's schema exception.
        /// </summary>
        static void reader_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            qErro = qErro + 1;
            cErro = cErro + "Linha: " + e.Exception.LineNumber + " Coluna: " + e.Exception.LinePosition + 
                " Erro: " + e.Exception.Message + "\r\n";
        }
    }
}
