/*
 * Carries the billing queue to the client as a flat list of Item rows; each row brings, already
 * joined, the billable's origin, client and payer name, contract, department, unit, cost centre,
 * commitment and allocation numbers, description, due date and amounts, so a grid can show it
 * without further lookups.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The services waiting to be billed, one Item per billable.
    /// </summary>
    public class FilaDeFaturamentoDTO
    {
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public int Id { get; set; }

            /// <summary>
            /// E.g. "Ordem de serviço".
            /// </summary>
            public string Origem { get; set; }

            public int IdCliente { get; set; }

            public string NomeDoSacado { get; set; }

            public string NumeroOuIdDoContrato { get; set; }

            public string NomeDoDepartamento { get; set; }

            public string NomeDaUnidade { get; set; }

            public string NomeDoCentroDeCustos { get; set; }

            public string NumeroDaNotaDeEmpenho { get; set; }

            public string NumeroDaDotacao { get; set; }

            public string Descricao { get; set; }

            /// <summary>
            /// Null when the billable has no due date.
            /// </summary>
            public DateTime? DataDeVencimento { get; set; }

            public decimal ValorTotalAjustado { get; set; }

            public decimal ValorTotalLiquidoNFs { get; set; }
        }
    }
}
