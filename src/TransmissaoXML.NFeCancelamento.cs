/*
 * Cancels an NF-e by sending the caller's XML message to a cancellation web service, chosen by
 * environment, state and schema version. NFeCancelamento first picks one generated SOAP client
 * class from nested switches; for schemas 2.00 and 3.10 it also picks a matching header object
 * from the same namespace. It then looks up a client certificate by subject name in the current
 * user's personal store and attaches it to that client, along with an authenticated proxy when one
 * is configured. Finally it fills the header and calls the cancellation operation through
 * reflection. The outcome comes back as a bool, with the reply XML, a fixed message or an
 * exception text in MsgRetWS.
 */
using System;
using System.Web.Services.Protocols;

namespace NFE_dll
{
    //**************************************************************************************
    public partial class TransmissaoXML
    /***************************************************************************************************
     * Classe para transmissão de XML da NFe para o Fisco, considerando os serviços e os ambientes hom e prod
     ***************************************************************************************************/
    {
        /// <summary>
        /// Returns false when no client matches, when no certificate is found, or when any
        /// exception is raised inside the final try block; it returns true otherwise. Errors from
        /// opening the store or building the proxy Uri are thrown before that try block, so they
        /// reach the caller as exceptions rather than through MsgRetWS.
        /// </summary>
        public bool NFeCancelamento(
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
        /***************************************************************************************************
         * Cancelamento de NFe
         ***************************************************************************************************/
        {
            // The out parameter must be assigned before any return. Starting it empty is also why
            // a 1.00 call, which never reaches the service, ends with MsgRetWS empty.
            MsgRetWS = "";
            // Stays null unless one of the switch branches below matches, and the null check after
            // the switch relies on that to detect an unsupported combination.
            object objwsCancelamento = null;
            // Only the 2.00/3.10 branches assign this; the 1.00 clients are built without a header
            // object.
            object auxnfeCabecMsg = null;
            // Keeps the caller's UF before tratarUF and the SCAN override rewrite siglaUF. cUF is
            // later computed from this copy, so under SCAN the header still carries the caller's
            // state rather than "SCAN".
            string auxUF = siglaUF;

            // The inner switches match against this returned value, so a value that equals none of
            // their case labels leaves no client selected.
            siglaUF = tratarUF(siglaUF);

            // The override runs after tratarUF, so with isSCAN true the state no longer affects
            // which endpoint is used. For example, UF "MG", TipoAmb 1 and verSchema "2.00" select
            // wsCancelamentoProdSCAN_2.
            if (isSCAN)
            {
                siglaUF = "SCAN";
            }

            // Only 1 (production) and 2 (homologation) are handled. Any other TipoAmb leaves
            // objwsCancelamento null, and the call ends with the not-found message.
            switch (TipoAmb)
            {
                case 1: // Produção
                    // C# string switches compare ordinally and case-sensitively, so siglaUF must
                    // equal a label exactly. Each case tests "1.00" and then "2.00"/"3.10". At
                    // most one of those tests can hold, so at most one client is created. Any
                    // other verSchema, such as "4.00", selects nothing.
                    switch (siglaUF)
                    {
                        case "AM":
                            // A 1.00 match builds only the client. The send block further down
                            // runs only for 2.00 and 3.10, so this client gets its certificate but
                            // no request is sent.
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdAM.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                // Schemas 2.00 and 3.10 share the same "_2" client and header
                                // classes. The header comes from the client's own namespace so
                                // that the client's nfeCabecMsgValue property accepts it when it
                                // is set by reflection later.
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdAM_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdAM_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "BA":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdBA.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdBA_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdBA_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "CE":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdCE.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdCE_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdCE_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "GO":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdGO.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdGO_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdGO_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "MG":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdMG.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdMG_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdMG_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "MS":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdMS.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdMS_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdMS_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "MT":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdMT.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdMT_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdMT_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "PE":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdPE.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdPE_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdPE_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        // PR has no 1.00 branch. With verSchema "1.00" the client stays null, and
                        // the method returns the not-found message.
                        case "PR":
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdPR_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdPR_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "RS":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdRS.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdRS_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdRS_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "SP":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdSP.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdSP_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdSP_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "SVRS":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdSVRS.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdSVRS_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdSVRS_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "SVAN":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdSV.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdSVAN_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdSVAN_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        // This case is reached whenever isSCAN is true, whatever state the caller
                        // passed, because siglaUF was overwritten above.
                        case "SCAN":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdSCAN.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoProdSCAN_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoProdSCAN_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                    }
                    // Ends the production branch so that control does not continue into the
                    // homologation cases.
                    break;
                // Homologation repeats the production table with the Hom namespaces, including the
                // same PR gap for 1.00. For example, TipoAmb 2, "SP" and "3.10" select
                // wsCancelamentoHomSP_2.
                case 2: // Homologação
                    switch (siglaUF)
                    {
                        case "AM":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomAM.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomAM_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomAM_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "BA":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomBA.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomBA_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomBA_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "CE":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomCE.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomCE_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomCE_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "GO":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomGO.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomGO_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomGO_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "MG":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomMG.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomMG_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomMG_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "MS":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomMS.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomMS_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomMS_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "MT":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomMT.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomMT_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomMT_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "PE":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomPE.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomPE_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomPE_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        // As in production, PR builds a client only for 2.00 or 3.10.
                        case "PR":
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomPR_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomPR_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "RS":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomRS.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomRS_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomRS_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "SP":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomSP.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomSP_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomSP_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "SVRS":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomSVRS.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomSVRS_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomSVRS_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "SVAN":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomSV.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomSVAN_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomSVAN_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                        case "SCAN":
                            if (verSchema == "1.00")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomSCAN.NfeCancelamento();
#pragma warning restore 618
                            }
                            if (verSchema == "2.00" || verSchema == "3.10")
                            {
#pragma warning disable 618
                                objwsCancelamento = new NFE_dll.wsCancelamentoHomSCAN_2.NfeCancelamento2();
                                auxnfeCabecMsg = new NFE_dll.wsCancelamentoHomSCAN_2.nfeCabecMsg();
#pragma warning restore 618
                            }
                            break;
                    }
                    break;
            }

            // Nothing is sent when no client matches: the call fails with a message.
            if (objwsCancelamento == null)
            {
                // Returning here happens before the certificate store is opened or any network
                // activity takes place.
                MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
                return false;
            }
            // The proxy classes from different namespaces share no common type in this code.
            // Because of that, every member access below goes through reflection on the runtime
            // type.
            Type objwsType = objwsCancelamento.GetType();

            // This empty instance is replaced by the certificate found in the store before
            // anything is attached to the client.
            System.Security.Cryptography.X509Certificates.X509Certificate Certificado
                = new System.Security.Cryptography.X509Certificates.X509Certificate();
            string titularCertificado = "";
            // A null TitularCert is not equal to "" and is therefore copied as null into the
            // search value passed to Find below.
            if (TitularCert != "")
            {
                titularCertificado = TitularCert;
            }
            // Captura o certificado Digital através do TITULAR


            System.Security.Cryptography.X509Certificates.X509Store store
                = new System.Security.Cryptography.X509Certificates.X509Store(
                    System.Security.Cryptography.X509Certificates.StoreName.My,
                    System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);

            // OpenExistingOnly opens the store without creating it. If the store does not exist,
            // Open throws, and because this is outside the try block, the exception reaches the
            // caller.
            store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);

            System.Security.Cryptography.X509Certificates.X509Certificate2Collection collection =
                store.Certificates;
            // The search matches on the subject distinguished name. The false argument (validOnly)
            // means expired or untrusted certificates are returned too, so validity is left to the
            // server's TLS check.
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection collection1 =
                collection.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);

            // No match ends the call with a fixed message, again before any request is made.
            if (collection1.Count == 0)
            {
                MsgRetWS = "Problemas no certificado digital";
                return false;
            }
            else
            {
                // When several certificates match, the first one in the collection's order is
                // used, with no further selection.
                Certificado = collection1[0];

                // The proxy object is always created, but it is assigned to the client only later,
                // when its Credentials are set.
                System.Net.WebProxy proxy = new System.Net.WebProxy();
                // User, password and domain must all be non-empty for the proxy to be configured;
                // the port is optional. If any of the three is empty, Credentials stays null and
                // the client keeps its own default proxy setting.
                if (userProxy != "" && passProxy != "" && domainProxy != "")
                {
                    string enderecoProxy = "";
                    if (portProxy != "")
                    {
                        // The domain is the proxy's host, and the port is appended to it; the
                        // result is the proxy's address. For example, domain "proxy.corp" and
                        // port "8080" give "proxy.corp:8080".
                        enderecoProxy = domainProxy + ":" + portProxy;
                    }
                    else
                    {
                        enderecoProxy = domainProxy;
                    }
                    proxy.Address = new System.Uri("http://" + enderecoProxy);
                    // Setting Credentials here is what the Credentials != null test before the
                    // send later uses to decide whether to attach this proxy.
                    proxy.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
                }

                // Adiciona o certificado a coleção de certificados do tipo X509 da classe de serviço
                object objcertificados;
                // The ClientCertificates property is read by name on the runtime type, because the
                // clients share no static type. This step runs for every selected client,
                // including 1.00 ones.
                objcertificados = objwsType.InvokeMember(
                "ClientCertificates",
                System.Reflection.BindingFlags.GetProperty,
                null,
                objwsCancelamento,
                new object[] { });
                // Add is also resolved on the collection's runtime type. The certificate stays
                // attached to this client instance for the request made below.
                Type typecollection = objcertificados.GetType();
                typecollection.InvokeMember("Add",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    objcertificados, //colocando o certificado
                    new object[] { Certificado });

                // Faz a chamada do Metodo via reflaction pois o mesmo pode mudar de acordo com o web service de destino
                try
                {
                    // Schemas 2.00 and 3.10, which build the "2" proxy, build the header and call
                    // the service. For 1.00, this block is skipped and the method returns true
                    // with MsgRetWS still empty.
                    if (verSchema == "2.00" || verSchema == "3.10")
                    {
                        // auxnfeCabecMsg is created only in the 2.00/3.10 branches. At this point
                        // it is non-null whenever a 2.00 or 3.10 service was selected.
                        Type objnfeCabecMsgType = auxnfeCabecMsg.GetType();
                        // cUF is called with the saved caller UF, not with siglaUF. For example,
                        // isSCAN true and siglaUF "SP" still produce cUF("SP") in the header.
                        objnfeCabecMsgType.InvokeMember(
                            "cUF",
                            System.Reflection.BindingFlags.SetProperty,
                            null,
                            auxnfeCabecMsg,
                            new object[] { cUF(auxUF) });
                        // The header version is fixed at "2.00" here, the version of the
                        // cancellation message under both schemas.
                        objnfeCabecMsgType.InvokeMember(
                            "versaoDados",
                            System.Reflection.BindingFlags.SetProperty,
                            null,
                            auxnfeCabecMsg,
                            new object[] { "2.00" });

                        // The XML is parsed inside the try block, so malformed MsgDados throws an
                        // XmlException that is caught below. MsgRetWS then receives the exception
                        // text, and nothing is sent.
                        System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                        // The whole parsed document is passed as the operation's argument;
                        // XmlDocument derives from XmlNode.
                        xmldoc.LoadXml(MsgDados);


                        // Credentials is non-null only when user, password and domain were all
                        // supplied, so otherwise the client's Proxy property is left untouched.
                        if (proxy.Credentials != null)
                        {
                            objwsType.InvokeMember(
                                "Proxy",
                                System.Reflection.BindingFlags.SetProperty,
                                null,
                                objwsCancelamento,
                                new object[] { proxy });
                        }

                        // The header must be assigned before the operation is invoked below, since
                        // the request is built from the client's state at call time.
                        objwsType.InvokeMember(
                            "nfeCabecMsgValue",
                            System.Reflection.BindingFlags.SetProperty,
                            null,
                            objwsCancelamento,
                            new object[] { auxnfeCabecMsg });

                        // The operation is looked up by name on the runtime type. A client without
                        // nfeCancelamentoNF2 makes InvokeMember throw, which the catch turns into
                        // a false result. The returned object is cast to XmlNode.
                        System.Xml.XmlNode xmlret =
                            (System.Xml.XmlNode)objwsType.InvokeMember(
                            "nfeCancelamentoNF2",
                            System.Reflection.BindingFlags.InvokeMethod,
                            null,
                            objwsCancelamento,
                            new object[] { xmldoc });

                        // The outer XML of the reply becomes the result. A null reply would throw
                        // here, and the catch would report that exception instead.
                        MsgRetWS = xmlret.OuterXml;
                    }

                    // The method also reaches this for 1.00, after attaching the certificate,
                    // without calling the service.
                    return true;
                }
                catch (Exception e)
                {
                    // e.ToString() includes the exception type, message and stack trace.
                    // Exceptions thrown by a member invoked through InvokeMember arrive wrapped in
                    // a TargetInvocationException, so a SOAP fault from the service appears as the
                    // inner exception within this text.
                    MsgRetWS = e.ToString();
                    return false;
                }
            }
        }
    }
}
