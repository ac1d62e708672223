// BuscarCertificado with the test certificate of stubs/certificado-teste.sh installed.
using System;
using Xunit;

namespace NFE_dll.Tests
{
    public class CertificadoTests
    {
        const string Titular = "CN=EMPRESA TESTE LTDA:12345678000195, O=ICP-Brasil, C=BR";

        [Fact]
        public void BuscaNomeEscolheOCertificadoEBuscaValidadeDaSuasDatas()
        {
            BuscarCertificado certificado = new BuscarCertificado();
            string sujeito;
            Assert.True(certificado.BuscaNome(out sujeito));
            Assert.Equal(Titular, sujeito);

            // The validity string is expected as two dates joined by " a ", so splitting on that
            // separator yields exactly the start and end dates.
            string[] datas = certificado.BuscaValidade(sujeito).Split(new[] { " a " }, StringSplitOptions.None);
            Assert.Equal(2, datas.Length);
            // Allowing 364 to 366 days accepts a one-year certificate whether or not a leap day
            // falls within its validity.
            Assert.InRange((DateTime.Parse(datas[1]) - DateTime.Parse(datas[0])).TotalDays, 364, 366);
        }

        [Fact]
        public void BuscaValidadeDeSujeitoAusente()
        {
            // A subject with no matching certificate yields this fixed message instead of an
            // exception.
            Assert.Equal("Problemas no certificado digital", new BuscarCertificado().BuscaValidade("CN=EMPRESA AUSENTE"));
        }
    }
}
