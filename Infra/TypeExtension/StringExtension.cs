using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Infra.TypeExtension
{
    public static class StringExtension
    {
        /// <summary>
        /// "12345678000195" gives "12.345.678/0001-95" and "12345678909" gives "123.456.789-09";
        /// mask characters already present are ignored. Text that does not hold 14 or 11 digits
        /// is returned as it is (null as an empty string).
        /// </summary>
        public static string FormataCnpjCpf(this string cnpjCpf)
        {
            if (string.IsNullOrEmpty(cnpjCpf))
                return string.Empty;

            var digitos = cnpjCpf.RemoveNonNumericChars();
            switch (digitos.Length)
            {
                case 14:
                    return digitos.Format("##.###.###/####-##");
                case 11:
                    return digitos.Format("###.###.###-##");
                default:
                    return cnpjCpf;
            }
        }

        /// <summary>
        /// Only the digits of a CNPJ or CPF: "12.345.678/0001-95" gives "12345678000195".
        /// </summary>
        public static string DesformataCnpjCpf(this string cnpjCpf)
        {
            return cnpjCpf.RemoveNonNumericChars();
        }

        /// <summary>
        /// Keeps only the digits 0-9; null gives an empty string, as blank text does.
        /// </summary>
        public static string RemoveNonNumericChars(this string texto)
        {
            return new string((texto ?? string.Empty).Where(c => c >= '0' && c <= '9').ToArray());
        }

        /// <summary>
        /// True when the text, spaces around it aside, is made only of the digits 0-9 (at least
        /// one).
        /// </summary>
        public static bool IsNumeric(this string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return false;

            return texto.Trim().All(c => c >= '0' && c <= '9');
        }

        /// <summary>
        /// Whole number in the text; empty text gives 0. Text that is not a whole number throws
        /// FormatException.
        /// </summary>
        public static int ToInt(this string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return 0;

            return int.Parse(texto.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when every character is one the Receita Federal's files accept: printable ASCII
        /// (space to '~') except the field separator '|', and the accented Latin letters
        /// (ISO-8859-1). Control characters, symbols outside ASCII (such as º, ª, €, curly
        /// quotes) and '|' make it false. An empty text is accepted.
        /// </summary>
        public static bool IsAsciiReceitaFederal(this string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return true;

            foreach (var c in texto)
            {
                if (c >= ' ' && c <= '~')
                {
                    if (c == '|')
                        return false;
                    continue;
                }

                if (c >= '\u00C0' && c <= '\u00FF' && char.IsLetter(c))
                    continue;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Pads the text on the right by repeating the filler until it reaches the length:
        /// "".Complete(5, "_") gives "_____". A text already that long is returned as it is.
        /// </summary>
        public static string Complete(this string texto, int tamanho, string preenchimento)
        {
            var resultado = texto ?? string.Empty;
            if (string.IsNullOrEmpty(preenchimento) || resultado.Length >= tamanho)
                return resultado;

            var sb = new StringBuilder(resultado, tamanho + preenchimento.Length);
            while (sb.Length < tamanho)
                sb.Append(preenchimento);

            sb.Length = tamanho;
            return sb.ToString();
        }

        /// <summary>
        /// The first characters of the text, or the whole text when it is shorter.
        /// </summary>
        public static string Left(this string texto, int tamanho)
        {
            if (texto == null || texto.Length <= tamanho)
                return texto;

            return texto.Substring(0, Math.Max(tamanho, 0));
        }

        /// <summary>
        /// Cuts the text to at most the given length; shorter text and null are returned as they
        /// are.
        /// </summary>
        public static string Truncate(this string texto, int tamanhoMaximo)
        {
            return texto.Left(tamanhoMaximo);
        }

        /// <summary>
        /// Cuts the text to at most the given length, e.g. to fit a database column.
        /// </summary>
        public static string LimitLength(this string texto, int tamanhoMaximo)
        {
            return texto.Left(tamanhoMaximo);
        }

        /// <summary>
        /// Applies a mask where each '#' takes the next letter or digit of the text and every other
        /// mask character is copied: "01234567".Format("#####-###") gives "01234-567". Mask
        /// characters already in the text are skipped. When the number of letters and digits does
        /// not match the mask, the text is returned as it is.
        /// </summary>
        public static string Format(this string texto, string mascara)
        {
            if (string.IsNullOrEmpty(texto) || string.IsNullOrEmpty(mascara))
                return texto;

            var caracteres = texto.Where(char.IsLetterOrDigit).ToArray();
            if (caracteres.Length != mascara.Count(c => c == '#'))
                return texto;

            var sb = new StringBuilder(mascara.Length);
            var i = 0;
            foreach (var m in mascara)
                sb.Append(m == '#' ? caracteres[i++] : m);

            return sb.ToString();
        }
    }
}
