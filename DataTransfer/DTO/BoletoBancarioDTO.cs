using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Bank slip generated for a receivable.
    /// </summary>
    public class BoletoBancarioDTO
    {
        public int Id { get; set; }
        public int IdContaAReceber { get; set; }

        /// <summary>
        /// Invoice of the receivable, if it came from one.
        /// </summary>
        public int? IdFatura { get; set; }

        public DateTime DataDeVencimento { get; set; }
        public decimal ValorFinal { get; set; }
        public string NossoNumeroCompleto { get; set; }
    }
}
