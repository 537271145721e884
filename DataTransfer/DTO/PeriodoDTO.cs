using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A date range whose ends can each be switched off; DateTime.MinValue marks an empty date.
    /// </summary>
    public class PeriodoDTO
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public bool ConsiderarDataInicial { get; set; }
        public bool ConsiderarDataFinal { get; set; }

        public PeriodoDTO Clone()
        {
            var copia = new PeriodoDTO();
            Copy(this, copia);
            return copia;
        }

        /// <summary>
        /// Copies every field of origem onto destino.
        /// </summary>
        public static void Copy(PeriodoDTO origem, PeriodoDTO destino)
        {
            destino.DataInicial = origem.DataInicial;
            destino.DataFinal = origem.DataFinal;
            destino.ConsiderarDataInicial = origem.ConsiderarDataInicial;
            destino.ConsiderarDataFinal = origem.ConsiderarDataFinal;
        }
    }
}
