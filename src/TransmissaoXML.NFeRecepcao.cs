/*
 * Sends a batch of electronic invoice XML to a government reception web service and returns the
 * service's reply as text. It picks a generated client class from three inputs: the environment (1
 * or 2), a state code (or the SCAN route), and the schema version. It then attaches a client
 * certificate from the current user's certificate store and can apply an optional authenticated
 * proxy. For schema 2.00 or 3.10 it fills the message header and invokes the batch method by
 * reflection. Success or failure comes back as a bool, and the reply XML or an error text comes
 * back in the out string.
 */
using System;
using System.Net;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace NFE_dll
{
    public partial class TransmissaoXML
    {
        /// <summary>
        /// Returns true when the web service call finished without an exception, and false when no
        /// client matched, no certificate matched, or the call threw. MsgRetWS receives the reply
        /// XML on success and a message or exception text otherwise. The four proxy parameters
        /// default to empty, and an empty value counts as not supplied.
        /// </summary>
        public bool NFeRecepcao(bool isSCAN, string verCabec, string verSchema, string siglaUF, int TipoAmb, string TitularCert, string MsgDados, out string MsgRetWS, string userProxy = "", string passProxy = "", string domainProxy = "", string portProxy = "")
        {
            // An out parameter must be assigned before any return, so MsgRetWS starts empty and
            // each exit path overwrites it.
            MsgRetWS = "";
            bool retorno;
            string titularCertificado, siglaUFOriginal;

            // The generated clients are unrelated classes, one per service namespace, so they are
            // held as object and driven through reflection further down. objCabecMsg stays null
            // for schema 1.00, whose clients take no header object.
            object webservice = null;
            object objCabecMsg = null;

            // The caller's value is kept before tratarUF runs, because siglaUF may be replaced
            // below and the header still needs the original.
            siglaUFOriginal = siglaUF;
            siglaUF = tratarUF(siglaUF);
            
            // This override runs after tratarUF, so the contingency flag wins over whatever that
            // call returned and selects the SCAN case in both environments.
            if (isSCAN)
            {
                siglaUF = "SCAN";
            }

            // A TipoAmb other than 1 or 2 matches no case, leaves webservice null and ends in the
            // not-found return below.
            switch (TipoAmb)
            {
                case 1: // producao
                    // String switch cases compare ordinally and are case-sensitive, so the key
                    // must match a label exactly, as in "SP" and not "sp". In each state case,
                    // schema "1.00" picks the older client with no header, while "2.00" and "3.10"
                    // share the "_2" client and its nfeCabecMsg. Any other version string leaves
                    // webservice null.
                    switch (siglaUF)
                    {
                        case "AM":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdAM.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoProdAM_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdAM_2.nfeCabecMsg();
                            }
                            break;

                        case "BA":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdBA.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoProdBA_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdBA_2.nfeCabecMsg();
                            }
                            break;

                        case "CE":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdCE.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoProdCE_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdCE_2.nfeCabecMsg();
                            }
                            break;

                        case "GO":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdGO.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
                                webservice = new wsRecepcaoProdGO_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdGO_2.nfeCabecMsg();
                            }
                            break;

                        case "MG":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdMG.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
                                webservice = new wsRecepcaoProdMG_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdMG_2.nfeCabecMsg();
                            }
                            break;

                        case "MS":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdMS.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
                                webservice = new wsRecepcaoProdMS_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdMS_2.nfeCabecMsg();
                            }
                            break;

                        case "MT":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdMT.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
                                webservice = new wsRecepcaoProdMT_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdMT_2.nfeCabecMsg();
                            }
                            break;

                        case "PE":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdPE.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
                                webservice = new wsRecepcaoProdPE_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdPE_2.nfeCabecMsg();
                            }
                            break;

                        // No client is created for PR with schema 1.00, so that combination
                        // reaches the not-found return.
                        case "PR":
                            if (verSchema == "1.00")
                            {
                                // PR nao tem NfeRecepcao na versao 1.00 do schema
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoProdPR_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdPR_2.nfeCabecMsg();
                            }
                            break;

                        case "RS":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdRS.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
                                webservice = new wsRecepcaoProdRS_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdRS_2.nfeCabecMsg();
                            }
                            break;

                        case "SP":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdSP.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoProdSP_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdSP_2.nfeCabecMsg();
                            }
                            break;

                        case "SVRS":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdSVRS.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoProdSVRS_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdSVRS_2.nfeCabecMsg();
                            }
                            break;

                        // For the 1.00 schema, the SVAN key uses the wsRecepcaoProdSV namespace,
                        // not one named SVAN.
                        case "SVAN":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdSV.NfeRecepcao();

                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoProdSVAN_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdSVAN_2.nfeCabecMsg();
                            }
                            break;

                        case "SCAN":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoProdSCAN.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoProdSCAN_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdSCAN_2.nfeCabecMsg();
                            }
                            break;

                        // SVCAN has no 1.00 branch, so only schema 2.00 and 3.10 produce a client
                        // here.
                        case "SVCAN":
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
                                webservice = new wsRecepcaoProdSVCAN.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdSVCAN.nfeCabecMsg();
                            }
                            break;

                        // SVCRS creates the same wsRecepcaoProdRS_2 classes as the RS case, so any
                        // change to that namespace affects both keys. Like SVCAN, it has no 1.00
                        // branch.
                        case "SVCRS":
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
                                webservice = new wsRecepcaoProdRS_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoProdRS_2.nfeCabecMsg();
                            }
                            break;

                        default:
                            break;
                    } //switch (siglaUF) - case 1
                    break;
                case 2: // homologacao
                    switch (siglaUF)
                    {
                        case "AM":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomAM.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomAM_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomAM_2.nfeCabecMsg();
                            }
                            break;

                        case "BA":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomBA.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomBA_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomBA_2.nfeCabecMsg();
                            }
                            break;

                        case "CE":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomCE.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomCE_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomCE_2.nfeCabecMsg();
                            }
                            break;

                        case "GO":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomGO.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomGO_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomGO_2.nfeCabecMsg();
                            }
                            break;

                        case "MG":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomMG.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomMG_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomMG_2.nfeCabecMsg();
                            }
                            break;

                        case "MS":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomMS.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomMS_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomMS_2.nfeCabecMsg();
                            }
                            break;

                        case "MT":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomMT.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomMT_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomMT_2.nfeCabecMsg();
                            }
                            break;

                        case "PE":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomPE.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
                                webservice = new wsRecepcaoHomPE_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomPE_2.nfeCabecMsg();
                            }
                            break;

                        case "PR":
                            if (verSchema == "1.00")
                            {
                                // PR nao tem NfeRecepcao na versao 1.00 do schema
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomPR_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomPR_2.nfeCabecMsg();
                            }
                            break;

                        case "RS":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomRS.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomRS_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomRS_2.nfeCabecMsg();
                            }
                            break;

                        case "SP":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomSP.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomSP_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomSP_2.nfeCabecMsg();
                            }
                            break;

                        case "SVRS":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomSVRS.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomSVRS_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomSVRS_2.nfeCabecMsg();
                            }
                            break;

                        case "SVAN":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomSV.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomSVAN_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomSVAN_2.nfeCabecMsg();
                            }
                            break;

                        case "SCAN":
                            if (verSchema == "1.00")
                            {
                                webservice = new wsRecepcaoHomSCAN.NfeRecepcao();
                            }
                            if (verSchema == "2.00" || verSchema == "3.10") 
                            {
                                webservice = new wsRecepcaoHomSCAN_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomSCAN_2.nfeCabecMsg();
                            }
                            break;

                        case "SVCAN":
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
                                webservice = new wsRecepcaoHomSVCAN.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomSVCAN.nfeCabecMsg();
                            }
                            break;

                        case "SVCRS":
                            // As in production, SVCRS uses the RS client, here the test one.
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
                                webservice = new wsRecepcaoHomRS_2.NfeRecepcao2();
                                objCabecMsg = new wsRecepcaoHomRS_2.nfeCabecMsg();
                            }
                            break;

                        default:
                            break;
                    } //switch (siglaUF) - case 2
                    break;
            } //switch (TipoAmb) 

            // If no branch above assigned webservice, nothing is sent and the call returns false
            // with a message.
            if (webservice == null)
            {
                MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
                return false;
            }
            // Every later reflective call on the client goes through this Type. A property or
            // method name missing from the generated class makes InvokeMember throw.
            Type t = webservice.GetType();

            // Certificado
            X509Certificate cert = new X509Certificate();
            // When TitularCert is empty, the search below runs with an empty subject name.
            titularCertificado = "";
            if (TitularCert != "")
            {
                titularCertificado = TitularCert;
            }


            // Carregamento do certificado do Repositorio
            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            // The certificate steps and the proxy and certificate reflection below sit outside the
            // try block. An exception from them, such as a missing store under OpenExistingOnly,
            // goes to the caller instead of being turned into MsgRetWS.
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection colecao = store.Certificates;
            // This matches the certificate by subject distinguished name. The false argument means
            // matches are not filtered by validity. When several certificates match, the first one
            // in the collection is used.
            X509Certificate2Collection selecao = colecao.Find(X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);

            // With no matching certificate, the method returns false before any proxy or client
            // setup.
            if (selecao.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                retorno = false;
                return retorno;
            }
            else
            {
                cert = selecao[0];

                // The proxy object is always created, but the client only receives it when the
                // credentials block below has run (see the Credentials check before the call).
                System.Net.WebProxy oProxy = new System.Net.WebProxy();
                string enderecoProxy;

                // All three of user, password and domain must be non-empty to configure a proxy,
                // while the port is optional. If any of the three is empty, no proxy is applied
                // and the client keeps its own default.
                if (userProxy != ""  && passProxy != "" && domainProxy != "")
                {
                    // informações de proxy
                    enderecoProxy = "";
                    if (portProxy != "")
                    {
                        // When a port is given, it is appended to the domain, the proxy's host.
                        // The result is the proxy's address, for example "proxy.corp" and
                        // "8080" give "proxy.corp:8080".
                        enderecoProxy = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        enderecoProxy = domainProxy;
                    }
                    oProxy.Address = new System.Uri("http://" + enderecoProxy);
                    oProxy.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                object objCertificados;
                Type tCertificado;

                // This reads the client's ClientCertificates collection by reflection and then
                // calls its Add method, so the certificate is attached before the request is sent.
                objCertificados = t.InvokeMember("ClientCertificates",
                System.Reflection.BindingFlags.GetProperty,
                null, webservice, new Object[] { });

                tCertificado = objCertificados.GetType();

                tCertificado.InvokeMember("Add",
                  System.Reflection.BindingFlags.InvokeMethod,
                    null, objCertificados, new object[] { cert });

                try
                {
                    string metodoWS;
                    Type tObjCabecMsg;
                    // Only these two schema versions build a header and perform a call. Each
                    // switch branch accepting them creates both the client and objCabecMsg, so
                    // objCabecMsg is non-null inside this block.
                    if (verSchema == "2.00" || verSchema == "3.10")
                    {
                        // Any header version other than the three accepted ones falls back to
                        // "2.00". For example, a verCabec of "1.10" or "" is sent as "2.00", while
                        // "2.01" is kept.
                        if ((verCabec != "2.00")&&(verCabec != "2.01")&&(verCabec != "3.10"))
                        {
                            verCabec = "2.00";
                        }
                        
                        metodoWS = "";
                        if (verSchema == "3.10" && siglaUF == "PR")
                        {
                            metodoWS = "nfeRecepcaoLote2";
                        }
                        else
                        {
                            metodoWS = "nfeRecepcaoLote2";
                        }

                        // The header class also differs per namespace, so its properties are set
                        // through reflection on its own Type.
                        tObjCabecMsg = objCabecMsg.GetType();

                        // The header's state code comes from the original caller value
                        // (siglaUFOriginal), so a contingency route still identifies the issuing
                        // state.
                        tObjCabecMsg.InvokeMember("cUF",
                                System.Reflection.BindingFlags.SetProperty,
                                null, objCabecMsg, new object[] { cUF(siglaUFOriginal) });

                        // The header's data version takes the normalized verCabec value, not
                        // verSchema, so the two can differ, for example schema "3.10" with header
                        // "2.01".
                        tObjCabecMsg.InvokeMember("versaoDados",
                                System.Reflection.BindingFlags.SetProperty,
                                null, objCabecMsg, new object[] { verCabec });

                        XmlDocument oDadosXml;
                        XmlNode ret;
                        oDadosXml = new XmlDocument();
                        // The batch text must be well-formed XML. Otherwise LoadXml throws an
                        // XmlException, which the catch below turns into a false result with the
                        // exception text.
                        oDadosXml.LoadXml(MsgDados);

                        // Credentials is non-null only when the proxy block above assigned them.
                        // Otherwise the client's Proxy property is left untouched.
                        if (oProxy.Credentials != null)
                        {
                            t.InvokeMember("Proxy",
                            System.Reflection.BindingFlags.SetProperty,
                            null, webservice, new Object[] { oProxy });
                        }

                        // The header object must be set on the client before the method call,
                        // because the call is what sends it with the request.
                        t.InvokeMember("nfeCabecMsgValue",
                        System.Reflection.BindingFlags.SetProperty,
                        null, webservice, new Object[] { objCabecMsg });

                        // The method is called with the XmlDocument as its only argument, and its
                        // return value is cast to XmlNode. A different return type would throw
                        // InvalidCastException, which the catch block handles.
                        ret = (XmlNode)t.InvokeMember(metodoWS,
                        System.Reflection.BindingFlags.InvokeMethod,
                        null, webservice, new Object[] { oDadosXml });

                        // A null reply would throw here, and that too ends in the catch with a
                        // false result.
                        MsgRetWS = ret.OuterXml;
                    }

                    if (verSchema == "1.00")
                    {
                        // MsgDados não é tratada
                    }
                    // A true result only means no exception was raised. The service's own
                    // acceptance or rejection status is inside the XML returned in MsgRetWS.
                    retorno = true;
                }
                catch (Exception ex)
                {
                    // Exception.ToString includes the exception type, message, inner exceptions
                    // and stack trace, so MsgRetWS can be long and multi-line in this case.
                    MsgRetWS = ex.ToString();
                    retorno = false;
                }
            }

            // A false value reaches this point only through the catch block, because the not-found
            // and certificate failures return earlier.
            return retorno;
        }
    }
}
