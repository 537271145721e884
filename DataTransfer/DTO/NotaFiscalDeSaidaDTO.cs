/*
 * Describes an outgoing invoice for tax and value work. The header points to the company, state
 * registration and operation type, whose tax codes and rates share their names with the item
 * fields. Each ItemDTO holds its amounts and the bases, rates and values of ICMS, ICMS-ST,
 * destination-state ICMS, PIS, COFINS, IPI and IBS/CBS. ParametrosBaseDeCalculoIbsCbs gathers an
 * item's amounts for the IBS/CBS base. IsSaida and that snapshot are the only derived values;
 * outside code sets every other total, withholding and instalment.
 */
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Outgoing invoice (NF-e). Values are worked out by the rules in IxsaVan.BusinessRules.
    /// </summary>
    public class NotaFiscalDeSaidaDTO
    {
        public int IdEmpresa { get; set; }
        public int IdInscricaoEstadual { get; set; }
        /// <summary>
        /// Id beside the loaded NaturezaDeOperacao object; both can be set independently, so
        /// callers must keep them matching.
        /// </summary>
        public int IdNaturezaDeOperacao { get; set; }
        public NaturezaDeOperacaoDTO NaturezaDeOperacao { get; set; }
        public MunicipioDTO MunicipioDoCliente { get; set; }
        /// <summary>
        /// Operation direction of the document (NF-e tpNF): an invoice issued by the company can
        /// also document an incoming operation, such as a return.
        /// </summary>
        public bool IsEntrada { get; set; }
        /// <summary>
        /// Read-only and computed from IsEntrada, so it can never disagree with it.
        /// </summary>
        public bool IsSaida => !IsEntrada;
        public string InformacoesAdicionaisFisco { get; set; }
        /// <summary>
        /// Each withholding's Valor is its Percentagem of this net value, so changing it means
        /// recomputing Retencoes and their total.
        /// </summary>
        public decimal ValorLiquido { get; set; }
        public decimal ValorTotalDasRetencoes { get; set; }
        /// <summary>
        /// Stored rather than derived from ValorLiquido and ValorTotalDasRetencoes, so all three
        /// must be set together.
        /// </summary>
        public decimal ValorTotalParaRecebimento { get; set; }
        /// <summary>
        /// The three lists start empty, not null, though a caller can still assign null.
        /// </summary>
        public List<ItemDTO> Itens { get; set; } = new List<ItemDTO>();
        public List<RetencaoDTO> Retencoes { get; set; } = new List<RetencaoDTO>();
        public List<DuplicataDTO> Duplicatas { get; set; } = new List<DuplicataDTO>();

        public class ItemDTO
        {
            public ItemDeEstoqueDTO ItemDeEstoque { get; set; }
            public string AbreviaturaDaUnidadeDeMedida { get; set; }
            /// <summary>
            /// Nullable: an item need not carry a CFOP of its own.
            /// </summary>
            public int? CfopSaida { get; set; }
            public decimal Quantidade { get; set; }
            public decimal ValorUnitario { get; set; }
            /// <summary>
            /// Stored apart from Quantidade and ValorUnitario; no code here multiplies them.
            /// </summary>
            public decimal ValorTotal { get; set; }
            public decimal ValorFrete { get; set; }
            public decimal ValorSeguro { get; set; }
            public decimal ValorOutrasDespesas { get; set; }
            public decimal ValorDesconto { get; set; }
            /// <summary>
            /// Freight, IPI, insurance and other expenses less the discount; can be negative.
            /// </summary>
            public decimal ValorAcrescimosEDescontos { get; set; }
            /// <summary>
            /// Set by outside code; no property here derives it from the other amounts.
            /// </summary>
            public decimal ValorLiquido { get; set; }

            /// <summary>
            /// CST and CSOSN are both kept; nothing here chooses which one applies.
            /// </summary>
            public string CstIcms { get; set; }
            public string Csosn { get; set; }
            public int? ModalidadeBcIcms { get; set; }
            /// <summary>
            /// Not nullable, like the item's other rates, whereas the operation type's fields of
            /// the same names are decimal?; an unset item rate reads 0.
            /// </summary>
            public decimal PercReducaoBcIcms { get; set; }
            public decimal ValorBcIcms { get; set; }
            public decimal AliquotaIcms { get; set; }
            public decimal ValorIcms { get; set; }

            public int? ModalidadeBcIcmsSt { get; set; }
            public decimal ValorBcIcmsSt { get; set; }
            public decimal AliquotaIcmsSt { get; set; }
            public decimal ValorIcmsSt { get; set; }

            /// <summary>
            /// Destination-state group: base, destination rate, interstate rate and resulting
            /// value.
            /// </summary>
            public decimal ValorBcIcmsUfDestino { get; set; }
            public decimal AliquotaIcmsUfDestino { get; set; }
            public decimal AliquotaIcmsInterestadual { get; set; }
            public decimal ValorIcmsUfDestino { get; set; }

            public decimal ValorBcIcmsDesonerado { get; set; }
            public decimal AliquotaIcmsDesonerado { get; set; }
            public decimal ValorIcmsDesonerado { get; set; }

            public string CstPis { get; set; }
            public decimal ValorBcPis { get; set; }
            public decimal AliquotaPis { get; set; }
            public decimal ValorPis { get; set; }
            public decimal ValorBcPisSt { get; set; }
            public decimal AliquotaPisSt { get; set; }
            public decimal ValorPisSt { get; set; }

            public string CstCofins { get; set; }
            public decimal ValorBcCofins { get; set; }
            public decimal AliquotaCofins { get; set; }
            public decimal ValorCofins { get; set; }
            public decimal ValorBcCofinsSt { get; set; }
            public decimal AliquotaCofinsSt { get; set; }
            public decimal ValorCofinsSt { get; set; }

            public string CstIpi { get; set; }
            /// <summary>
            /// IPI legal framework code (cEnq).
            /// </summary>
            public string CEnqIpi { get; set; }
            public decimal AliquotaIpi { get; set; }
            public decimal ValorIpi { get; set; }

            public string CodigoBeneficioFiscalUF { get; set; }

            /// <summary>
            /// IbsCbs and IbsCbsRegimeGeral inside this are also references, so each level defaults
            /// to null and a reader must check every level.
            /// </summary>
            public IbsCbsIsDTO IbsCbsIs { get; set; }

            public CodificacaoContabilDTO CodificacaoDoCredito { get; set; }
            public CodificacaoContabilDTO CodificacaoDoDebito { get; set; }

            /// <summary>
            /// The item's current amounts, from which the IBS/CBS calculator works out the base.
            /// </summary>
            public ParametrosBaseDeCalculoIbsCbsDTO ParametrosBaseDeCalculoIbsCbs => new ParametrosBaseDeCalculoIbsCbsDTO
            {
                ValorTotal = ValorTotal,
                ValorFrete = ValorFrete,
                ValorSeguro = ValorSeguro,
                ValorOutrasDespesas = ValorOutrasDespesas,
                ValorDesconto = ValorDesconto,
                ValorIcms = ValorIcms,
                ValorPis = ValorPis,
                ValorCofins = ValorCofins
            };
        }

        /// <summary>
        /// Holds the two ids that NaturezaDeOperacaoDTO.ObtemRegraDeContabilizacao takes. With Id 7
        /// and IdGrupo 2, a rule naming item 7 wins over one naming only group 2, and that wins
        /// over a general rule.
        /// </summary>
        public class ItemDeEstoqueDTO
        {
            public int Id { get; set; }
            public int IdGrupo { get; set; }
        }

        /// <summary>
        /// A withholding on the invoice; Valor is Percentagem of the invoice's net value.
        /// </summary>
        public class RetencaoDTO
        {
            /// <summary>
            /// Only the account id, whereas the operation type's withholding holds a whole
            /// ContaContabilDTO.
            /// </summary>
            public int IdContaDebito { get; set; }
            public string NomeDaRetencao { get; set; }
            public decimal Percentagem { get; set; }
            /// <summary>
            /// Stored, not computed here; for example, 1.5 percent of a net value of 1,000.00 gives
            /// 15.00.
            /// </summary>
            public decimal Valor { get; set; }
        }

        /// <summary>
        /// An instalment with its share of the withholdings; nothing here ties these to the header
        /// totals.
        /// </summary>
        public class DuplicataDTO
        {
            public decimal Valor { get; set; }
            public decimal ValorDasRetencoes { get; set; }
        }

        /// <summary>
        /// Amounts of an item that bear on the IBS/CBS base.
        /// </summary>
        public class ParametrosBaseDeCalculoIbsCbsDTO
        {
            public decimal ValorTotal { get; set; }
            public decimal ValorFrete { get; set; }
            public decimal ValorSeguro { get; set; }
            public decimal ValorOutrasDespesas { get; set; }
            public decimal ValorDesconto { get; set; }
            public decimal ValorIcms { get; set; }
            public decimal ValorPis { get; set; }
            public decimal ValorCofins { get; set; }
        }

        /// <summary>
        /// IBS, CBS and IS (selective tax) group of an item, as produced by the IBS/CBS calculator.
        /// </summary>
        public class IbsCbsIsDTO
        {
            public IbsCbsDTO IbsCbs { get; set; }
        }

        public class IbsCbsDTO
        {
            public IbsCbsRegimeGeralDTO IbsCbsRegimeGeral { get; set; }
        }

        public class IbsCbsRegimeGeralDTO
        {
            /// <summary>
            /// One base serves both IBS rates and the CBS rate below.
            /// </summary>
            public decimal ValorBcIbsCbs { get; set; }
            public decimal AliquotaIbsUf { get; set; }
            public decimal AliquotaIbsMun { get; set; }
            public decimal AliquotaCbs { get; set; }
            public decimal ValorIbsUf { get; set; }
            public decimal ValorIbsMun { get; set; }
            /// <summary>
            /// Stored beside ValorIbsUf and ValorIbsMun; nothing here adds those two into it.
            /// </summary>
            public decimal ValorIbs { get; set; }
            public decimal ValorCbs { get; set; }
        }
    }
}
