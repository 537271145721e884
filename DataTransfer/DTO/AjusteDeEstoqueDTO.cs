/*
 * Carries one stock adjustment as a single object. It holds the storage location, the item and its
 * lot, the quantity and its cost, and the accounting entry that records the adjustment.
 */
using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Stock adjustment with its accounting entry. The quantity is always positive; Natureza
    /// (ENTRADA|SAIDA) tells whether stock goes in or out.
    /// </summary>
    public class AjusteDeEstoqueDTO
    {
        public DateTime DataReferencia { get; set; }
        public string Natureza { get; set; }
        public LocalDeArmazenagemDTO Local { get; set; }
        public ItemDeEstoqueDTO Item { get; set; }
        public LoteDTO Lote { get; set; }
        public int IdAnoAgricola { get; set; }
        public string Historico { get; set; }
        public string NumeroDoDocumento { get; set; }
        public decimal Quantidade { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal Valor { get; set; }
        public LancamentoContabilDTO LancamentoContabil { get; set; }

        /// <summary>
        /// Each nested type carries only an id and the few fields the adjustment needs, not the
        /// full record.
        /// </summary>
        public class LocalDeArmazenagemDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        public class ItemDeEstoqueDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public int IdUnidade { get; set; }
            public bool ControlarEstoquePorLote { get; set; }
        }

        /// <summary>
        /// DataDeValidade is nullable, so a lot can have no expiry date.
        /// </summary>
        public class LoteDTO
        {
            public int Id { get; set; }
            public string Numero { get; set; }
            public DateTime? DataDeValidade { get; set; }
            public byte[] TimeStamp { get; set; }
        }
    }
}
