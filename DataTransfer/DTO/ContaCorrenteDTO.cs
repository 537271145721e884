namespace DataTransfer.DTO
{
    /// <summary>
    /// Bank account of a company.
    /// </summary>
    public class ContaCorrenteDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }
        public string NomeDaEmpresa { get; set; }
        public string CodigoDoBanco { get; set; }
        public string NomeDoBanco { get; set; }
        public string CodigoAgencia { get; set; }
        public string Numero { get; set; }

        /// <summary>
        /// The bank registers the slips (registered collection contract).
        /// </summary>
        public bool CobrancaRegistrada { get; set; }

        /// <summary>
        /// Sequence of the last remittance file generated for the account.
        /// </summary>
        public int SequenciaArquivoCobranca { get; set; }

        public bool Ativa { get; set; }

        /// <summary>
        /// "DINHEIRO" (cash), "BANCO" (checking account), "APLICACAO" (investment), "PASSIVO"
        /// (liability, e.g. an overdraft line) or "COMPENSACAO" (clearing).
        /// </summary>
        public string Tipo { get; set; }

        public string NomeDaUnidadeDeNegocio { get; set; }

        public byte[] TimeStamp { get; set; }

        /// <summary>
        /// Text shown in account pickers, e.g. "Movimento (001 - Banco do Brasil, agência 1234,
        /// conta 56789-0)".
        /// </summary>
        public string Descricao => $"{Nome} ({CodigoDoBanco} - {NomeDoBanco}, agência {CodigoAgencia}, conta {Numero})";
    }
}
