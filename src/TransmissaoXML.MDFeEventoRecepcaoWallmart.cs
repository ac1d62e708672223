/*
 * Sends XML messages through generated web service clients and returns the reply as text. Four
 * methods follow one flow. Each picks a client and its header object by TipoAmb (EventoRecepcao
 * also uses a routing code and a schema version), then finds a client certificate by subject name
 * in the current user's personal store. It builds an optional authenticated proxy, attaches the
 * certificate, fills the header, parses MsgDados and calls the service by reflection, returning
 * true with the reply's outer XML or false with a message. The last method uploads xmlNFe to one
 * of two clients chosen by wsRegiao, returns the reply code and key or error text, and also stores
 * that string in MsgRetWS.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace NFE_dll
{
    public partial class TransmissaoXML
    {
        /// <summary>
        /// Posts the XML in MsgDados through the client's mdfeRecepcaoEvento call, with versaoDados
        /// placed in the header. Returns true with the reply's outer XML in MsgRetWS, or false with
        /// a fixed message or exception text. TipoAmb 1 picks the wsMDFeRecepcaoEventoProd client
        /// and 2 the wsMDFeRecepcaoEventoHom one. The proxy arguments are used only when user,
        /// password and domain are all non-empty.
        /// </summary>
        public bool MDFeRecepcaoEvento(string versaoDados, int TipoAmb, string TitularCert, string MsgDados, out string MsgRetWS, string userProxy, string passProxy, string domainProxy, string portProxy)
        {
            // MsgRetWS is an out parameter, so it must be assigned before any return; every return
            // below sets it again.
            MsgRetWS = "";

            // Held as object because the Prod and Hom clients are unrelated generated types.
            // Everything after the switch reaches them only through reflection by member name, so
            // a name missing from either type fails at run time, not at compile time.
            object objWS = null;
            object objCabecWS = null;
            // Any TipoAmb other than 1 or 2 leaves both objects null; for example, 0 or 3 ends at
            // the check below with the not-found message.
            switch (TipoAmb)
            {
                case 1:
                    objWS = new wsMDFeRecepcaoEventoProd.MDFeRecepcaoEvento();
                    objCabecWS = new wsMDFeRecepcaoEventoProd.mdfeCabecMsg();
                    break;
                case 2:
                    objWS = new wsMDFeRecepcaoEventoHom.MDFeRecepcaoEvento();
                    objCabecWS = new wsMDFeRecepcaoEventoHom.mdfeCabecMsg();
                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (objWS == null)
            {
                MsgRetWS = "Web service não encontrado para o ambiente informado";
                return false;
            }
            // The reflection type of whichever client was chosen; it is used for
            // ClientCertificates, Proxy, the header property and the service call.
            Type myObjType = objWS.GetType();
            // This empty certificate is replaced by the store match before it is ever used.
            X509Certificate x509 = new X509Certificate();
            string titular = "";
            if (TitularCert != "")
            {
                titular = TitularCert;
            }

            //Procura o certificado digital A1 ou A3
            // Searches the current user's personal store. The first certificate whose subject
            // distinguished name matches is the one used for the TLS client authentication.
            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            // OpenExistingOnly makes Open throw if the store does not exist. This step and the
            // certificate and proxy steps below sit outside the try block, so their exceptions
            // reach the caller instead of becoming MsgRetWS text.
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection storecollection = store.Certificates;
            // validOnly is false, so expired or otherwise invalid certificates are returned too
            // and can be the one selected.
            X509Certificate2Collection collection = storecollection.Find(X509FindType.FindBySubjectDistinguishedName, titular, false);
            if (collection.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            else
            {
                x509 = collection[0];

                // Created on every path. It only gets an address and credentials when the branch
                // below runs, and those credentials later decide whether the client's Proxy is set
                // at all.
                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                string enderecoProxy;
                // The non-short-circuit & evaluates all three comparisons; the port alone is
                // optional, so a missing user, password or domain means no proxy is configured.
                if (userProxy != "" & passProxy != "" & domainProxy != "")
                {
                    enderecoProxy = "";
                    if (portProxy != "")
                    {
                        // The domain is the proxy's host, and the port is joined to it. For
                        // example, domain "proxy.corp" with port "8080" gives "proxy.corp:8080".
                        enderecoProxy = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        enderecoProxy = domainProxy;
                    }
                    myProxy.Address = new System.Uri("http://" + enderecoProxy);
                    myProxy.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                object clientCertificates;
                Type clientCertificatesType;
                // The certificate collection is read and Add is called through reflection, so the
                // certificate is attached to this client instance before the service call.
                clientCertificates = myObjType.InvokeMember("ClientCertificates", BindingFlags.GetProperty, null, objWS, new object[0]);
                clientCertificatesType = clientCertificates.GetType();
                clientCertificatesType.InvokeMember("Add", BindingFlags.InvokeMethod, null, clientCertificates, new object[] { x509 });

                try
                {
                    Type objCabecWS_Type = objCabecWS.GetType();
                    // Only versaoDados is set on this header. EventoRecepcao also sets cUF on its
                    // header.
                    objCabecWS_Type.InvokeMember("versaoDados", BindingFlags.SetProperty, null, objCabecWS, new object[] { versaoDados });

                    XmlDocument dadosEnvio = new XmlDocument();
                    // Malformed MsgDados makes LoadXml throw XmlException, which the catch turns
                    // into a false result carrying the exception text.
                    dadosEnvio.LoadXml(MsgDados);

                    // Credentials are non-null only when the proxy branch ran, so without proxy
                    // settings the client's own Proxy value is left untouched.
                    if (myProxy.Credentials != null)
                    {
                        myObjType.InvokeMember("Proxy", BindingFlags.SetProperty, null, objWS, new object[] { myProxy });
                    }

                    // The header object, already filled, is assigned to the client before the call
                    // so the call is made with it in place.
                    myObjType.InvokeMember("sceCabecMsgValue", BindingFlags.SetProperty, null, objWS, new object[] { objCabecWS });
                    object[] args = new object[] { dadosEnvio };

                    // InvokeMember wraps an exception thrown inside the service method in
                    // TargetInvocationException, so the text caught below shows the wrapper with
                    // the original error as its inner exception.
                    XmlNode myXmlResult = (XmlNode)myObjType.InvokeMember("mdfeRecepcaoEvento", BindingFlags.InvokeMethod, null, objWS, args);

                    // A null reply would make reading OuterXml throw, and the catch would then
                    // report false.
                    MsgRetWS = myXmlResult.OuterXml;
                    return true;
                }
                catch (Exception ex)
                {
                    // The whole exception text, stack trace included, becomes the message returned
                    // to the caller.
                    MsgRetWS = ex.ToString();
                    return false;
                }
            }
        }

        /// <summary>
        /// Same flow as MDFeRecepcaoEvento, but with the wsMDFeConsultaProd or wsMDFeConsultaHom
        /// client and its mdfeConsultaMDF call. TipoAmb 1 picks Prod, 2 picks Hom, and any other
        /// value ends with the not-found message.
        /// </summary>
        public bool MDFeConsulta(string versaoDados, int TipoAmb, string TitularCert, string MsgDados, out string MsgRetWS, string userProxy, string passProxy, string domainProxy, string portProxy)
        {
            MsgRetWS = "";

            // Both start null so that an unmatched TipoAmb is detectable after the switch.
            object objWS = null;
            object objCabecWS = null;
            switch (TipoAmb)
            {
                case 1:
                    objWS = new wsMDFeConsultaProd.MDFeConsulta();
                    objCabecWS = new wsMDFeConsultaProd.mdfeCabecMsg();
                    break;
                case 2:
                    objWS = new wsMDFeConsultaHom.MDFeConsulta();
                    objCabecWS = new wsMDFeConsultaHom.mdfeCabecMsg();
                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (objWS == null)
            {
                MsgRetWS = "Web service não encontrado para o ambiente informado";
                return false;
            }
            Type myObjType = objWS.GetType();
            X509Certificate x509 = new X509Certificate();
            string titular = "";
            if (TitularCert != "")
            {
                titular = TitularCert;
            }

            //Procura o certificado digital A1 ou A3
            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            // An exception here, such as a missing store, is not caught by this method.
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection storecollection = store.Certificates;
            // The certificate found here is added only to this call's client, through the
            // reflection steps below.
            X509Certificate2Collection collection = storecollection.Find(X509FindType.FindBySubjectDistinguishedName, titular, false);
            if (collection.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            else
            {
                x509 = collection[0];

                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                string enderecoProxy;
                // The same rule as in the other methods applies: a missing port still builds a
                // proxy, but a missing user, password or domain does not.
                if (userProxy != "" & passProxy != "" & domainProxy != "")
                {
                    enderecoProxy = "";
                    if (portProxy != "")
                    {
                        enderecoProxy = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        enderecoProxy = domainProxy;
                    }
                    myProxy.Address = new System.Uri("http://" + enderecoProxy);
                    myProxy.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                object clientCertificates;
                Type clientCertificatesType;
                clientCertificates = myObjType.InvokeMember("ClientCertificates", BindingFlags.GetProperty, null, objWS, new object[0]);
                clientCertificatesType = clientCertificates.GetType();
                clientCertificatesType.InvokeMember("Add", BindingFlags.InvokeMethod, null, clientCertificates, new object[] { x509 });

                try
                {
                    Type objCabecWS_Type = objCabecWS.GetType();
                    // The caller's versaoDados is copied into the header unchanged; no value is
                    // checked here.
                    objCabecWS_Type.InvokeMember("versaoDados", BindingFlags.SetProperty, null, objCabecWS, new object[] { versaoDados });

                    XmlDocument dadosEnvio = new XmlDocument();
                    dadosEnvio.LoadXml(MsgDados);

                    // Without full proxy settings this step is skipped and the client's own
                    // default proxy behaviour stays in effect.
                    if (myProxy.Credentials != null)
                    {
                        myObjType.InvokeMember("Proxy", BindingFlags.SetProperty, null, objWS, new object[] { myProxy });
                    }

                    myObjType.InvokeMember("sceCabecMsgValue", BindingFlags.SetProperty, null, objWS, new object[] { objCabecWS });
                    object[] args = new object[] { dadosEnvio };

                    // The reply node's outer XML, root element included, is what MsgRetWS receives
                    // on success.
                    XmlNode myXmlResult = (XmlNode)myObjType.InvokeMember("mdfeConsultaMDF", BindingFlags.InvokeMethod, null, objWS, args);

                    MsgRetWS = myXmlResult.OuterXml;
                    return true;
                }
                catch (Exception ex)
                {
                    // Any failure from the header step onward ends here, including reflection
                    // errors, XML parsing errors and service errors.
                    MsgRetWS = ex.ToString();
                    return false;
                }
            }
        }
        /// <summary>
        /// Same flow with the wsMDFeStatusServicoProd or wsMDFeStatusServicoHom client and its
        /// mdfeStatusServicoMDF call. MsgDados must still be well-formed XML, since it is parsed
        /// before anything is sent.
        /// </summary>
        public bool MDFeStatusServico(string versaoDados, int TipoAmb, string TitularCert, string MsgDados, out string MsgRetWS, string userProxy, string passProxy, string domainProxy, string portProxy)
        {
            MsgRetWS = "";

            object objWS = null;
            object objCabecWS = null;
            switch (TipoAmb)
            {
                case 1:
                    // Each environment needs both a client and a header of the same namespace,
                    // since the header is later assigned to that client's sceCabecMsgValue
                    // property.
                    objWS = new wsMDFeStatusServicoProd.MDFeStatusServico();
                    objCabecWS = new wsMDFeStatusServicoProd.mdfeCabecMsg();
                    break;
                case 2:
                    objWS = new wsMDFeStatusServicoHom.MDFeStatusServico();
                    objCabecWS = new wsMDFeStatusServicoHom.mdfeCabecMsg();
                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (objWS == null)
            {
                MsgRetWS = "Web service não encontrado para o ambiente informado";
                return false;
            }
            Type myObjType = objWS.GetType();
            X509Certificate x509 = new X509Certificate();
            string titular = "";
            if (TitularCert != "")
            {
                titular = TitularCert;
            }

            //Procura o certificado digital A1 ou A3
            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection storecollection = store.Certificates;
            // A certificate that matches the subject but lacks a usable private key is still
            // selected here. Any failure from that shows up only when the call is made.
            X509Certificate2Collection collection = storecollection.Find(X509FindType.FindBySubjectDistinguishedName, titular, false);
            if (collection.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            else
            {
                x509 = collection[0];

                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                string enderecoProxy;
                // When all three strings are non-empty the proxy gets both an address and
                // credentials, and the Proxy property is set further down.
                if (userProxy != "" & passProxy != "" & domainProxy != "")
                {
                    enderecoProxy = "";
                    if (portProxy != "")
                    {
                        enderecoProxy = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        enderecoProxy = domainProxy;
                    }
                    myProxy.Address = new System.Uri("http://" + enderecoProxy);
                    myProxy.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                object clientCertificates;
                Type clientCertificatesType;
                clientCertificates = myObjType.InvokeMember("ClientCertificates", BindingFlags.GetProperty, null, objWS, new object[0]);
                clientCertificatesType = clientCertificates.GetType();
                clientCertificatesType.InvokeMember("Add", BindingFlags.InvokeMethod, null, clientCertificates, new object[] { x509 });

                try
                {
                    Type objCabecWS_Type = objCabecWS.GetType();
                    objCabecWS_Type.InvokeMember("versaoDados", BindingFlags.SetProperty, null, objCabecWS, new object[] { versaoDados });

                    XmlDocument dadosEnvio = new XmlDocument();
                    // Parsing happens after the header is filled but before the proxy and header
                    // are attached, so bad XML leaves the client unused.
                    dadosEnvio.LoadXml(MsgDados);

                    if (myProxy.Credentials != null)
                    {
                        myObjType.InvokeMember("Proxy", BindingFlags.SetProperty, null, objWS, new object[] { myProxy });
                    }

                    myObjType.InvokeMember("sceCabecMsgValue", BindingFlags.SetProperty, null, objWS, new object[] { objCabecWS });
                    object[] args = new object[] { dadosEnvio };

                    // The method name is resolved by reflection at run time, so it must exist on
                    // both the Prod and Hom client types.
                    XmlNode myXmlResult = (XmlNode)myObjType.InvokeMember("mdfeStatusServicoMDF", BindingFlags.InvokeMethod, null, objWS, args);

                    MsgRetWS = myXmlResult.OuterXml;

                    return true;
                }
                catch (Exception ex)
                {
                    // Returning false with text lets callers tell a failed call from a successful
                    // reply, which comes back as XML with true.
                    MsgRetWS = ex.ToString();
                    return false;
                }
            }
        }
        /// <summary>
        /// Posts MsgDados through nfeRecepcaoEvento on a client picked by TipoAmb, by the routing
        /// code from tratarUF and by verSchema. verSchema only selects the client, while verCabec
        /// goes into the header's versaoDados property. Results come back as in the MDF-e methods:
        /// true with reply XML, or false with a message or exception text.
        /// </summary>
        public bool EventoRecepcao(bool isSCAN, string verCabec, string verSchema, string siglaUF, int TipoAmb, string TitularCert, string MsgDados, out string MsgRetWS, string userProxy, string passProxy, string domainProxy, string portProxy)
        {
            MsgRetWS = "";

            object objWS = null;
            object objCabecWS = null;
            // siglaUFOriginal keeps the state code as the caller passed it. cUF is computed from
            // this value later, even when siglaUF is replaced for routing.
            string siglaUFOriginal;
            siglaUFOriginal = siglaUF;
            // The switch cases below are matched against tratarUF's result, not against the
            // caller's text.
            siglaUF = tratarUF(siglaUF);

            //Verifica se ativou o uso do serviço SCAN
            if (isSCAN)
            {
                // Overrides the routing code, whatever tratarUF returned.
                siglaUF = "SCAN";
            }

            // Two levels: the environment first, then the routing code. Within a case, a client is
            // created only when verSchema equals one of that case's two accepted strings;
            // otherwise objWS stays null.
            switch (TipoAmb)
            {
                case 1:
                    // There is no "SCAN" case under TipoAmb 1, so isSCAN combined with TipoAmb 1
                    // always ends at the not-found message.
                    switch (siglaUF)
                    {
                        case "AN":
                            // Most cases under TipoAmb 1 accept "1.00" or "1.01", but "SP" accepts
                            // "1.00" or "2.00". For example, "SP" with "1.01" creates no client.
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdAN.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdAN.nfeCabecMsg();
                            }
                            break;
                        case "AM":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdAM.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdAM.nfeCabecMsg();
                            }
                            break;
                        case "BA":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdBA.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdBA.nfeCabecMsg();
                            }
                            break;
                        case "CE":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdCE1.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdCE1.nfeCabecMsg();
                            }
                            break;
                        case "GO":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdGO.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdGO.nfeCabecMsg();
                            }
                            break;
                        case "MG":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdMG.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdMG.nfeCabecMsg();
                            }
                            break;
                        case "MS":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdMS1.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdMS1.nfeCabecMsg();
                            }
                            break;
                        case "MT":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdMT1.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdMT1.nfeCabecMsg();
                            }
                            break;
                        case "PE":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdPE1.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdPE1.nfeCabecMsg();
                            }
                            break;
                        case "PR":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdPR4.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdPR4.nfeCabecMsg();
                            }
                            break;
                        case "RS":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdRS.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdRS.nfeCabecMsg();
                            }
                            break;
                        case "SP":
                            if (verSchema == "1.00" | verSchema == "2.00")
                            {
                                objWS = new wsEventoRecepcaoProdSP1.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdSP1.nfeCabecMsg();
                            }
                            break;
                        case "SVRS":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdSVRS.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdSVRS.nfeCabecMsg();
                            }
                            break;
                        case "SVAN":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdSVAN.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdSVAN.nfeCabecMsg();
                            }
                            break;
                        case "SVCAN":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoProdSVCAN.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdSVCAN.nfeCabecMsg();
                            }
                            break;
                        case "SVCRS":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                // SVCRS reuses the RS client types under TipoAmb 1 instead of
                                // having types of its own.
                                objWS = new wsEventoRecepcaoProdRS.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoProdRS.nfeCabecMsg();
                            }
                            break;
                    }
                    break;
                case 2:
                    // Accepted versions differ under TipoAmb 2. AN, AM, BA, CE, GO and SP take
                    // "1.00" or "2.00", and the rest take "1.00" or "1.01". So "AN" with "1.01"
                    // finds no client here, although it would under TipoAmb 1.
                    switch (siglaUF)
                    {
                        case "AN":
                            if (verSchema == "1.00" | verSchema == "2.00")
                            {
                                objWS = new wsEventoRecepcaoHomAN1.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomAN1.nfeCabecMsg();
                            }
                            break;
                        case "AM":
                            if (verSchema == "1.00" | verSchema == "2.00")
                            {
                                objWS = new wsEventoRecepcaoHomAM.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomAM.nfeCabecMsg();
                            }
                            break;
                        case "BA":
                            if (verSchema == "1.00" | verSchema == "2.00")
                            {
                                objWS = new wsEventoRecepcaoHomBA.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomBA.nfeCabecMsg();
                            }
                            break;
                        case "CE":
                            if (verSchema == "1.00" | verSchema == "2.00")
                            {
                                objWS = new wsEventoRecepcaoHomCE.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomCE.nfeCabecMsg();
                            }
                            break;
                        case "GO":
                            if (verSchema == "1.00" | verSchema == "2.00")
                            {
                                objWS = new wsEventoRecepcaoHomGO.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomGO.nfeCabecMsg();
                            }
                            break;
                        case "MG":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoHomMG.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomMG.nfeCabecMsg();
                            }
                            break;
                        case "MS":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoHomMS.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomMS.nfeCabecMsg();
                            }
                            break;
                        case "MT":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoHomMT.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomMT.nfeCabecMsg();
                            }
                            break;
                        case "PE":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoHomPE.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomPE.nfeCabecMsg();
                            }
                            break;
                        case "PR":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoHomPR4.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomPR4.nfeCabecMsg();
                            }
                            break;
                        case "RS":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                // Under TipoAmb 2, RS uses the RS2 client types, while SVCRS
                                // further down uses the RS types.
                                objWS = new wsEventoRecepcaoHomRS2.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomRS2.nfeCabecMsg();
                            }
                            break;
                        case "SP":
                            if (verSchema == "1.00" | verSchema == "2.00")
                            {
                                objWS = new wsEventoRecepcaoHomSP3.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomSP3.nfeCabecMsg();
                            }
                            break;
                        case "SVRS":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoHomSVRS.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomSVRS.nfeCabecMsg();
                            }
                            break;
                        case "SVAN":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoHomSVAN.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomSVAN.nfeCabecMsg();
                            }
                            break;
                        // Reached when isSCAN is set, and also whenever tratarUF returns "SCAN".
                        case "SCAN":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoHomSCAN.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomSCAN.nfeCabecMsg();
                            }
                            break;
                        case "SVCAN":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoHomSVCAN.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomSVCAN.nfeCabecMsg();
                            }
                            break;
                        case "SVCRS":
                            if (verSchema == "1.00" | verSchema == "1.01")
                            {
                                objWS = new wsEventoRecepcaoHomRS.RecepcaoEvento();
                                objCabecWS = new wsEventoRecepcaoHomRS.nfeCabecMsg();
                            }
                            break;
                    }
                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (objWS == null)
            {
                // One message covers three causes: an unknown TipoAmb, an unmatched routing code,
                // or a verSchema that the matched case does not accept.
                MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
                return false;
            }
            Type myObjType = objWS.GetType();
            X509Certificate x509 = new X509Certificate();
            string titular = "";
            if (TitularCert != "")
            {
                titular = TitularCert;
            }

            //Procura o certificado digital A1 ou A3
            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection storecollection = store.Certificates;
            // The same current-user search as in the MDF-e methods: the subject string must match
            // a certificate in that store or nothing is sent.
            X509Certificate2Collection collection = storecollection.Find(X509FindType.FindBySubjectDistinguishedName, titular, false);
            if (collection.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            else
            {
                x509 = collection[0];

                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                string enderecoProxy;
                // Proxy settings follow the same all-three-or-nothing rule as the other methods.
                if (userProxy != "" & passProxy != "" & domainProxy != "")
                {
                    enderecoProxy = "";
                    if (portProxy != "")
                    {
                        enderecoProxy = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        enderecoProxy = domainProxy;
                    }
                    myProxy.Address = new System.Uri("http://" + enderecoProxy);
                    myProxy.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                object clientCertificates;
                Type clientCertificatesType;
                clientCertificates = myObjType.InvokeMember("ClientCertificates", BindingFlags.GetProperty, null, objWS, new object[0]);
                clientCertificatesType = clientCertificates.GetType();
                // The certificate must be added before the call, because the client is created
                // fresh for each call and starts without it.
                clientCertificatesType.InvokeMember("Add", BindingFlags.InvokeMethod, null, clientCertificates, new object[] { x509 });

                try
                {
                    Type objCabecWS_Type = objCabecWS.GetType();
                    // Whatever cUF returns is passed as the property value. Here verCabec, not
                    // verSchema, fills versaoDados.
                    objCabecWS_Type.InvokeMember("cUF", BindingFlags.SetProperty, null, objCabecWS, new object[] { cUF(siglaUFOriginal) });
                    objCabecWS_Type.InvokeMember("versaoDados", BindingFlags.SetProperty, null, objCabecWS, new object[] { verCabec });

                    XmlDocument dadosEnvio = new XmlDocument();
                    dadosEnvio.LoadXml(MsgDados);

                    if (myProxy.Credentials != null)
                    {
                        myObjType.InvokeMember("Proxy", BindingFlags.SetProperty, null, objWS, new object[] { myProxy });
                    }

                    // These clients take the header through nfeCabecMsgValue, not the
                    // sceCabecMsgValue used by the MDF-e methods, so this name must exist on every
                    // client type in both switches.
                    myObjType.InvokeMember("nfeCabecMsgValue", BindingFlags.SetProperty, null, objWS, new object[] { objCabecWS });
                    object[] args = new object[] { dadosEnvio };

                    // The same parsed document is the only argument, so the service method must
                    // take exactly one parameter that accepts an XmlDocument.
                    XmlNode myXmlResult = (XmlNode)myObjType.InvokeMember("nfeRecepcaoEvento", BindingFlags.InvokeMethod, null, objWS, args);

                    MsgRetWS = myXmlResult.OuterXml;
                    return true;
                }
                catch (Exception ex)
                {
                    // Errors from cUF itself are also caught here, since it runs inside the try
                    // block.
                    MsgRetWS = ex.ToString();
                    return false;
                }
            }
        }

        /// <summary>
        /// Uploads invoice XML to the service chosen by wsRegiao: "1" or "2". The return value is
        /// either the reply code followed by the key, the exception text, or a message when
        /// wsRegiao names no service.
        /// </summary>
        public string Wallmart(string wsRegiao, string tpCodUsuario, string CodUsuario, string xmlNFe)
        {
            // MsgRetWS is not a parameter here, so this refers to a member of the class; the
            // method writes its result there as well as returning it.
            MsgRetWS = "";
            object objWS = null;
            // Any other wsRegiao, null included, matches no case and leaves objWS null.
            switch (wsRegiao)
            {
                case "1":
                    objWS = new wsWallmartSUDESTE.cls_403_nfe_xml();
                    break;
                case "2":
                    objWS = new wsWallmartNORDESTE.cls_403_nfe_xml();
                    break;
            }
            // Nothing is sent when no client matches: the call fails with a message.
            if (objWS == null)
            {
                MsgRetWS = "Web service não encontrado para a região informada";
                return MsgRetWS;
            }
            Type objWS_Type = objWS.GetType();
            try
            {
                // The reply is read as this type for both regions. If the returned object cannot
                // be cast to it, the InvalidCastException is caught below and returned as text.
                wsWallmartSUDESTE.SqlExecutionRetn sqlRetn = new wsWallmartSUDESTE.SqlExecutionRetn();
                // Convert.ToDecimal parses CodUsuario with the current culture: text such as "abc"
                // throws FormatException, which is caught below, and null becomes 0. Arguments go
                // in the order tpCodUsuario, the number, then xmlNFe.
                sqlRetn = (wsWallmartSUDESTE.SqlExecutionRetn)objWS_Type.InvokeMember("fu_upld", BindingFlags.InvokeMethod, null, objWS, new object[] { tpCodUsuario, Convert.ToDecimal(CodUsuario), xmlNFe });
                // The code is turned into text and the key is appended with no separator. For
                // example, code 0 with key "ABC" gives "0ABC", so callers must know the code's
                // length to split the two.
                MsgRetWS = Convert.ToString(sqlRetn.return_code) + sqlRetn.return_chav;

                return MsgRetWS;
            }
            catch (Exception ex)
            {
                // On failure the caller gets the exception text in place of a code and key, with
                // no flag to tell them apart, so callers must recognise the result by its content.
                MsgRetWS = ex.ToString();
                return MsgRetWS;
            }
        }

    }
}
