using System.Text.RegularExpressions;

namespace Infra.Service
{
    public static class ValidadorDeCep
    {
        /// <summary>
        /// True for a CEP of 8 digits, with or without the dash ("01234567" or "01234-567").
        /// Empty text is not a valid CEP.
        /// </summary>
        public static bool Valida(string cep)
        {
            if (string.IsNullOrWhiteSpace(cep))
                return false;

            return Regex.IsMatch(cep.Trim(), @"^[0-9]{5}-?[0-9]{3}$");
        }
    }
}
