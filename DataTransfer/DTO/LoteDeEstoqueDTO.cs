using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A lot of a stock item; DataDeValidade null means no expiry date.
    /// </summary>
    public class LoteDeEstoqueDTO
    {
        public int Id { get; set; }

        public byte[] TimeStamp { get; set; }

        public int IdItemDeEstoque { get; set; }

        public string NomeDoItemDeEstoque { get; set; }

        public string Numero { get; set; }

        public DateTime? DataDeValidade { get; set; }

        /// <summary>
        /// Copies every field of origem onto destino.
        /// </summary>
        public static void Copia(LoteDeEstoqueDTO origem, LoteDeEstoqueDTO destino)
        {
            destino.Id = origem.Id;
            destino.TimeStamp = origem.TimeStamp;
            destino.IdItemDeEstoque = origem.IdItemDeEstoque;
            destino.NomeDoItemDeEstoque = origem.NomeDoItemDeEstoque;
            destino.Numero = origem.Numero;
            destino.DataDeValidade = origem.DataDeValidade;
        }
    }
}
