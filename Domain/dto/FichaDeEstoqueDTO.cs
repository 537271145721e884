using System;
using System.Collections.Generic;

namespace Domain.dto
{
    /// <summary>
    /// Stock card of one item in one storage location (and lot), with its movements in the period.
    /// </summary>
    public class FichaDeEstoqueDTO
    {
        public LocalDeArmazenagemDTO LocalDeArmazenagem { get; set; }
        public ItemDeEstoqueDTO ItemDeEstoque { get; set; }
        /// <summary>
        /// Null when the card is not restricted to a lot.
        /// </summary>
        public LoteDTO Lote { get; set; }
        public List<DetalheDTO> Detalhes { get; set; } = new List<DetalheDTO>();

        public class LocalDeArmazenagemDTO
        {
            public string Nome { get; set; }
        }

        public class ItemDeEstoqueDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public string AbreviaturaDaUnidade { get; set; }
        }

        public class LoteDTO
        {
            public string Numero { get; set; }
        }

        /// <summary>
        /// One row of the card. Balance rows (opening and closing) have IdMovimento 0; movement
        /// rows fill either the Entrada or the Saida columns.
        /// </summary>
        public class DetalheDTO
        {
            public int IdMovimento { get; set; }
            /// <summary>
            /// Id of the document that produced the movement (transfer, processing ...).
            /// </summary>
            public int IdOrigem { get; set; }
            /// <summary>
            /// "Ajuste", "Transferência", "Beneficiamento", "ImplantacaoDeSaldo" ...
            /// </summary>
            public string Origem { get; set; }
            public DateTime DataReferencia { get; set; }
            public string NumeroDocumento { get; set; }
            public string NomeDoUsuario { get; set; }
            public string Historico { get; set; }
            public decimal? QuantidadeEntrada { get; set; }
            public decimal? QuantidadeSaida { get; set; }
            public decimal QuantidadeSaldo { get; set; }
            public decimal? ValorEntrada { get; set; }
            public decimal? ValorSaida { get; set; }
            public decimal ValorSaldo { get; set; }
            public decimal CustoMedio { get; set; }
        }
    }
}
