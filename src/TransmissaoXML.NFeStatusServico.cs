/*
 * Sends a caller-supplied XML request to a web service client chosen by environment, state code
 * and schema version, and returns the reply XML through MsgRetWS. NFeStatusServico first maps the
 * state code through tratarUF, or replaces it with SCAN. A two-level switch then creates the
 * client object and, for 2.00 and 3.10, a matching header object. A certificate is found by
 * subject in the current user's personal store and attached, and an optional proxy with
 * credentials is built. The header and the operation are reached by member name through
 * reflection, because the client classes are distinct types held as object.
 */
using System;
using System.Xml;                        // para manipular XML
using System.Net;                        // para requisições Web e propriedades do WebProxy
using System.Reflection;                 // para usar InvokeMember()
using System.Runtime.InteropServices;    // para expor a assembly .NET ao COM
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;


namespace NFE_dll
{
   public partial class TransmissaoXML
   {
      /// <summary>
      /// The method is exposed to COM through the AutoDual and ProgId attributes on the class in
      /// TransmissaoXML.cs. It returns true after a call completes, or after the "1.00" path,
      /// which does nothing, and false when no client matches the state, version and environment,
      /// no certificate is found or the service call throws.
      /// MsgRetWS holds the reply XML or the error text. TipoAmb selects production (1) or
      /// homologation (2).
      /// </summary>
      public bool NFeStatusServico(bool isSCAN, string verCabec, string verSchema, string siglaUF, int TipoAmb, string TitularCert, 
          string MsgDados, out string MsgRetWS, string userProxy, string passProxy, string domainProxy, string portProxy)
      {            
         // Resp is assigned just before each return that uses it. MsgRetWS is an out parameter, so
         // it must be assigned, and "" is what the caller gets on the "1.00" path, which returns
         // true without calling anything.
         bool Resp;
         MsgRetWS = "";
         
         #region Instanciando os Webservices

         // cria a instancia com base no Web service
         object osw = null;
         // osw_cabec is set only in 2.00 and 3.10 branches and stays null for 1.00. It is read
         // only inside the 2.00/3.10 block further down.
         object osw_cabec = null;
         // cria a instancia para o cabecalho com base no Web service
         string codUF;

         // codUF keeps the caller's value before tratarUF or the SCAN override replaces siglaUF.
         // That original value is passed to cUF for the header, so a request sent to SCAN or to
         // another shared service still carries the caller's own state in cUF.
         codUF = siglaUF;
         // The switches below, and the BA/PR operation-name test later, all match on the value
         // tratarUF returns, not on the caller's input. A returned value that has no case leaves
         // osw null.
         siglaUF = tratarUF(siglaUF);

         //Trata o SCAN de contingencia
         if (isSCAN)
         {
             // The SCAN flag overrides whatever tratarUF returned. Only the homologation switch
             // has a "SCAN" case, so isSCAN with TipoAmb 1 leaves osw null and the method returns
             // false.
             siglaUF = "SCAN";
         }

         // Any TipoAmb other than 1 or 2 matches no case, and there is no default, so osw stays
         // null.
         switch (TipoAmb)
         {
             // Producao
             case 1:
                 switch (siglaUF)
                 {
                     #region AM

                     case "AM":
                         // The version tests are separate ifs rather than else-if, but the
                         // compared strings are distinct, so at most one of them assigns osw. A
                         // verSchema that matches none, such as "4.00", leaves osw null. The same
                         // pattern holds in every state case below.
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoProdAM.NfeStatusServico();
                         }
                         // Where 2.00 and 3.10 share one condition, both versions use the same
                         // 2.00 client class and header type, and later both call the operation
                         // with the "2" suffix.
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdAM_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdAM_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region BA

                     // BA has a third client class for 3.10, and that class name has no "2"
                     // suffix. Later code calls the operation nfeStatusServicoNF for it, in both
                     // environments.
                     case "BA":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoProdBA.NfeStatusServico();
                         }
                         if (verSchema == "2.00")
                         {
                             osw = new wsStatusServicoProdBA_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdBA_2.nfeCabecMsg();
                         }
                         if (verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdBA_3.NfeStatusServico();
                             osw_cabec = new wsStatusServicoProdBA_3.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region CE

                     case "CE":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoProdCE.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdCE_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdCE_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region GO

                     case "GO":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoProdGO.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdGO_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdGO_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region MG

                     case "MG":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoProdMG.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdMG_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdMG_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region MS

                     case "MS":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoProdMS.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdMS_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdMS_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region MT

                     case "MT":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoProdMT.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdMT_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdMT_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region PE

                     case "PE":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoProdPE.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdPE_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdPE_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region PR

                     case "PR":
                         // o PR não tem versão 1.00
                         if (verSchema == "1.00")
                         {
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             // In production, PR shares one proxy for 2.00 and 3.10, and both
                             // call its operation with the "2" suffix, chosen below.
                             osw = new wsStatusServicoProdPR_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdPR_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region RS

                     case "RS":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoProdRS.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdRS_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdRS_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region SP

                     // SP also has a separate 3.10 class, but that class keeps the "2" suffix. It
                     // therefore falls into the default nfeStatusServicoNF2 operation name below,
                     // unlike BA.
                     case "SP":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoProdSP.NfeStatusServico();
                         }
                         if (verSchema == "2.00")
                         {
                             osw = new wsStatusServicoProdSP_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdSP_2.nfeCabecMsg();
                         }
                         if (verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdSP_3.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdSP_3.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region SVRS

                     case "SVRS":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoProdSVRS.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdSVRS_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdSVRS_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region SVCAN

                     // SVCAN and SVCRS have no 1.00 branch, so a 1.00 request for either of them
                     // leaves osw null and returns false.
                     case "SVCAN":
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdSVCAN.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdSVCAN.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region SVCRS

                     // SVCRS reuses the RS 2.00 client and header classes. Any change to the RS_2
                     // classes affects both the RS and the SVCRS cases.
                     case "SVCRS":
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoProdRS_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoProdRS_2.nfeCabecMsg();
                         }
                         break;

                     #endregion
                 }

                 break;

             // Homologacao
             case 2:
                 // The homologation switch mirrors production, with extra SVAN and SCAN cases and
                 // a separate PR 3.10 class.
                 switch (siglaUF)
                 {
                     #region AM

                     case "AM":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomAM.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomAM_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomAM_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region BA

                     case "BA":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomBA.NfeStatusServico();
                         }
                         if (verSchema == "2.00")
                         {
                             osw = new wsStatusServicoHomBA_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomBA_2.nfeCabecMsg();
                         }
                         if (verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomBA_3.NfeStatusServico();
                             osw_cabec = new wsStatusServicoHomBA_3.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region CE

                     case "CE":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomCE.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomCE_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomCE_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region GO

                     case "GO":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomGO.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomGO_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomGO_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region MG

                     case "MG":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomMG.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomMG_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomMG_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region MS

                     case "MS":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomMS.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomMS_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomMS_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region MT

                     case "MT":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomMT.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomMT_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomMT_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region PE

                     case "PE":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomPE.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomPE_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomPE_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region PR

                     // Unlike production, homologation PR has a separate 3.10 class. This is the
                     // only case whose operation name depends on TipoAmb in the test further down.
                     case "PR":
                         // o PR não tem versão 1.00
                         if (verSchema == "1.00")
                         {
                         }
                         if (verSchema == "2.00")
                         {
                             osw = new wsStatusServicoHomPR_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomPR_2.nfeCabecMsg();
                         }
                         if (verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomPR_3.NfeStatusServico3();
                             osw_cabec = new wsStatusServicoHomPR_3.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region RS

                     case "RS":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomRS.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomRS_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomRS_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region SP

                     case "SP":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomSP.NfeStatusServico();
                         }
                         if (verSchema == "2.00")
                         {
                             osw = new wsStatusServicoHomSP_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomSP_2.nfeCabecMsg();
                         }
                         if (verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomSP_3.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomSP_3.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region SVRS

                     case "SVRS":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomSVRS.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomSVRS_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomSVRS_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region SVAN
                     
                     // The 1.00 branch here uses the HomSV namespace, not one named after SVAN.
                     case "SVAN":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomSV.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomSVAN_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomSVAN_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region SCAN

                     // This case is reached when isSCAN is true or when tratarUF returns "SCAN".
                     // Its 2.00 and 3.10 client uses the default operation name with the "2"
                     // suffix.
                     case "SCAN":
                         if (verSchema == "1.00")
                         {
                             osw = new wsStatusServicoHomSCAN.NfeStatusServico();
                         }
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomSCAN_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomSCAN_2.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region SVCAN

                     case "SVCAN":
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomSVCAN.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomSVCAN.nfeCabecMsg();
                         }
                         break;

                     #endregion

                     #region SVCRS

                     // As in production, SVCRS in homologation borrows the RS 2.00 client and
                     // header types.
                     case "SVCRS":
                         if (verSchema == "2.00" || verSchema == "3.10")
                         {
                             osw = new wsStatusServicoHomRS_2.NfeStatusServico2();
                             osw_cabec = new wsStatusServicoHomRS_2.nfeCabecMsg();
                         }
                         break;

                     #endregion
                 }

                 break;
         }

         #endregion

         // osw stays null when TipoAmb is not 1 or 2, when siglaUF matches no case, or when
         // verSchema matches no branch for that state, for example PR with "1.00". Then nothing
         // is sent and the call returns false with a message.
         if (osw == null)
         {
             MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
             return false;
         }
         // Every later reflective call uses this runtime type. The members ClientCertificates,
         // Proxy, nfeCabecMsgValue and the operation name must therefore exist on each class
         // selected above.
         Type t = osw.GetType();
         // This empty instance is replaced by the first matching certificate before it is used.
         X509Certificate cert = new X509Certificate();

         string titularCertificado = "";
         // An empty TitularCert leaves titularCertificado as "", so the search below receives an
         // empty subject.
         if (TitularCert != "")
         {
             titularCertificado = TitularCert;
         }

         // caminho do certificado digital
         X509Store store = new X509Store("MY", StoreLocation.CurrentUser);

         // With OpenExistingOnly, Open throws if the store is missing. The store lookup and the
         // certificate attachment run before the try block, so their exceptions reach the caller
         // instead of becoming a false return with a message.
         store.Open(OpenFlags.OpenExistingOnly);

         //lista os certificados no store
         X509Certificate2Collection Collection = store.Certificates;
         // Certificates are matched on subject distinguished name. Because validOnly is false,
         // expired or unverified certificates are returned as well.
         X509Certificate2Collection fcollection = Collection.Find(X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);

         if (fcollection.Count == 0)
         {
             // An empty TitularCert, or one that matches no subject, ends here with false before
             // the header, proxy or call are set up.
             MsgRetWS = "Problemas no certificado digital";
             Resp = false;
             return Resp;
         }
         else
         {
             // When several certificates match, the first one in the collection's order is
             // attached.
             cert = fcollection[0];

             #region Passagem de parâmetros

             // captura o proxy, se existir
             WebProxy wp = new WebProxy();
             // A proxy is built only when user, password and domain are all non-empty. Otherwise
             // wp keeps its default null Credentials, and that null is what later decides whether
             // Proxy is assigned to the client.
             if ((userProxy != "") && (passProxy != "") && (domainProxy != ""))
             {
                 string enderecoProxy;
                 enderecoProxy = "";
                 if (portProxy != "")
                 {
                     // The port is joined to the domain, the proxy's host, to give the proxy
                     // address.
                     enderecoProxy = domainProxy + ":" + portProxy;
                 }
                 else
                 {
                     enderecoProxy = domainProxy;
                 }

                 // The WebProxy is given that address and the credentials.
                 wp.Address = new System.Uri("http://" + enderecoProxy);
                 wp.Credentials = new NetworkCredential(userProxy, passProxy);
             }

             // carrega o certificado digital e os dados do cabecalho
             object clientCertificates; Type clientCertificatesType;
             Type tp;
             // ClientCertificates is read as a property, and Add is then invoked on whatever
             // collection it returns. Since a new client object is created on every call, the
             // certificate is attached to this instance only.
             clientCertificates = t.InvokeMember("ClientCertificates", BindingFlags.GetProperty, null, osw, new object[] { });
             clientCertificatesType = clientCertificates.GetType();
             clientCertificatesType.InvokeMember("Add", BindingFlags.InvokeMethod, null, clientCertificates, new object[] { cert });

             try
             {
                 // grava o xml de dados em memoria para ser passado ao webservice
                 XmlDocument docDados = new XmlDocument();
                 XmlNode retorno;

                 // Only 2.00 and 3.10 build a header and call the service. Any other verSchema
                 // except 1.00 never gets this far, because osw would be null, and 1.00 skips this
                 // block.
                 if (verSchema == "2.00" || verSchema == "3.10")
                 {
                     // Header versions other than 2.00, 2.01 and 3.10 are replaced. For example,
                     // "1.00" or "" become "2.00", while verSchema itself is left as passed.
                     if (verCabec != "2.00" && verCabec != "2.01" && verCabec != "3.10")
                     {
                         verCabec = "2.00";
                     }

                     string msgOperacao = "";

                     // PR at 3.10 in homologation and BA at 3.10 use proxies whose operation is
                     // named without the trailing "2", so the method name must match the class
                     // chosen above. If a state's 3.10 proxy changes, this test must change with it
                     // or InvokeMember will not find the method.
                     if ((verSchema == "3.10" && siglaUF == "PR" && TipoAmb == 2) || (verSchema == "3.10" && siglaUF == "BA"))
                     {
                         // These two classes expose the operation without the suffix. For example,
                         // BA with 3.10 in either environment calls nfeStatusServicoNF, while BA
                         // with 2.00 calls nfeStatusServicoNF2.
                         msgOperacao = "nfeStatusServicoNF";
                     }
                     else
                     {
                         // Every other combination calls nfeStatusServicoNF2, including SP 3.10
                         // and production PR 3.10.
                         msgOperacao = "nfeStatusServicoNF2";
                     }

                     // osw_cabec is not null here, because every branch that sets osw for 2.00 or
                     // 3.10 also sets the header. cUF gets the value cUF returns for the caller's
                     // original state, and versaoDados gets the normalised header version.
                     tp = osw_cabec.GetType();
                     tp.InvokeMember("cUF", BindingFlags.SetProperty, null, osw_cabec, new object[] { cUF(codUF) });
                     tp.InvokeMember("versaoDados", BindingFlags.SetProperty, null, osw_cabec, new object[] { verCabec });

                     // MsgDados must be well-formed XML. Otherwise LoadXml throws XmlException,
                     // which the catch turns into false with the exception text.
                     docDados.LoadXml(MsgDados);

                     // carrega o proxy se houver
                     if (wp.Credentials != null)
                     {
                         // Proxy is assigned only when credentials were set above. Otherwise the
                         // client keeps whatever Proxy it already had.
                         t.InvokeMember("Proxy", BindingFlags.SetProperty, null, osw, new object[] { wp });
                     }

                     // The header is set on the client before the operation call below, which is
                     // the step that uses the client.
                     t.InvokeMember("nfeCabecMsgValue", BindingFlags.SetProperty, null, osw, new object[] { osw_cabec });

                     // The operation is called by name with the XmlDocument as its single
                     // argument, and the result is cast to XmlNode. An exception thrown inside the
                     // service call arrives wrapped in TargetInvocationException, and a wrong
                     // operation name raises MissingMethodException. Both land in the catch.
                     retorno = (XmlNode)t.InvokeMember(msgOperacao, BindingFlags.InvokeMethod, null, osw, new object[] { docDados });

                     // A null reply would make OuterXml throw NullReferenceException, which is
                     // also caught below. Otherwise the whole reply element, including its own
                     // outer tag, is returned.
                     MsgRetWS = retorno.OuterXml;
                 }

                 // verSchema "1.00" reaches this empty block after the certificate is attached.
                 // The method then reports true with MsgRetWS still empty.
                 if (verSchema == "1.00")
                 {
                 }
             
                 // true means the call completed and returned a node, or that 1.00 was requested.
                 // The reply's content is not inspected, so any status code inside MsgRetWS is for
                 // the caller to read.
                 Resp = true;
                 return Resp;
             }
             catch (Exception e)
             {
                 // ToString gives the exception type, message and stack trace, including inner
                 // exceptions. For a failed reflective call, the error raised inside the service
                 // call appears there as the inner exception.
                 MsgRetWS = e.ToString();
                 Resp = false;
                 return Resp;
             }

             #endregion
         }
      }

    }
}
