using System;
using System.Globalization;

namespace Facilities.classes
{
    /// <summary>
    /// Reads the code of a "code - name" text: "1234 - Caixa" and "1234" both give 1234.
    /// </summary>
    public class ExtratorDeCodigos
    {
        /// <summary>
        /// Throws a FormatException when the text holds no code.
        /// </summary>
        public int ExtraiCodigo(string texto)
        {
            var codigo = ExtraiCodigo(texto, null);
            if (!codigo.HasValue)
            {
                throw new FormatException(string.Format("Código não encontrado em \"{0}\"!", texto));
            }

            return codigo.Value;
        }

        /// <summary>
        /// Returns valorPadrao when the text holds no code.
        /// </summary>
        public int? ExtraiCodigo(string texto, int? valorPadrao)
        {
            if (string.IsNullOrWhiteSpace(texto))
            {
                return valorPadrao;
            }

            var separador = texto.IndexOf('-');
            var parteDoCodigo = (separador >= 0 ? texto.Substring(0, separador) : texto).Trim();

            return int.TryParse(parteDoCodigo, NumberStyles.Integer, CultureInfo.InvariantCulture, out var codigo)
                ? codigo
                : valorPadrao;
        }
    }
}
