/*
 * Holds one register record with three independent role flags, tax documents, address, linked
 * accounts, rebate and collection terms, and payment data. The derived properties read only stored
 * fields, so they change as soon as Juridica or Pais changes. Lists and the Pais and DadosPix
 * objects start non-null, so screens can bind to them and add to them directly; Municipio and the
 * ContaContabil objects start null.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Client, supplier and/or employee register (one record can be any of the three).
    /// </summary>
    public class ClienteFornecedorDTO
    {
        public int Id { get; set; }
        public byte[] TimeStamp { get; set; }
        public bool Ativo { get; set; }
        /// <summary>
        /// The three flags are independent, so a record may have any combination of them, including
        /// none.
        /// </summary>
        public bool IsCliente { get; set; }
        public bool IsFornecedor { get; set; }
        public bool IsFuncionario { get; set; }
        public string Nome { get; set; }
        public string NomeFantasia { get; set; }

        /// <summary>
        /// Legal person (company); otherwise a natural person.
        /// </summary>
        public bool Juridica { get; set; }

        /// <summary>
        /// Cpf and Cnpj start empty rather than null, so CpfCnpj returns "" for a new record.
        /// </summary>
        public string Cpf { get; set; } = string.Empty;
        public string Cnpj { get; set; } = string.Empty;
        public string Rg { get; set; }
        public string InscricaoEstadual { get; set; }
        public string InscricaoMunicipal { get; set; }
        public string InscricaoSuframa { get; set; }
        public string Email { get; set; }
        public string EmailNFe { get; set; }
        public string EmailNotificacaoPagamentos { get; set; }
        public bool IsEnvioAutomaticoNFSe { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public int IdMunicipio { get; set; }
        public MunicipioDTO Municipio { get; set; }
        public PaisDTO Pais { get; set; } = new PaisDTO();
        public string Cep { get; set; }
        public string Telefone { get; set; }
        public string Telefone1 { get; set; }
        public string Telefone2 { get; set; }
        public string Fax { get; set; }
        /// <summary>
        /// Each linked account is kept as a nullable id plus a separate object, so a record can
        /// have no account for a role.
        /// </summary>
        public int? IdContaCliente { get; set; }
        public ContaContabilDTO ContaContabilCliente { get; set; }
        public int? IdContaFornecedor { get; set; }
        public ContaContabilDTO ContaContabilFornecedor { get; set; }
        public int? IdContaFuncionario { get; set; }
        public ContaContabilDTO ContaContabilFuncionario { get; set; }
        public int? IdContaDeReceita { get; set; }
        public ContaContabilDTO ContaContabilDeReceita { get; set; }
        public int? IdUnidadeDeNegocio { get; set; }
        public UnidadeDeNegocioDTO UnidadeDeNegocio { get; set; }
        /// <summary>
        /// Holds one of the texts in FormasDeLancamentoDeRebates; according to that class, the two
        /// percentages below matter only for Desconto or Faturamento.
        /// </summary>
        public string FormaDeLancamentoDosRebates { get; set; }
        public decimal PercentagemDeRebateMateriais { get; set; }
        public decimal PercentagemDeRebateServicos { get; set; }
        public decimal TaxaDeAdministracao { get; set; }
        /// <summary>
        /// Holds one of the texts in FormasDeCobranca.Opcoes as a string, not as an index.
        /// </summary>
        public string FormaDeCobranca { get; set; }
        public bool IsProtestar { get; set; }
        public int DiasProtesto { get; set; }
        public bool IsGoverno { get; set; }

        /// <summary>
        /// Type of government entity; only for government clients.
        /// </summary>
        public int? TpEnteGov { get; set; }

        /// <summary>
        /// Ids of CategoriaDeClienteFornecedorDTO records; the list starts empty.
        /// </summary>
        public List<int> IdsCategorias { get; set; } = new List<int>();
        public DadosPixDTO DadosPix { get; set; } = new DadosPixDTO();
        public DateTime? DataDaUltimaRevisao { get; set; }
        public List<ContaCorrenteDTO> ContasCorrentes { get; set; } = new List<ContaCorrenteDTO>();

        /// <summary>
        /// CNPJ for a legal person, CPF for a natural person.
        /// </summary>
        public string CpfCnpj => Juridica ? Cnpj : Cpf;

        /// <summary>
        /// IsPessoaJuridica and IsPessoaFisica are both derived from Juridica, so exactly one of
        /// them is true.
        /// </summary>
        public bool IsPessoaJuridica => Juridica;

        public bool IsPessoaFisica => !Juridica;

        /// <summary>
        /// Foreign when a country other than Brazil ("BR") is informed.
        /// </summary>
        public bool IsEstrangeiro =>
            !string.IsNullOrWhiteSpace(Pais?.CodigoIso)
            && !string.Equals(Pais.CodigoIso.Trim(), "BR", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Only the ISO code is kept. IsEstrangeiro trims it and ignores case, so " br " or "Br"
        /// counts as Brazil, and a null or blank code counts as not foreign.
        /// </summary>
        public class PaisDTO
        {
            public string CodigoIso { get; set; }
        }

        public class DadosPixDTO
        {
            public string TipoDeChave { get; set; }
            public string Chave { get; set; }
            public string NomeDoFavorecido { get; set; }
            /// <summary>
            /// Nullable here but not in ContaCorrenteDTO, so the Pix data may leave the bank unset.
            /// </summary>
            public int? IdBanco { get; set; }
            public string CodigoDoBanco { get; set; }
            public string NomeDoBanco { get; set; }
        }

        /// <summary>
        /// Bank account of the client/supplier/employee for deposits.
        /// </summary>
        public class ContaCorrenteDTO
        {
            public int IdBanco { get; set; }
            public string CodigoDoBanco { get; set; }
            public string NomeDoBanco { get; set; }
            public string TipoDeConta { get; set; }
            public string CodigoDaAgencia { get; set; }
            public string NumeroDaConta { get; set; }
            public string Operacao { get; set; }
            public string Variacao { get; set; }
            public string NomeDoFavorecido { get; set; }
        }
    }
}
