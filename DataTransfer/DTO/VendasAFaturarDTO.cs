using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Holder of the sale items awaiting invoicing.
    /// </summary>
    public class VendasAFaturarDTO
    {
        public class Item
        {
            public int IdOrigem { get; set; }
            /// <summary>
            /// "NF DE SAÍDA" for an outgoing invoice; other origins are deliveries.
            /// </summary>
            public string TipoDeOrigem { get; set; }
            public string TipoDeDocumento { get; set; }
            public string NumeroDoDocumento { get; set; }
            public DateTime DataDaOperacao { get; set; }
            public int? IdContrato { get; set; }
            public string NomeDoCliente { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public decimal Quantidade { get; set; }
            public string UnidadeDeMedida { get; set; }
            public decimal PrecoUnitario { get; set; }
            public decimal ValorTotal { get; set; }
        }
    }
}
