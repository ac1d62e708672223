/*
 * Sends an XML message to one of many generated SOAP clients and hands back the service's reply
 * XML through MsgRetWS. The client is chosen by the environment code TipoAmb, the routing key
 * derived from the state code, and the schema version. Control runs in a fixed order: pick the
 * client and its header object, find a certificate in the current user's MY store, build an
 * optional proxy, attach the certificate, and then, for schemas 2.00 and 3.10, fill the header,
 * set proxy and header on the client and invoke the operation by name through reflection. The
 * helpers tratarUF and cUF on the partial class supply the routing key and the header's state
 * code. The bool result says whether the try block finished; any failure message or exception text
 * goes into MsgRetWS.
 */
namespace NFE_dll
{
    using System;
    using System.Net;
    using System.Reflection;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml;

    public partial class TransmissaoXML
    {
        /// <summary>
        /// Returns true when the request path finishes, and false with a Portuguese message or
        /// exception text in MsgRetWS otherwise. MsgDados must be well-formed XML, because it is
        /// parsed just before sending. An empty proxy user, password or domain turns the proxy off.
        /// Failures before the try block, such as opening the certificate store or reflecting on
        /// the client, are not caught here and reach the caller as exceptions.
        /// </summary>
        public bool NFeInutilizacao(bool isSCAN, string verCabec, string verSchema, string siglaUF, int TipoAmb, string TitularCert, string MsgDados, out string MsgRetWS, string userProxy, string passProxy, string domainProxy, string portProxy)
        {
            // An out parameter must be assigned before any return, and the early returns below
            // rely on this empty default.
            MsgRetWS = "";
            object objWsNFe = null;
            // objCabecMsg is set only in the 2.00 and 3.10 branches, and every such branch also
            // sets objWsNFe. For those schemas the header is therefore never null where it is used
            // later. For 1.00 clients it stays null.
            object objCabecMsg = null;
            // The caller's state code is kept before siglaUF is overwritten, because the header's
            // cUF is computed from it later.
            string siglaUFOriginal = siglaUF;
            siglaUF = this.tratarUF(siglaUF);
            // isSCAN overrides whatever tratarUF returned, so any state is routed to the SCAN
            // clients when the flag is set.
            if (isSCAN) siglaUF = "SCAN";
            // TipoAmb 1 selects the Prod client namespaces and 2 the Hom ones. Any other value,
            // like any unlisted routing key, leaves objWsNFe null and ends at the "not found"
            // return below.
            switch (TipoAmb)
            {
                case 1:
                    switch (siglaUF)
                    {
                        case "AM":
                            // Within each state, the later if can overwrite what an earlier one
                            // assigned. Here the conditions do not overlap, so only one client is
                            // built.
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdAM_2.NfeInutilizacao2();
                                // objCabecMsg is the SOAP header and must come from the same
                                // generated namespace as the client. nfeCabecMsgValue will only
                                // accept that namespace's header type.
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdAM_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdAM.NfeInutilizacao();
                            }
                            break;

                        case "BA":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdBA_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdBA_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdBA.NfeInutilizacao();
                            }
                            break;

                        case "CE":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdCE_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdCE_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdCE.NfeInutilizacao();
                            }
                            break;

                        case "GO":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdGO_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdGO_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdGO.NfeInutilizacao();
                            }
                            break;

                        case "MG":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdMG_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdMG_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdMG.NfeInutilizacao();
                            }
                            break;

                        case "MS":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdMS_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdMS_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdMS.NfeInutilizacao();
                            }
                            break;

                        case "MT":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdMT_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdMT_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdMT.NfeInutilizacao();
                            }
                            break;

                        case "PE":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdPE_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdPE_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdPE.NfeInutilizacao();
                            }
                            break;

                        // Production PR has no 1.00 client, so schema 1.00 ends with the "not
                        // found" message. Both 2.00 and 3.10 use the NfeInutilizacao3 class from
                        // the PR4 namespace.
                        case "PR":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdPR4.NfeInutilizacao3();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdPR4.nfeCabecMsg();
                            }
                            break;

                        case "RS":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdRS_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdRS_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdRS.NfeInutilizacao();
                            }
                            break;

                        case "SP":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdSP_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdSP_2.nfeCabecMsg();
                            }
                            // Order matters here: for "3.10" the block above first builds the SP_2
                            // client, and this block replaces both client and header with SP_3.
                            // The net effect is 2.00 → SP_2 and 3.10 → SP_3.
                            if (verSchema == "3.10")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdSP_3.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdSP_3.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdSP.NfeInutilizacao();
                            }
                            break;

                        case "SVRS":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdSVRS_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdSVRS_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdSVRS.NfeInutilizacao();
                            }
                            break;

                        case "SVAN":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdSVAN_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdSVAN_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                // The 1.00 client for SVAN comes from the wsInutilizacaoProdSV
                                // namespace, not an SVAN-named one.
                                objWsNFe = new NFE_dll.wsInutilizacaoProdSV.NfeInutilizacao();
                            }
                            break;

                        case "SCAN":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdSCAN_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoProdSCAN_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoProdSCAN.NfeInutilizacao();
                            }
                            break;
                    }
                    break;

                case 2:
                    switch (siglaUF)
                    {
                        case "AM":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomAM_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomAM_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomAM.NfeInutilizacao();
                            }
                            break;

                        case "BA":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomBA_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomBA_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomBA.NfeInutilizacao();
                            }
                            break;

                        case "CE":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomCE_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomCE_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomCE.NfeInutilizacao();
                            }
                            break;

                        case "GO":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomGO_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomGO_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomGO.NfeInutilizacao();
                            }
                            break;

                        case "MG":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomMG_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomMG_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomMG.NfeInutilizacao();
                            }
                            break;

                        case "MS":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomMS_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomMS_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomMS.NfeInutilizacao();
                            }
                            break;

                        case "MT":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomMT_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomMT_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomMT.NfeInutilizacao();
                            }
                            break;

                        case "PE":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomPE_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomPE_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomPE.NfeInutilizacao();
                            }
                            break;

                        case "PR":
                            // Homologation PR splits by schema: 2.00 uses NfeInutilizacao2 from
                            // PR_2, 3.10 uses NfeInutilizacao3 from PR_3, and 1.00 finds no
                            // client.
                            if (verSchema == "2.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomPR_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomPR_2.nfeCabecMsg();
                            }
                            if (verSchema == "3.10")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomPR_3.NfeInutilizacao3();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomPR_3.nfeCabecMsg();
                            }
                            break;

                        case "RS":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomRS_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomRS_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomRS.NfeInutilizacao();
                            }
                            break;

                        case "SP":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomSP_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomSP_2.nfeCabecMsg();
                            }
                            // As in production, 3.10 first builds the SP_2 pair above and is then
                            // reassigned to the HomSP3 pair, so the last matching block wins.
                            if (verSchema == "3.10")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomSP3.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomSP3.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomSP.NfeInutilizacao();
                            }
                            break;

                        case "SVRS":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomSVRS_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomSVRS_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomSVRS.NfeInutilizacao();
                            }
                            break;

                        case "SVAN":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomSVAN_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomSVAN_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                // The homologation 1.00 client for SVAN likewise comes from the SV
                                // namespace.
                                objWsNFe = new NFE_dll.wsInutilizacaoHomSV.NfeInutilizacao();
                            }
                            break;

                        case "SCAN":
                            if ((verSchema == "2.00") || (verSchema == "3.10"))
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomSCAN_2.NfeInutilizacao2();
                                objCabecMsg = new NFE_dll.wsInutilizacaoHomSCAN_2.nfeCabecMsg();
                            }
                            if (verSchema == "1.00")
                            {
                                objWsNFe = new NFE_dll.wsInutilizacaoHomSCAN.NfeInutilizacao();
                            }
                            break;
                    }
                    break;
            }
            // Nothing is sent when no client matches: the call fails with a message.
            if (objWsNFe == null)
            {
                MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
                return false;
            }
            // Each branch builds a different generated class held as object. From here on, members
            // are reached by name through reflection. Every client type must therefore expose
            // ClientCertificates, Proxy, nfeCabecMsgValue and the chosen operation, or
            // InvokeMember throws.
            Type type = objWsNFe.GetType();
            // Armazear o certificado que vai ser utilizado na conexao SSL de acordo com o CNPJ do emitente
            X509Certificate certificado = new X509Certificate();
            string nomeTitular = "";
            // An empty TitularCert leaves the search name empty, and the result is decided by the
            // Find call below.
            if (TitularCert != "")
            {
                nomeTitular = TitularCert;
            }
            // The certificate comes from the current user's personal store, so it depends on the
            // Windows account running the process.
            X509Store my = new X509Store("MY", StoreLocation.CurrentUser);
            my.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection certificados = my.Certificates;
            // The match is on the subject distinguished name. validOnly is false, so matches are
            // not filtered by certificate validity. When several certificates match, the first one
            // in the collection is used.
            X509Certificate2Collection certificados2 = certificados.Find(X509FindType.FindBySubjectDistinguishedName, nomeTitular, false);
            // With no matching certificate nothing is sent, and the call returns false.
            if (certificados2.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            // Armazear o certificado que vai ser utilizado na conexao SSL de acordo com o CNPJ do emitente
            certificado = certificados2[0];
            // The proxy object always exists, but Credentials is set only inside the if below. The
            // later null check on Credentials is what decides whether it is attached to the
            // client.
            WebProxy proxy = new WebProxy();
            // All three of user, password and domain must be non-empty. The port is optional.
            if ((userProxy != "") && (passProxy != "") && (domainProxy != ""))
            {
                string enderecoProxy;
                enderecoProxy = "";
                // The proxy's address is the domain, its host, and the port as "domain:port".
                // For example, domain "proxy.corp" and port "8080" give "proxy.corp:8080".
                if (portProxy != "")
                {
                    enderecoProxy = domainProxy + ":" + portProxy;
                }
                else
                {
                    enderecoProxy = domainProxy;
                }
                // The scheme is always http. A domain that already carries a scheme would make an
                // invalid URI, and the UriFormatException would reach the caller because this code
                // is outside the try.
                proxy.Address = new System.Uri("http://" + enderecoProxy);
                proxy.Credentials = new NetworkCredential(userProxy, passProxy);
            }

            // Invocar o método que envia a mensagem. Criação do objeto wsNFe.
            object clientCertificates = type.InvokeMember("ClientCertificates", BindingFlags.GetProperty, null, objWsNFe, null);
            Type clientCertificatesType = clientCertificates.GetType();
            // The certificate is added to the client's collection before any request is made, so
            // the HTTPS connection can present it for client authentication.
            clientCertificatesType.InvokeMember("Add", BindingFlags.InvokeMethod, null, clientCertificates, new object[] { certificado });

            try
            {
                // Only schemas 2.00 and 3.10 send a request. For 1.00 this block is skipped, so
                // the method returns true with MsgRetWS still empty.
                if ((verSchema == "2.00") || (verSchema == "3.10"))
                {
                    // Any header version other than 2.00, 2.01 or 3.10 is replaced with 2.00. For
                    // example, verCabec "1.00" with verSchema "3.10" sends versaoDados "2.00".
                    if ((verCabec != "2.00") && (verCabec != "2.01") && (verCabec != "3.10"))
                    {
                        verCabec = "2.00";
                    }

                    string nfeInutilNF = "";


                    // The name of the operation to invoke depends on the generated client. Only
                    // the PR NfeInutilizacao3 clients (3.10, and 2.00 in production) use
                    // nfeInutilizacaoNF; every other case uses nfeInutilizacaoNF2.
                    if ((siglaUF == "PR") && ((verSchema == "3.10") || (TipoAmb == 1)))
                    {
                        // With isSCAN set, siglaUF is "SCAN" here, so a PR issuer routed to SCAN
                        // uses nfeInutilizacaoNF2.
                        nfeInutilNF = "nfeInutilizacaoNF";
                    }
                    else
                    {
                        nfeInutilNF = "nfeInutilizacaoNF2";
                    }


                    // objCabecMsg is non-null here, because every 2.00/3.10 branch that built a
                    // client also built its header.
                    Type objCabecMsgType = objCabecMsg.GetType();
                    // cUF is derived from the original state code kept in siglaUFOriginal, not
                    // from the routing key. A SCAN or shared-service call therefore still reports
                    // the issuer's state.
                    objCabecMsgType.InvokeMember("cUF", BindingFlags.SetProperty, null, objCabecMsg, new object[] { cUF(siglaUFOriginal) });
                    // versaoDados carries verCabec after the fallback above, not verSchema.
                    objCabecMsgType.InvokeMember("versaoDados", BindingFlags.SetProperty, null, objCabecMsg, new object[] { verCabec });

                    XmlDocument xmldoc = new XmlDocument();
                    // Malformed MsgDados throws inside the try. The method then returns false with
                    // the parse error text in MsgRetWS.
                    xmldoc.LoadXml(MsgDados);


                    // The proxy object is attached only when its address and credentials were
                    // built above.
                    if (proxy.Credentials != null)
                        type.InvokeMember("Proxy", BindingFlags.SetProperty, null, objWsNFe, new object[] { proxy });
                    // Fazer a chamada ao Objeto enviando o ENVELOPE

                    type.InvokeMember("nfeCabecMsgValue", BindingFlags.SetProperty, null, objWsNFe, new object[] { objCabecMsg });


                    // The operation is looked up by the name chosen above and called with the
                    // parsed document as its only argument. A wrong name for the selected client
                    // throws a MissingMethodException, which the catch reports.
                    XmlNode retornoWS = (XmlNode)type.InvokeMember(nfeInutilNF, BindingFlags.InvokeMethod, null, objWsNFe, new object[] { xmldoc });
                    // The reply node is returned as its full outer XML. A null reply raises a
                    // NullReferenceException, which the catch below turns into false.
                    MsgRetWS = retornoWS.OuterXml;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors thrown inside the service call reach here wrapped in a
                // TargetInvocationException by reflection. ToString includes the inner exception,
                // so the service error still appears in MsgRetWS.
                MsgRetWS = ex.ToString();
                return false;
            }
        }
    }
}
