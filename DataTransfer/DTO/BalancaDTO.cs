namespace DataTransfer.DTO
{
    /// <summary>
    /// Scale settings: serial port parameters as text (e.g. TaxaDeTransmissao "9.600") or a TCP/IP
    /// address and port, and the reading pattern ("Linha", "Caractere", "Toledo", ...).
    /// </summary>
    public class BalancaDTO
    {
        public string Porta { get; set; }
        public string TaxaDeTransmissao { get; set; }
        public string Paridade { get; set; }
        public string BitsDeDados { get; set; }
        public string BitsDeParada { get; set; }
        public string ControleDeFluxo { get; set; }
        public string PadraoDeLeitura { get; set; }
        public string EnderecoIP { get; set; }
        public int? NumeroDaPorta { get; set; }
    }
}
