/*
 * Sends three kinds of SOAP requests and returns each reply as XML text: a batch authorization
 * result query, an invoice download and a recipient invoice listing. Each method picks a generated
 * client and header from TipoAmb (1 or 2) and the routed authority code, and fails with a message
 * if no client matches. It then takes the first certificate in the current user's personal store
 * whose subject distinguished name matches TitularCert, and fails if there is none. Next it may
 * set up an authenticated HTTP proxy, attaches the certificate, fills the header and calls the
 * operation by name through reflection; MG batch queries instead go through typed MG5 clients. The
 * methods share no state, and any exception inside the send step comes back as false with its text
 * in MsgRetWS.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Net;
using System.Security.Cryptography.X509Certificates;


namespace NFE_dll
{
	public partial class TransmissaoXML
	{
		/// <summary>
		/// Queries the result of a batch authorization. The client comes from TipoAmb and the
		/// routed authority code, and only verSchema "3.10" yields one. MG requests are then sent
		/// through the dedicated MG5 clients, and every other authority through reflection on the
		/// chosen client. MsgRetWS receives the response XML on success, a fixed message when no
		/// client or certificate is found, or the exception text when the send fails.
		/// </summary>
		public bool NFeRetAutorizacao(Boolean indSinc, Boolean isGZip, Boolean isSCAN, String verCabec, String verSchema,
										String siglaUF, int TipoAmb, String TitularCert, String MsgDados, out String MsgRetWS,
		                              	string userProxy, string passProxy, string domainProxy, string portProxy)
		{
			// An out parameter must be set on every path, so it starts empty and each exit
			// overwrites it.
			MsgRetWS = "";
			string sUF;
			string titularCertificado;
			// The MG5 request, client and header for the test environment are built on every call
			// but used only when the routed code is MG and TipoAmb is 2; being typed directly,
			// they are driven by plain property calls instead of reflection.
			NFE_dll.wsRetAutorizacaoHomMG5.nfeDadosMsg rautHomMG5 = new NFE_dll.wsRetAutorizacaoHomMG5.nfeDadosMsg();
			NFE_dll.wsRetAutorizacaoHomMG5.NfeRetAutorizacao usrautHomMG5 = new NFE_dll.wsRetAutorizacaoHomMG5.NfeRetAutorizacao();
			NFE_dll.wsRetAutorizacaoHomMG5.nfeCabecMsg cabMsgHomMG5 = new NFE_dll.wsRetAutorizacaoHomMG5.nfeCabecMsg();

			// Production counterparts, used only when the routed code is MG and TipoAmb is 1.
			NFE_dll.wsRetAutorizacaoProdMG5.nfeDadosMsg rautProdMG5 = new NFE_dll.wsRetAutorizacaoProdMG5.nfeDadosMsg();
			NFE_dll.wsRetAutorizacaoProdMG5.NfeRetAutorizacao usrautProdMG5 = new NFE_dll.wsRetAutorizacaoProdMG5.NfeRetAutorizacao();
			NFE_dll.wsRetAutorizacaoProdMG5.nfeCabecMsg cabMsgProdMG5 = new NFE_dll.wsRetAutorizacaoProdMG5.nfeCabecMsg();

			// Typed as object because each branch creates a different generated type, and the same
			// variables hold production and test clients. Later steps reach them only by member
			// name through reflection, so every client must expose ClientCertificates, Proxy,
			// nfeCabecMsgValue and the invoked operation, and every header must expose cUF and
			// versaoDados.
			object usrautHom = null;
			object cabMsgHom = null;

			// The value as passed in is kept for the header's cUF, because siglaUF is about to be
			// replaced by the tratarUF result and possibly by SCAN, and that replacement only
			// picks the endpoint.
			sUF = siglaUF;

			siglaUF = tratarUF(siglaUF);

			// Contingency overrides the routed code, so with isSCAN true the SCAN case is chosen
			// whatever the state, while sUF still carries the caller's code to the header.
			if (isSCAN)
			{
				siglaUF = "SCAN";
			}

			// Each branch creates the client and header only when verSchema is "3.10". If the
			// schema is different, or no state case matches, or TipoAmb is not 1 or 2, usrautHom
			// stays null. Then the method returns false with a message.
			switch (TipoAmb)
			{
				// Production: the cases cover AM, BA, CE, GO, MG, MS, MT, PE, PR, RS, SP, SVRS,
				// SVAN and SCAN, and any other routed code matches nothing.
				case 1:
					switch (siglaUF)
					{
						case "AM":  //----------  Amazonas - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdAM.NfeRetAutorizacao usrautHomAM = new NFE_dll.wsRetAutorizacaoProdAM.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdAM.nfeCabecMsg cabMsgHomAM = new NFE_dll.wsRetAutorizacaoProdAM.nfeCabecMsg();
									usrautHom = usrautHomAM;
									cabMsgHom = cabMsgHomAM;
								}
								break;
							}
						case "BA":  //----------  Bahia - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdBA4.NfeRetAutorizacao usrautHomBA = new NFE_dll.wsRetAutorizacaoProdBA4.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdBA4.nfeCabecMsg cabMsgHomBA = new NFE_dll.wsRetAutorizacaoProdBA4.nfeCabecMsg();
									usrautHom = usrautHomBA;
									cabMsgHom = cabMsgHomBA;
								}
								break;
							}
						case "CE":  //----------  Ceará - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdCE.NfeRetAutorizacao usrautHomCE = new NFE_dll.wsRetAutorizacaoProdCE.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdCE.nfeCabecMsg cabMsgHomCE = new NFE_dll.wsRetAutorizacaoProdCE.nfeCabecMsg();
									usrautHom = usrautHomCE;
									cabMsgHom = cabMsgHomCE;
								}
								break;
							}
						case "GO":  //----------  Goias - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdGO1.NfeRetAutorizacao usrautHomGO = new NFE_dll.wsRetAutorizacaoProdGO1.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdGO1.nfeCabecMsg cabMsgHomGO = new NFE_dll.wsRetAutorizacaoProdGO1.nfeCabecMsg();
									usrautHom = usrautHomGO;
									cabMsgHom = cabMsgHomGO;
								}
								break;
							}
						case "MG":  //----------  Minas Gerais - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdMG.NfeRetAutorizacao usrautHomMG = new NFE_dll.wsRetAutorizacaoProdMG.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdMG.nfeCabecMsg cabMsgHomMG = new NFE_dll.wsRetAutorizacaoProdMG.nfeCabecMsg();
									usrautHom = usrautHomMG;
									cabMsgHom = cabMsgHomMG;
								}
								break;
							}
						case "MS":  //----------  Mato Grosso do Sul - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdMS.NfeRetAutorizacao usrautHomMS = new NFE_dll.wsRetAutorizacaoProdMS.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdMS.nfeCabecMsg cabMsgHomMS = new NFE_dll.wsRetAutorizacaoProdMS.nfeCabecMsg();
									usrautHom = usrautHomMS;
									cabMsgHom = cabMsgHomMS;
								}
								break;
							}
						case "MT":  //----------  Mato Grosso - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdMT.NfeRetAutorizacao usrautHomMT = new NFE_dll.wsRetAutorizacaoProdMT.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdMT.nfeCabecMsg cabMsgHomMT = new NFE_dll.wsRetAutorizacaoProdMT.nfeCabecMsg();
									usrautHom = usrautHomMT;
									cabMsgHom = cabMsgHomMT;
								}
								break;
							}
						case "PE":  //----------  Pernambuco - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdPE.NfeRetAutorizacao usrautHomPE = new NFE_dll.wsRetAutorizacaoProdPE.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdPE.nfeCabecMsg cabMsgHomPE = new NFE_dll.wsRetAutorizacaoProdPE.nfeCabecMsg();

									usrautHom = usrautHomPE;
									cabMsgHom = cabMsgHomPE;
								}
								break;
							}
						case "PR":  //----------  Parana - Produção
							{
								if (verSchema == "3.10")
								{
									// The Paraná client class is NfeRetAutorizacao3 rather than
									// NfeRetAutorizacao; the later steps use only member names, so
									// the different class name does not matter to them.
									NFE_dll.wsRetAutorizacaoProdPR.NfeRetAutorizacao3 usrautHomPR = new NFE_dll.wsRetAutorizacaoProdPR.NfeRetAutorizacao3();
									NFE_dll.wsRetAutorizacaoProdPR.nfeCabecMsg cabMsgHomPR = new NFE_dll.wsRetAutorizacaoProdPR.nfeCabecMsg();
									usrautHom = usrautHomPR;
									cabMsgHom = cabMsgHomPR;
								}
								break;
							}
						case "RS":  //----------  Rio Grande do Sul - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdRS4.NfeRetAutorizacao usrautHomRS = new NFE_dll.wsRetAutorizacaoProdRS4.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdRS4.nfeCabecMsg cabMsgHomRS = new NFE_dll.wsRetAutorizacaoProdRS4.nfeCabecMsg();
									usrautHom = usrautHomRS;
									cabMsgHom = cabMsgHomRS;
								}
								break;
							}
						case "SP":  //----------  São Paulo - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdSP.NfeRetAutorizacao usrautHomSP = new NFE_dll.wsRetAutorizacaoProdSP.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdSP.nfeCabecMsg cabMsgHomSP = new NFE_dll.wsRetAutorizacaoProdSP.nfeCabecMsg();
									usrautHom = usrautHomSP;
									cabMsgHom = cabMsgHomSP;
								}
								break;
							}
						case "SVRS":  //----------  Sefaz Virtual do Rio Grande do Sul - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdSVRS.NfeRetAutorizacao usrautHomSVRS = new NFE_dll.wsRetAutorizacaoProdSVRS.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdSVRS.nfeCabecMsg cabMsgHomSVRS = new NFE_dll.wsRetAutorizacaoProdSVRS.nfeCabecMsg();
									usrautHom = usrautHomSVRS;
									cabMsgHom = cabMsgHomSVRS;
								}
								break;
							}
						case "SVAN":  //----------  Sefaz Virtual Ambiente Nacional - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdSVAN.NfeRetAutorizacao usrautHomSVAN = new NFE_dll.wsRetAutorizacaoProdSVAN.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdSVAN.nfeCabecMsg cabMsgHomSVAN = new NFE_dll.wsRetAutorizacaoProdSVAN.nfeCabecMsg();
									usrautHom = usrautHomSVAN;
									cabMsgHom = cabMsgHomSVAN;
								}
								break;
							}

						case "SCAN":  //----------  Sefaz Virtual de Contingência do Ambiente Nacional - Produção
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoProdSCAN.NfeRetAutorizacao usrautHomSCAN = new NFE_dll.wsRetAutorizacaoProdSCAN.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoProdSCAN.nfeCabecMsg cabMsgHomSCAN = new NFE_dll.wsRetAutorizacaoProdSCAN.nfeCabecMsg();
									usrautHom = usrautHomSCAN;
									cabMsgHom = cabMsgHomSCAN;
								}
								break;
							}
					}
					break;
				// Test environment, with the same fourteen codes as production but separate
				// generated clients.
				case 2:
					switch (siglaUF)
					{
						case "AM":  //----------  Amazonas - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomAM.NfeRetAutorizacao usrautHomAM = new NFE_dll.wsRetAutorizacaoHomAM.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomAM.nfeCabecMsg cabMsgHomAM = new NFE_dll.wsRetAutorizacaoHomAM.nfeCabecMsg();
									usrautHom = usrautHomAM;
									cabMsgHom = cabMsgHomAM;
								}
								break;
							}
						case "BA":  //----------  Bahia - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomBA.NfeRetAutorizacao usrautHomBA = new NFE_dll.wsRetAutorizacaoHomBA.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomBA.nfeCabecMsg cabMsgHomBA = new NFE_dll.wsRetAutorizacaoHomBA.nfeCabecMsg();
									usrautHom = usrautHomBA;
									cabMsgHom = cabMsgHomBA;
								}
								break;
							}
						case "CE":  //----------  Ceará - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomCE1.NfeRetAutorizacao usrautHomCE = new NFE_dll.wsRetAutorizacaoHomCE1.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomCE1.nfeCabecMsg cabMsgHomCE = new NFE_dll.wsRetAutorizacaoHomCE1.nfeCabecMsg();
									usrautHom = usrautHomCE;
									cabMsgHom = cabMsgHomCE;
								}
								break;
							}
						case "GO":  //----------  Goias - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomGO.NfeRetAutorizacao usrautHomGO = new NFE_dll.wsRetAutorizacaoHomGO.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomGO.nfeCabecMsg cabMsgHomGO = new NFE_dll.wsRetAutorizacaoHomGO.nfeCabecMsg();
									usrautHom = usrautHomGO;
									cabMsgHom = cabMsgHomGO;
								}
								break;
							}
						case "MG":  //----------  Minas Gerais - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomMG.NfeRetAutorizacao usrautHomMG = new NFE_dll.wsRetAutorizacaoHomMG.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomMG.nfeCabecMsg cabMsgHomMG = new NFE_dll.wsRetAutorizacaoHomMG.nfeCabecMsg();
									usrautHom = usrautHomMG;
									cabMsgHom = cabMsgHomMG;
								}
								break;
							}
						case "MS":  //----------  Mato Grosso do Sul - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomMS.NfeRetAutorizacao usrautHomMS = new NFE_dll.wsRetAutorizacaoHomMS.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomMS.nfeCabecMsg cabMsgHomMS = new NFE_dll.wsRetAutorizacaoHomMS.nfeCabecMsg();
									usrautHom = usrautHomMS;
									cabMsgHom = cabMsgHomMS;
								}
								break;
							}
						case "MT":  //----------  Mato Grosso - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomMT.NfeRetAutorizacao usrautHomMT = new NFE_dll.wsRetAutorizacaoHomMT.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomMT.nfeCabecMsg cabMsgHomMT = new NFE_dll.wsRetAutorizacaoHomMT.nfeCabecMsg();
									usrautHom = usrautHomMT;
									cabMsgHom = cabMsgHomMT;
								}
								break;
							}
						case "PE":  //----------  Pernambuco - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomPE.NfeRetAutorizacao usrautHomPE = new NFE_dll.wsRetAutorizacaoHomPE.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomPE.nfeCabecMsg cabMsgHomPE = new NFE_dll.wsRetAutorizacaoHomPE.nfeCabecMsg();

									usrautHom = usrautHomPE;
									cabMsgHom = cabMsgHomPE;
								}
								break;
							}
						case "PR":  //----------  Parana - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomPR.NfeRetAutorizacao3 usrautHomPR = new NFE_dll.wsRetAutorizacaoHomPR.NfeRetAutorizacao3();
									NFE_dll.wsRetAutorizacaoHomPR.nfeCabecMsg cabMsgHomPR = new NFE_dll.wsRetAutorizacaoHomPR.nfeCabecMsg();
									usrautHom = usrautHomPR;
									cabMsgHom = cabMsgHomPR;
								}
								break;
							}
						case "RS":  //----------  Rio Grande do Sul - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomRS.NfeRetAutorizacao usrautHomRS = new NFE_dll.wsRetAutorizacaoHomRS.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomRS.nfeCabecMsg cabMsgHomRS = new NFE_dll.wsRetAutorizacaoHomRS.nfeCabecMsg();
									usrautHom = usrautHomRS;
									cabMsgHom = cabMsgHomRS;
								}
								break;
							}
						case "SP":  //----------  São Paulo - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomSP.NfeRetAutorizacao usrautHomSP = new NFE_dll.wsRetAutorizacaoHomSP.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomSP.nfeCabecMsg cabMsgHomSP = new NFE_dll.wsRetAutorizacaoHomSP.nfeCabecMsg();
									usrautHom = usrautHomSP;
									cabMsgHom = cabMsgHomSP;
								}
								break;
							}
						case "SVRS":  //----------  Sefaz Virtual do Rio Grande do Sul - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomSVRS.NfeRetAutorizacao usrautHomSVRS = new NFE_dll.wsRetAutorizacaoHomSVRS.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomSVRS.nfeCabecMsg cabMsgHomSVRS = new NFE_dll.wsRetAutorizacaoHomSVRS.nfeCabecMsg();
									usrautHom = usrautHomSVRS;
									cabMsgHom = cabMsgHomSVRS;
								}
								break;
							}
						case "SVAN":  //----------  Sefaz Virtual Ambiente Nacional - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomSVAN.NfeRetAutorizacao usrautHomSVAN = new NFE_dll.wsRetAutorizacaoHomSVAN.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomSVAN.nfeCabecMsg cabMsgHomSVAN = new NFE_dll.wsRetAutorizacaoHomSVAN.nfeCabecMsg();
									usrautHom = usrautHomSVAN;
									cabMsgHom = cabMsgHomSVAN;
								}
								break;
							}

						case "SCAN":  //----------  Sefaz Virtual de Contingência do Ambiente Nacional - Homologação
							{
								if (verSchema == "3.10")
								{
									NFE_dll.wsRetAutorizacaoHomSCAN.NfeRetAutorizacao usrautHomSCAN = new NFE_dll.wsRetAutorizacaoHomSCAN.NfeRetAutorizacao();
									NFE_dll.wsRetAutorizacaoHomSCAN.nfeCabecMsg cabMsgHomSCAN = new NFE_dll.wsRetAutorizacaoHomSCAN.nfeCabecMsg();
									usrautHom = usrautHomSCAN;
									cabMsgHom = cabMsgHomSCAN;
								}
								break;
							}
					}
					break;
			}

			// Nothing is sent when no client matches: the call fails with a message.
			if (usrautHom == null)
			{
				MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
				return false;
			}
			//Obtendo tipo para acesso as propriedades dinamicamente no objeto de WebService
			System.Type _wstype = usrautHom.GetType();

			// Placeholder that is replaced by the first store match; no match returns early, so it
			// is never attached as is.
			System.Security.Cryptography.X509Certificates.X509Certificate _certTemp = new System.Security.Cryptography.X509Certificates.X509Certificate();

			titularCertificado = "";
			if (TitularCert != "")
			{
				titularCertificado = TitularCert;
			}


			System.Security.Cryptography.X509Certificates.X509Store _store;
			System.Security.Cryptography.X509Certificates.X509Certificate2Collection _collection;
			// The current user's personal store; OpenExistingOnly makes Open throw instead of
			// creating a missing store, and that exception is not caught in this method.
			_store = new System.Security.Cryptography.X509Certificates.X509Store("MY", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
			_store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);
			_collection = _store.Certificates;

			// validOnly is false, so expired or untrusted certificates are still returned when the
			// subject name matches.
			System.Security.Cryptography.X509Certificates.X509Certificate2Collection _collection1 = _collection.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);


			// A missing certificate ends the call before any proxy or network work.
			if (_collection1.Count == 0)
			{
				MsgRetWS = "Problemas no certificado digital";
				return false;
			}
			else
			{
				// When several certificates share the subject, the first in the collection is
				// used.
				_certTemp = _collection1[0];
				// Always created, but Credentials stays null unless the block below runs, and that
				// null later decides whether the proxy is attached to the client at all.
				System.Net.WebProxy _webProxy = new System.Net.WebProxy();

				// The non-short-circuit & evaluates all three tests; if any of user, password or
				// domain is empty, no proxy address or credentials are set.
				if (userProxy != "" & passProxy != "" & domainProxy != "")
				{
					string _enderecoProxy;
					_enderecoProxy = "";

					if (portProxy != "")
					{
						// The port is appended to the domain, the proxy's host, to give its address.
						// For example, domain "proxy.corp" and port "8080" give "proxy.corp:8080".
						_enderecoProxy = domainProxy + ":" + portProxy;
					}
					else
					{
						_enderecoProxy = domainProxy;
					}

					_webProxy.Address = new System.Uri("http://" + _enderecoProxy);
					_webProxy.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
				}

				object _wsClientCert;
				Type _wsClientCertType;
				// The certificate is added through reflection, by reading the ClientCertificates
				// collection and calling its Add. This also runs before the try, so a client
				// without that property throws to the caller.
				_wsClientCert = _wstype.InvokeMember("ClientCertificates", BindingFlags.GetProperty, null, usrautHom, null);
				_wsClientCertType = _wsClientCert.GetType();
				_wsClientCertType.InvokeMember("Add", BindingFlags.InvokeMethod, null, _wsClientCert, new object[] { _certTemp });


				try
				{
					if (verSchema == "3.10")
					{
						// The header version is forced to 3.10 whatever the caller passed, so it
						// agrees with the schema version.
						if (verCabec != "3.10")
						{
							verCabec = "3.10";
						}

						var _metodo = "";

						// The SOAP operation name differs by authority: PR and MG use
						// nfeRetAutorizacao and all others use nfeRetAutorizacaoLote. For MG the
						// name goes unused, since MG takes the MG5 path below.
						if (siglaUF == "PR" | siglaUF == "MG")
						{
							_metodo = "nfeRetAutorizacao";
						}
						else
						{
							_metodo = "nfeRetAutorizacaoLote";
						}

						System.Type _cabmsgtype = cabMsgHom.GetType();

						// cUF receives the caller's code from sUF, not the routed or SCAN value;
						// for example, with isSCAN true and siglaUF SP, the request goes to SCAN
						// but cUF is given SP.
						_cabmsgtype.InvokeMember("cUF", BindingFlags.SetProperty, null, cabMsgHom, new object[] { cUF(sUF) });
						_cabmsgtype.InvokeMember("versaoDados", BindingFlags.SetProperty, null, cabMsgHom, new object[] { verCabec });

						//Converttendo msg XML em documento XML
						XmlDocument _wsdoc = new XmlDocument();
						// Parsing happens inside the try, so malformed MsgDados raises an
						// XmlException that comes back as false with its text.
						_wsdoc.LoadXml(MsgDados);

						// The proxy is attached only when credentials were set above, so an
						// unconfigured WebProxy is never assigned to the client.
						if (_webProxy.Credentials != null) _wstype.InvokeMember("Proxy", BindingFlags.SetProperty, null, usrautHom, new object[] { _webProxy });
						// Attaches the filled header before the operation is invoked.
						_wstype.InvokeMember("nfeCabecMsgValue", BindingFlags.SetProperty, null, usrautHom, new object[] { cabMsgHom });

						// MG is sent through the MG5 clients instead of the client chosen in the
						// switch; that client has already received the certificate and header
						// above but does not make the call.
						if (siglaUF == "MG" & verSchema == "3.10")
						{
							if (TipoAmb == 2)
							{
								// The header is filled as on the reflective path, with cUF from
								// the caller's code and the forced version.
								cabMsgHomMG5.cUF = cUF(sUF);
								cabMsgHomMG5.versaoDados = verCabec;
								usrautHomMG5.nfeCabecMsgValue = cabMsgHomMG5;
								usrautHomMG5.ClientCertificates.Add(_certTemp);
								// Timeout is in milliseconds, so 120000 is two minutes.
								usrautHomMG5.Timeout = 120000;

								// Conectando método do webService para envio da mensagem
								XmlDocument _doc;

								//Invocando o método do webService
								_doc = new System.Xml.XmlDocument();
								_doc.LoadXml(MsgDados);
								// The Any array first takes the whole document, then its only
								// element is replaced by the root element, so the request carries
								// the root element and not the document node.
								rautHomMG5.Any = new System.Xml.XmlNode[] { _doc };
								rautHomMG5.Any[0] = _doc.DocumentElement;



								//Convertendo retorno
								var s1 = usrautHomMG5.nfeRetAutorizacaoLote(rautHomMG5);
								XmlSerializer ser = new XmlSerializer(s1.GetType());
								StringWriter textWrite = new StringWriter();
								ser.Serialize(textWrite, s1);
								XmlDocument doc_retdown = new XmlDocument();
								doc_retdown.LoadXml(textWrite.ToString());
								MsgRetWS = doc_retdown.OuterXml;
							}
							else if (TipoAmb == 1)
							{
								// Same steps as the test branch, using the production MG5 objects.
								cabMsgProdMG5.cUF = cUF(sUF);
								cabMsgProdMG5.versaoDados = verCabec;
								usrautProdMG5.nfeCabecMsgValue = cabMsgProdMG5;
								usrautProdMG5.ClientCertificates.Add(_certTemp);
								usrautProdMG5.Timeout = 120000;

								// Conectando método do webService para envio da mensagem
								XmlDocument _doc;

								//Invocando o método do webService
								_doc = new System.Xml.XmlDocument();
								_doc.LoadXml(MsgDados);
								rautProdMG5.Any = new System.Xml.XmlNode[] { _doc };
								rautProdMG5.Any[0] = _doc.DocumentElement;



								//Convertendo retorno
								var s1 = usrautProdMG5.nfeRetAutorizacaoLote(rautProdMG5);
								XmlSerializer ser = new XmlSerializer(s1.GetType());
								StringWriter textWrite = new StringWriter();
								ser.Serialize(textWrite, s1);
								XmlDocument doc_retdown = new XmlDocument();
								doc_retdown.LoadXml(textWrite.ToString());
								MsgRetWS = doc_retdown.OuterXml;
							}
						}
						else
						{
							XmlNode _wsNode;

							// The operation chosen above is called by name with the parsed
							// document. Its result is cast to XmlNode, and a null result would
							// make OuterXml throw, which the catch turns into false.
							_wsNode = (XmlNode)_wstype.InvokeMember(_metodo, BindingFlags.InvokeMethod, null, usrautHom, new object[] { _wsdoc });
							MsgRetWS = _wsNode.OuterXml;
						}
					}

					if (verSchema == "1.00")
					{
						// nada, pois versão 1.00 não tem retorno async
					}

					// Reaching here means the call returned without an exception.
					return true;

				}
				catch (Exception _ex)
				{
					// The full exception text, with type, message and stack trace, is returned in
					// MsgRetWS so the caller can see why the send failed.
					MsgRetWS = _ex.ToString();
					return false;
				}
			}
		}

		/// <summary>
		/// Downloads issued invoices from the national environment, Rio Grande do Sul, or SVAN.
		/// Only versaoDados "1.00" creates a client. Any other version, routed authority or TipoAmb
		/// leaves dwnHom null, and the call then returns false with a message.
		/// </summary>
		public bool NFeDownloadNF(string versaoDados, String siglaUF, int TipoAmb, String TitularCert, String MsgDados, out String MsgRetWS,
		                              string userProxy, string passProxy, string domainProxy, string portProxy)
		{

			MsgRetWS = "";

			string titularCertificado;
			object dwnHom = null;
			object cabMsgHom = null;

			string _sUF;
			// The caller's code is kept for the header's cUF; siglaUF is replaced by the tratarUF
			// result, which alone picks the endpoint among AN, RS and SVAN.
			_sUF = siglaUF;

			siglaUF = tratarUF(siglaUF);

			switch (TipoAmb)
			{
				// Production endpoints.
				case 1:
					switch (siglaUF)
					{
						case "AN":  //----------  Ambiente Nacional - Produção
							{
								if (versaoDados == "1.00")
								{
									NFE_dll.wsDownloadNFeProdAN.NfeDownloadNF dwnProdAN = new NFE_dll.wsDownloadNFeProdAN.NfeDownloadNF();
									NFE_dll.wsDownloadNFeProdAN.nfeCabecMsg cabMsgProdAN = new NFE_dll.wsDownloadNFeProdAN.nfeCabecMsg();
									dwnHom = dwnProdAN;
									cabMsgHom = cabMsgProdAN;
								}
								break;
							}
						case "RS":  //----------  Rio Grande do Sul - Produção
							{
								if (versaoDados == "1.00")
								{
									NFE_dll.wsDownloadNFeProdRS.NfeDownloadNF dwnProdRS = new NFE_dll.wsDownloadNFeProdRS.NfeDownloadNF();
									NFE_dll.wsDownloadNFeProdRS.nfeCabecMsg cabMsgProdRS = new NFE_dll.wsDownloadNFeProdRS.nfeCabecMsg();
									dwnHom = dwnProdRS;
									cabMsgHom = cabMsgProdRS;
								}
								break;
							}
						case "SVAN":  //----------  Sefaz Virtual Ambiente Nacional - Produção
							{
								if (versaoDados == "1.00")
								{
									NFE_dll.wsDownloadNFeProdSVAN.NfeDownloadNF dwnProdSVAN = new NFE_dll.wsDownloadNFeProdSVAN.NfeDownloadNF();
									NFE_dll.wsDownloadNFeProdSVAN.nfeCabecMsg cabMsgProdSVAN = new NFE_dll.wsDownloadNFeProdSVAN.nfeCabecMsg();
									dwnHom = dwnProdSVAN;
									cabMsgHom = cabMsgProdSVAN;
								}
								break;
							}
					}
					break;
				// Test endpoints, with the same three codes.
				case 2:
					switch (siglaUF)
					{
						case "AN":  //----------  Ambiente Nacional - Homologação
							{
								if (versaoDados == "1.00")
								{
									NFE_dll.wsDownloadNFeHomAN.NfeDownloadNF dwnHomAN = new NFE_dll.wsDownloadNFeHomAN.NfeDownloadNF();
									NFE_dll.wsDownloadNFeHomAN.nfeCabecMsg cabMsgHomAN = new NFE_dll.wsDownloadNFeHomAN.nfeCabecMsg();
									dwnHom = dwnHomAN;
									cabMsgHom = cabMsgHomAN;
								}
								break;
							}
						case "RS":  //----------  Rio Grande do Sul - Homologação
							{
								if (versaoDados == "1.00")
								{
									NFE_dll.wsDownloadNFeHomRS.NfeDownloadNF dwnHomRS = new NFE_dll.wsDownloadNFeHomRS.NfeDownloadNF();
									NFE_dll.wsDownloadNFeHomRS.nfeCabecMsg cabMsgHomRS = new NFE_dll.wsDownloadNFeHomRS.nfeCabecMsg();
									dwnHom = dwnHomRS;
									cabMsgHom = cabMsgHomRS;
								}
								break;
							}
						case "SVAN":  //----------  Sefaz Virtual Ambiente Nacional - Homologação
							{
								if (versaoDados == "1.00")
								{
									NFE_dll.wsDownloadNFeHomSVAN.NfeDownloadNF dwnHomSVAN = new NFE_dll.wsDownloadNFeHomSVAN.NfeDownloadNF();
									NFE_dll.wsDownloadNFeHomSVAN.nfeCabecMsg cabMsgHomSVAN = new NFE_dll.wsDownloadNFeHomSVAN.nfeCabecMsg();
									dwnHom = dwnHomSVAN;
									cabMsgHom = cabMsgHomSVAN;
								}
								break;
							}
					}
					break;
			}

			// Nothing is sent when no client matches: the call fails with a message.
			if (dwnHom == null)
			{
				MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
				return false;
			}
			//Obtendo tipo para acesso as propriedades dinamicamente no objeto de WebService
			System.Type _wstype = dwnHom.GetType();

			System.Security.Cryptography.X509Certificates.X509Certificate _certTemp = new System.Security.Cryptography.X509Certificates.X509Certificate();

			titularCertificado = "";
			if (TitularCert != "")
			{
				titularCertificado = TitularCert;
			}


			System.Security.Cryptography.X509Certificates.X509Store _store;
			System.Security.Cryptography.X509Certificates.X509Certificate2Collection _collection;
			_store = new System.Security.Cryptography.X509Certificates.X509Store("MY", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
			_store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);
			_collection = _store.Certificates;

			// Same search as the batch query: the current user's personal store, matched by
			// subject distinguished name, validity not required, first match used.
			System.Security.Cryptography.X509Certificates.X509Certificate2Collection _collection1 = _collection.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);


			if (_collection1.Count == 0)
			{
				MsgRetWS = "Problemas no certificado digital";
				return false;
			}
			else
			{
				_certTemp = _collection1[0];
				System.Net.WebProxy _webProxy = new System.Net.WebProxy();

				// These are the same proxy rules as the batch result query: all three values must
				// be non-empty, and the port is appended to the domain to give the proxy's address.
				if (userProxy != "" & passProxy != "" & domainProxy != "")
				{
					string _enderecoProxy;
					_enderecoProxy = "";

					if (portProxy != "")
					{
						_enderecoProxy = domainProxy + ":" + portProxy;
					}
					else
					{
						_enderecoProxy = domainProxy;
					}

					_webProxy.Address = new System.Uri("http://" + _enderecoProxy);
					_webProxy.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
				}

				object _wsClientCert;
				Type _wsClientCertType;
				// The certificate is added by reflection before the try, so a failure here reaches
				// the caller rather than MsgRetWS.
				_wsClientCert = _wstype.InvokeMember("ClientCertificates", BindingFlags.GetProperty, null, dwnHom, null);
				_wsClientCertType = _wsClientCert.GetType();
				_wsClientCertType.InvokeMember("Add", BindingFlags.InvokeMethod, null, _wsClientCert, new object[] { _certTemp });


				try
				{
					System.Type _cabmsgtype = cabMsgHom.GetType();

					// Unlike the batch query, the version is not forced: versaoDados goes into the
					// header as given, and it can only be 1.00 here because no other value creates
					// a client.
					_cabmsgtype.InvokeMember("cUF", BindingFlags.SetProperty, null, cabMsgHom, new object[] { cUF(_sUF) });
					_cabmsgtype.InvokeMember("versaoDados", BindingFlags.SetProperty, null, cabMsgHom, new object[] { versaoDados });

					//Converttendo msg XML em documento XML
					XmlDocument _wsdoc = new XmlDocument();
					// Malformed MsgDados throws inside the try and is returned as false with the
					// exception text.
					_wsdoc.LoadXml(MsgDados);

					// The proxy is applied only when the credentials block above ran.
					if (_webProxy.Credentials != null) _wstype.InvokeMember("Proxy", BindingFlags.SetProperty, null, dwnHom, new object[] { _webProxy });
					_wstype.InvokeMember("nfeCabecMsgValue", BindingFlags.SetProperty, null, dwnHom, new object[] { cabMsgHom });


					XmlNode _wsNode;

					// Every endpoint here is called through the same operation name,
					// nfeDownloadNF, and the OuterXml of the XmlNode result becomes MsgRetWS.
					_wsNode = (XmlNode)_wstype.InvokeMember("nfeDownloadNF", BindingFlags.InvokeMethod, null, dwnHom, new object[] { _wsdoc });
					MsgRetWS = _wsNode.OuterXml;

					return true;

				}
				catch (Exception _ex)
				{
					// Any failure in the send step returns the full exception text.
					MsgRetWS = _ex.ToString();
					return false;
				}
			}

		}

		/// <summary>
		/// Lists invoices addressed to a recipient, from the national environment or Rio Grande do
		/// Sul. In production, versions "2.00" and "3.10" create a client. In test, only "1.00"
		/// does. Any other combination leaves dwnHom null and returns false with a message.
		/// </summary>
		public bool NFeConsultaDest(string versaoDados, String siglaUF, int TipoAmb, String TitularCert, String MsgDados, out String MsgRetWS,
		                              string userProxy, string passProxy, string domainProxy, string portProxy)
		{

			MsgRetWS = "";

			string titularCertificado;
			object dwnHom = null;
			object cabMsgHom = null;

			string _sUF;
			_sUF = siglaUF;

			// The routed code picks between AN and RS, and the raw value is kept in _sUF.
			siglaUF = tratarUF(siglaUF);

			switch (TipoAmb)
			{

				case 1:
					switch (siglaUF)
					{
						case "AN":  //----------  Ambiente Nacional - Produção
							{
								// The non-short-circuit | evaluates both comparisons, and either
								// version gives a production client.
								if (versaoDados == "2.00" | versaoDados == "3.10")
								{
									// The national class is NFeConsultaDest while the Rio Grande
									// do Sul one is NfeConsultaDest; reflection by member name
									// treats them alike.
									NFE_dll.wsConsultaDestProdAN.NFeConsultaDest dwnProdAN = new NFE_dll.wsConsultaDestProdAN.NFeConsultaDest();
									NFE_dll.wsConsultaDestProdAN.nfeCabecMsg cabMsgProdAN = new NFE_dll.wsConsultaDestProdAN.nfeCabecMsg();
									dwnHom = dwnProdAN;
									cabMsgHom = cabMsgProdAN;
								}

								break;
							}
						case "RS":  //----------  Rio Grande do Sul - Produção
							{
								if (versaoDados == "2.00" | versaoDados == "3.10")
								{
									NFE_dll.wsConsultaDestProdRS.NfeConsultaDest dwnProdRS = new NFE_dll.wsConsultaDestProdRS.NfeConsultaDest();
									NFE_dll.wsConsultaDestProdRS.nfeCabecMsg cabMsgProdRS = new NFE_dll.wsConsultaDestProdRS.nfeCabecMsg();
									dwnHom = dwnProdRS;
									cabMsgHom = cabMsgProdRS;
								}
								break;
							}
					}
					break;
				case 2:
					switch (siglaUF)
					{
						case "AN":  //----------  Ambiente Nacional - Homologação
							{
								// The test environment accepts only 1.00, unlike production, which
								// accepts 2.00 and 3.10.
								if (versaoDados == "1.00")
								{
									NFE_dll.wsConsultaDestHomAN.NFeConsultaDest dwnHomAN = new NFE_dll.wsConsultaDestHomAN.NFeConsultaDest();
									NFE_dll.wsConsultaDestHomAN.nfeCabecMsg cabMsgHomAN = new NFE_dll.wsConsultaDestHomAN.nfeCabecMsg();
									dwnHom = dwnHomAN;
									cabMsgHom = cabMsgHomAN;
								}
								break;
							}
						case "RS":  //----------  Rio Grande do Sul - Homologação
							{
								if (versaoDados == "1.00")
								{
									NFE_dll.wsConsultaDestHomRS.NfeConsultaDest dwnHomRS = new NFE_dll.wsConsultaDestHomRS.NfeConsultaDest();
									NFE_dll.wsConsultaDestHomRS.nfeCabecMsg cabMsgHomRS = new NFE_dll.wsConsultaDestHomRS.nfeCabecMsg();
									dwnHom = dwnHomRS;
									cabMsgHom = cabMsgHomRS;
								}
								break;
							}
					}
					break;
			}

			// Nothing is sent when no client matches: the call fails with a message.
			if (dwnHom == null)
			{
				MsgRetWS = "Web service não encontrado para a UF, a versão e o ambiente informados";
				return false;
			}
			//Obtendo tipo para acesso as propriedades dinamicamente no objeto de WebService
			System.Type _wstype = dwnHom.GetType();

			System.Security.Cryptography.X509Certificates.X509Certificate _certTemp = new System.Security.Cryptography.X509Certificates.X509Certificate();

			titularCertificado = "";
			if (TitularCert != "")
			{
				titularCertificado = TitularCert;
			}


			System.Security.Cryptography.X509Certificates.X509Store _store;
			System.Security.Cryptography.X509Certificates.X509Certificate2Collection _collection;
			_store = new System.Security.Cryptography.X509Certificates.X509Store("MY", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
			_store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);
			_collection = _store.Certificates;

			// Same certificate search as the other two methods, with the first match used and
			// validity not required.
			System.Security.Cryptography.X509Certificates.X509Certificate2Collection _collection1 = _collection.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectDistinguishedName, titularCertificado, false);


			if (_collection1.Count == 0)
			{
				MsgRetWS = "Problemas no certificado digital";
				return false;
			}
			else
			{
				_certTemp = _collection1[0];
				System.Net.WebProxy _webProxy = new System.Net.WebProxy();

				if (userProxy != "" & passProxy != "" & domainProxy != "")
				{
					string _enderecoProxy;
					_enderecoProxy = "";

					if (portProxy != "")
					{
						_enderecoProxy = domainProxy + ":" + portProxy;
					}
					else
					{
						_enderecoProxy = domainProxy;
					}

					_webProxy.Address = new System.Uri("http://" + _enderecoProxy);
					_webProxy.Credentials = new System.Net.NetworkCredential(userProxy, passProxy);
				}

				object _wsClientCert;
				Type _wsClientCertType;
				// The certificate is attached by reflection before the try, so a failure here is
				// not turned into MsgRetWS text.
				_wsClientCert = _wstype.InvokeMember("ClientCertificates", BindingFlags.GetProperty, null, dwnHom, null);
				_wsClientCertType = _wsClientCert.GetType();
				_wsClientCertType.InvokeMember("Add", BindingFlags.InvokeMethod, null, _wsClientCert, new object[] { _certTemp });


				try
				{
					System.Type _cabmsgtype = cabMsgHom.GetType();

					// Only versaoDados is set on the header here, and no cUF is written in this
					// method, so the header keeps whatever cUF its constructor leaves.
					_cabmsgtype.InvokeMember("versaoDados", BindingFlags.SetProperty, null, cabMsgHom, new object[] { versaoDados });

					//Converttendo msg XML em documento XML
					XmlDocument _wsdoc = new XmlDocument();
					// The request XML is parsed inside the try, so a parse error returns false
					// with its text.
					_wsdoc.LoadXml(MsgDados);

					if (_webProxy.Credentials != null) _wstype.InvokeMember("Proxy", BindingFlags.SetProperty, null, dwnHom, new object[] { _webProxy });
					// This client's header property is sceCabecMsgValue, not nfeCabecMsgValue as
					// in the other two methods, and every client chosen above must expose that
					// name or the catch returns false.
					_wstype.InvokeMember("sceCabecMsgValue", BindingFlags.SetProperty, null, dwnHom, new object[] { cabMsgHom });

					XmlNode _wsNode;
					// The operation is nfeConsultaNFDest for all four endpoints, and its XmlNode
					// result is returned as OuterXml.
					_wsNode = (XmlNode)_wstype.InvokeMember("nfeConsultaNFDest", BindingFlags.InvokeMethod, null, dwnHom, new object[] { _wsdoc });
					MsgRetWS = _wsNode.OuterXml;

					return true;

				}
				catch (Exception _ex)
				{
					// Exceptions from the header, parse or call steps come back as false with
					// their text.
					MsgRetWS = _ex.ToString();
					return false;
				}
			}

		}
	}

}
