using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Stock report: one detail per item found by the filter.
    /// </summary>
    public class RelatorioDeEstoqueDTO
    {
        public List<Detalhe> Detalhes { get; set; } = new List<Detalhe>();

        public class Detalhe
        {
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            /// <summary>
            /// Abbreviation of the item's unit of measure.
            /// </summary>
            public string Unidade { get; set; }
            /// <summary>
            /// Quantity in stock on the filter's date, at the filter's locations.
            /// </summary>
            public decimal QuantidadeSaldo { get; set; }
        }
    }
}
