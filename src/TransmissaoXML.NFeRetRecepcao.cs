/*
 * Calls a SOAP web service to fetch the result of an earlier NF-e submission and hands back the
 * reply XML as a string. A nested switch on environment and treated state code picks one client
 * class, plus a matching header object when the schema version is 2.00 or 3.10. A certificate is
 * then taken from the current user's personal store and, when all credentials are given, an HTTP
 * proxy is built. Everything after client selection goes through reflection, because the clients
 * share no common static type. The header is filled and attached and the message is parsed before
 * the web method is invoked inside a try block.
 */
using System;
using System.Net;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace NFE_dll
{
    public partial class TransmissaoXML
    {
        /// <summary>
        /// Returns true with the service's reply XML in MsgRetWS, or false with a message or
        /// exception text in MsgRetWS. TipoAmb selects the production (1) or homologation (2)
        /// endpoints, isSCAN forces the SCAN endpoints, verSchema picks the client generation and
        /// verCabec becomes the header's versaoDados. The proxy parameters are optional, and empty
        /// strings mean no proxy is configured.
        /// </summary>
        public bool NFeRetRecepcao(bool isSCAN, String verCabec, String verSchema, String siglaUF, Int32 TipoAmb, String TitularCert, String MsgDados, out String MsgRetWS, String userProxy, String passProxy, String domainProxy, String portProxy)
        {
            // An out parameter must be assigned before any return, so it starts empty and every
            // exit path below overwrites it.
            MsgRetWS = "";

            // The caller's state code is kept aside because siglaUF is overwritten twice below,
            // and the header's cUF must still be built from what the caller passed.
            String siglaUFOriginal = siglaUF;
            
            // The result of tratarUF, not the raw input, is what the case labels below are matched
            // against.
            siglaUF = tratarUF(siglaUF);
            // especial para outros estados atendidos pelo projeto SCAN, que transmitem tambem pelo WebService do SCAN
            if (isSCAN)
            {
                // This runs after tratarUF, so when isSCAN is true the SCAN case is used whatever
                // state was passed.
                siglaUF = "SCAN";
            }
            // Sempre verificar se as proriedades do Webservce abaixo foram configuradas de acordo com a UF
            Object oWS = null;
            // The header object stays null whenever a version-1.00 client is chosen, and it is
            // only read on the 2.00/3.10 path further down.
            Object objCabecMsg = null;
            // Any TipoAmb other than 1 or 2 matches no case, leaving oWS null and ending in the
            // not-found message below.
            switch (TipoAmb)
            {
                // Production branch, in which every client comes from a namespace prefixed
                // wsRetRecepcaoProd.
                case 1:
                    //Produção
                    switch (siglaUF)
                    {
                        // Each state case follows the same shape: schema 1.00 builds the older
                        // NfeRetRecepcao client with no header object, while 2.00 and 3.10 share
                        // one NfeRetRecepcao2 client and its nfeCabecMsg header. A schema value
                        // outside these three leaves oWS null.
                        case "AM":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdAM.NfeRetRecepcao)new wsRetRecepcaoProdAM.NfeRetRecepcao();
                            }
                            // The non-short-circuit | evaluates both comparisons, and since at
                            // most one can be true, the result matches ||.
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdAM_2.NfeRetRecepcao2)new wsRetRecepcaoProdAM_2.NfeRetRecepcao2();
                                // The header is created from the same namespace as the client, so
                                // the object later assigned to nfeCabecMsgValue belongs to that
                                // client's generated types.
                                objCabecMsg = (wsRetRecepcaoProdAM_2.nfeCabecMsg)new wsRetRecepcaoProdAM_2.nfeCabecMsg();
                            }
                            break;
                        case "BA":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdBA.NfeRetRecepcao)new wsRetRecepcaoProdBA.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdBA_2.NfeRetRecepcao2)new wsRetRecepcaoProdBA_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdBA_2.nfeCabecMsg)new wsRetRecepcaoProdBA_2.nfeCabecMsg();
                            }
                            break;
                        case "CE":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdCE.NfeRetRecepcao)new wsRetRecepcaoProdCE.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                // CE production takes its version-2 classes from the _21
                                // namespace, while CE homologation below uses _2.
                                oWS = (wsRetRecepcaoProdCE_21.NfeRetRecepcao2)new wsRetRecepcaoProdCE_21.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdCE_21.nfeCabecMsg)new wsRetRecepcaoProdCE_21.nfeCabecMsg();
                            }
                            break;
                            
                        case "GO":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdGO.NfeRetRecepcao)new wsRetRecepcaoProdGO.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdGO_2.NfeRetRecepcao2)new wsRetRecepcaoProdGO_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdGO_2.nfeCabecMsg)new wsRetRecepcaoProdGO_2.nfeCabecMsg();
                            }
                            break;
                        case "MG":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdMG.NfeRetRecepcao)new wsRetRecepcaoProdMG.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdMG_2.NfeRetRecepcao2)new wsRetRecepcaoProdMG_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdMG_2.nfeCabecMsg)new wsRetRecepcaoProdMG_2.nfeCabecMsg();
                            }
                            break;
                        case "MS":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdMS.NfeRetRecepcao)new wsRetRecepcaoProdMS.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdMS_2.NfeRetRecepcao2)new wsRetRecepcaoProdMS_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdMS_2.nfeCabecMsg)new wsRetRecepcaoProdMS_2.nfeCabecMsg();
                            }
                            break;
                        case "MT":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdMT.NfeRetRecepcao)new wsRetRecepcaoProdMT.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdMT_2.NfeRetRecepcao2)new wsRetRecepcaoProdMT_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdMT_2.nfeCabecMsg)new wsRetRecepcaoProdMT_2.nfeCabecMsg();
                            }
                            break;
                        case "PE":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdPE.NfeRetRecepcao)new wsRetRecepcaoProdPE.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdPE_2.NfeRetRecepcao2)new wsRetRecepcaoProdPE_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdPE_2.nfeCabecMsg)new wsRetRecepcaoProdPE_2.nfeCabecMsg();
                            }
                            break;
                        case "PR":
                            if (verSchema == "1.00")
                            {
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdPR_2.NfeRetRecepcao2)new wsRetRecepcaoProdPR_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdPR_2.nfeCabecMsg)new wsRetRecepcaoProdPR_2.nfeCabecMsg();
                            }
                            break;
                        case "RS":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdRS.NfeRetRecepcao)new wsRetRecepcaoProdRS.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdRS_2.NfeRetRecepcao2)new wsRetRecepcaoProdRS_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdRS_2.nfeCabecMsg)new wsRetRecepcaoProdRS_2.nfeCabecMsg();
                            }
                            break;
                        case "SP":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdSP.NfeRetRecepcao)new wsRetRecepcaoProdSP.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdSP_2.NfeRetRecepcao2)new wsRetRecepcaoProdSP_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdSP_2.nfeCabecMsg)new wsRetRecepcaoProdSP_2.nfeCabecMsg();
                            }
                            break;
                        // SVRS is matched here only when tratarUF returns that code, since the
                        // state-to-service mapping lives in tratarUF.
                        case "SVRS":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdSVRS.NfeRetRecepcao)new wsRetRecepcaoProdSVRS.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdSVRS_2.NfeRetRecepcao2)new wsRetRecepcaoProdSVRS_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdSVRS_2.nfeCabecMsg)new wsRetRecepcaoProdSVRS_2.nfeCabecMsg();
                            }
                            break;
                        case "SVAN":
                            if (verSchema == "1.00")
                            {
                                // SVAN's version-1.00 client comes from the namespace ending in
                                // SV, and its version-2 classes come from SVAN_2.
                                oWS = (wsRetRecepcaoProdSV.NfeRetRecepcao)new wsRetRecepcaoProdSV.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdSVAN_2.NfeRetRecepcao2)new wsRetRecepcaoProdSVAN_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdSVAN_2.nfeCabecMsg)new wsRetRecepcaoProdSVAN_2.nfeCabecMsg();
                            }
                            break;
                        case "SCAN": // Ambiente Nacional do projeto SCAN
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoProdSCAN.NfeRetRecepcao)new wsRetRecepcaoProdSCAN.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                // Reached for any state when isSCAN is true, because siglaUF was
                                // overwritten with SCAN above.
                                oWS = (wsRetRecepcaoProdSCAN_2.NfeRetRecepcao2)new wsRetRecepcaoProdSCAN_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdSCAN_2.nfeCabecMsg)new wsRetRecepcaoProdSCAN_2.nfeCabecMsg();
                            }
                            break;

                        case "SVCAN":
                            // SVCAN has no 1.00 branch, so schema 1.00 leaves oWS null here. Its
                            // version-2 classes live in a namespace with no _2 suffix.
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoProdSVCAN.NfeRetRecepcao2)new wsRetRecepcaoProdSVCAN.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdSVCAN.nfeCabecMsg)new wsRetRecepcaoProdSVCAN.nfeCabecMsg();
                            }
                            break;

                        case "SVCRS":
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                // SVCRS has no classes of its own and reuses the RS version-2
                                // production client and header.
                                oWS = (wsRetRecepcaoProdRS_2.NfeRetRecepcao2)new wsRetRecepcaoProdRS_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoProdRS_2.nfeCabecMsg)new wsRetRecepcaoProdRS_2.nfeCabecMsg();
                            }
                            break;

                    }
                    // Ends the production branch, and oWS may still be null if no inner case
                    // matched.
                    break;
                // Homologation branch, which mirrors the production cases state by state with
                // wsRetRecepcaoHom namespaces.
                case 2:
                    // Homologação
                    switch (siglaUF)
                    {
                        case "AM":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomAM.NfeRetRecepcao)new wsRetRecepcaoHomAM.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomAM_2.NfeRetRecepcao2)new wsRetRecepcaoHomAM_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomAM_2.nfeCabecMsg)new wsRetRecepcaoHomAM_2.nfeCabecMsg();
                            }
                            break;

                        case "BA":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomBA.NfeRetRecepcao)new wsRetRecepcaoHomBA.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomBA_2.NfeRetRecepcao2)new wsRetRecepcaoHomBA_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomBA_2.nfeCabecMsg)new wsRetRecepcaoHomBA_2.nfeCabecMsg();
                            }
                            break;

                        case "CE":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomCE.NfeRetRecepcao)new wsRetRecepcaoHomCE.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                // Unlike production, CE homologation takes its version-2 classes
                                // from the _2 namespace.
                                oWS = (wsRetRecepcaoHomCE_2.NfeRetRecepcao2)new wsRetRecepcaoHomCE_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomCE_2.nfeCabecMsg)new wsRetRecepcaoHomCE_2.nfeCabecMsg();
                            }
                            break;

                        case "GO":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomGO.NfeRetRecepcao)new wsRetRecepcaoHomGO.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomGO_2.NfeRetRecepcao2)new wsRetRecepcaoHomGO_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomGO_2.nfeCabecMsg)new wsRetRecepcaoHomGO_2.nfeCabecMsg();
                            }
                            break;
                        case "MG":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomMG.NfeRetRecepcao)new wsRetRecepcaoHomMG.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomMG_2.NfeRetRecepcao2)new wsRetRecepcaoHomMG_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomMG_2.nfeCabecMsg)new wsRetRecepcaoHomMG_2.nfeCabecMsg();
                            }
                            break;
                        case "MS":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomMS.NfeRetRecepcao)new wsRetRecepcaoHomMS.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomMS_2.NfeRetRecepcao2)new wsRetRecepcaoHomMS_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomMS_2.nfeCabecMsg)new wsRetRecepcaoHomMS_2.nfeCabecMsg();
                            }
                            break;
                        case "MT":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomMT.NfeRetRecepcao)new wsRetRecepcaoHomMT.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomMT_2.NfeRetRecepcao2)new wsRetRecepcaoHomMT_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomMT_2.nfeCabecMsg)new wsRetRecepcaoHomMT_2.nfeCabecMsg();
                            }
                            break;
                        case "PE":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomPE.NfeRetRecepcao)new wsRetRecepcaoHomPE.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomPE_2.NfeRetRecepcao2)new wsRetRecepcaoHomPE_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomPE_2.nfeCabecMsg)new wsRetRecepcaoHomPE_2.nfeCabecMsg();
                            }
                            break;
                        case "PR":
                            if (verSchema == "1.00")
                            {
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomPR_2.NfeRetRecepcao2)new wsRetRecepcaoHomPR_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomPR_2.nfeCabecMsg)new wsRetRecepcaoHomPR_2.nfeCabecMsg();
                            }
                            break;
                        case "RS":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomRS.NfeRetRecepcao)new wsRetRecepcaoHomRS.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomRS_2.NfeRetRecepcao2)new wsRetRecepcaoHomRS_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomRS_2.nfeCabecMsg)new wsRetRecepcaoHomRS_2.nfeCabecMsg();
                            }
                            break;
                        case "SP":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomSP.NfeRetRecepcao)new wsRetRecepcaoHomSP.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomSP_2.NfeRetRecepcao2)new wsRetRecepcaoHomSP_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomSP_2.nfeCabecMsg)new wsRetRecepcaoHomSP_2.nfeCabecMsg();
                            }
                            break;
                        case "SVRS":
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomSVRS.NfeRetRecepcao)new wsRetRecepcaoHomSVRS.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomSVRS_2.NfeRetRecepcao2)new wsRetRecepcaoHomSVRS_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomSVRS_2.nfeCabecMsg)new wsRetRecepcaoHomSVRS_2.nfeCabecMsg();
                            }
                            break;
                        case "SVAN":
                            if (verSchema == "1.00")
                            {
                                // As in production, SVAN 1.00 uses the namespace ending in SV.
                                oWS = (wsRetRecepcaoHomSV.NfeRetRecepcao)new wsRetRecepcaoHomSV.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                oWS = (wsRetRecepcaoHomSVAN_2.NfeRetRecepcao2)new wsRetRecepcaoHomSVAN_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomSVAN_2.nfeCabecMsg)new wsRetRecepcaoHomSVAN_2.nfeCabecMsg();
                            }
                            break;
                        case "SCAN": // Ambiente Nacional do projeto SCAN
                            if (verSchema == "1.00")
                            {
                                oWS = (wsRetRecepcaoHomSCAN.NfeRetRecepcao)new wsRetRecepcaoHomSCAN.NfeRetRecepcao();
                            }
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                // Reached for any state when isSCAN is true.
                                oWS = (wsRetRecepcaoHomSCAN_2.NfeRetRecepcao2)new wsRetRecepcaoHomSCAN_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomSCAN_2.nfeCabecMsg)new wsRetRecepcaoHomSCAN_2.nfeCabecMsg();
                            }
                            break;
                        case "SVCAN":
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                // Only 2.00 and 3.10 yield an SVCAN homologation client.
                                oWS = (wsRetRecepcaoHomSVCAN.NfeRetRecepcao2)new wsRetRecepcaoHomSVCAN.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomSVCAN.nfeCabecMsg)new wsRetRecepcaoHomSVCAN.nfeCabecMsg();
                            }
                            break;

                        case "SVCRS":
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                // SVCRS homologation reuses the RS homologation version-2 client
                                // and header.
                                oWS = (wsRetRecepcaoHomRS_2.NfeRetRecepcao2)new wsRetRecepcaoHomRS_2.NfeRetRecepcao2();
                                objCabecMsg = (wsRetRecepcaoHomRS_2.nfeCabecMsg)new wsRetRecepcaoHomRS_2.nfeCabecMsg();
                            }
                            break;

                    }

                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (oWS == null)
            {
                // The same message covers an unknown TipoAmb, an unmatched state code and an
                // unsupported schema version.
                MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
                return false;
            }
            // Every later access to the client, such as its certificates, proxy, header and web
            // method, goes through this Type by reflection.
            Type oTSC = oWS.GetType();

            X509Certificate oCert = new X509Certificate();
            String TitularNome;

            TitularNome = "";
            // The subject name searched for below is taken from TitularCert.
            if (TitularCert != "")
            {
                TitularNome = TitularCert;
            }

            // This opens the current user's personal store. OpenExistingOnly stops the store from
            // being created when it is absent. Exceptions from here through the certificate Add
            // are thrown outside the try block, so they reach the caller instead of MsgRetWS.
            X509Store oX509Store = new X509Store("MY", StoreLocation.CurrentUser);
            oX509Store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection oX509Col = oX509Store.Certificates;
            // The search matches the whole subject distinguished name. The false argument means
            // certificates are not filtered by validity, so an expired certificate can still be
            // returned.
            X509Certificate2Collection SubCol = oX509Col.Find(X509FindType.FindBySubjectDistinguishedName, TitularNome, false);

            if (SubCol.Count == 0)
            {
                // The method returns before any network call when no certificate has the given
                // subject.
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            else
            {
                // When several certificates share the subject, the first one in the collection is
                // used.
                oCert = SubCol[0];
            }
            Object oSC;
            // A default WebProxy has null Credentials, and the check before the call relies on
            // this to tell whether the block below ran.
            WebProxy myProxy = new WebProxy();
            // The user, password and domain must all be non-empty for a proxy to be set up, while
            // the port is optional.
            if (userProxy != "" && passProxy != "" && domainProxy != "")
            {
                String enderecoProxy = "";
                if (portProxy != "")
                {
                    // The port is joined to the domain, the proxy's host, to give its address.
                    // For example, domain "proxy.corp" with port "8080" gives "proxy.corp:8080".
                    enderecoProxy = domainProxy + ":" + portProxy;
                }
                else
                {
                    enderecoProxy = domainProxy;
                }
                // An http scheme is prefixed to the host. A domain the Uri constructor cannot
                // parse throws here, outside the try block.
                myProxy.Address = new System.Uri("http://" + enderecoProxy);
                // These credentials are what make myProxy.Credentials non-null, which later
                // switches the proxy on for the client.
                myProxy.Credentials = new NetworkCredential(userProxy, passProxy);
            }

            // The client's certificate collection is read by reflection, since oWS is typed only
            // as Object.
            oSC = oTSC.InvokeMember("ClientCertificates", BindingFlags.GetProperty, null, oWS, null);

            Type oTScert = oSC.GetType();

            // The certificate is added to the collection before the web method is invoked, so it
            // is already attached when the request goes out.
            oTScert.InvokeMember("Add", BindingFlags.InvokeMethod, null, oSC, new Object[] { oCert });

            String metodoWS;
            Type oTSCCabecMsg;
            XmlDocument xmlNFE;

            try
            {
                // Only 1.00, 2.00 and 3.10 can reach this switch, because any other schema value
                // left oWS null earlier.
                switch (verSchema)
                {

                    case "2.00":
                    case "3.10":
                        // Any header version other than 2.00, 2.01 or 3.10 is replaced, so for
                        // example 1.10 or an empty string becomes 2.00.
                        if(verCabec != "2.00" && verCabec != "2.01" && verCabec != "3.10")
                        {
                            verCabec = "2.00";
                        }

                        // This holds the name of the client method invoked by reflection below.
                        metodoWS = "";
                        if (verSchema == "3.10" && siglaUF == "PR")
                        {
                            metodoWS = "nfeRetRecepcao2";
                        }
                        else
                        {
                            metodoWS = "nfeRetRecepcao2";
                        }

                        // The header fields are set through reflection because objCabecMsg's
                        // class depends on the state chosen above.
                        oTSCCabecMsg = objCabecMsg.GetType();
                        // cUF is derived from the untreated state code kept in siglaUFOriginal, not
                        // from the possibly overridden siglaUF.
                        oTSCCabecMsg.InvokeMember("cUF", BindingFlags.SetProperty, null, objCabecMsg, new Object[] { cUF(siglaUFOriginal) });

                        // The header carries the normalized verCabec, not the schema version.
                        oTSCCabecMsg.InvokeMember("versaoDados", BindingFlags.SetProperty, null, objCabecMsg, new Object[] { verCabec });

                        xmlNFE = new XmlDocument();
                        // Malformed XML in MsgDados throws an XmlException here, which the catch
                        // below turns into a false result.
                        xmlNFE.LoadXml(MsgDados);
                        if (myProxy.Credentials != null)
                        {
                            // The proxy is assigned only when credentials were set up above.
                            // Otherwise the client keeps its own default proxy setting.
                            oTSC.InvokeMember("Proxy", BindingFlags.SetProperty, null, oWS, new Object[] { myProxy });
                        }
                        // The filled header is attached to the client before the call so that it
                        // goes out with the request.
                        oTSC.InvokeMember("nfeCabecMsgValue", BindingFlags.SetProperty, null, oWS, new Object[] { objCabecMsg });
                        XmlNode oRetorno;
                        // The parsed document is passed as the single argument, which works
                        // because XmlDocument is an XmlNode, and the returned object is cast back
                        // to XmlNode.
                        oRetorno = (XmlNode)oTSC.InvokeMember(metodoWS, System.Reflection.BindingFlags.InvokeMethod, null, oWS, new Object[] { xmlNFE });
                        // OuterXml includes the returned node's own tags, not only its contents.
                        MsgRetWS = oRetorno.OuterXml;

                        break;

                    case "1.00":
                        break;
                }
                // Reached after the switch completes without throwing.
                return true;
            }
            catch (Exception e)
            {
                // Exceptions thrown inside a method invoked by reflection arrive wrapped in
                // TargetInvocationException. ToString prints the wrapper together with its inner
                // exception and stack traces.
                MsgRetWS = e.ToString();
                return false;
            }
        }
    }
}
