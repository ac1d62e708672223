/*
 * Sends an NF-e batch to the authorization web service chosen by environment and state, and
 * returns the service's reply as XML text in MsgRetWS. A generated SOAP client and its header
 * object are picked by a switch on TipoAmb and the state code. They are held as plain objects and
 * driven by reflection, so one code path serves clients of different types. Minas Gerais is the
 * exception and is called through its typed clients directly. Before the call, a client
 * certificate is looked up by subject name in the current user's store and attached, and a proxy
 * is set when credentials are given. The method returns false, with a message or exception text in
 * MsgRetWS, when no client or certificate is found or the call throws.
 */
using System;

namespace NFE_dll
{
    public partial class TransmissaoXML
    {
        /// <summary>
        /// TipoAmb 1 selects production and 2 selects homologation. Only verSchema "3.10" selects a
        /// client, so any other schema, environment or unmatched state returns false before any
        /// certificate work.
        /// </summary>
        public bool NFeAutorizacao(
            bool indSinc,
            bool isGZip,
            bool isSCAN,
            string verCabec,
            string verSchema,
            string siglaUF,
            int TipoAmb,
            string TitularCert,
            string MsgDados,
            out string MsgRetWS,
            string userProxy,
            string passProxy,
            string domainProxy,
            string portProxy)
        {
            // Cleared first so that a successful path which never reaches an assignment still
            // leaves a defined, empty reply.
            MsgRetWS = "";

            // Typed as Object because each branch creates a different generated type; their
            // members are reached later through reflection on GetType().
            Object nfeCabecMsg = null;
            Object servico = null;

            bool ret_val = false;

            // The state code passes through tratarUF, and isSCAN then overrides it with "SCAN", so
            // contingency routing wins over the caller's state.
            string l_siglaUF = tratarUF(siglaUF);

            if (isSCAN)
            {
                l_siglaUF = "SCAN";
            }

            // A TipoAmb other than 1 or 2 matches no case. For example, TipoAmb = 3 leaves servico
            // null and ends at the null check with the not-found message.
            switch (TipoAmb)
            {
                case 1: //Ambiente de produção

                    switch (l_siglaUF)
                    {
                        case "AM":
                            // Every client assignment in both switches sits behind verSchema ==
                            // "3.10", so a value such as "4.00" leaves servico null for every
                            // state.
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdAM.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdAM.nfeCabecMsg();
                            }
                            break;

                        case "BA":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdBA4.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdBA4.nfeCabecMsg();
                            }
                            break;

                        case "CE":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdCE.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdCE.nfeCabecMsg();
                            }
                            break;

                        case "GO":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdGO.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdGO.nfeCabecMsg();
                            }
                            break;

                        // This client is used for the null check and for certificate, proxy and
                        // header setup, but the actual Minas Gerais call goes through a new typed
                        // client created further down.
                        case "MG":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdMG.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdMG.nfeCabecMsg();
                            }
                            break;

                        case "MS":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdMS.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdMS.nfeCabecMsg();
                            }
                            break;

                        case "MT":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdMT.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdMT.nfeCabecMsg();


                            }
                            break;

                        case "PE":                         
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdPE.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdPE.nfeCabecMsg();
                            }
                            break;

                        case "PR":
                            if (verSchema == "3.10")
                            {
                            // Paraná's generated class is NfeAutorizacao3 rather than
                            // NfeAutorizacao; because later access is by member name through
                            // reflection, the class name makes no difference.
                            servico = new wsAutorizacaoProdPR.NfeAutorizacao3();
                            nfeCabecMsg = new wsAutorizacaoProdPR.nfeCabecMsg();
                            }
                            break;

                        case "RS":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdRS.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdRS.nfeCabecMsg();
                            }
                            break;

                        case "SP":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdSP.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdSP.nfeCabecMsg();
                            }
                            break;

                        case "SVRS":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdSVRS.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdSVRS.nfeCabecMsg();
                            }
                            break;

                        case "SVAN":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdSVAN.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdSVAN.nfeCabecMsg();
                            }
                            break;

                        case "SCAN":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoProdSCAN.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoProdSCAN.nfeCabecMsg();
                            }
                            break;
                    }
                    break;

                case 2: //Ambiente de Homologação

                    switch (l_siglaUF)
                    {
                        case "AM":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomAM.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomAM.nfeCabecMsg();
                            }
                            break;

                        case "BA":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomBA.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomBA.nfeCabecMsg();
                            }
                            break;

                        case "CE":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomCE.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomCE.nfeCabecMsg();
                            }
                            break;

                        case "GO":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomGO.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomGO.nfeCabecMsg();
                            }
                            break;

                        case "MG":
                            if (verSchema == "3.10")
                            {
                                // As in production, this homologation client only drives the
                                // setup; the typed branch below builds its own client for the
                                // call.
                                servico = new wsAutorizacaoHomMG4.NfeAutorizacao();
                                nfeCabecMsg = new wsAutorizacaoHomMG4.nfeCabecMsg();
                            }
                            break;

                        case "MS":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomMS.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomMS.nfeCabecMsg();
                            }
                            break;

                        case "MT":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomMT.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomMT.nfeCabecMsg();
                            }
                            break;

                        case "PE":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomPE.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomPE.nfeCabecMsg();
                            }
                            break;

                        case "PR":
                            if (verSchema == "3.10")
                            {
                            // Same NfeAutorizacao3 class name as in production, handled the same
                            // way through reflection.
                            servico = new wsAutorizacaoHomPR.NfeAutorizacao3();
                            nfeCabecMsg = new wsAutorizacaoHomPR.nfeCabecMsg();
                            }
                            break;

                        case "RS":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomRS.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomRS.nfeCabecMsg();
                            }
                            break;

                        case "SP":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomSP.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomSP.nfeCabecMsg();
                            }
                            break;

                        case "SVRS":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomSVRS.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomSVRS.nfeCabecMsg();
                            }
                            break;

                        case "SVAN":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomSVAN.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomSVAN.nfeCabecMsg();
                            }
                            break;

                        case "SCAN":
                            if (verSchema == "3.10")
                            {
                            servico = new wsAutorizacaoHomSCAN.NfeAutorizacao();
                            nfeCabecMsg = new wsAutorizacaoHomSCAN.nfeCabecMsg();
                            }
                            break;
                    }
                    break;
            }

            Type _servico;

            // Nothing is sent when no client matches: the call fails with a message.
            if (servico == null)
            {
                // Reached for an unknown environment, an unmatched state or a schema other than
                // "3.10".
                MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
                return false;
            }
            _servico = servico.GetType();


            Object myClientCertificates;
            Type _myClientCertificates;
            // Only a placeholder; it is replaced by the first store match, and the method returns
            // before using it if there is no match.
            System.Security.Cryptography.X509Certificates.X509Certificate MyClientCertificate = new System.Security.Cryptography.X509Certificates.X509Certificate();


            string mySubjectName = "";
            if (TitularCert != "")
            {
                mySubjectName = TitularCert;
            }

            //-----------------------------------------
            // Aponta para o certificado
            //-----------------------------------------
            // Searches the current user's personal store. OpenExistingOnly makes Open fail instead
            // of creating a missing store.
            System.Security.Cryptography.X509Certificates.X509Store x509 = new System.Security.Cryptography.X509Certificates.X509Store("MY", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
            // Open, Certificates and Find run outside the try block, so an exception here reaches
            // the caller instead of being written to MsgRetWS.
            x509.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection x509Certificate2Collection = x509.Certificates;
            // Matching is by full subject distinguished name, and validOnly false returns
            // certificates without checking their validity. When several share the name, the first
            // in the collection is used.
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection collection = x509Certificate2Collection.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectDistinguishedName, mySubjectName, false);
            // With no match, nothing is sent and the caller gets a fixed certificate message.
            if (collection.Count == 0)
            {
                MsgRetWS= "Problemas no certificado digital";
                return false;
            }
            else
            {
                MyClientCertificate = collection[0];
            }

            System.Net.WebProxy wp = new System.Net.WebProxy();
            // The single & evaluates all three tests. The proxy is configured only when user,
            // password and domain are all non-empty; otherwise wp keeps null Credentials, and that
            // later decides whether Proxy is assigned.
            if ((userProxy != "") & (passProxy != "") & (domainProxy != ""))
            {
                string enderecoProxy;
                // A port is joined to the domain, the proxy's host, to give its address, for
                // example domain "proxy.corp" and port "8080" give "proxy.corp:8080".
                if (portProxy != "")
                { enderecoProxy = domainProxy + ":" + portProxy; }
                else
                { enderecoProxy = domainProxy; }
                // Only the http scheme is prefixed, so domainProxy must be a bare host without a
                // scheme of its own.
                wp.Address = new System.Uri("http://" + enderecoProxy);
                wp.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
            }

            // Reads the client's ClientCertificates collection by reflection and appends the
            // chosen certificate to it. This also runs outside the try block, so a client type
            // without these members throws to the caller.
            myClientCertificates = _servico.InvokeMember("ClientCertificates",
                        System.Reflection.BindingFlags.GetProperty,
                                null, servico, new object[0]);

            _myClientCertificates = myClientCertificates.GetType();
            _myClientCertificates.InvokeMember("Add",
                        System.Reflection.BindingFlags.InvokeMethod,
                                null, myClientCertificates, new object[] { MyClientCertificate });



            try
            {
                // Reaching this point implies verSchema is "3.10", since servico is null for any
                // other value, so this branch always runs.
                if (verSchema == "3.10")
                {
                    if (verCabec != "3.10")
                    {
                        // The header version is forced to "3.10" whatever the caller passed,
                        // keeping header and schema in step.
                        verCabec = "3.10";
                    }

                    string metodoWS = "";

                    // indSinc picks the method name nfeAutorizacaoLote or nfeAutorizacaoLoteAsync.
                    // The name is used only on the reflection path; the Minas Gerais branch
                    // ignores it.
                    if (indSinc)
                    {
                        metodoWS = "nfeAutorizacaoLote";
                    }
                    else
                    {
                        metodoWS = "nfeAutorizacaoLoteAsync";
                    }

                    Type _nfeCabecMsg;
                    _nfeCabecMsg = nfeCabecMsg.GetType();

                    // cUF is computed from the caller's siglaUF, not l_siglaUF, so under isSCAN
                    // the header still carries the caller's state.
                    _nfeCabecMsg.InvokeMember("cUF",
                                System.Reflection.BindingFlags.SetProperty,
                                        null, nfeCabecMsg, new object[] { cUF(siglaUF) },
                                            null, null, null);

                    _nfeCabecMsg.InvokeMember("versaoDados",
                        System.Reflection.BindingFlags.SetProperty,
                                null, nfeCabecMsg, new object[] { verCabec },
                                    null, null, null);

                    // Carrega a mensagem com os dados
                    System.Xml.XmlDocument docMsg = new System.Xml.XmlDocument();
                    // Malformed MsgDados makes LoadXml throw; the catch below turns that into
                    // false with the exception text.
                    docMsg.LoadXml(MsgDados);

                    // Credentials is non-null only when the proxy block above ran, so the client
                    // keeps its default proxy otherwise.
                    if (wp.Credentials != null)
                    {
                        _servico.InvokeMember("Proxy", System.Reflection.BindingFlags.SetProperty,
                                        null, servico, new object[] { wp },
                                            null, null, null);
                    }

                    // The header is attached after cUF and versaoDados are filled, so the client
                    // sends the populated object.
                    _servico.InvokeMember("nfeCabecMsgValue",
                              System.Reflection.BindingFlags.SetProperty,
                                        null,
                                            servico,
                                            new[] { nfeCabecMsg }, null, null, null);

                    //Minas Gerais
                    if ((l_siglaUF == "MG") & (verSchema == "3.10"))
                    {
                        //HOMOLOGAÇÃO
                        if (TipoAmb == 2)
                        {
                            // The typed client sends its own header built from the same cUF and
                            // verCabec values and carries the same certificate with a 120000 ms
                            // timeout, two minutes. The proxy is not applied to it, and
                            // NfeAutorizacaoLote is called whatever indSinc says.
                            wsAutorizacaoHomMG4.NfeAutorizacao ws = new wsAutorizacaoHomMG4.NfeAutorizacao();

                            wsAutorizacaoHomMG4.nfeDadosMsg xmlMsg = new wsAutorizacaoHomMG4.nfeDadosMsg();
                            wsAutorizacaoHomMG4.nfeCabecMsg xmlCab = new wsAutorizacaoHomMG4.nfeCabecMsg();

                            ws.nfeCabecMsgValue = xmlCab;
                            ws.nfeCabecMsgValue.cUF = cUF(siglaUF);
                            ws.nfeCabecMsgValue.versaoDados = verCabec;
                            ws.ClientCertificates.Add(MyClientCertificate);
                            ws.Timeout = 120000;

                            // Carrega a mensagem com os dados
                            System.Xml.XmlDocument docMsg2 = new System.Xml.XmlDocument();
                            docMsg2.LoadXml(MsgDados);

                            // The array is first created with the document node, and the slot is
                            // then replaced with DocumentElement, so the request body carries the
                            // root element itself.
                            xmlMsg.Any = new System.Xml.XmlNode[] { docMsg2 };
                            xmlMsg.Any[0] = docMsg2.DocumentElement;

                            // The reply comes back as object[]. XmlSerializer is built for that
                            // runtime type, so the written XML wraps the items in an array
                            // element.
                            object[] result = ws.NfeAutorizacaoLote(xmlMsg);

                            var serializer = new System.Xml.Serialization.XmlSerializer(result.GetType());
                            var sb = new System.IO.StringWriter();
                            serializer.Serialize(sb, result);

                            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                            // The serialized text is loaded back into a document, and MsgRetWS
                            // takes its OuterXml.
                            doc.LoadXml(sb.ToString());
                            MsgRetWS = doc.OuterXml;
                        }
                        //PRODUÇÃO
                        else if (TipoAmb == 1)
                        {
                            // Same sequence as the homologation branch, using the production Minas
                            // Gerais types and the same two-minute timeout.
                            wsAutorizacaoProdMG.NfeAutorizacao ws = new wsAutorizacaoProdMG.NfeAutorizacao();

                            wsAutorizacaoProdMG.nfeDadosMsg xmlMsg = new wsAutorizacaoProdMG.nfeDadosMsg();
                            wsAutorizacaoProdMG.nfeCabecMsg xmlCab = new wsAutorizacaoProdMG.nfeCabecMsg();

                            ws.nfeCabecMsgValue = xmlCab;
                            ws.nfeCabecMsgValue.cUF = cUF(siglaUF);
                            ws.nfeCabecMsgValue.versaoDados = verCabec;
                            ws.ClientCertificates.Add(MyClientCertificate);
                            ws.Timeout = 120000;

                            // Carrega a mensagem com os dados
                            System.Xml.XmlDocument docMsg2 = new System.Xml.XmlDocument();
                            docMsg2.LoadXml(MsgDados);

                            xmlMsg.Any = new System.Xml.XmlNode[] { docMsg2 };
                            xmlMsg.Any[0] = docMsg2.DocumentElement;

                            object[] result = ws.NfeAutorizacaoLote(xmlMsg);

                            var serializer = new System.Xml.Serialization.XmlSerializer(result.GetType());
                            var sb = new System.IO.StringWriter();
                            serializer.Serialize(sb, result);

                            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                            doc.LoadXml(sb.ToString());
                            MsgRetWS = doc.OuterXml;
                        }
                    }
                    else
                    {
                        object retMsg;
                        // The chosen method is invoked by name with the whole XmlDocument as its
                        // single argument. A client without that method throws, and the catch
                        // below handles it.
                        retMsg = _servico.InvokeMember(metodoWS,
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                    null, servico, new object[] { docMsg });

                        System.Xml.XmlNode node2;
                        // The cast assumes the service returns an XmlNode. A reply of another type
                        // throws InvalidCastException, and a null reply fails at OuterXml; both
                        // end in the catch.
                        node2 = (System.Xml.XmlNode)retMsg;
                        MsgRetWS = node2.OuterXml;
                    }
                }

                // Set only when every step in the try block completed without an exception.
                ret_val = true;
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message and stack trace, so the
                // caller receives all of it in place of a service reply.
                MsgRetWS = ex.ToString();
                ret_val = false;
            }



            return ret_val;

        }
    }
}
