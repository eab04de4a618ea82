/*
 * Checks that RetornaTipoDoc ignores surrounding spaces, takes the first matching entry, and
 * returns the refusal text otherwise.
 */
using System.Collections.Generic;
using Xunit;

namespace TelviMex.Tests
{
    public class TipoDocumentoTests
    {
        /// <summary>
        /// " Draft de BL | 4 " comes before "Draft de BL|7", so "4" is the first match.
        /// </summary>
        private readonly List<string> tipos = new List<string> { "Packing List|2", " Draft de BL | 4 ", "Draft de BL|7" };

        [Theory]
        [InlineData("Packing List", "2")]
        [InlineData("  Draft de BL ", "4")]
        [InlineData("Booking", "Tipo de documento inválido")]
        public void RetornaTipoDocGivesTheFirstMatchingCodeOrTheRefusal(string descricao, string esperado)
        {
            Assert.Equal(esperado, TipoDocumento.RetornaTipoDoc(descricao, tipos));
        }
    }
}
