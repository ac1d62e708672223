// ValidarXML against the small schema in dados/.
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace NFE_dll.Tests
{
    /// <summary>
    /// Checks ValidarXML.ValidaXML against consStatServ.xsd in the dados folder under the test
    /// output. A valid request returns true with an empty message. An invalid one returns false
    /// with a count line followed by one line per error, giving line and column. Empty XML, a
    /// missing or unloadable schema, and malformed XML all return false with a message.
    /// </summary>
    public class ValidacaoTests
    {
        static readonly string Schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados", "consStatServ.xsd");

        static string Pedido(string tpAmb, string cUF)
        {
            return "<consStatServ xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"3.10\">\n<tpAmb>" + tpAmb + "</tpAmb>\n<cUF>" + cUF + "</cUF>\n<xServ>STATUS</xServ></consStatServ>";
        }

        [Fact]
        public void ValidaXMLAceitaODocumentoValidoEContaCadaErro()
        {
            ValidarXML validador = new ValidarXML();
            string erros;
            Assert.True(validador.ValidaXML(Pedido("2", "35"), Schema, out erros));
            Assert.Equal("", erros);

            Assert.False(validador.ValidaXML(Pedido("9", "SP"), Schema, out erros));
            // Error lines are separated by CRLF; empty entries are dropped.
            string[] linhas = erros.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("Quantidade de Erros: 2", linhas[0]);
            Assert.Equal(2, linhas.Skip(1).Count(l => l.StartsWith("Linha: ") && l.Contains(" Coluna: ") && l.Contains(" Erro: ")));
            Assert.StartsWith("Linha: 2 ", linhas[1]);
            Assert.StartsWith("Linha: 3 ", linhas[2]);
        }

        [Theory]
        [InlineData("", "consStatServ.xsd", "Arquivo XML não foi encontrato")]
        [InlineData("<consStatServ/>", "ausente.xsd", "Arquivo XSD (schema) não foi encontrato")]
        public void ValidaXMLSemOXMLOuSemOSchema(string xml, string schema, string mensagem)
        {
            string erros;
            // An empty XML string counts as no XML, and a schema path that does not exist counts
            // as no schema.
            Assert.False(new ValidarXML().ValidaXML(xml, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados", schema), out erros));
            Assert.Equal(mensagem, erros);
        }

        // The text is validated as it is given, whatever encoding its declaration names.
        [Fact]
        public void ValidaXMLLeOTextoComAcentos()
        {
            string erros;
            // The string is already text, so the declared ISO-8859-1 encoding has no effect, and
            // the accented value appears quoted in the error.
            Assert.False(new ValidarXML().ValidaXML("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>" + Pedido("Produção", "35"), Schema, out erros));
            Assert.Contains("'Produção'", erros);
        }

        // XML that is not well-formed, or a schema that cannot be loaded, gives false and the reason.
        [Fact]
        public void ValidaXMLMalFormadoOuSchemaInvalido()
        {
            string erros;
            Assert.False(new ValidarXML().ValidaXML("<consStatServ>", Schema, out erros));
            Assert.NotEqual("", erros);

            // A well-formed file that is not a schema, so loading it fails.
            string invalido = Path.GetTempFileName();
            File.WriteAllText(invalido, "<naoSchema/>");
            Assert.False(new ValidarXML().ValidaXML(Pedido("2", "35"), invalido, out erros));
            Assert.NotEqual("", erros);
        }
    }
}
