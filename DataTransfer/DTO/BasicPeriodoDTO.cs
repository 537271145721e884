using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Date range whose ends apply only when the matching Considerar flag is set.
    /// </summary>
    public class BasicPeriodoDTO
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public bool ConsiderarDataInicial { get; set; }
        public bool ConsiderarDataFinal { get; set; }
    }
}
