namespace DataTransfer.DTO
{
    /// <summary>
    /// Unit of measure. A unit built on a basic unit holds Multiplo of it (a 50 kg sack has
    /// Multiplo 50 over "KG").
    /// </summary>
    public class UnidadeDeMedidaDTO
    {
        public int Id { get; set; }
        public byte[] TimeStamp { get; set; }
        public string Abreviatura { get; set; }
        /// <summary>
        /// Abbreviation printed on invoices.
        /// </summary>
        public string AbreviaturaNF { get; set; }
        public bool IsAtiva { get; set; }
        public int? IdUnidadeBasica { get; set; }
        public UnidadeDeMedidaDTO UnidadeBasica { get; set; }
        public decimal Multiplo { get; set; }
        public decimal? FatorDeConversaoParaKg { get; set; }
    }
}
