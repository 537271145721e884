namespace DataTransfer.DTO
{
    /// <summary>
    /// Serial port settings of a moisture meter, as text (e.g. TaxaDeTransmissao "9.600").
    /// </summary>
    public class DeterminadorDeUmidadeDTO
    {
        public string Porta { get; set; }
        public string TaxaDeTransmissao { get; set; }
        public string Paridade { get; set; }
        public string BitsDeDados { get; set; }
        public string BitsDeParada { get; set; }
        public string ControleDeFluxo { get; set; }
    }
}
