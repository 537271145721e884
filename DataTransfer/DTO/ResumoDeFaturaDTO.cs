using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// One invoice as the invoice list shows it: its header, the product, unit and quantity of its
    /// sales (when they share one), its totals and the receivables of its installments.
    /// </summary>
    public class ResumoDeFaturaDTO
    {
        public int Id { get; set; }
        public string TipoDeFatura { get; set; }
        public DateTime DataDeEmissao { get; set; }
        /// <summary>
        /// Earliest due date of the installments; null when the invoice has none.
        /// </summary>
        public DateTime? Vencimento { get; set; }
        public string NomeDoAnoAgricola { get; set; }
        public int IdEmpresa { get; set; }
        public string NomeDaEmpresa { get; set; }
        public string NomeDoCliente { get; set; }
        public string Produto { get; set; }
        public string Unidade { get; set; }
        public decimal? Quantidade { get; set; }
        public string FormaDeCobranca { get; set; }
        public decimal ValorTotalBruto { get; set; }
        public decimal ValorTotalLiquido { get; set; }
        public List<int> IdsContasAReceber { get; set; } = new List<int>();
    }
}
