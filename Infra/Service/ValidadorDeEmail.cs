using System.Linq;
using System.Text.RegularExpressions;

namespace Infra.Service
{
    public static class ValidadorDeEmail
    {
        private static readonly Regex formatoDeEmail = new Regex(
            @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$",
            RegexOptions.Compiled);

        /// <summary>
        /// True when the text holds one address, or several separated by ';', and every one of
        /// them is a valid address (spaces around each are ignored). Empty text, or an empty
        /// entry such as a trailing ';', is invalid.
        /// </summary>
        public static bool Valida(string emails)
        {
            if (string.IsNullOrWhiteSpace(emails))
                return false;

            return emails.Split(';').All(e => formatoDeEmail.IsMatch(e.Trim()));
        }
    }
}
