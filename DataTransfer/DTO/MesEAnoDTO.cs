namespace DataTransfer.DTO
{
    /// <summary>
    /// A month of a year, as tagged on the month nodes of the invoice tree.
    /// </summary>
    public class MesEAnoDTO
    {
        public int Mes { get; set; }
        public int Ano { get; set; }

        /// <summary>
        /// Two-digit month, e.g. 3 gives "03".
        /// </summary>
        public string MesAsString => Mes.ToString("00");

        /// <summary>
        /// Four-digit year, as the year nodes of the tree show it.
        /// </summary>
        public string AnoAsString => Ano.ToString("0000");
    }
}
