using System.Linq;

namespace Infra.Service
{
    public static class ValidadorDeCpf
    {
        /// <summary>
        /// Checks the two check digits of a CPF by the official modulo-11 rule. The text may carry
        /// the mask ("123.456.789-09"); it must hold exactly 11 digits and nothing but digits,
        /// dots, dashes and spaces.
        /// </summary>
        public static bool Valida(string cpf)
        {
            if (string.IsNullOrWhiteSpace(cpf))
                return false;

            if (cpf.Any(c => (c < '0' || c > '9') && c != '.' && c != '-' && c != ' '))
                return false;

            var digitos = cpf.Where(c => c >= '0' && c <= '9').Select(c => c - '0').ToArray();
            if (digitos.Length != 11)
                return false;

            return digitos[9] == digitoVerificador(digitos, 9) && digitos[10] == digitoVerificador(digitos, 10);
        }

        /// <summary>
        /// Check digit over the first n digits, weighted n+1 down to 2.
        /// </summary>
        private static int digitoVerificador(int[] digitos, int n)
        {
            var soma = 0;
            for (var i = 0; i < n; i++)
                soma += digitos[i] * (n + 1 - i);

            var resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }
    }
}
