using System.Collections.Generic;

namespace Constants.VO
{
    /// <summary>
    /// Pix key types, coded as in the Central Bank's key directory (DICT).
    /// </summary>
    public class TipoDeChavePixVO
    {
        public string Codigo { get; }
        public string Nome { get; }

        public TipoDeChavePixVO(string codigo, string nome)
        {
            Codigo = codigo;
            Nome = nome;
        }

        /// <summary>
        /// A new list on every call, for binding to a combo box (Codigo as value, Nome as text).
        /// </summary>
        public static List<TipoDeChavePixVO> Tipos()
        {
            return new List<TipoDeChavePixVO>
            {
                new TipoDeChavePixVO("CPF", "CPF"),
                new TipoDeChavePixVO("CNPJ", "CNPJ"),
                new TipoDeChavePixVO("EMAIL", "E-mail"),
                new TipoDeChavePixVO("PHONE", "Telefone celular"),
                new TipoDeChavePixVO("EVP", "Chave aleatória")
            };
        }
    }
}
