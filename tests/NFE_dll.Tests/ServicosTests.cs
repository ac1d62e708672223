// One test per web service job, through TransmissaoXML as a caller uses it, against the stand-in
// (stubs/SefazStandIn) that the fixture starts on the port of the NFE_dll.Servidor setting.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;

namespace NFE_dll.Tests
{
    /// <summary>
    /// Exercises every service method of TransmissaoXML against a server that this fixture starts
    /// once for the ServicosTests class, on the port taken from the URL in the NFE_dll.Servidor
    /// setting. Each test builds request XML as a string with the helpers below, calls the method,
    /// and reads the reply from the out parameter by element local name. Many tests chain calls: a
    /// note is authorized or a lot received first, and the key or receipt number from that reply
    /// feeds a later query. These chains only pass if the server keeps what earlier calls sent, so
    /// each test uses its own note number to keep keys apart.
    /// </summary>
    public class SefazStandInFixture
    {
        public SefazStandInFixture()
        {
            // The port comes from the configured URI, so the server and TransmissaoXML agree on
            // where requests go; nothing in the fixture stops the server afterwards.
            new SefazStandIn.Servidor(new Uri(ConfigurationManager.AppSettings["NFE_dll.Servidor"]).Port).Iniciar();
        }
    }

    /// <summary>
    /// xUnit creates one SefazStandInFixture for all tests here but a new ServicosTests per test,
    /// so ws and msg start fresh in every test.
    /// </summary>
    public class ServicosTests : IClassFixture<SefazStandInFixture>
    {
        /// <summary>
        /// The certificate subject passed to every call; ErrosComunsDosServicos shows that another
        /// subject fails with a certificate message, so these tests need a certificate with this
        /// subject to be found.
        /// </summary>
        const string Titular = "CN=EMPRESA TESTE LTDA:12345678000195, O=ICP-Brasil, C=BR";
        /// <summary>
        /// Namespace attribute spliced into the root tag of every NFe request.
        /// </summary>
        const string NFe = "xmlns=\"http://www.portalfiscal.inf.br/nfe\"";
        const string MDFe = "xmlns=\"http://www.portalfiscal.inf.br/mdfe\"";
        /// <summary>
        /// A status request shared by the status tests, ErrosComunsDosServicos and ChamadaPorProxy.
        /// </summary>
        const string PedidoStatus = "<consStatServ " + NFe + " versao=\"3.10\"><tpAmb>2</tpAmb><xServ>STATUS</xServ></consStatServ>";

        /// <summary>
        /// Every call writes its reply or error text into msg, which is then passed to Assert.True
        /// as the failure message and read by the Campo helpers.
        /// </summary>
        readonly TransmissaoXML ws = new TransmissaoXML();
        string msg;

        // A 44-digit access key: state code, issuer, model and number.
        static string Chave(string cUF, string modelo, int numero)
        {
            // Lengths add up to 44: 2 (cUF) + 4 + 14 (CNPJ) + 2 (model) + 3 + 9 (number,
            // zero-padded) + 1 + 8 (number again) + 1; for example, number 101 gives the segments
            // "000000101" and "00000101".
            return cUF + "2612" + "12345678000195" + modelo + "001" + numero.ToString("D9") + "1" + numero.ToString("D8") + "9";
        }

        /// <summary>
        /// indSinc is passed as a whole element, or as an empty string where none is wanted. versao
        /// goes on both enviNFe and infNFe, and infNFe's Id is "NFe" followed by the key, which
        /// later replies are checked against.
        /// </summary>
        static string Lote(string chave, string indSinc, string dest = "98765432000198", string versao = "3.10")
        {
            return "<enviNFe " + NFe + " versao=\"" + versao + "\"><idLote>1</idLote>" + indSinc
                + "<NFe><infNFe Id=\"NFe" + chave + "\" versao=\"" + versao + "\"><ide><tpAmb>2</tpAmb><dhEmi>2026-12-01T10:00:00-03:00</dhEmi></ide>"
                + "<emit><CNPJ>12345678000195</CNPJ><xNome>EMPRESA TESTE LTDA</xNome><IE>111111111111</IE><UF>SP</UF></emit>"
                + "<dest><CNPJ>" + dest + "</CNPJ></dest><total><ICMSTot><vNF>100.00</vNF></ICMSTot></total></infNFe></NFe></enviNFe>";
        }

        /// <summary>
        /// cUF inside ide is always 35, whatever state the key names.
        /// </summary>
        static string Mdfe(string chave)
        {
            return "<enviMDFe " + MDFe + " versao=\"1.00\"><idLote>1</idLote><MDFe><infMDFe Id=\"MDFe" + chave
                + "\" versao=\"1.00\"><ide><cUF>35</cUF><tpAmb>2</tpAmb></ide></infMDFe></MDFe></enviMDFe>";
        }

        // The first element with that name in the reply.
        static XElement Elemento(string xml, string nome)
        {
            // Matches on local name, so the reply's namespace does not matter. Descendants skips
            // the root element, and First throws when nothing matches, which makes the test fail.
            return XElement.Parse(xml).Descendants().First(e => e.Name.LocalName == nome);
        }

        // Its value.
        static string Campo(string xml, string nome)
        {
            return Elemento(xml, nome).Value;
        }

        // Its XML.
        static string Trecho(string xml, string nome)
        {
            // Returns the element as its own document so that a later Campo searches only below
            // it, for example the cStat inside infProt rather than the reply's own outer cStat.
            return Elemento(xml, nome).ToString();
        }

        string Autorizar(string chave, string dest = "98765432000198")
        {
            // Synchronous lot: first argument true and indSinc 1. The reply stays in msg, so
            // NFeAutorizacaoSincrona can check it after this returns.
            Assert.True(ws.NFeAutorizacao(true, false, false, "3.10", "3.10", "SP", 2, Titular, Lote(chave, "<indSinc>1</indSinc>", dest), out msg, "", "", "", ""), msg);
            // Returns the key so a caller can authorize and capture the key in one expression.
            return chave;
        }

        // PR and BA at 3.10 call the operation without the trailing "2", on their own WSDL namespace.
        [Theory]
        [InlineData("SP", "35")]
        [InlineData("BA", "29")]
        [InlineData("PR", "41")]
        public void NFeStatusServico(string uf, string cUF)
        {
            // The state is the only thing that changes between the rows; the cUF in the reply must
            // be the code for the state called.
            Assert.True(ws.NFeStatusServico(false, "3.10", "3.10", uf, 2, Titular, PedidoStatus, out msg, "", "", "", ""), msg);
            // The same cStat is expected for every state.
            Assert.Equal("107", Campo(msg, "cStat"));
            Assert.Equal(cUF, Campo(msg, "cUF"));
        }

        [Fact]
        public void NFeRecepcaoENFeRetRecepcao()
        {
            string chave = Chave("35", "55", 101);
            // NFeRecepcao takes no trailing four string arguments, unlike the other jobs. The lot
            // has no indSinc element and uses schema 2.00 throughout.
            Assert.True(ws.NFeRecepcao(false, "2.00", "2.00", "SP", 2, Titular, Lote(chave, "", versao: "2.00"), out msg), msg);
            Assert.Equal("103", Campo(msg, "cStat"));
            // The receipt number from the reception reply is the only link to the lot, so the
            // query has to follow the reception.
            string pedido = "<consReciNFe " + NFe + " versao=\"2.00\"><tpAmb>2</tpAmb><nRec>" + Campo(msg, "nRec") + "</nRec></consReciNFe>";
            Assert.True(ws.NFeRetRecepcao(false, "2.00", "2.00", "SP", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal(chave, Campo(msg, "chNFe"));
            // The outer reply carries a cStat of its own ahead of infProt's, so the note's status
            // is read inside infProt.
            Assert.Equal("100", Campo(Trecho(msg, "infProt"), "cStat"));
        }

        [Fact]
        public void NFeAutorizacaoSincrona()
        {
            string chave = Autorizar(Chave("35", "55", 102));
            Assert.Equal("104", Campo(msg, "cStat"));
            Assert.Equal(chave, Campo(msg, "chNFe"));
        }

        [Fact]
        public void NFeAutorizacaoAssincronaENFeRetAutorizacao()
        {
            string chave = Chave("35", "55", 103);
            // First argument false and indSinc 0 take the asynchronous path, which answers with a
            // receipt instead of the protocol.
            Assert.True(ws.NFeAutorizacao(false, false, false, "3.10", "3.10", "SP", 2, Titular, Lote(chave, "<indSinc>0</indSinc>"), out msg, "", "", "", ""), msg);
            Assert.Equal("103", Campo(msg, "cStat"));
            string pedido = "<consReciNFe " + NFe + " versao=\"3.10\"><tpAmb>2</tpAmb><nRec>" + Campo(msg, "nRec") + "</nRec></consReciNFe>";
            Assert.True(ws.NFeRetAutorizacao(false, false, false, "3.10", "3.10", "SP", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            // The asynchronous result is fetched with NFeRetAutorizacao, and its cStat matches the
            // one the synchronous call returns directly.
            Assert.Equal("104", Campo(msg, "cStat"));
            Assert.Equal(chave, Campo(msg, "chNFe"));
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void NFeAutorizacaoENFeRetAutorizacaoDeMinasGerais(int tipoAmb)
        {
            // Numbers 111/121 for the tipoAmb 1 row and 112/122 for the tipoAmb 2 row, so neither
            // row reuses a key from the other or from other tests.
            string sincrona = Chave("31", "55", 110 + tipoAmb), assincrona = Chave("31", "55", 120 + tipoAmb);
            // For MG both lots go with the first argument true; the first has indSinc 1 and is
            // answered with its key and cUF 31.
            Assert.True(ws.NFeAutorizacao(true, false, false, "3.10", "3.10", "MG", tipoAmb, Titular, Lote(sincrona, "<indSinc>1</indSinc>"), out msg, "", "", "", ""), msg);
            Assert.Equal(sincrona, Campo(msg, "chNFe"));
            Assert.Equal("31", Campo(msg, "cUF"));
            // The indSinc 0 lot, sent the same way, still returns a receipt, which is read on the
            // next line.
            Assert.True(ws.NFeAutorizacao(true, false, false, "3.10", "3.10", "MG", tipoAmb, Titular, Lote(assincrona, "<indSinc>0</indSinc>"), out msg, "", "", "", ""), msg);
            string pedido = "<consReciNFe " + NFe + " versao=\"3.10\"><tpAmb>2</tpAmb><nRec>" + Campo(msg, "nRec") + "</nRec></consReciNFe>";
            Assert.True(ws.NFeRetAutorizacao(false, false, false, "3.10", "3.10", "MG", tipoAmb, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal(assincrona, Campo(msg, "chNFe"));
        }

        [Fact]
        public void NFeConsulta()
        {
            // A consultation only finds a note that was authorized earlier in the same test.
            string chave = Autorizar(Chave("35", "55", 104));
            string pedido = "<consSitNFe " + NFe + " versao=\"3.10\"><tpAmb>2</tpAmb><xServ>CONSULTAR</xServ><chNFe>" + chave + "</chNFe></consSitNFe>";
            Assert.True(ws.NFeConsulta(false, "3.10", "3.10", "SP", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("100", Campo(msg, "cStat"));
            Assert.Equal(chave, Campo(msg, "chNFe"));
        }

        // Schema 3.10 sends through the same "2" client as 2.00.
        [Theory]
        [InlineData("2.00", 105)]
        [InlineData("3.10", 115)]
        public void NFeCancelamento(string versao, int numero)
        {
            // Different numbers for the two rows (105, 115) so each cancels its own note; the
            // request body is 2.00 in both rows and only the call's versions vary.
            string chave = Autorizar(Chave("35", "55", numero));
            // The Id attribute is "ID" followed by the key.
            string pedido = "<cancNFe " + NFe + " versao=\"2.00\"><infCanc Id=\"ID" + chave + "\"><tpAmb>2</tpAmb><xServ>CANCELAR</xServ><chNFe>" + chave
                + "</chNFe><nProt>1</nProt><xJust>Cancelamento de teste</xJust></infCanc></cancNFe>";
            Assert.True(ws.NFeCancelamento(false, versao, versao, "SP", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("101", Campo(msg, "cStat"));
            Assert.Equal(chave, Campo(msg, "chNFe"));
        }

        [Fact]
        public void NFeInutilizacao()
        {
            // Needs no earlier authorization; the numbering range 10 to 20 must come back
            // unchanged in the reply.
            string pedido = "<inutNFe " + NFe + " versao=\"3.10\"><infInut Id=\"ID35\"><tpAmb>2</tpAmb><xServ>INUTILIZAR</xServ><cUF>35</cUF><ano>26</ano>"
                + "<CNPJ>12345678000195</CNPJ><mod>55</mod><serie>7</serie><nNFIni>10</nNFIni><nNFFin>20</nNFFin><xJust>Inutilizacao de teste</xJust></infInut></inutNFe>";
            Assert.True(ws.NFeInutilizacao(false, "3.10", "3.10", "SP", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("102", Campo(msg, "cStat"));
            Assert.Equal("10", Campo(msg, "nNFIni"));
            Assert.Equal("20", Campo(msg, "nNFFin"));
        }

        [Fact]
        public void EventoRecepcao()
        {
            string chave = Autorizar(Chave("35", "55", 106));
            // The Id joins "ID", the tpEvento value, the key and nSeqEvento written as two digits
            // ("01").
            string pedido = "<envEvento " + NFe + " versao=\"1.00\"><idLote>7</idLote><evento versao=\"1.00\"><infEvento Id=\"ID110110" + chave + "01\"><cOrgao>35</cOrgao>"
                + "<tpAmb>2</tpAmb><CNPJ>12345678000195</CNPJ><chNFe>" + chave + "</chNFe><dhEvento>2026-12-01T10:00:00-03:00</dhEvento><tpEvento>110110</tpEvento>"
                + "<nSeqEvento>1</nSeqEvento><verEvento>1.00</verEvento></infEvento></evento></envEvento>";
            Assert.True(ws.EventoRecepcao(false, "1.00", "1.00", "SP", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("128", Campo(msg, "cStat"));
            // The batch reply has its own cStat first, so the event's status is read inside
            // retEvento.
            Assert.Equal("135", Campo(Trecho(msg, "retEvento"), "cStat"));
            Assert.Equal(chave, Campo(msg, "chNFe"));
        }

        [Fact]
        public void NFeDownloadNF()
        {
            string chave = Autorizar(Chave("35", "55", 107));
            string pedido = "<downloadNFe " + NFe + " versao=\"1.00\"><tpAmb>2</tpAmb><xServ>DOWNLOAD NFE</xServ><CNPJ>98765432000198</CNPJ><chNFe>" + chave + "</chNFe></downloadNFe>";
            // The download call takes "AN" in place of a state and has no flag or version pair.
            Assert.True(ws.NFeDownloadNF("1.00", "AN", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("140", Campo(Trecho(msg, "retNFe"), "cStat"));
            // The returned note's Id must be "NFe" plus the key, so the note downloaded is the one
            // just authorized.
            Assert.Equal("NFe" + chave, (string)Elemento(msg, "infNFe").Attribute("Id"));
        }

        [Fact]
        public void NFeConsultaDest()
        {
            // The note is authorized to the same CNPJ the query then asks for, so the query finds
            // exactly this key.
            string chave = Autorizar(Chave("35", "55", 108), "11222333000181");
            string pedido = "<consNFeDest " + NFe + " versao=\"1.01\"><tpAmb>2</tpAmb><xServ>CONSULTAR NFE DEST</xServ><CNPJ>11222333000181</CNPJ>"
                + "<indNFe>0</indNFe><indEmi>0</indEmi><ultNSU>0</ultNSU></consNFeDest>";
            Assert.True(ws.NFeConsultaDest("1.00", "AN", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("138", Campo(msg, "cStat"));
            Assert.Equal(chave, Campo(msg, "chNFe"));
        }

        // SC (served by SVRS) and SP 3.10 in homologation are the two branches mended in CadConsulta.
        [Theory]
        [InlineData("SC", "2.00", "42")]
        [InlineData("SP", "3.10", "35")]
        public void CadConsulta(string uf, string versao, string cUF)
        {
            // Authorization first so that there is a record for the taxpayer; the returned key is
            // not used.
            Autorizar(Chave("35", "55", 109));
            // The body always asks for UF SP; the cUF expected in the reply follows the state
            // given to the call (42 for SC), not the body.
            string pedido = "<ConsCad " + NFe + " versao=\"2.00\"><infCons><xServ>CONS-CAD</xServ><UF>SP</UF><CNPJ>12345678000195</CNPJ></infCons></ConsCad>";
            Assert.True(ws.CadConsulta(false, versao, versao, uf, 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("111", Campo(msg, "cStat"));
            Assert.Equal("12345678000195", Campo(Trecho(msg, "infCad"), "CNPJ"));
            Assert.Equal(cUF, Campo(msg, "cUF"));
        }

        [Fact]
        public void RecepcaoDPECEConsultaDPEC()
        {
            // This key is never authorized; the DPEC request carries it only inside resNFe.
            string chave = Chave("35", "55", 130);
            string pedido = "<envDPEC " + NFe + " versao=\"1.01\"><infDPEC Id=\"DPEC12345678000195\"><ideDec><cUF>35</cUF><tpAmb>2</tpAmb><verProc>1.0</verProc>"
                + "<CNPJ>12345678000195</CNPJ><IE>111111111111</IE></ideDec><resNFe><chNFe>" + chave + "</chNFe><CNPJ>98765432000198</CNPJ><UF>SP</UF>"
                + "<vNF>100.00</vNF><vICMS>0.00</vICMS><vST>0.00</vST></resNFe></infDPEC></envDPEC>";
            Assert.True(ws.RecepcaoDPEC("1.01", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("124", Campo(msg, "cStat"));
            // The registration number from the reception reply is the only handle the query uses.
            string registro = Campo(msg, "nRegDPEC");
            pedido = "<consDPEC " + NFe + " versao=\"1.01\"><tpAmb>2</tpAmb><verAplic>1.0</verAplic><nRegDPEC>" + registro + "</nRegDPEC></consDPEC>";
            Assert.True(ws.ConsultaDPEC("1.01", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("125", Campo(msg, "cStat"));
            Assert.Equal(registro, Campo(msg, "nRegDPEC"));
        }

        [Fact]
        public void MDFeRecepcaoEMDFeRetRecepcao()
        {
            // Model 58 in the key, against 55 for the NFe tests.
            string chave = Chave("35", "58", 201);
            Assert.True(ws.MDFeRecepcao("1.00", 2, Titular, Mdfe(chave), out msg, "", "", "", ""), msg);
            Assert.Equal("103", Campo(msg, "cStat"));
            string pedido = "<consReciMDFe " + MDFe + " versao=\"1.00\"><tpAmb>2</tpAmb><nRec>" + Campo(msg, "nRec") + "</nRec></consReciMDFe>";
            Assert.True(ws.MDFeRetRecepcao("1.00", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("104", Campo(msg, "cStat"));
            Assert.Equal(chave, Campo(msg, "chMDFe"));
        }

        [Fact]
        public void MDFeRecepcaoEvento()
        {
            string chave = Chave("35", "58", 202);
            // The event refers to a manifest that has to be received first; the reception reply is
            // not checked here.
            Assert.True(ws.MDFeRecepcao("1.00", 2, Titular, Mdfe(chave), out msg, "", "", "", ""), msg);
            // The Id joins "ID", the tpEvento value, the key and a two-digit sequence, as for the
            // NFe event.
            string pedido = "<eventoMDFe " + MDFe + " versao=\"1.00\"><infEvento Id=\"ID110111" + chave + "01\"><cOrgao>35</cOrgao><tpAmb>2</tpAmb><CNPJ>12345678000195</CNPJ>"
                + "<chMDFe>" + chave + "</chMDFe><dhEvento>2026-12-01T10:00:00-03:00</dhEvento><tpEvento>110111</tpEvento><nSeqEvento>1</nSeqEvento></infEvento></eventoMDFe>";
            Assert.True(ws.MDFeRecepcaoEvento("1.00", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("135", Campo(msg, "cStat"));
            Assert.Equal(chave, Campo(msg, "chMDFe"));
        }

        [Fact]
        public void MDFeConsulta()
        {
            string chave = Chave("35", "58", 203);
            Assert.True(ws.MDFeRecepcao("1.00", 2, Titular, Mdfe(chave), out msg, "", "", "", ""), msg);
            string pedido = "<consSitMDFe " + MDFe + " versao=\"1.00\"><tpAmb>2</tpAmb><xServ>CONSULTAR</xServ><chMDFe>" + chave + "</chMDFe></consSitMDFe>";
            // The query finds the manifest received two lines earlier.
            Assert.True(ws.MDFeConsulta("1.00", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("100", Campo(msg, "cStat"));
            Assert.Equal(chave, Campo(msg, "chMDFe"));
        }

        [Fact]
        public void MDFeStatusServico()
        {
            string pedido = "<consStatServMDFe " + MDFe + " versao=\"1.00\"><tpAmb>2</tpAmb><xServ>STATUS</xServ></consStatServMDFe>";
            Assert.True(ws.MDFeStatusServico("1.00", 2, Titular, pedido, out msg, "", "", "", ""), msg);
            Assert.Equal("107", Campo(msg, "cStat"));
            // The reply echoes the tpAmb of the request.
            Assert.Equal("2", Campo(msg, "tpAmb"));
        }

        [Fact]
        public void Wallmart()
        {
            string chave = Chave("35", "55", 140);
            // With "1" and a lot, the result is "0" followed by the note's key; with "2" and a
            // document holding no note, it is "1".
            Assert.Equal("0" + chave, ws.Wallmart("1", "CNPJ", "12345678000195", Lote(chave, "")));
            Assert.Equal("1", ws.Wallmart("2", "CNPJ", "12345678000195", "<semNota/>"));
        }

        // TipoAmb 3 is neither production nor homologation: no job has a client for it, so each
        // returns false with a message instead of throwing.
        [Fact]
        public void SemWebServiceParaOAmbiente()
        {
            // Every job called with environment 3 and an empty request. An empty request would
            // fail XML parsing, so getting the not-found message shows the client lookup comes
            // before the request is read.
            Func<bool>[] servicos =
            {
                () => ws.NFeConsulta(false, "3.10", "3.10", "SP", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.NFeCancelamento(false, "2.00", "2.00", "SP", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.NFeInutilizacao(false, "3.10", "3.10", "SP", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.NFeRecepcao(false, "2.00", "2.00", "SP", 3, Titular, "", out msg),
                () => ws.NFeRetRecepcao(false, "2.00", "2.00", "SP", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.NFeStatusServico(false, "3.10", "3.10", "SP", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.NFeAutorizacao(true, false, false, "3.10", "3.10", "SP", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.NFeRetAutorizacao(false, false, false, "3.10", "3.10", "SP", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.NFeDownloadNF("1.00", "AN", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.NFeConsultaDest("1.00", "AN", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.CadConsulta(false, "3.10", "3.10", "SP", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.EventoRecepcao(false, "1.00", "1.00", "SP", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.RecepcaoDPEC("1.01", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.ConsultaDPEC("1.01", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.MDFeRecepcao("1.00", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.MDFeRetRecepcao("1.00", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.MDFeRecepcaoEvento("1.00", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.MDFeConsulta("1.00", 3, Titular, "", out msg, "", "", "", ""),
                () => ws.MDFeStatusServico("1.00", 3, Titular, "", out msg, "", "", "", ""),
            };
            foreach (Func<bool> servico in servicos)
            {
                // Each lambda writes into the msg field, so the check after it reads that call's
                // message.
                Assert.False(servico());
                Assert.StartsWith("Web service não encontrado para ", msg);
            }
            // This method returns the message as its result, not through an out parameter.
            Assert.Equal("Web service não encontrado para a região informada", ws.Wallmart("3", "CNPJ", "12345678000195", "<semNota/>"));
        }

        // Calls the status job in an application domain whose settings send the requests to a
        // host other than this machine's loopback, which never goes through a proxy.
        public class ChamadaPorProxy : MarshalByRefObject
        {
            /// <summary>
            /// Runs inside the domain set up by NFeStatusServicoPeloProxy, which reads its settings
            /// from the temp config. The last four arguments are user, password, proxy host and
            /// proxy port. As a MarshalByRefObject, the call crosses domains through a proxy, and
            /// the out string comes back to the caller.
            /// </summary>
            public bool Status(string porta, out string msg)
            {
                return new TransmissaoXML().NFeStatusServico(false, "3.10", "3.10", "SP", 2, Titular, PedidoStatus, out msg, "usuario", "senha", "127.0.0.1", porta);
            }
        }

        // The domain and port given for the proxy are its address: the request goes there.
        [Fact]
        public async Task NFeStatusServicoPeloProxy()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
            // the call is made.
            TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            // Accepts a single connection, reads only the request line, answers 502 and closes.
            // The call therefore fails, but the line it sent is kept for the assertions.
            var pedido = proxy.AcceptTcpClientAsync().ContinueWith(conexao =>
            {
                using (TcpClient cliente = conexao.Result)
                {
                    string linha = new StreamReader(cliente.GetStream()).ReadLine();
                    byte[] resposta = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    cliente.GetStream().Write(resposta, 0, resposta.Length);
                    return linha;
                }
            });
            string config = Path.Combine(Path.GetTempPath(), "NFE_dll.Tests.proxy.config");
            // The .invalid host name does not resolve, so the only way a request can arrive
            // anywhere is through the proxy.
            File.WriteAllText(config, "<configuration><appSettings><add key=\"NFE_dll.Servidor\" value=\"http://sefaz.invalid\" /></appSettings></configuration>");
            // ConfigurationFile makes ConfigurationManager in the new domain read the temp file;
            // ApplicationBase is this directory, so the test assembly and TransmissaoXML load
            // there.
            AppDomain dominio = AppDomain.CreateDomain("proxy", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // Returns a proxy to an object living in the other domain, so Status runs under
                // that domain's settings.
                ChamadaPorProxy chamada = (ChamadaPorProxy)dominio.CreateInstanceAndUnwrap(typeof(ChamadaPorProxy).Assembly.FullName, typeof(ChamadaPorProxy).FullName);
                // False is expected, because the listener answers 502.
                Assert.False(chamada.Status(((IPEndPoint)proxy.LocalEndpoint).Port.ToString(), out msg));
                // If no connection arrives within 5 seconds, WhenAny returns the delay task and
                // the test fails instead of waiting forever.
                Assert.Same(pedido, await Task.WhenAny(pedido, Task.Delay(5000)));
                // A request sent to a proxy carries the absolute URI in its request line, so it
                // must start with the configured server URL.
                Assert.StartsWith("POST http://sefaz.invalid/", await pedido);
            }
            finally
            {
                // Runs even when an assertion fails, so the domain and the listening port are
                // released.
                AppDomain.Unload(dominio);
                proxy.Stop();
            }
        }

        [Fact]
        public void ErrosComunsDosServicos()
        {
            // A subject that does not match the certificate gives this fixed message.
            Assert.False(ws.NFeStatusServico(false, "3.10", "3.10", "SP", 2, "CN=OUTRA EMPRESA", PedidoStatus, out msg, "", "", "", ""));
            Assert.Equal("Problemas no certificado digital", msg);

            // An unclosed element: the message names the parser's exception type.
            Assert.False(ws.NFeStatusServico(false, "3.10", "3.10", "SP", 2, Titular, "<consStatServ>", out msg, "", "", "", ""));
            Assert.Contains("XmlException", msg);

            // A root element the method does not recognize is named in the message.
            Assert.False(ws.NFeStatusServico(false, "3.10", "3.10", "SP", 2, Titular, "<pedidoDesconhecido/>", out msg, "", "", "", ""));
            Assert.Contains("pedidoDesconhecido", msg);
        }
    }
}
