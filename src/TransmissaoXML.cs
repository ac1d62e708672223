using System;
using System.Xml;

namespace NFE_dll
{
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.ProgId("NFE_dll.Transmissao XML"), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public partial class TransmissaoXML
    {
        #region Variaveis Globais

        /// <summary>
        /// Parametro para retornar a mensagem retornada pelo WebService
        /// acrescido pela mensagem de tratamento para eventuais erros
        /// </summary>
        private string _MsgRetWS;

        /// <summary>
        /// Callers can only read this; the setter is private. NFeConsulta never assigns it, because
        /// inside that method the name MsgRetWS refers to its out parameter of the same name, which
        /// hides this property.
        /// </summary>
        public string MsgRetWS
        {
            get
            {
                return _MsgRetWS;
            }
            private set
            {
                _MsgRetWS = value;
            }
        }

        #endregion

        #region Funções

        /// <summary>
        /// Maps a state sigla to the shared service that answers for it. Listed siglas become
        /// "SVRS" or "SVAN", and every other value comes back unchanged, including siglas with
        /// their own service such as "SP" or "MG", and also unknown text. Matching is exact and
        /// case-sensitive, so "ma" is not mapped. For example, "MA" gives "SVAN", "AC" gives "SVRS"
        /// and "PR" stays "PR". A null input matches no case, takes the default and returns null.
        /// </summary>
        public string tratarUF(string strUF)
        {
            string functionReturnValue = strUF;
            switch (strUF)
            {
                case "AC":
                    functionReturnValue = "SVRS";
                    break;
                case "AL":
                    functionReturnValue = "SVRS";
                    break;
                case "AP":
                    functionReturnValue = "SVRS";
                    break;
                case "DF":
                    functionReturnValue = "SVRS";
                    break;
                case "ES":
                    functionReturnValue = "SVRS";
                    break;
                case "MA":
                    functionReturnValue = "SVAN";
                    break;
                case "PA":
                    functionReturnValue = "SVAN";
                    break;
                case "PB":
                    functionReturnValue = "SVRS";
                    break;
                case "PI":
                    functionReturnValue = "SVAN";
                    break;
                case "RJ":
                    functionReturnValue = "SVRS";
                    break;
                case "RN":
                    functionReturnValue = "SVRS";
                    break;
                case "RO":
                    functionReturnValue = "SVRS";
                    break;
                case "RR":
                    functionReturnValue = "SVRS";
                    break;
                case "SC":
                    functionReturnValue = "SVRS";
                    break;
                case "SE":
                    functionReturnValue = "SVRS";
                    break;
                case "TO":
                    functionReturnValue = "SVRS";
                    break;
                default:
                    functionReturnValue = strUF;
                    break;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Turns a sigla into the two-digit code, as text, that NFeConsulta writes to the header's
        /// cUF field. It covers 27 siglas. For example, "SP" gives "35" and "AC" gives "12".
        /// Routing names such as "SVRS" or "SCAN" are not in the table.
        /// </summary>
        public string cUF(string strUF)
        {
            // The switch below has no default, so this starting value is what makes an unlisted
            // sigla, or a routing name, come back as itself. For example, "XX" returns "XX".
            string functionReturnValue = strUF;
            switch (strUF)
            {
                case "AC":
                    functionReturnValue = "12";
                    break;
                case "AL":
                    functionReturnValue = "27";
                    break;
                case "AM":
                    functionReturnValue = "13";
                    break;
                case "AP":
                    functionReturnValue = "16";
                    break;
                case "BA":
                    functionReturnValue = "29";
                    break;
                case "CE":
                    functionReturnValue = "23";
                    break;
                case "DF":
                    functionReturnValue = "53";
                    break;
                case "ES":
                    functionReturnValue = "32";
                    break;
                case "GO":
                    functionReturnValue = "52";
                    break;
                case "MA":
                    functionReturnValue = "21";
                    break;
                case "MG":
                    functionReturnValue = "31";
                    break;
                case "MS":
                    functionReturnValue = "50";
                    break;
                case "MT":
                    functionReturnValue = "51";
                    break;
                case "PA":
                    functionReturnValue = "15";
                    break;
                case "PB":
                    functionReturnValue = "25";
                    break;
                case "PE":
                    functionReturnValue = "26";
                    break;
                case "PI":
                    functionReturnValue = "22";
                    break;
                case "PR":
                    functionReturnValue = "41";
                    break;
                case "RJ":
                    functionReturnValue = "33";
                    break;
                case "RN":
                    functionReturnValue = "24";
                    break;
                case "RO":
                    functionReturnValue = "11";
                    break;
                case "RR":
                    functionReturnValue = "14";
                    break;
                case "RS":
                    functionReturnValue = "43";
                    break;
                case "SC":
                    functionReturnValue = "42";
                    break;
                case "SE":
                    functionReturnValue = "28";
                    break;
                case "SP":
                    functionReturnValue = "35";
                    break;
                case "TO":
                    functionReturnValue = "17";
                    break;
            }
            return functionReturnValue;
        }

        #endregion

        #region Rotinas de Consultas NF-e

        /// <summary>
        /// Sends the consultation in MsgDados to the service for siglaUF and reports through
        /// MsgRetWS. It returns false with a message when no client fits the sigla, version and
        /// TipoAmb, or when no certificate matches TitularCert. It also returns false, with the
        /// exception text, when anything inside the try fails. isSCAN overrides the sigla's own
        /// routing. The proxy is used only when user, password and domain are all non-empty. The
        /// store lookup, proxy URI and certificate attachment run before the try, so their
        /// exceptions reach the caller.
        /// </summary>
        public bool NFeConsulta(bool isSCAN, string verCabec, string verSchema, string siglaUF, int TipoAmb, string TitularCert, string MsgDados, out string MsgRetWS, string userProxy, string passProxy, string domainProxy, string portProxy)
        {
            // An out parameter must be assigned on every return path. Starting from empty means
            // the early returns that don't set a message leave "" rather than an unassigned value.
            MsgRetWS = "";
            // Stays false on every path except the end of the try block.
            bool functionReturnValue = false;

            // Variáveis temporárias
            object objUniversal = null;
            object objCabec = null;
            string titularCertificado;
            string siglaUFpos;

            // The caller's own sigla is kept here because siglaUF is overwritten by the routing
            // name below, and the header's cUF must still carry the original state's code.
            siglaUFpos = siglaUF;
            // After this, siglaUF names the service to call. Siglas not in tratarUF's table, such
            // as "SP", stay as they are and select their own case below.
            siglaUF = tratarUF(siglaUF);
            // isSCAN wins over any sigla, so even "SVCAN" or "SVCRS" passed directly is replaced
            // by "SCAN".
            if (isSCAN)
            {
                siglaUF = "SCAN";
            }

            // Only TipoAmb 1 and 2 pick a service. Any other value, an unlisted sign, or an
            // unlisted verSchema leaves objUniversal null, and the call then returns false with a
            // message.
            switch (TipoAmb)
            {
                // Each inner case builds the call object and, for "2.00" and "3.10", its matching
                // header object. "1.00" builds only the call object. The ifs are not chained with
                // else, but verSchema can equal only one literal, so at most one of them fires.
                case 1:
                    // This switch runs on the routed name, not the caller's sigla. "SVCAN" and
                    // "SVCRS" are reached only when the caller passes those names itself, since
                    // tratarUF returns them unchanged and no sigla maps to them.
                    switch (siglaUF)
                    {
                        case "AM":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdAM.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdAM_2.NfeConsulta2();
                                objCabec = new wsConsultaProdAM_2.nfeCabecMsg();
                            }
                            break;
                        // BA keeps a separate client for "3.10" here. Its class is named
                        // NfeConsulta, and the method-name choice below pairs it with the
                        // operation "nfeConsultaNF".
                        case "BA":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdBA.NfeConsulta();
                            }
                            if (verSchema == "2.00")
                            {
                                objUniversal = new wsConsultaProdBA_2.NfeConsulta2();
                                objCabec = new wsConsultaProdBA_2.nfeCabecMsg();
                            }
                            if (verSchema == "3.10")
                            {
                                objUniversal = new wsConsultaProdBA_3.NfeConsulta();
                                objCabec = new wsConsultaProdBA_3.nfeCabecMsg();
                            }
                            break;
                        case "CE":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdCE.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdCE_2.NfeConsulta2();
                                objCabec = new wsConsultaProdCE_2.nfeCabecMsg();
                            }
                            break;
                        case "GO":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdGO.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdGO_2.NfeConsulta2();
                                objCabec = new wsConsultaProdGO_2.nfeCabecMsg();
                            }
                            break;
                        case "MG":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdMG.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdMG_2.NfeConsulta2();
                                objCabec = new wsConsultaProdMG_2.nfeCabecMsg();
                            }
                            break;
                        case "MS":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdMS.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdMS_2.NfeConsulta2();
                                objCabec = new wsConsultaProdMS_2.nfeCabecMsg();
                            }
                            break;
                        case "MT":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdMT.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdMT_2.NfeConsulta2();
                                objCabec = new wsConsultaProdMT_2.nfeCabecMsg();
                            }
                            break;
                        case "PE":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdPE.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdPE_2.NfeConsulta2();
                                objCabec = new wsConsultaProdPE_2.nfeCabecMsg();
                            }
                            break;
                        // PR has no "1.00" client in this case, so that version falls through with
                        // objUniversal null and fails at the null check.
                        case "PR":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdPR_2.NfeConsulta2();
                                objCabec = new wsConsultaProdPR_2.nfeCabecMsg();
                            }
                            break;
                        case "RS":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdRS.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdRS_2.NfeConsulta2();
                                objCabec = new wsConsultaProdRS_2.nfeCabecMsg();
                            }
                            break;
                        // SP also splits "2.00" and "3.10" into separate clients. Its "3.10" class
                        // is still NfeConsulta2, which gets the default "nfeConsultaNF2" operation
                        // name.
                        case "SP":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdSP.NfeConsulta();
                            }
                            if (verSchema == "2.00")
                            {
                                objUniversal = new wsConsultaProdSP_2.NfeConsulta2();
                                objCabec = new wsConsultaProdSP_2.nfeCabecMsg();
                            }
                            if (verSchema == "3.10")
                            {
                                objUniversal = new wsConsultaProdSP_3.NfeConsulta2();
                                objCabec = new wsConsultaProdSP_3.nfeCabecMsg();
                            }
                            break;
                        case "SVRS":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdSVRS.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdSVRS_2.NfeConsulta2();
                                objCabec = new wsConsultaProdSVRS_2.nfeCabecMsg();
                            }
                            break;
                        case "SVAN":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdSV.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdSVAN_2.NfeConsulta2();
                                objCabec = new wsConsultaProdSVAN_2.nfeCabecMsg();
                            }
                            break;
                        case "SCAN":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaProdSCAN.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdSCAN_2.NfeConsulta2();
                                objCabec = new wsConsultaProdSCAN_2.nfeCabecMsg();
                            }
                            break;
                        case "SVCAN":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdSVCAN.NfeConsulta2();
                                objCabec = new wsConsultaProdSVCAN.nfeCabecMsg();
                            }
                            break;
                        // SVCRS reuses the RS client and header classes rather than a class of its
                        // own.
                        case "SVCRS":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaProdRS_2.NfeConsulta2();
                                objCabec = new wsConsultaProdRS_2.nfeCabecMsg();
                            }
                            break;
                    }

                    break;


                // Mirrors case 1 with the wsConsultaHom classes. The differences are these: BA
                // uses one client for both "2.00" and "3.10"; PR has its own "3.10" class,
                // NfeConsulta3, paired with "nfeConsultaNF"; and SCAN's newer client is
                // wsConsultaHomSCAN1.
                case 2:
                    switch (siglaUF)
                    {
                        case "AM":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomAM.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomAM_2.NfeConsulta2();
                                objCabec = new wsConsultaHomAM_2.nfeCabecMsg();
                            }
                            break;
                        case "BA":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomBA.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomBA_2.NfeConsulta2();
                                objCabec = new wsConsultaHomBA_2.nfeCabecMsg();
                            }
                            break;
                        case "CE":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomCE.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomCE_2.NfeConsulta2();
                                objCabec = new wsConsultaHomCE_2.nfeCabecMsg();
                            }
                            break;
                        case "GO":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomGO.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomGO_2.NfeConsulta2();
                                objCabec = new wsConsultaHomGO_2.nfeCabecMsg();
                            }
                            break;
                        case "MG":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomMG.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomMG_2.NfeConsulta2();
                                objCabec = new wsConsultaHomMG_2.nfeCabecMsg();
                            }
                            break;
                        case "MS":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomMS.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomMS_2.NfeConsulta2();
                                objCabec = new wsConsultaHomMS_2.nfeCabecMsg();
                            }
                            break;
                        case "MT":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomMT.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomMT_2.NfeConsulta2();
                                objCabec = new wsConsultaHomMT_2.nfeCabecMsg();
                            }
                            break;
                        case "PE":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomPE.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomPE_2.NfeConsulta2();
                                objCabec = new wsConsultaHomPE_2.nfeCabecMsg();
                            }
                            break;
                        case "PR":
                            if (verSchema == "2.00")
                            {
                                objUniversal = new wsConsultaHomPR_2.NfeConsulta2();
                                objCabec = new wsConsultaHomPR_2.nfeCabecMsg();
                            }
                            if (verSchema == "3.10")
                            {
                                objUniversal = new wsConsultaHomPR_3.NfeConsulta3();
                                objCabec = new wsConsultaHomPR_3.nfeCabecMsg();
                            }
                            break;
                        case "RS":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomRS.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomRS_2.NfeConsulta2();
                                objCabec = new wsConsultaHomRS_2.nfeCabecMsg();
                            }
                            break;
                        case "SP":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomSP.NfeConsulta();
                            }
                            if (verSchema == "2.00")
                            {
                                objUniversal = new wsConsultaHomSP_2.NfeConsulta2();
                                objCabec = new wsConsultaHomSP_2.nfeCabecMsg();
                            }
                            if (verSchema == "3.10")
                            {
                                objUniversal = new wsConsultaHomSP_3.NfeConsulta2();
                                objCabec = new wsConsultaHomSP_3.nfeCabecMsg();
                            }
                            break;
                        case "SVRS":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomSVRS.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomSVRS_2.NfeConsulta2();
                                objCabec = new wsConsultaHomSVRS_2.nfeCabecMsg();
                            }
                            break;
                        case "SVAN":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomSV.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomSVAN_2.NfeConsulta2();
                                objCabec = new wsConsultaHomSVAN_2.nfeCabecMsg();
                            }
                            break;
                        case "SCAN":
                            if (verSchema == "1.00")
                            {
                                objUniversal = new wsConsultaHomSCAN.NfeConsulta();
                            }
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomSCAN1.NfeConsulta2();
                                objCabec = new wsConsultaHomSCAN1.nfeCabecMsg();
                            }
                            break;
                        case "SVCAN":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomSVCRS.NfeConsulta2();
                                objCabec = new wsConsultaHomSVCRS.nfeCabecMsg();
                            }
                            break;
                        // As in case 1, SVCRS borrows the RS client and header classes.
                        case "SVCRS":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objUniversal = new wsConsultaHomRS_2.NfeConsulta2();
                                objCabec = new wsConsultaHomRS_2.nfeCabecMsg();
                            }
                            break;
                    }

                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (objUniversal == null)
            {
                MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
                return false;
            }
            // Informar qual o tipo de Objeto que sera utilizado, pela UF selecionada acima
            Type objUniversalType = objUniversal.GetType();

            // This empty certificate is replaced by the store match before it is used. The
            // no-match branch returns before anything is attached.
            System.Security.Cryptography.X509Certificates.X509Certificate objX509Cert = new System.Security.Cryptography.X509Certificates.X509Certificate();

            // Com o nome do titular do certificado, procura o mesmo no repositório e armazena na variável
            titularCertificado = "";
            // Only a non-empty TitularCert replaces the empty search value.
            if (TitularCert != "")
            {
                titularCertificado = TitularCert;
            }

            // "MY" is the current user's personal store. Certificates installed only for the local
            // machine are not searched.
            System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store("MY", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);

            // OpenExistingOnly without ReadWrite opens the store read-only and does not create it.
            // A failure here is thrown to the caller, because the try starts further down.
            store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection collection = store.Certificates;
            // The search value is matched against the subject distinguished name. validOnly is
            // false, so expired certificates or those with an unverified chain still match.
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection collection1 = collection.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);
            // No match ends the call before any client is touched. False is returned with a fixed
            // message, and no exception text is given.
            if (collection1.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return functionReturnValue;
            }
            else
            {
                // When several certificates share the subject, the first one in the collection is
                // used.
                objX509Cert = collection1[0];

                // This proxy stays blank unless the block below fills it in. It is handed to the
                // client only when it received credentials.
                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                // All three of user, password and domain must be non-empty, but the port is
                // optional. The non-short-circuit & evaluates every comparison, which makes no
                // difference here because none of them has side effects.
                if (userProxy != "" & passProxy != "" & domainProxy != "")
                {
                    string enderecoProxy;
                    enderecoProxy = "";
                    if (portProxy != "")
                    {
                        // The port is joined to the domain, the proxy's host, as "domain:port",
                        // the proxy's address. For example, "proxy.corp" and "8080" become
                        // "proxy.corp:8080".
                        enderecoProxy = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        // With no port, the URI carries no explicit port, so the http default
                        // applies.
                        enderecoProxy = domainProxy;
                    }
                    myProxy.Address = new System.Uri("http://" + enderecoProxy);
                    // Setting Credentials also serves as the marker checked before the request,
                    // which decides whether this proxy is attached to the client.
                    myProxy.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                // Adicionar o certificado selecionado a coleção de certificados do objeto
                object ClientCertificates = objUniversalType.InvokeMember("ClientCertificates", System.Reflection.BindingFlags.GetProperty, null, objUniversal, new object[] { });
                // The client is held only as object, so its certificate collection is reached by
                // reflection: first the property getter, then Add on whatever collection type it
                // returns. Both calls run before the try, so a client without these members throws
                // to the caller.
                Type ClientTypes = ClientCertificates.GetType();

                // The certificate is added before any request is made, so the call object has it
                // when it connects.
                ClientTypes.InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, ClientCertificates, new object[] { objX509Cert });

                // Header setup, XML parsing and the service call all run inside this block, so a
                // failure in any of them becomes a false return with the exception text instead of
                // an exception.
                try
                {

                    System.Xml.XmlDocument MsgDadosXMLDoc;
                    System.Xml.XmlNode MsgRetXMLNode;
                    string metodoWS;


                    // NFE - Modelo 2
                    if (verSchema == "2.00" | verSchema == "3.10")
                    {
                        // Informar qual o tipo de Objeto no Cabeçalho que sera utilizado, pela UF selecionada acima
                        if (verCabec != "2.00" & verCabec != "2.01" & verCabec != "3.10")
                        {
                            // Any header version other than "2.00", "2.01" or "3.10" falls back to
                            // "2.00". For example, "1.00" or "" becomes "2.00", while "2.01" is
                            // kept even when verSchema is "3.10".
                            verCabec = "2.00";
                        }


                        // objCabec is not null here, because every branch above that builds a
                        // "2.00" or "3.10" client also builds its header. The null check on
                        // objUniversal has already ruled out the case where no client was built.
                        Type objCabecType = objCabec.GetType();

                        // This gives the variable a value before the if/else chooses the operation
                        // name.
                        metodoWS = "";
                        // Only the newer clients built above, PR at 3.10 in homologation and BA at
                        // 3.10 in production, use the operation name "nfeConsultaNF". Every other
                        // 2.00/3.10 path calls "nfeConsultaNF2". The name is resolved by
                        // reflection at run time, so a mismatch only shows up as a
                        // MissingMethodException, which the catch turns into a false return.
                        if ((verSchema == "3.10" && siglaUF == "PR" && TipoAmb == 2) || (verSchema == "3.10" && siglaUF == "BA" && TipoAmb == 1))
                        {
                            metodoWS = "nfeConsultaNF";
                        }
                        else
                        {
                            metodoWS = "nfeConsultaNF2";
                        }

                        // Configurar o código da UF conforme Ajuste SINIEF 07/05
                        objCabecType.InvokeMember("cUF", System.Reflection.BindingFlags.SetProperty, null, objCabec, new object[] { cUF(siglaUFpos) });

                        // Configurar a versao do Layout
                        objCabecType.InvokeMember("versaoDados", System.Reflection.BindingFlags.SetProperty, null, objCabec, new object[] { verCabec });


                        // Carrega as informações que está no string MsgDadosXML (menssagem XML) 
                        // na classe XML (objeto xmlDados)
                        MsgDadosXMLDoc = new System.Xml.XmlDocument();
                        // Malformed XML text throws XmlException here. The catch turns it into a
                        // false return, and nothing is sent.
                        MsgDadosXMLDoc.LoadXml(MsgDados);


                        // Credentials is non-null only when the proxy block above ran. Otherwise
                        // the client keeps its own proxy setting untouched.
                        if (myProxy.Credentials != null)
                        {
                            objUniversalType.InvokeMember("Proxy", System.Reflection.BindingFlags.SetProperty, null, objUniversal, new object[] { myProxy });
                        }


                        // The header must be on the client before the invocation below, because
                        // the invocation sends only the document, and the header travels with it
                        // from this property.
                        objUniversalType.InvokeMember("nfeCabecMsgValue", System.Reflection.BindingFlags.SetProperty, null, objUniversal, new object[] { objCabec });

                        // The document is passed as an XmlNode argument. Reflection wraps any
                        // exception the service call throws in a TargetInvocationException, so the
                        // text returned from the catch shows the original error as the inner
                        // exception.
                        MsgRetXMLNode = (System.Xml.XmlNode)objUniversalType.InvokeMember(metodoWS, System.Reflection.BindingFlags.InvokeMethod, null, objUniversal, new object[] { MsgDadosXMLDoc });
                        // OuterXml includes the reply's root element itself, not just its
                        // children. A null reply throws NullReferenceException here, which the
                        // catch turns into a false return.
                        MsgRetWS = MsgRetXMLNode.OuterXml;
                    }

                    // The method reports true only after the try block completes without an
                    // exception.
                    functionReturnValue = true;
                    return functionReturnValue;
                }
                // Erro em tempo de execução
                catch (Exception ex)
                {
                    // ToString gives the exception type, message, any inner exceptions and the
                    // stack trace. Callers receive that whole text in place of a reply.
                    MsgRetWS = ex.ToString();
                    return functionReturnValue;
                }
            }
        }

        #endregion
    }
}
