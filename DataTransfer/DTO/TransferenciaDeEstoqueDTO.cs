using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Moves a quantity of one item (and lot, when the item is controlled by lot) from one storage
    /// location to another. DateTime.MinValue in DataReferencia marks an unset date.
    /// </summary>
    public class TransferenciaDeEstoqueDTO
    {
        /// <summary>
        /// 0 for a new transfer; the stored transfer's id when it is loaded to be altered.
        /// </summary>
        public int Id { get; set; }
        public DateTime DataReferencia { get; set; }
        public string NumeroDocumento { get; set; }
        public int IdItemDeEstoque { get; set; }
        public string NomeDoItemDeEstoque { get; set; }
        public int IdLocalDeOrigem { get; set; }
        public string NomeDoLocalDeOrigem { get; set; }
        public int IdLocalDeDestino { get; set; }
        public string NomeDoLocalDeDestino { get; set; }
        public LoteDTO Lote { get; set; }
        public decimal Quantidade { get; set; }
        public int? IdAnoAgricola { get; set; }
        public string Safra { get; set; }
        public string Observacoes { get; set; }

        public class LoteDTO
        {
            public int Id { get; set; }
            public string Numero { get; set; }
            public DateTime? DataDeValidade { get; set; }
            public byte[] TimeStamp { get; set; }
        }
    }
}
