using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Ledger of one account: header texts describing the filter, and one detail per partida plus
    /// the opening and closing balance rows.
    /// </summary>
    public class RazaoContabilDTO
    {
        public string DescricaoDaContaContabil { get; set; }
        public string NomesDasEmpresas { get; set; }
        public string Periodo { get; set; }
        public string NomesDosCentrosDeCustos { get; set; }
        public string NomesDasUnidadesDeNegocios { get; set; }
        public string NomesDosAnosAgricolas { get; set; }
        /// <summary>
        /// Text shown in the filter description (for example "Sim" or "Não").
        /// </summary>
        public string IncluirPrevisoes { get; set; }
        public bool ContaExigeCentroDeCustos { get; set; }
        public bool ContaExigeUnidadeDeNegocios { get; set; }
        public List<Detail> Detalhes { get; set; } = new List<Detail>();

        public class Detail
        {
            public string IdMovimentacao { get; set; }
            public int IdPartida { get; set; }
            public DateTime? Data { get; set; }
            public DateTime? DataEHoraAtualizacao { get; set; }
            public string Descricao { get; set; }
            public string Documento { get; set; }
            public decimal? ValorDebito { get; set; }
            public decimal? ValorCredito { get; set; }
            public decimal? ValorSaldo { get; set; }
            public string AnoAgricola { get; set; }
            public string NomeDoCentroDeCusto { get; set; }
            public string NomeDaUnidadeDeNegocio { get; set; }
            public bool IsSaldoInicial { get; set; }
            public bool IsSaldoFinal { get; set; }
            public bool IsConciliado { get; set; }

            /// <summary>
            /// "CREDITO" when the row has a non-zero credit, otherwise "DEBITO" (also when both
            /// values are null or zero).
            /// </summary>
            public string Natureza => ValorCredito != null && ValorCredito.Value != 0 ? "CREDITO" : "DEBITO";

            /// <summary>
            /// The credit when it is non-zero, otherwise the debit, following the same rule as
            /// Natureza.
            /// </summary>
            public decimal? Valor => ValorCredito != null && ValorCredito.Value != 0 ? ValorCredito : ValorDebito;

            /// <summary>
            /// The document without separators, so "12.345/6-7" becomes "1234567".
            /// </summary>
            public string DocumentoSemFormatacao => string.IsNullOrEmpty(Documento) ? Documento : Documento.Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Replace("_", "").Replace(" ", "");
        }
    }
}
