/*
 * Sends requests to remote web services through generated client classes, which are picked by
 * environment and, for the registry query, also by state and schema version. Each public method
 * runs the same steps in the same order. It picks a client and its header object, finds a client
 * certificate by subject name in the current user's personal store, and may set up a proxy. It
 * then attaches the certificate by reflection, fills the header, parses the caller's XML and
 * invokes one operation by name. The bool result says whether the call worked, and the out
 * parameter MsgRetWS holds the response XML or the error text. No state is shared between calls:
 * each call builds its own client, header, certificate lookup and proxy.
 */
using System;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace NFE_dll
{
    public partial class TransmissaoXML
    {
        /// <summary>
        /// Queries a registry service for the state in siglaUF. On success it returns true with the
        /// response's OuterXml in MsgRetWS. Otherwise it returns false with a fixed message or the
        /// full exception text. The proxy fields take effect only when user, password and domain
        /// are all non-empty.
        /// </summary>
        public bool CadConsulta(bool isSCAN, string verCabec, string verSchema, string siglaUF, int TipoAmb, 
            string TitularCert, string MsgDados, out string MsgRetWS, 
            string userProxy, string passProxy, string domainProxy, string portProxy)
        {
            // MsgRetWS is an out parameter, so it is assigned before any return. Each early return
            // then overwrites it with a message, and a completed call overwrites it with the
            // response XML.
            MsgRetWS = "";
            // The untouched state text is kept because siglaUF is overwritten below, and the
            // header's cUF is computed from this copy.
            string siglaUFAux = siglaUF;
            // inst and objWSObject are typed object so that classes from any of the client
            // namespaces fit. After selection they are reached only through reflection.
            object inst = null;
            object objWSObject = null;

            // The switches below match on the value returned by tratarUF, not on the raw argument.
            siglaUF = tratarUF(siglaUF);

            // With isSCAN set, siglaUF becomes "SCAN". Neither environment's switch has a case
            // with that text, so such a call ends at the null check with the not-found message.
            if (isSCAN)
            {
                siglaUF = "SCAN";
            }

            // Choose the generated service client (objWSObject) and its header object (inst) by
            // environment, state and schema version. TipoAmb 1 selects production and 2 selects
            // homologation. Any other TipoAmb, state or version leaves objWSObject null, and the
            // call then returns false with a message.
            switch (TipoAmb)
            {
                case 1: //produção
                    switch (siglaUF)
                    {
                        // AM assigns nothing in this environment, so an AM query ends at the null
                        // check.
                        case "AM": ///WebService Consulta Cadastro de Contribuintes para os Estados: AM (RO), Versões: 2.00/3.10 REM         

                            break;

                        case "BA": ///WebService Consulta Cadastro de Contribuintes para os Estados: BA, Versões: 2.00/3.10
                            // Either accepted schema version maps to the same client class. Any
                            // other version leaves objWSObject null.
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaProdBA_2.CadConsultaCadastro2();
                                inst = new wsCadConsultaProdBA_2.nfeCabecMsg();
                            }
                            break;

                        case "CE": ///WebService Consulta Cadastro de Contribuintes para os Estados: CE, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new NFE_dll.wsCadConsultaProdCE_2.CadConsultaCadastro2();
                                inst = new NFE_dll.wsCadConsultaProdCE_2.nfeCabecMsg();
                            }
                            break;

                        case "GO": ///WebService Consulta Cadastro de Contribuintes para os Estados: GO, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new NFE_dll.wsCadConsultaProdGO.CadConsultaCadastro2();
                                inst = new NFE_dll.wsCadConsultaProdGO.nfeCabecMsg();
                            }
                            break;

                        // In production MG accepts the versions but assigns nothing, so it ends at
                        // the null check. MG gets a client only in homologation.
                        case "MG": ///WebService Consulta Cadastro de Contribuintes para os Estados: MG, Versões: 2.00/3.10 3.00 REM         
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                            }
                            break;

                        case "MS": ///WebService Consulta Cadastro de Contribuintes para os Estados: MS, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new NFE_dll.wsCadConsultaProdMS.CadConsultaCadastro2();
                                inst = new NFE_dll.wsCadConsultaProdMS.nfeCabecMsg();
                            }
                            break;

                        case "MT": ///WebService Consulta Cadastro de Contribuintes para os Estados: MT, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new NFE_dll.wsCadConsultaProdMT_2.CadConsultaCadastro2();
                                inst = new NFE_dll.wsCadConsultaProdMT_2.nfeCabecMsg();
                            }
                            break;

                        case "PE": ///WebService Consulta Cadastro de Contribuintes para os Estados: PE, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaProdPE.CadConsultaCadastro2();
                                inst = new wsCadConsultaProdPE.nfeCabecMsg();
                            }
                            break;

                        case "PR": ///WebService Consulta Cadastro de Contribuintes para os Estados: PR, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaProdPR.CadConsultaCadastro2();
                                inst = new wsCadConsultaProdPR.nfeCabecMsg();
                            }
                            break;

                        case "RS": ///WebService Consulta Cadastro de Contribuintes para os Estados: RS, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new NFE_dll.wsCadConsultaProdRS_2.CadConsultaCadastro2();
                                inst = new NFE_dll.wsCadConsultaProdRS_2.nfeCabecMsg();
                            }
                            break;

                        // SP has one client per version: "2.00" picks the wsCadConsultaProdSP pair
                        // and "3.10" the wsCadConsultaProdSP_3 pair. Only one of the two ifs can
                        // match, because verSchema equals at most one of the strings.
                        case "SP": ///WebService Consulta Cadastro de Contribuintes para os Estados: SP, Versões: 2.00/3.10
                            if (verSchema == "2.00")
                            {
                                objWSObject = new wsCadConsultaProdSP.CadConsultaCadastro2();
                                inst = new wsCadConsultaProdSP.nfeCabecMsg();
                            }
                            if (verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaProdSP_3.CadConsultaCadastro2();
                                inst = new wsCadConsultaProdSP_3.nfeCabecMsg();
                            }
                            break;

                        case "SVRS": ///WebService Consulta Cadastro de Contribuintes para os Estados: SCAN do RS, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new NFE_dll.wsCadConsultaProdSVRS_2.CadConsultaCadastro2();
                                inst = new NFE_dll.wsCadConsultaProdSVRS_2.nfeCabecMsg();
                            }
                            break;

                        // In production, SVCRS uses the same classes as the RS case, not the SVRS
                        // ones.
                        case "SVCRS": ///WebService Consulta Cadastro de Contribuintes para os Estados: SCAN do RS, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new NFE_dll.wsCadConsultaProdRS_2.CadConsultaCadastro2();
                                inst = new NFE_dll.wsCadConsultaProdRS_2.nfeCabecMsg();
                            }
                            break;
                    }
                    break;
                case 2: //homologação
                    switch (siglaUF)
                    {
                        // AM is handled here just as in production: nothing is assigned and the
                        // call returns false.
                        case "AM": ///WebService Consulta Cadastro de Contribuintes para os Estados: AM (RO), Versões: 2.00/3.10 REM

                            break;

                        case "BA": ///WebService Consulta Cadastro de Contribuintes para os Estados: BA, Versões: 2.00/3.10 REM
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaHomBA_2.CadConsultaCadastro2();
                                inst = new wsCadConsultaHomBA_2.nfeCabecMsg();
                            }
                            break;

                        case "CE": ///WebService Consulta Cadastro de Contribuintes para os Estados: CE, Versões: 2.00/3.10 REM
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaHomCE_2.CadConsultaCadastro2();
                                inst = new wsCadConsultaHomCE_2.nfeCabecMsg();
                            }
                            break;

                        case "GO": ///WebService Consulta Cadastro de Contribuintes para os Estados: GO, Versões: 2.00/3.10 REM
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaHomGO.CadConsultaCadastro2();
                                inst = new wsCadConsultaHomGO.nfeCabecMsg();
                            }
                            break;

                        case "MG": ///WebService Consulta Cadastro de Contribuintes para os Estados: MG, Versões: 2.00/3.10 
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaHomMG_2.CadConsultaCadastro2();
                                inst = new wsCadConsultaHomMG_2.nfeCabecMsg();
                            }
                            break;

                        case "MS": ///WebService Consulta Cadastro de Contribuintes para os Estados: MS, Versões: 2.00/3.10 REM
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaHomMS.CadConsultaCadastro2();
                                inst = new wsCadConsultaHomMS.nfeCabecMsg();
                            }
                            break;

                        // Homologation MT accepts only "3.10", and "2.00" leaves objWSObject null,
                        // unlike production MT, which accepts both.
                        case "MT": ///WebService Consulta Cadastro de Contribuintes para os Estados: MT, Versões: 2.00/3.10 REM
                            if (verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaHomMT_3.CadConsultaCadastro2();
                                inst = new wsCadConsultaHomMT_3.nfeCabecMsg();
                            }
                            break;

                        // PE in homologation accepts the versions but assigns nothing, so it ends
                        // at the null check. The RS case below does the same.
                        case "PE": ///WebService Consulta Cadastro de Contribuintes para os Estados: PE, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                
                            }
                            break;

                        // PR in homologation splits by version as SP does: "2.00" picks
                        // wsCadConsultaHomPR and "3.10" picks wsCadConsultaHomPR_3.
                        case "PR": ///WebService Consulta Cadastro de Contribuintes para os Estados: PR, Versões: 2.00/3.10
                            if (verSchema == "2.00")
                            {
                                objWSObject = new wsCadConsultaHomPR.CadConsultaCadastro2();
                                inst = new wsCadConsultaHomPR.nfeCabecMsg();
                            }
                            if (verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaHomPR_3.CadConsultaCadastro2();
                                inst = new wsCadConsultaHomPR_3.nfeCabecMsg();
                            }
                            break;

                        case "RS": ///WebService Consulta Cadastro de Contribuintes para os Estados: RS, Versões: 2.00/3.10 REM
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                
                            }
                            break;

                        case "SP": ///WebService Consulta Cadastro de Contribuintes para os Estados: SP, Versões: 2.00/3.10
                            if (verSchema == "2.00")
                            {
                                objWSObject = new wsCadConsultaHomSP.CadConsultaCadastro2();
                                inst = new wsCadConsultaHomSP.nfeCabecMsg();
                            }
                            if (verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaHomSP_3.CadConsultaCadastro2();
                                inst = new wsCadConsultaHomSP_3.nfeCabecMsg();
                            }
                            break;

                        // SVRS and SVCRS in homologation share one client, of class
                        // CadConsultaCadastroWS. The operation is still invoked below by the name
                        // consultaCadastro2.
                        case "SVRS": ///WebService Consulta Cadastro de Contribuintes para os Estados: SCAN do RS, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaHomSVRS_2.CadConsultaCadastroWS();
                                inst = new wsCadConsultaHomSVRS_2.nfeCabecMsg();
                            }
                            break;

                        case "SVCRS": ///WebService Consulta Cadastro de Contribuintes para os Estados: SCAN do RS, Versões: 2.00/3.10
                            if (verSchema == "2.00" | verSchema == "3.10")
                            {
                                objWSObject = new wsCadConsultaHomSVRS_2.CadConsultaCadastroWS();
                                inst = new wsCadConsultaHomSVRS_2.nfeCabecMsg();
                            }
                            break;
                    }
                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (objWSObject == null)
            {
                MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
                return false;
            }
            // The client's runtime type is kept because objWSObject is typed object, so its
            // properties and operation can be reached only by name through InvokeMember.
            Type requestType = objWSObject.GetType();
            X509Certificate certificateSection = new X509Certificate();

            // titularCertificado is the subject name searched for in the store and ends up equal
            // to TitularCert.
            string titularCertificado = "";
            if (TitularCert != "")
            {
                titularCertificado = TitularCert;
            }

            // The personal store is opened by the name "MY" for the current user. OpenExistingOnly
            // makes Open throw if the store does not exist, and this runs outside any try, so that
            // exception goes to the caller.
            X509Store storeCollection = new X509Store("MY", StoreLocation.CurrentUser);
            storeCollection.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection certificateCollection = storeCollection.Certificates;

            // The search matches the subject distinguished name with validOnly false, so expired
            // or untrusted certificates are still candidates.
            X509Certificate2Collection selectedCertificates = certificateCollection.Find(X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);
            if (selectedCertificates.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            else
            {
                // When several certificates share the subject, the first one in the collection is
                // used.
                certificateSection = selectedCertificates[0];

                // A new WebProxy has null Credentials. They stay null unless the block below runs,
                // and the later Proxy assignment tests exactly that.
                WebProxy proxySection = new WebProxy();
                // The & operator evaluates all three comparisons. A proxy is set up only when
                // user, password and domain are all non-empty, while the port is optional.
                if (userProxy != "" & passProxy != "" & domainProxy != "")
                {
                    string domainAndPort = "";
                    // The port is appended to the domain, the proxy's host, to give its
                    // address. For example, domain "proxy.corp" with port "8080" gives
                    // "proxy.corp:8080".
                    if (portProxy != "")
                    {
                        domainAndPort = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        domainAndPort = domainProxy;
                    }

                    // The WebProxy gets that address and the credentials.
                    proxySection.Address = new System.Uri("http://" + domainAndPort);
                    // NetworkCredential gets only the user and password. The domain text goes into
                    // the proxy address as its host, not into the credential.
                    proxySection.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                // ClientCertificates is read by name and the certificate is added through its Add
                // method. These reflection calls sit before the try, so a failure here goes to the
                // caller instead of into MsgRetWS.
                object clientCertificates = requestType.InvokeMember("ClientCertificates",
                    System.Reflection.BindingFlags.GetProperty, null, objWSObject, new object[] { });

                Type clientCertificatesType = clientCertificates.GetType();

                clientCertificatesType.InvokeMember("Add", BindingFlags.InvokeMethod, null, clientCertificates, new object[] { certificateSection });
                XmlNode objReturn;

                try
                {
                    // Every client assignment above is guarded by one of these two versions, so
                    // this check always passes here, and the return true below comes only after
                    // the operation has completed.
                    if (verSchema == "2.00" | verSchema == "3.10")
                    {
                        // Header versions other than "2.00", "2.01" and "3.10" fall back to
                        // "2.00". For example, verCabec "1.10" is sent as "2.00" and "2.01" is
                        // kept.
                        if (verCabec != "2.00" & verCabec != "2.01" & verCabec != "3.10")
                        {
                            verCabec = "2.00";
                        }

                        Type instType = inst.GetType();
                        // The header gets the code that cUF computes from the caller's original
                        // state text, then the header version. Both are set by property name.
                        instType.InvokeMember("cUF", BindingFlags.SetProperty
                                                            , null, inst, new object[] { cUF(siglaUFAux) });
                        instType.InvokeMember("versaoDados", BindingFlags.SetProperty
                                                            , null, inst, new object[] { verCabec });

                        XmlDocument doc = new XmlDocument();
                        // With no resolver, loading does not fetch external resources that the
                        // message references. Malformed XML throws in LoadXml and is reported
                        // through the catch.
                        doc.XmlResolver = null;
                        doc.LoadXml(MsgDados);

                        // The proxy is attached only when credentials were set above. Otherwise
                        // the client's Proxy property is left untouched.
                        if (proxySection.Credentials != null)
                        {
                            requestType.InvokeMember("Proxy",
                                BindingFlags.SetProperty,
                                null, objWSObject, new object[] { proxySection });
                        }

                        // The filled header is assigned to the client before the operation is
                        // invoked, so the request goes out after its cUF and version are set.
                        requestType.InvokeMember("nfeCabecMsgValue", BindingFlags.SetProperty
                                                          , null, objWSObject, new object[] { inst });

                        // consultaCadastro2 is invoked by name with the parsed document, and its
                        // XmlNode result is cast and returned as OuterXml. A null result throws at
                        // OuterXml and ends in the catch.
                        objReturn = (XmlNode)requestType.InvokeMember("consultaCadastro2", BindingFlags.InvokeMethod,
                                                                                                null, objWSObject, new object[] { doc });
                        MsgRetWS = objReturn.OuterXml;
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    // Any failure inside the try, from parsing to the remote call, returns false
                    // with the whole exception text, stack trace included, in MsgRetWS.
                    MsgRetWS = ex.ToString();
                    return false;
                }
            }
        }

        /// <summary>
        /// Calls the sceConsultaDPEC operation for the chosen environment. The steps match
        /// CadConsulta, except that there is no state or version selection and the header gets only
        /// versaoDados.
        /// </summary>
        public bool ConsultaDPEC(string versaoDados, int TipoAmb,
            string TitularCert, string MsgDados, out string MsgRetWS,
            string userProxy, string passProxy, string domainProxy, string portProxy)
        {
            MsgRetWS = "";
            object objWSObject = null;
            object inst = null;


            // TipoAmb 1 selects production and 2 selects homologation. Any other value leaves
            // objWSObject null, so the call returns false at the check below.
            switch (TipoAmb)
            {
                case 1: //produção
                    objWSObject = new sceConsultaDPECProd.SCEConsultaRFB();
                    inst = new sceConsultaDPECProd.sceCabecMsg();
                    break;
                case 2: //homologação
                    objWSObject = new sceConsultaDPECHom.SCEConsultaRFB();
                    inst = new sceConsultaDPECHom.sceCabecMsg();
                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (objWSObject == null)
            {
                MsgRetWS = "Web service não encontrado para o ambiente informado";
                return false;
            }
            Type requestType = objWSObject.GetType();

            string titularCertificado = "";
            if (TitularCert != "")
            {
                titularCertificado = TitularCert;
            }

            X509Certificate certificateSection = new X509Certificate();
            // StoreName.My opens the same personal store that CadConsulta opens with the string
            // "MY".
            X509Store storeCollection = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            storeCollection.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection certificateCollection = storeCollection.Certificates;

            // The search uses the subject distinguished name with validOnly false, so validity
            // does not filter the candidates.
            X509Certificate2Collection selectedCertificates = certificateCollection.Find(X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);
            if (selectedCertificates.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            else
            {
                // When several certificates match, the first one in the collection is presented.
                certificateSection = selectedCertificates[0];

                WebProxy proxySection = new WebProxy();
                // Credentials are attached only when user, password and domain are all given. A
                // non-empty port is appended to the domain, the proxy's host, after a colon.
                if (userProxy != "" & passProxy != "" & domainProxy != "")
                {
                    string domainAndPort = "";
                    if (portProxy != "")
                    {
                        domainAndPort = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        domainAndPort = domainProxy;
                    }

                    proxySection.Address = new System.Uri("http://" + domainAndPort);
                    proxySection.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                object clientCertificates = requestType.InvokeMember("ClientCertificates",
                    System.Reflection.BindingFlags.GetProperty, null, objWSObject, new object[] { });

                Type clientCertificatesType = clientCertificates.GetType();

                // The certificate is added before the try, so a reflection failure here reaches
                // the caller as an exception and is not caught into MsgRetWS.
                clientCertificatesType.InvokeMember("Add", BindingFlags.InvokeMethod, null, clientCertificates, new object[] { certificateSection });
                XmlNode objReturn;

                try
                {
                    Type instType = inst.GetType();

                    // versaoDados is put into the header as given, with none of the fallback that
                    // CadConsulta applies to verCabec.
                    instType.InvokeMember("versaoDados", BindingFlags.SetProperty
                                                        , null, inst, new object[] { versaoDados });

                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(MsgDados);

                    // The proxy is set only when the block above assigned credentials.
                    if (proxySection.Credentials != null)
                    {
                        requestType.InvokeMember("Proxy",
                            BindingFlags.SetProperty,
                            null, objWSObject, new object[] { proxySection });
                    }

                    // The header goes through the sceCabecMsgValue property before sceConsultaDPEC
                    // is invoked with the parsed document.
                    requestType.InvokeMember("sceCabecMsgValue", BindingFlags.SetProperty
                                                        , null, objWSObject, new object[] { inst });

                    objReturn = (XmlNode)requestType.InvokeMember("sceConsultaDPEC", BindingFlags.InvokeMethod,
                                                                                            null, objWSObject, new object[] { doc });
                    MsgRetWS = objReturn.OuterXml;

                    return true;
                }
                catch (Exception ex)
                {
                    // Parse errors, reflection errors and remote failures all come back as the
                    // full exception text with false.
                    MsgRetWS = ex.ToString();
                    return false;
                }
            }
        }
        /// <summary>
        /// Calls the sceRecepcaoDPEC operation for the chosen environment. Apart from the client
        /// classes and the operation name, its steps and results match ConsultaDPEC.
        /// </summary>
        public bool RecepcaoDPEC(string versaoDados, int TipoAmb,
            string TitularCert, string MsgDados, out string MsgRetWS,
            string userProxy, string passProxy, string domainProxy, string portProxy)
        {
            MsgRetWS = "";
            object objWSObject = null;
            object inst = null;


            // Production is 1 and homologation is 2. Any other TipoAmb ends at the null check with
            // the not-found message.
            switch (TipoAmb)
            {
                case 1: //produção
                    objWSObject = new sceRecepcaoDPECProd.SCERecepcaoRFB();
                    inst = new sceRecepcaoDPECProd.sceCabecMsg();
                    break;
                case 2: //homologação
                    objWSObject = new sceRecepcaoDPECHom.SCERecepcaoRFB();
                    inst = new sceRecepcaoDPECHom.sceCabecMsg();
                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (objWSObject == null)
            {
                MsgRetWS = "Web service não encontrado para o ambiente informado";
                return false;
            }
            Type requestType = objWSObject.GetType();

            string titularCertificado = "";
            if (TitularCert != "")
            {
                titularCertificado = TitularCert;
            }

            X509Certificate certificateSection = new X509Certificate();
            X509Store storeCollection = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            storeCollection.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection certificateCollection = storeCollection.Certificates;

            // A subject with no match returns false with the certificate message before any proxy
            // or client setup.
            X509Certificate2Collection selectedCertificates = certificateCollection.Find(X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);
            if (selectedCertificates.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            else
            {
                certificateSection = selectedCertificates[0];

                WebProxy proxySection = new WebProxy();
                // The proxy address is built only when user, password and domain are all
                // non-empty, and a non-empty port is joined to the domain with a colon.
                if (userProxy != "" & passProxy != "" & domainProxy != "")
                {
                    string domainAndPort = "";
                    if (portProxy != "")
                    {
                        domainAndPort = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        domainAndPort = domainProxy;
                    }

                    proxySection.Address = new System.Uri("http://" + domainAndPort);
                    proxySection.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                object clientCertificates = requestType.InvokeMember("ClientCertificates",
                    System.Reflection.BindingFlags.GetProperty, null, objWSObject, new object[] { });

                Type clientCertificatesType = clientCertificates.GetType();

                // This reflection call is outside the try, so an exception from it goes straight
                // to the caller.
                clientCertificatesType.InvokeMember("Add", BindingFlags.InvokeMethod, null, clientCertificates, new object[] { certificateSection });
                XmlNode objReturn;

                try
                {
                    Type instType = inst.GetType();

                    // The header version is taken unchanged from versaoDados.
                    instType.InvokeMember("versaoDados", BindingFlags.SetProperty
                                                        , null, inst, new object[] { versaoDados });

                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    // XmlResolver is null, so external references in MsgDados are not resolved
                    // while loading, and malformed input throws into the catch.
                    doc.LoadXml(MsgDados);

                    if (proxySection.Credentials != null)
                    {
                        requestType.InvokeMember("Proxy",
                            BindingFlags.SetProperty,
                            null, objWSObject, new object[] { proxySection });
                    }

                    requestType.InvokeMember("sceCabecMsgValue", BindingFlags.SetProperty
                                                        , null, objWSObject, new object[] { inst });

                    // sceRecepcaoDPEC is invoked by name with the parsed document, and a null
                    // result throws at OuterXml and ends in the catch.
                    objReturn = (XmlNode)requestType.InvokeMember("sceRecepcaoDPEC", BindingFlags.InvokeMethod,
                                                                                            null, objWSObject, new object[] { doc });
                    MsgRetWS = objReturn.OuterXml;

                    return true;
                }
                catch (Exception ex)
                {
                    // The out text holds the full exception, stack trace included.
                    MsgRetWS = ex.ToString();
                    return false;
                }
            }
        }

        /// <summary>
        /// Calls the mdfeRecepcaoLote operation on the MDFeRecepcao client for the chosen
        /// environment. It uses the same certificate, proxy and header steps as the DPEC methods
        /// and returns the response XML or the error text through MsgRetWS.
        /// </summary>
        public bool MDFeRecepcao(string versaoDados, int TipoAmb,
            string TitularCert, string MsgDados, out string MsgRetWS,
            string userProxy, string passProxy, string domainProxy, string portProxy)
        {
            MsgRetWS = "";
            object objWSObject = null;
            object inst = null;

            // TipoAmb 1 selects production and 2 selects homologation, each with its own
            // mdfeCabecMsg header class. Other values return false with the not-found message.
            switch (TipoAmb)
            {
                case 1: //produção
                    objWSObject = new wsMDFeRecepcaoProd.MDFeRecepcao();
                    inst = new wsMDFeRecepcaoProd.mdfeCabecMsg();
                    break;
                case 2: //homologação
                    objWSObject = new wsMDFeRecepcaoHom.MDFeRecepcao();
                    inst = new wsMDFeRecepcaoHom.mdfeCabecMsg();
                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (objWSObject == null)
            {
                MsgRetWS = "Web service não encontrado para o ambiente informado";
                return false;
            }
            Type requestType = objWSObject.GetType();

            string titularCertificado = "";
            if (TitularCert != "")
            {
                titularCertificado = TitularCert;
            }

            X509Certificate certificateSection = new X509Certificate();
            X509Store storeCollection = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            storeCollection.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection certificateCollection = storeCollection.Certificates;

            // The subject search uses validOnly false, and no match returns false before the proxy
            // and client are set up.
            X509Certificate2Collection selectedCertificates = certificateCollection.Find(X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);
            if (selectedCertificates.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            else
            {
                certificateSection = selectedCertificates[0];

                WebProxy proxySection = new WebProxy();
                // Credentials and address are set only when user, password and domain are all
                // non-empty, and the port is appended after a colon only when given.
                if (userProxy != "" & passProxy != "" & domainProxy != "")
                {
                    string domainAndPort = "";
                    if (portProxy != "")
                    {
                        domainAndPort = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        domainAndPort = domainProxy;
                    }

                    proxySection.Address = new System.Uri("http://" + domainAndPort);
                    proxySection.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                object clientCertificates = requestType.InvokeMember("ClientCertificates",
                    System.Reflection.BindingFlags.GetProperty, null, objWSObject, new object[] { });

                Type clientCertificatesType = clientCertificates.GetType();

                // The certificate is added to the client's collection outside the try, so errors
                // here are not turned into MsgRetWS text.
                clientCertificatesType.InvokeMember("Add", BindingFlags.InvokeMethod, null, clientCertificates, new object[] { certificateSection });
                XmlNode objReturn;

                try
                {
                    Type instType = inst.GetType();

                    // versaoDados goes into the header unchanged.
                    instType.InvokeMember("versaoDados", BindingFlags.SetProperty
                                                        , null, inst, new object[] { versaoDados });

                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(MsgDados);

                    // The proxy is assigned only when credentials were set above.
                    if (proxySection.Credentials != null)
                    {
                        requestType.InvokeMember("Proxy",
                            BindingFlags.SetProperty,
                            null, objWSObject, new object[] { proxySection });
                    }

                    requestType.InvokeMember("sceCabecMsgValue", BindingFlags.SetProperty
                                                        , null, objWSObject, new object[] { inst });

                    // mdfeRecepcaoLote is invoked by name with the parsed document, and its
                    // XmlNode result is returned as OuterXml.
                    objReturn = (XmlNode)requestType.InvokeMember("mdfeRecepcaoLote", BindingFlags.InvokeMethod,
                                                                                            null, objWSObject, new object[] { doc });
                    MsgRetWS = objReturn.OuterXml;

                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception inside the try returns false with its full text.
                    MsgRetWS = ex.ToString();
                    return false;
                }
            }
        }
        /// <summary>
        /// Calls the mdfeRetRecepcao operation on the MDFeRetRecepcao client for the chosen
        /// environment, using the same steps as MDFeRecepcao and the same true/false and MsgRetWS
        /// results.
        /// </summary>
        public bool MDFeRetRecepcao(string versaoDados, int TipoAmb,
            string TitularCert, string MsgDados, out string MsgRetWS,
            string userProxy, string passProxy, string domainProxy, string portProxy)
        {
            MsgRetWS = "";
            object objWSObject = null;
            object inst = null;


            // TipoAmb 1 selects production and 2 selects homologation. Anything else leaves the
            // client null, and the call returns false with a message.
            switch (TipoAmb)
            {
                case 1: //produção
                    objWSObject = new wsMDFeRetRecepcaoProd.MDFeRetRecepcao();
                    inst = new wsMDFeRetRecepcaoProd.mdfeCabecMsg();
                    break;
                case 2: //homologação
                    objWSObject = new wsMDFeRetRecepcaoHom.MDFeRetRecepcao();
                    inst = new wsMDFeRetRecepcaoHom.mdfeCabecMsg();
                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (objWSObject == null)
            {
                MsgRetWS = "Web service não encontrado para o ambiente informado";
                return false;
            }
            Type requestType = objWSObject.GetType();

            string titularCertificado = "";
            if (TitularCert != "")
            {
                titularCertificado = TitularCert;
            }

            X509Certificate certificateSection = new X509Certificate();
            X509Store storeCollection = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            storeCollection.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection certificateCollection = storeCollection.Certificates;

            // Matching is by subject distinguished name with validOnly false, and the first match
            // is the certificate used.
            X509Certificate2Collection selectedCertificates = certificateCollection.Find(X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);
            if (selectedCertificates.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            else
            {
                certificateSection = selectedCertificates[0];

                WebProxy proxySection = new WebProxy();
                // A proxy address and credentials are built only when user, password and domain
                // are all non-empty.
                if (userProxy != "" & passProxy != "" & domainProxy != "")
                {
                    string domainAndPort = "";
                    if (portProxy != "")
                    {
                        domainAndPort = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        domainAndPort = domainProxy;
                    }

                    proxySection.Address = new System.Uri("http://" + domainAndPort);
                    proxySection.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                object clientCertificates = requestType.InvokeMember("ClientCertificates",
                    System.Reflection.BindingFlags.GetProperty, null, objWSObject, new object[] { });

                Type clientCertificatesType = clientCertificates.GetType();

                // This runs before the try, so a failure to find or call Add reaches the caller as
                // an exception.
                clientCertificatesType.InvokeMember("Add", BindingFlags.InvokeMethod, null, clientCertificates, new object[] { certificateSection });
                XmlNode objReturn;

                try
                {
                    Type instType = inst.GetType();

                    // The header version comes straight from versaoDados.
                    instType.InvokeMember("versaoDados", BindingFlags.SetProperty
                                                        , null, inst, new object[] { versaoDados });

                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    // Loading with a null resolver leaves external references unresolved, and
                    // malformed XML throws into the catch.
                    doc.LoadXml(MsgDados);

                    if (proxySection.Credentials != null)
                    {
                        requestType.InvokeMember("Proxy",
                            BindingFlags.SetProperty,
                            null, objWSObject, new object[] { proxySection });
                    }

                    requestType.InvokeMember("sceCabecMsgValue", BindingFlags.SetProperty
                                                        , null, objWSObject, new object[] { inst });

                    // mdfeRetRecepcao is invoked by name with the parsed document, and a null
                    // result throws at OuterXml and is caught below.
                    objReturn = (XmlNode)requestType.InvokeMember("mdfeRetRecepcao", BindingFlags.InvokeMethod,
                                                                                            null, objWSObject, new object[] { doc });
                    MsgRetWS = objReturn.OuterXml;

                    return true;
                }
                catch (Exception ex)
                {
                    // The caller gets false and the full exception text, stack trace included.
                    MsgRetWS = ex.ToString();
                    return false;
                }
            }
        }
    }
}
