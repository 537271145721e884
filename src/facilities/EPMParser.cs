using System.Text.RegularExpressions;

namespace IxsaVan.facilities
{
    /// <summary>
    /// Reads the weight from the frames of EPM scale indicators: a frame is 11 characters, STX
    /// (code 2) followed by the 10 characters that carry the weight, status characters included.
    /// </summary>
    public class EPMParser
    {
        private const int TamanhoDoQuadro = 11;

        /// <summary>
        /// The weight's digits when the text is a whole frame; empty while it isn't.
        /// </summary>
        public string Parse(string texto)
        {
            if (texto.Length < TamanhoDoQuadro || texto[0] != (char)2)
                return string.Empty;

            return Regex.Replace(texto.Substring(1, TamanhoDoQuadro - 1), "[^\\d]", "");
        }
    }
}
