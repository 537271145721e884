using System.Collections.Generic;
using System.Linq;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Operation type of an invoice: the tax parameters it imposes on the items (null leaves the
    /// item's own value), its withholdings and its accounting rules.
    /// </summary>
    public class NaturezaDeOperacaoDTO
    {
        public int Id { get; set; }
        public string InformacoesAdicionaisFisco { get; set; }
        public int? Cfop { get; set; }
        public string CstIcms { get; set; }
        public string Csosn { get; set; }
        public string CstPis { get; set; }
        public string CstCofins { get; set; }
        public string CstIpi { get; set; }
        public int? ModalidadeBcIcms { get; set; }
        public int? ModalidadeBcIcmsSt { get; set; }
        public decimal? PercReducaoBcIcms { get; set; }
        public decimal? AliquotaIcms { get; set; }
        public decimal? AliquotaIcmsSt { get; set; }
        public decimal? AliquotaPis { get; set; }
        public decimal? AliquotaPisSt { get; set; }
        public decimal? AliquotaCofins { get; set; }
        public decimal? AliquotaCofinsSt { get; set; }
        public decimal? AliquotaIpi { get; set; }
        public decimal AliquotaIbsUf { get; set; }
        public decimal AliquotaIbsMun { get; set; }
        public decimal AliquotaCbs { get; set; }
        /// <summary>
        /// IPI legal framework code (cEnq).
        /// </summary>
        public string CEnqIpi { get; set; }
        public string CodigoBeneficioFiscalUF { get; set; }
        public List<RetencaoDTO> Retencoes { get; set; } = new List<RetencaoDTO>();
        public List<RegraDeContabilizacaoDTO> RegrasDeContabilizacao { get; set; } = new List<RegraDeContabilizacaoDTO>();

        /// <summary>
        /// The most specific rule for the item: one naming the item, else one naming its group,
        /// else a general one (naming neither). Null when none applies.
        /// </summary>
        public RegraDeContabilizacaoDTO ObtemRegraDeContabilizacao(int idItemDeEstoque, int idGrupoDeEstoque)
        {
            if (RegrasDeContabilizacao == null)
                return null;

            return RegrasDeContabilizacao.FirstOrDefault(r => r.IdItemDeEstoque == idItemDeEstoque)
                ?? RegrasDeContabilizacao.FirstOrDefault(r => r.IdItemDeEstoque == null && r.IdGrupoDeEstoque == idGrupoDeEstoque)
                ?? RegrasDeContabilizacao.FirstOrDefault(r => r.IdItemDeEstoque == null && r.IdGrupoDeEstoque == null);
        }

        /// <summary>
        /// A withholding the operation type applies, as a percentage of the invoice's net value.
        /// </summary>
        public class RetencaoDTO
        {
            public string Nome { get; set; }
            public decimal Percentagem { get; set; }
            public ContaContabilDTO ContaDebito { get; set; }
        }

        /// <summary>
        /// Accounts for the operation value, for one item, one stock group, or (both null) any item.
        /// </summary>
        public class RegraDeContabilizacaoDTO
        {
            public int? IdItemDeEstoque { get; set; }
            public int? IdGrupoDeEstoque { get; set; }
            public ContaContabilDTO ContaDebitoDoValorDaOperacao { get; set; }
            public ContaContabilDTO ContaCreditoDoValorDaOperacao { get; set; }
        }
    }
}
