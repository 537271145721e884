using System.Linq;

namespace Infra.Service
{
    public static class ValidadorDeCnpj
    {
        private static readonly int[] pesosDoPrimeiroDigito = { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
        private static readonly int[] pesosDoSegundoDigito = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

        /// <summary>
        /// Checks the two check digits of a CNPJ by the official modulo-11 rule. The text may carry
        /// the mask ("12.345.678/0001-95"); it must hold exactly 14 digits and nothing but digits,
        /// dots, slashes, dashes and spaces.
        /// </summary>
        public static bool Valida(string cnpj)
        {
            if (string.IsNullOrWhiteSpace(cnpj))
                return false;

            if (cnpj.Any(c => (c < '0' || c > '9') && c != '.' && c != '/' && c != '-' && c != ' '))
                return false;

            var digitos = cnpj.Where(c => c >= '0' && c <= '9').Select(c => c - '0').ToArray();
            if (digitos.Length != 14)
                return false;

            return digitos[12] == digitoVerificador(digitos, pesosDoPrimeiroDigito)
                && digitos[13] == digitoVerificador(digitos, pesosDoSegundoDigito);
        }

        private static int digitoVerificador(int[] digitos, int[] pesos)
        {
            var soma = 0;
            for (var i = 0; i < pesos.Length; i++)
                soma += digitos[i] * pesos[i];

            var resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }
    }
}
