// Stand-in for the tax authorities' NF-e and MDF-e SOAP services and the retailer's upload
// service, which cannot be reached here. It is not their software: a small HTTP server on
// 127.0.0.1 that answers each message from what it receives, and keeps in memory, for its run,
// the invoices, receipts, cancellations and voided ranges it was sent.
// Start: mono stubs/SefazStandIn/bin/Debug/net48/SefazStandIn.exe 8085
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace SefazStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int porta = int.Parse(args.Length > 0 ? args[0] : "8085");
            new Servidor(porta).Iniciar();
            Console.WriteLine("SefazStandIn em http://127.0.0.1:" + porta + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public class Servidor
    {
        static readonly XNamespace Soap12 = "http://www.w3.org/2003/05/soap-envelope";
        static readonly XNamespace Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";

        class Documento
        {
            public XElement Xml;
            public string nProt;
            public string digVal;
            public bool Cancelado;
        }

        readonly HttpListener ouvinte = new HttpListener();
        readonly Dictionary<string, Documento> documentos = new Dictionary<string, Documento>();
        readonly Dictionary<string, List<string>> lotes = new Dictionary<string, List<string>>();
        readonly Dictionary<string, List<string>> dpecs = new Dictionary<string, List<string>>();
        readonly List<string[]> inutilizadas = new List<string[]>();
        long sequencia;

        // Values of the message being answered.
        XNamespace ns;
        string versao, tpAmb, cUF;

        public Servidor(int porta)
        {
            ouvinte.Prefixes.Add("http://127.0.0.1:" + porta + "/");
        }

        public void Iniciar()
        {
            ouvinte.Start();
            new Thread(() =>
            {
                while (ouvinte.IsListening)
                {
                    HttpListenerContext contexto;
                    try { contexto = ouvinte.GetContext(); }
                    catch (HttpListenerException) { return; }
                    Atender(contexto);
                }
            }) { IsBackground = true }.Start();
        }

        void Atender(HttpListenerContext contexto)
        {
            string corpo = new StreamReader(contexto.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string tipo = contexto.Request.ContentType ?? "";
            Match acao = Regex.Match(tipo, "action=\"?([^\";]*)");
            string soapAction = acao.Success ? acao.Groups[1].Value : (contexto.Request.Headers["SOAPAction"] ?? "").Trim('"');
            XNamespace s = tipo.StartsWith("text/xml") ? Soap11 : Soap12;
            XElement resposta;
            try
            {
                XElement envelope = XElement.Parse(corpo);
                s = envelope.Name.Namespace;
                resposta = Responder(envelope, soapAction.Substring(soapAction.LastIndexOf('/') + 1));
            }
            catch (Exception ex)
            {
                contexto.Response.StatusCode = 500;
                resposta = s == Soap11
                    ? new XElement(s + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message))
                    : new XElement(s + "Fault", new XElement(s + "Code", new XElement(s + "Value", "soap:Receiver")),
                        new XElement(s + "Reason", new XElement(s + "Text", new XAttribute(XNamespace.Xml + "lang", "pt-BR"), ex.Message)));
            }
            XElement saida = new XElement(s + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", s), new XElement(s + "Body", resposta));
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + saida.ToString(SaveOptions.DisableFormatting));
            contexto.Response.ContentType = (s == Soap11 ? "text/xml" : "application/soap+xml") + "; charset=utf-8";
            contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
            contexto.Response.Close();
        }

        XElement Responder(XElement envelope, string operacao)
        {
            XNamespace s = envelope.Name.Namespace;
            XElement corpo = envelope.Element(s + "Body").Elements().First();
            if (corpo.Name.LocalName == "fu_upld")
            {
                return Upload(corpo);
            }
            XElement msg = corpo.Elements().FirstOrDefault();
            if (msg == null)
            {
                throw new InvalidOperationException("Mensagem vazia em " + corpo.Name.LocalName);
            }
            XElement cabecalho = envelope.Element(s + "Header")?.Elements().FirstOrDefault();
            ns = msg.Name.Namespace;
            versao = (string)msg.Attribute("versao");
            tpAmb = Valor(msg, "tpAmb");
            cUF = Valor(msg, "cUF") ?? Valor(cabecalho, "cUF");
            return new XElement(corpo.Name.Namespace + (operacao + "Result"), Tratar(msg));
        }

        XElement Tratar(XElement msg)
        {
            string nome = msg.Name.LocalName;
            string tipo = nome.EndsWith("MDFe") ? "MDFe" : "NFe";
            string ch = Valor(msg, "ch" + tipo);
            switch (nome)
            {
                case "consStatServ":
                case "consStatServMDFe":
                    // Always reports 107 for any UF and environment; the real status service can
                    // also answer 108 or 109 when the service is stopped.
                    return Ret("retConsStatServ" + (tipo == "MDFe" ? "MDFe" : ""), Comuns("107", "Servico em Operacao"));
                case "enviNFe":
                case "enviMDFe":
                    return Enviar(msg, tipo);
                case "consReciNFe":
                case "consReciMDFe":
                    string nRec = Valor(msg, "nRec");
                    if (!lotes.ContainsKey(nRec))
                    {
                        return Ret("retConsReci" + tipo, Comuns("106", "Lote nao localizado"), E("nRec", nRec));
                    }
                    return Ret("retConsReci" + tipo, Comuns("104", "Lote processado"), E("nRec", nRec), lotes[nRec].Select(c => Protocolo(c, tipo)));
                case "consSitNFe":
                case "consSitMDFe":
                    Documento sit;
                    if (!documentos.TryGetValue(ch ?? "", out sit))
                    {
                        return Ret("retConsSit" + tipo, Comuns("217", Nome(tipo) + " nao consta na base de dados da SEFAZ"), E("ch" + tipo, ch));
                    }
                    if (sit.Cancelado)
                    {
                        return Ret("retConsSit" + tipo, Comuns("101", "Cancelamento de " + Nome(tipo) + " homologado"), E("ch" + tipo, ch));
                    }
                    return Ret("retConsSit" + tipo, Comuns("100", Autorizado(tipo)), E("ch" + tipo, ch), Protocolo(ch, tipo));
                case "cancNFe":
                    Documento canc;
                    if (documentos.TryGetValue(ch ?? "", out canc) && !canc.Cancelado)
                    {
                        canc.Cancelado = true;
                        return Ret("retCancNFe", E("infCanc", Comuns("101", "Cancelamento de NF-e homologado"), E("chNFe", ch), E("nProt", Numero())));
                    }
                    return Ret("retCancNFe", E("infCanc", Comuns("217", "NF-e nao consta na base de dados da SEFAZ"), E("chNFe", ch)));
                case "inutNFe":
                    return Inutilizar(msg);
                case "envEvento":
                    return Ret("retEnvEvento", E("idLote", Valor(msg, "idLote")), Comuns("128", "Lote de Evento Processado"),
                        msg.Elements(ns + "evento").Select(e => new XElement(ns + "retEvento", new XAttribute("versao", versao ?? ""), Evento(e, "NFe"))).ToList());
                case "eventoMDFe":
                    return Ret("retEventoMDFe", Evento(msg, "MDFe"));
                case "downloadNFe":
                    return Ret("retDownloadNFe", Comuns("139", "Pedido de Download processado"), msg.Elements(ns + "chNFe").Select(c => Download(c.Value)).ToList());
                case "consNFeDest":
                    return Destinatario(Valor(msg, "CNPJ"));
                case "ConsCad":
                    return Cadastro(msg);
                case "envDPEC":
                    string nReg = Numero();
                    dpecs[nReg] = msg.Descendants(ns + "chNFe").Select(c => c.Value).ToList();
                    return Ret("retDPEC", E("infDPECReg", Comuns("124", "DPEC recebido pelo Sistema de Contingencia Eletronica"), E("nRegDPEC", nReg),
                        dpecs[nReg].Select(c => E("chNFe", c))));
                case "consDPEC":
                    string reg = Valor(msg, "nRegDPEC") ?? dpecs.FirstOrDefault(d => d.Value.Contains(ch)).Key;
                    return reg != null && dpecs.ContainsKey(reg)
                        ? Ret("retConsDPEC", Comuns("125", "DPEC localizado"), E("nRegDPEC", reg), E("chNFe", ch))
                        : Ret("retConsDPEC", Comuns("126", "Inexiste DPEC para o numero de registro de DPEC informado"), E("nRegDPEC", reg), E("chNFe", ch));
            }
            throw new InvalidOperationException("Mensagem nao reconhecida: " + nome);
        }

        XElement Enviar(XElement msg, string tipo)
        {
            List<string> chaves = new List<string>();
            foreach (XElement doc in msg.Elements(ns + tipo))
            {
                string chave = ((string)doc.Element(ns + "inf" + tipo).Attribute("Id")).Substring(tipo.Length);
                XElement digest = doc.Descendants().FirstOrDefault(d => d.Name.LocalName == "DigestValue");
                // Every document is stored and later protocoled with cStat 100 without any schema,
                // signature or duplicate-key check, whereas the real services validate each one
                // and reject it with its own code; a repeated key here just replaces the earlier
                // entry.
                documentos[chave] = new Documento { Xml = doc, nProt = Numero(), digVal = digest?.Value };
                chaves.Add(chave);
            }
            if (Valor(msg, "indSinc") == "1")
            {
                return Ret("retEnvi" + tipo, Comuns("104", "Lote processado"), chaves.Select(c => Protocolo(c, tipo)).ToList());
            }
            string nRec = Numero();
            lotes[nRec] = chaves;
            // tMed is fixed at 1, and the batch is already final when its receipt is queried; the
            // real service gives its own average time and can still answer that the batch is being
            // processed.
            return Ret("retEnvi" + tipo, Comuns("103", "Lote recebido com sucesso"), E("infRec", E("nRec", nRec), E("tMed", "1")));
        }

        XElement Protocolo(string chave, string tipo)
        {
            Documento doc = documentos[chave];
            return new XElement(ns + ("prot" + tipo), new XAttribute("versao", versao ?? ""),
                E("infProt", E("tpAmb", tpAmb), E("verAplic", "SefazStandIn"), E("ch" + tipo, chave), E("dhRecbto", Agora()),
                    E("nProt", doc.nProt), E("digVal", doc.digVal), E("cStat", "100"), E("xMotivo", Autorizado(tipo))));
        }

        XElement Inutilizar(XElement msg)
        {
            XElement inf = msg.Element(ns + "infInut");
            string[] faixa = new[] { "CNPJ", "mod", "serie", "nNFIni", "nNFFin" }.Select(n => Valor(inf, n)).ToArray();
            long ini = long.Parse(faixa[3]), fin = long.Parse(faixa[4]);
            bool usada = inutilizadas.Any(f => f[0] == faixa[0] && f[1] == faixa[1] && f[2] == faixa[2]
                && long.Parse(f[3]) <= fin && ini <= long.Parse(f[4]));
            object[] eco = new[] { "ano", "CNPJ", "mod", "serie", "nNFIni", "nNFFin" }.Select(n => E(n, Valor(inf, n))).ToArray();
            if (usada)
            {
                return Ret("retInutNFe", E("infInut", Comuns("256", "Uma NF-e da faixa ja esta inutilizada na Base de dados da SEFAZ"), eco));
            }
            inutilizadas.Add(faixa);
            return Ret("retInutNFe", E("infInut", Comuns("102", "Inutilizacao de numero homologado"), eco, E("nProt", Numero())));
        }

        XElement Evento(XElement evento, string tipo)
        {
            string ch = Valor(evento, "ch" + tipo), tpEvento = Valor(evento, "tpEvento");
            Documento doc;
            bool conhecido = documentos.TryGetValue(ch ?? "", out doc);
            if (conhecido && tpEvento == "110111")
            {
                doc.Cancelado = true;
            }
            return E("infEvento", E("tpAmb", tpAmb), E("verAplic", "SefazStandIn"), E("cOrgao", Valor(evento, "cOrgao")),
                E("cStat", conhecido ? "135" : "136"),
                E("xMotivo", conhecido ? "Evento registrado e vinculado a " + Nome(tipo) : "Evento registrado, mas nao vinculado a " + Nome(tipo)),
                E("ch" + tipo, ch), E("tpEvento", tpEvento), E("nSeqEvento", Valor(evento, "nSeqEvento")), E("dhRegEvento", Agora()), E("nProt", Numero()));
        }

        XElement Download(string ch)
        {
            Documento doc;
            if (!documentos.TryGetValue(ch, out doc))
            {
                return E("retNFe", E("chNFe", ch), E("cStat", "632"), E("xMotivo", "Solicitacao fora de prazo, a NF-e nao esta mais disponivel para download"));
            }
            return E("retNFe", E("chNFe", ch), E("cStat", "140"), E("xMotivo", "Download disponibilizado"), E("procNFe", doc.Xml));
        }

        XElement Destinatario(string cnpj)
        {
            List<XElement> resumos = documentos.Where(d => d.Value.Xml.Name.LocalName == "NFe" && Valor(d.Value.Xml.Descendants(ns + "dest").FirstOrDefault(), "CNPJ") == cnpj)
                .Select(d =>
                {
                    XElement emit = d.Value.Xml.Descendants(ns + "emit").First();
                    return E("resNFe", E("chNFe", d.Key), E("CNPJ", Valor(emit, "CNPJ")), E("xNome", Valor(emit, "xNome")),
                        E("dEmi", Valor(d.Value.Xml, "dEmi") ?? Valor(d.Value.Xml, "dhEmi")), E("vNF", Valor(d.Value.Xml, "vNF")),
                        E("cSitNFe", d.Value.Cancelado ? "3" : "1"));
                }).ToList();
            return resumos.Count > 0
                ? Ret("retConsNFeDest", Comuns("138", "Documento localizado para o destinatario"), resumos)
                : Ret("retConsNFeDest", Comuns("137", "Nenhum documento localizado para o destinatario"));
        }

        XElement Cadastro(XElement msg)
        {
            string cnpj = Valor(msg, "CNPJ"), ie = Valor(msg, "IE");
            // Looks the taxpayer up only among emitters of documents sent in this run; the real
            // ConsCad queries the state register, so it finds taxpayers this server never saw.
            XElement emit = documentos.Values.Select(d => d.Xml.Descendants(ns + "emit").FirstOrDefault())
                .FirstOrDefault(e => e != null && ((cnpj != null && Valor(e, "CNPJ") == cnpj) || (ie != null && Valor(e, "IE") == ie)));
            object[] eco = { E("UF", Valor(msg, "UF")), E("CNPJ", cnpj), E("IE", ie) };
            if (emit == null)
            {
                return Ret("retConsCad", E("infCons", Comuns("259", "Rejeicao: CNPJ da consulta nao cadastrado como contribuinte na UF"), eco));
            }
            return Ret("retConsCad", E("infCons", Comuns("111", "Consulta cadastro com uma ocorrencia"), eco,
                E("infCad", E("IE", Valor(emit, "IE")), E("CNPJ", Valor(emit, "CNPJ")), E("UF", Valor(emit, "UF")), E("cSit", "1"), E("xNome", Valor(emit, "xNome")))));
        }

        XElement Upload(XElement corpo)
        {
            XNamespace n = corpo.Name.Namespace;
            string chave = "";
            try
            {
                XElement inf = XElement.Parse(Valor(corpo, "xmlNFe") ?? "").DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == "infNFe");
                chave = inf == null ? "" : ((string)inf.Attribute("Id") ?? "").Replace("NFe", "");
            }
            catch (System.Xml.XmlException)
            {
            }
            return new XElement(n + "fu_upldResponse", new XElement(n + "fu_upldResult",
                new XElement(n + "return_code", chave == "" ? 1 : 0), new XElement(n + "return_chav", chave)));
        }

        XElement Ret(string nome, params object[] conteudo)
        {
            return new XElement(ns + nome, new XAttribute("versao", versao ?? ""), conteudo);
        }

        object[] Comuns(string cStat, string xMotivo)
        {
            return new object[] { E("tpAmb", tpAmb), E("verAplic", "SefazStandIn"), E("cStat", cStat), E("xMotivo", xMotivo), E("cUF", cUF), E("dhRecbto", Agora()) };
        }

        // An element in the reply's namespace, left out when its value is null.
        XElement E(string nome, params object[] conteudo)
        {
            return conteudo.Length == 1 && conteudo[0] == null ? null : new XElement(ns + nome, conteudo);
        }

        static string Valor(XElement pai, string nome)
        {
            return pai?.Descendants().FirstOrDefault(e => e.Name.LocalName == nome)?.Value;
        }

        static string Nome(string tipo)
        {
            return tipo == "MDFe" ? "MDF-e" : "NF-e";
        }

        static string Autorizado(string tipo)
        {
            return "Autorizado o uso d" + (tipo == "MDFe" ? "o MDF-e" : "a NF-e");
        }

        static string Agora()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
        }

        string Numero()
        {
            // One counter feeds receipts, protocols, event and DPEC registrations alike and
            // restarts at 1 on every run, so numbers repeat across runs, unlike the real services'
            // numbers.
            return (++sequencia).ToString("D15");
        }
    }
}
