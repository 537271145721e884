namespace DataTransfer.DTO
{
    /// <summary>
    /// Agricultural year, which starts in AnoInicial and ends in the following calendar year.
    /// </summary>
    public class AnoAgricolaDTO
    {
        public int Id { get; set; }
        public int AnoInicial { get; set; }
        public bool Ativo { get; set; }

        /// <summary>
        /// The year as shown on screen, e.g. "2023/2024".
        /// </summary>
        public string AnoFormatado => $"{AnoInicial}/{AnoInicial + 1}";
    }
}
