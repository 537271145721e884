using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A sheet of farming supplies applied on one date, from one storage place, on the fields
    /// (lavouras) of one farm and agricultural year.
    /// </summary>
    public class FichaDeAplicacaoDeInsumosDTO
    {
        public int Id { get; set; }

        public byte[] TimeStamp { get; set; }

        public DateTime DataDaAplicacao { get; set; }

        public int IdAnoAgricola { get; set; }

        public string NomeDoAnoAgricola { get; set; }

        public int IdFazenda { get; set; }

        public string NomeDaFazenda { get; set; }

        public int IdLocalDeArmazenagem { get; set; }

        public string NomeDoLocalDeArmazenagem { get; set; }

        public string NomeDoAutor { get; set; }

        public List<Aplicacao> Aplicacoes { get; set; } = new List<Aplicacao>();

        /// <summary>
        /// One supply applied on one field: Dose per area unit times Area gives QuantidadeTotal.
        /// </summary>
        public class Aplicacao
        {
            public int IdLavoura { get; set; }

            public string CodigoDoTalhao { get; set; }

            public string DescricaoDaLavoura { get; set; }

            public decimal Area { get; set; }

            public int IdAnoAgricola { get; set; }

            public int IdEmpresa { get; set; }

            public int IdUnidadeDeNegocio { get; set; }

            public int IdCentroDeCusto { get; set; }

            public int IdItemDeEstoque { get; set; }

            public string NomeDoItemDeEstoque { get; set; }

            public int IdUnidadeDeMedida { get; set; }

            public string AbreviaturaDaUnidadeDeMedida { get; set; }

            /// <summary>
            /// Stock account credited by the application.
            /// </summary>
            public int IdContaContabilEstoque { get; set; }

            /// <summary>
            /// Cost account debited by the application.
            /// </summary>
            public int IdContaContabilCusto { get; set; }

            public decimal Dose { get; set; }

            public decimal QuantidadeTotal { get; set; }
        }
    }
}
