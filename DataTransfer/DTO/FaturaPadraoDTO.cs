using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A standard invoice an invoice can be based on, with the discounts it applies. Status is
    /// false when it is no longer offered.
    /// </summary>
    public class FaturaPadraoDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Status { get; set; }
        public List<Desconto> Descontos { get; set; } = new List<Desconto>();

        /// <summary>
        /// A discount of the standard invoice: a percentage posted to the account.
        /// </summary>
        public class Desconto
        {
            public int IdContaContabil { get; set; }
            public string Nome { get; set; }
            public decimal Percentagem { get; set; }
        }
    }
}
