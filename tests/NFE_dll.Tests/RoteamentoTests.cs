// Routing rules that every web service job rests on: the authority that serves a state, and the
// state's numeric code sent in the message header.
using NFE_dll;
using Xunit;

namespace NFE_dll.Tests
{
    public class RoteamentoTests
    {
        [Theory]
        [InlineData("SC", "SVRS")]
        [InlineData("MA", "SVAN")]
        [InlineData("SP", "SP")]
        [InlineData("XX", "XX")]
        [InlineData("", "")]
        public void TratarUFEscolheAAutoridadeQueServeOEstado(string sigla, string autoridade)
        {
            Assert.Equal(autoridade, new TransmissaoXML().tratarUF(sigla));
        }

        [Theory]
        [InlineData("SP", "35")]
        [InlineData("MG", "31")]
        [InlineData("AC", "12")]
        [InlineData("XX", "XX")]
        public void CUFDaOCodigoNumericoDoEstado(string sigla, string codigo)
        {
            Assert.Equal(codigo, new TransmissaoXML().cUF(sigla));
        }
    }
}
