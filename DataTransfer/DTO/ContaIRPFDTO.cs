/*
 * Carries one account of the IRPF chart as plain properties with no logic; its classification
 * fields follow the same scheme as ContaContabilDTO, and the parent's id, name and classification
 * travel with it so no lookup is needed to show them.
 */
namespace DataTransfer.DTO
{
    /// <summary>
    /// Account of the income-tax (IRPF) chart of accounts, classified like ContaContabilDTO.
    /// </summary>
    public class ContaIRPFDTO
    {
        public int Id { get; set; }
        /// <summary>
        /// Row version; a save answers with a new one, as IdentificadorDTO carries.
        /// </summary>
        public byte[] TimeStamp { get; set; }
        public int CodigoReduzido { get; set; }
        public string Classificacao { get; set; }
        public int SequenciaClassificacao { get; set; }
        public int Grau { get; set; }
        /// <summary>
        /// Width to which SequenciaClassificacao is zero-padded inside Classificacao.
        /// </summary>
        public int DigitosDoGrau { get; set; }
        public string Nome { get; set; }
        public int? IdContaMae { get; set; }
        public string NomeDaContaMae { get; set; }
        public string ClassificacaoDaContaMae { get; set; }
        public string Natureza { get; set; }
        public string GrupoDoDRE { get; set; }
        public string ClassificacaoDestino { get; set; }
    }
}
