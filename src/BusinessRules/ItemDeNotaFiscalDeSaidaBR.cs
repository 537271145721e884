/*
 * Extension methods that compute the money fields of one outgoing invoice item in place: total,
 * net value, ICMS, ICMS ST, exempted ICMS, PIS, COFINS, their ST variants and IBS/CBS. Each tax
 * has a base method and a value method, and the value reads the base, so bases must be computed
 * first. Calcula runs the whole chain in dependency order. CarregaParametrizacaoTributaria copies
 * tax settings from the invoice's operation nature onto the item and then recomputes bases and
 * taxes. CalculaIbsCbs reads the local registration cache and either recomputes an existing
 * IBS/CBS group or generates a new one.
 */
using System;
using System.Linq;
using Constants.VO;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using CaldaVo.CalculadoraIbsCbs;

namespace IxsaVan.BusinessRules
{
    public static class ItemDeNotaFiscalDeSaidaBR
    {
        /// <summary>
        /// Sets the ICMS base from the item's CST: the full ValorTotal for 00, 10 and 51, a reduced
        /// value for 20, and zero for 30, 40, 41, 50, 60 and 90. Any other CST leaves ValorBcIcms
        /// unchanged, so it keeps whatever value it held before.
        /// </summary>
        public static void CalculaValorBcIcms(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            if (item.CstIcms == CstIcmsVO.TributadaIntegralmente00.Codigo)
                item.ValorBcIcms = item.ValorTotal;

            if (item.CstIcms == CstIcmsVO.SubstituicaoTributaria10.Codigo)
            {
                item.ValorBcIcms = item.ValorTotal;
                return;
            }

            if (item.CstIcms == CstIcmsVO.BaseReduzida20.Codigo)
            {
                // PercReducaoBcIcms is a percentage to remove, e.g. ValorTotal 200 with a 30%
                // reduction gives 200 × 0.70 = 140.00.
                item.ValorBcIcms = Math.Round(item.ValorTotal * ((100m - item.PercReducaoBcIcms) / 100), 2);
                return;
            }

            if (item.CstIcms == CstIcmsVO.IsentaOuNaoTributadaST30.Codigo)
            {
                item.ValorBcIcms = 0;
                return;
            }

            if (item.CstIcms == CstIcmsVO.Isenta40.Codigo)
            {
                item.ValorBcIcms = 0;
                return;
            }

            if (item.CstIcms == CstIcmsVO.NaoTributada41.Codigo)
            {
                item.ValorBcIcms = 0;
                return;
            }

            if (item.CstIcms == CstIcmsVO.Suspensao50.Codigo)
            {
                item.ValorBcIcms = 0;
                return;
            }

            if (item.CstIcms == CstIcmsVO.Diferimento51.Codigo)
            {
                item.ValorBcIcms = item.ValorTotal;
                return;
            }

            if (item.CstIcms == CstIcmsVO.CobradoAnteriormenteST60.Codigo)
            {
                item.ValorBcIcms = 0;
                return;
            }

            if (item.CstIcms != CstIcmsVO.Outras90.Codigo)
                return;

            item.ValorBcIcms = 0;
        }

        public static void CalculaValorIcms(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            // Uses the ICMS base as it stands, so CalculaValorBcIcms must run first. Example: base
            // 140.00 at 18% gives 25.20. Math.Round here uses the default to-even midpoint rule.
            item.ValorIcms = Math.Round(item.ValorBcIcms * (item.AliquotaIcms / 100), 2);
        }

        /// <summary>
        /// Every CST listed here sets the ST base to zero. An unlisted CST leaves ValorBcIcmsSt
        /// untouched, so an ST base that is set elsewhere survives only for those codes.
        /// </summary>
        public static void CalculaValorBcIcmsSt(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            if (item.CstIcms == CstIcmsVO.TributadaIntegralmente00.Codigo)
                item.ValorBcIcmsSt = 0;

            if (item.CstIcms == CstIcmsVO.SubstituicaoTributaria10.Codigo)
            {
                item.ValorBcIcmsSt = 0;
                return;
            }

            if (item.CstIcms == CstIcmsVO.BaseReduzida20.Codigo)
            {
                item.ValorBcIcmsSt = 0;
                return;
            }

            if (item.CstIcms == CstIcmsVO.IsentaOuNaoTributadaST30.Codigo)
            {
                item.ValorBcIcmsSt = 0;
                return;
            }

            if (item.CstIcms == CstIcmsVO.Isenta40.Codigo)
            {
                item.ValorBcIcmsSt = 0;
                return;
            }

            if (item.CstIcms == CstIcmsVO.NaoTributada41.Codigo)
            {
                item.ValorBcIcmsSt = 0;
                return;
            }

            if (item.CstIcms == CstIcmsVO.Suspensao50.Codigo)
            {
                item.ValorBcIcmsSt = 0;
                return;
            }

            if (item.CstIcms == CstIcmsVO.Diferimento51.Codigo)
            {
                item.ValorBcIcmsSt = 0;
                return;
            }

            if (item.CstIcms == CstIcmsVO.CobradoAnteriormenteST60.Codigo)
            {
                item.ValorBcIcmsSt = 0;
                return;
            }

            if (item.CstIcms != CstIcmsVO.Outras90.Codigo)
                return;

            item.ValorBcIcmsSt = 0;
        }

        public static void CalculaValorIcmsSt(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            // Under the value-added-margin modality the ICMS already due is subtracted, e.g. base
            // 1000 at 18% = 180 minus ValorIcms 120 = 60.00. The result is floored at zero.
            // ValorIcms must therefore be computed before this method. Other modalities apply the
            // rate directly to the base.
            item.ValorIcmsSt = item.ModalidadeBcIcmsSt == ModalidadeBcIcmsStVO.MargemValorAgregado.Codigo ? Math.Max(0m, Math.Round(item.ValorBcIcmsSt * item.AliquotaIcmsSt / 100 - item.ValorIcms, 2)) : Math.Round(item.ValorBcIcmsSt * (item.AliquotaIcmsSt / 100), 2);
        }

        /// <summary>
        /// Computes the destination-state share from the gap between the destination rate and the
        /// interstate rate. Example: base 1000, 18% − 12% = 6% gives 60.00. This method is not
        /// called by CalculaImpostos, so callers must invoke it separately.
        /// </summary>
        public static void CalculaValorIcmsUfDestino(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            var diferencaAliquota = item.AliquotaIcmsUfDestino - item.AliquotaIcmsInterestadual;

            // AwayFromZero makes a midpoint such as 0.125 round to 0.13. The to-even default used
            // elsewhere in this class would give 0.12.
            item.ValorIcmsUfDestino = Math.Round(item.ValorBcIcmsUfDestino * diferencaAliquota / 100, 2, MidpointRounding.AwayFromZero);
        }

        public static void CalculaValorBcIcmsDesonerado(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            // The base is the full ValorTotal whenever a rate is set, and zero otherwise. The PIS,
            // COFINS and ST base methods below follow the same rule, each keyed on its own rate.
            item.ValorBcIcmsDesonerado = item.AliquotaIcmsDesonerado == 0 ? 0 : item.ValorTotal;
        }

        public static void CalculaValorIcmsDesonerado(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.ValorIcmsDesonerado = Math.Round(item.ValorBcIcmsDesonerado * (item.AliquotaIcmsDesonerado / 100), 2);
        }

        public static void CalculaValorBcPis(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.ValorBcPis = item.AliquotaPis == 0 ? 0 : item.ValorTotal;
        }

        public static void CalculaValorPis(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.ValorPis = Math.Round(item.ValorBcPis * (item.AliquotaPis / 100), 2);
        }

        public static void CalculaValorBcPisSt(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.ValorBcPisSt = item.AliquotaPisSt == 0 ? 0 : item.ValorTotal;
        }

        public static void CalculaValorPisSt(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.ValorPisSt = Math.Round(item.ValorBcPisSt * (item.AliquotaPisSt / 100), 2);
        }

        public static void CalculaValorBcCofins(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.ValorBcCofins = item.AliquotaCofins == 0 ? 0 : item.ValorTotal;
        }

        public static void CalculaValorCofins(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.ValorCofins = Math.Round(item.ValorBcCofins * (item.AliquotaCofins / 100), 2);
        }

        public static void CalculaValorBcCofinsSt(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.ValorBcCofinsSt = item.AliquotaCofinsSt == 0 ? 0 : item.ValorTotal;
        }

        public static void CalculaValorCofinsSt(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.ValorCofinsSt = Math.Round(item.ValorBcCofinsSt * (item.AliquotaCofinsSt / 100), 2);
        }

        public static void CalculaValorTotal(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            // A zero quantity or zero unit price leaves ValorTotal as it was, so a total entered
            // by hand is kept.
            if (item.Quantidade == 0)
                return;

            if (item.ValorUnitario == 0)
                return;

            // Rounds to cents with the to-even rule, e.g. 3 × 1.335 = 4.005 becomes 4.00.
            item.ValorTotal = Math.Round(item.Quantidade * item.ValorUnitario, 2);
        }

        public static void CalculaValorAcrescimosEDescontos(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            // Freight, IPI, other expenses and insurance add to the value, and the discount
            // subtracts from it. Example: 10 + 5 + 0 + 2 − 7 = 10.
            item.ValorAcrescimosEDescontos = item.ValorFrete + item.ValorIpi + item.ValorOutrasDespesas + item.ValorSeguro - item.ValorDesconto;
        }

        public static void CalculaValorLiquido(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            // Depends on CalculaValorAcrescimosEDescontos having run. Calcula keeps that order.
            item.ValorLiquido = item.ValorTotal + item.ValorAcrescimosEDescontos;
        }

        public static void CalculaValorUnitario(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            // Works the inverse of CalculaValorTotal and keeps 10 decimals so that quantity × unit
            // price reproduces the total. A zero quantity yields zero instead of dividing by zero.
            item.ValorUnitario = item.Quantidade == 0 ? 0 : Math.Round(item.ValorTotal / item.Quantidade, 10);
        }

        /// <summary>
        /// The order matters: the total feeds the net value and every tax base, and the bases feed
        /// the taxes. Calling CalculaImpostos before CalculaBasesDosImpostos would compute taxes
        /// from stale bases.
        /// </summary>
        public static void Calcula(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.CalculaValorTotal();
            item.CalculaValorAcrescimosEDescontos();
            item.CalculaValorLiquido();
            item.CalculaBasesDosImpostos();
            item.CalculaImpostos();
        }

        public static void CalculaBasesDosImpostos(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.CalculaValorBcIcms();
            item.CalculaValorBcIcmsSt();
            item.CalculaValorBcIcmsDesonerado();
            item.CalculaValorBcPis();
            item.CalculaValorBcPisSt();
            item.CalculaValorBcCofins();
            item.CalculaValorBcCofinsSt();
        }

        public static void CalculaImpostos(this NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            // ICMS must come before ICMS ST, because the margin modality subtracts ValorIcms.
            item.CalculaValorIcms();
            item.CalculaValorIcmsSt();
            item.CalculaValorIcmsDesonerado();
            item.CalculaValorPis();
            item.CalculaValorPisSt();
            item.CalculaValorCofins();
            item.CalculaValorCofinsSt();
        }

        public static void CarregaParametrizacaoTributaria(this NotaFiscalDeSaidaDTO.ItemDTO item, NotaFiscalDeSaidaDTO nota)
        {
            // Throws when the company is not in the cache, so items cannot be parameterized
            // without a company.
            var empresa = Cache.EmpresaCache.Consulta(nota.IdEmpresa);

            if (empresa == null)
                throw new Exception("Empresa não encontrada!");

            var inscricaoEstadual = CacheLocal.InscricoesEstaduais.FirstOrDefault(ie => ie.Id == nota.IdInscricaoEstadual);
            // Each setting below takes the operation nature's value when that value is non-null,
            // and otherwise keeps the item's current value. A nota with no NaturezaDeOperacao
            // therefore leaves the item's settings unchanged, apart from the CFOP adjustment.
            item.CfopSaida = nota.NaturezaDeOperacao?.Cfop ?? item.CfopSaida;
            // CfopBR.Ajusta receives the issuer's state, taken from the registration's address,
            // and the client's state. Either state may be null when part of that chain is missing.
            item.CfopSaida = CfopBR.Ajusta(item.CfopSaida, inscricaoEstadual?.Endereco?.Municipio?.UnidadeDaFederacao?.Sigla, nota.MunicipioDoCliente?.SiglaDoEstado);
            item.CstIcms = cstIcmsDaNaturezaDeOperacao() ?? item.CstIcms;
            item.CstPis = nota.NaturezaDeOperacao?.CstPis ?? item.CstPis;
            item.CstCofins = nota.NaturezaDeOperacao?.CstCofins ?? item.CstCofins;
            item.CstIpi = nota.NaturezaDeOperacao?.CstIpi ?? item.CstIpi;
            item.Csosn = csosnDaNaturezaDeOperacao() ?? item.Csosn;
            item.ModalidadeBcIcms = nota.NaturezaDeOperacao?.ModalidadeBcIcms ?? item.ModalidadeBcIcms;
            item.ModalidadeBcIcmsSt = nota.NaturezaDeOperacao?.ModalidadeBcIcmsSt ?? item.ModalidadeBcIcmsSt;
            item.PercReducaoBcIcms = nota.NaturezaDeOperacao?.PercReducaoBcIcms ?? item.PercReducaoBcIcms;
            item.AliquotaIcms = nota.NaturezaDeOperacao?.AliquotaIcms ?? item.AliquotaIcms;
            item.AliquotaIcmsSt = nota.NaturezaDeOperacao?.AliquotaIcmsSt ?? item.AliquotaIcmsSt;
            item.AliquotaPis = nota.NaturezaDeOperacao?.AliquotaPis ?? item.AliquotaPis;
            item.AliquotaPisSt = nota.NaturezaDeOperacao?.AliquotaPisSt ?? item.AliquotaPisSt;
            item.AliquotaCofins = nota.NaturezaDeOperacao?.AliquotaCofins ?? item.AliquotaCofins;
            item.AliquotaCofinsSt = nota.NaturezaDeOperacao?.AliquotaCofinsSt ?? item.AliquotaCofinsSt;
            item.AliquotaIpi = nota.NaturezaDeOperacao?.AliquotaIpi ?? item.AliquotaIpi;
            item.CEnqIpi = nota.NaturezaDeOperacao?.CEnqIpi ?? item.CEnqIpi;
            item.CodigoBeneficioFiscalUF = nota.NaturezaDeOperacao?.CodigoBeneficioFiscalUF ?? item.CodigoBeneficioFiscalUF;

            // Only the bases and taxes are recomputed here. ValorTotal and ValorLiquido are kept
            // as they are.
            item.CalculaBasesDosImpostos();
            item.CalculaImpostos();

            // The nature's CST is used only for companies under the normal regime, and its CSOSN
            // only under Simples Nacional. In any other case the item keeps its own code.
            string cstIcmsDaNaturezaDeOperacao() => empresa.IsRegimeTributarioNormal ? nota.NaturezaDeOperacao?.CstIcms : null;
            
            string csosnDaNaturezaDeOperacao() => empresa.IsRegimeTributarioSimplesNacional ? nota.NaturezaDeOperacao?.Csosn : null;
        }

        public static void CalculaIbsCbs(this NotaFiscalDeSaidaDTO.ItemDTO item, NotaFiscalDeSaidaDTO nota)
        {
            // Throws when the invoice's state registration is not in the local cache. A
            // registration with no address makes the method return without touching IBS/CBS.
            var inscricaoEstadual = CacheLocal.InscricoesEstaduais.FirstOrDefault(ie => ie.Id == nota.IdInscricaoEstadual);

            if (inscricaoEstadual == null)
                throw new Exception("Inscrição estadual não encontrada!");

            if (inscricaoEstadual.Endereco == null)
                return;

            // When the item already has a general-regime group, only its base is recomputed from
            // ParametrosBaseDeCalculoIbsCbs and its totals are closed in place. Any other group
            // data is kept.
            if (item.IbsCbsIs?.IbsCbs?.IbsCbsRegimeGeral != null)
            {
                item.IbsCbsIs.IbsCbs.IbsCbsRegimeGeral.ValorBcIbsCbs = IbsCbsHelper.CalculaBaseDeCalculo(item.ParametrosBaseDeCalculoIbsCbs);

                IbsCbsHelper.CalculaFechamento(item.IbsCbsIs.IbsCbs.IbsCbsRegimeGeral);
            }
            else
            {
                var municipio = inscricaoEstadual.Endereco.Municipio;
                var unidadeDaFederacao = municipio.UnidadeDaFederacao;
                var itemDeEstoque = Cache.ItemDeEstoqueCache.Consulta(item.ItemDeEstoque.Id);
                // Otherwise the whole IBS/CBS group is generated from the issuer's IBGE
                // municipality code and state, the quantity, the unit and the stock item taken
                // from the cache. A wait cursor is shown while this runs.
                CursorFacilities.showWait();
                item.IbsCbsIs = IbsCbsHelper.GeraTributos(item.ParametrosBaseDeCalculoIbsCbs, municipio.CodigoIbge, unidadeDaFederacao.Sigla, item.Quantidade, item.AbreviaturaDaUnidadeDeMedida, nota.NaturezaDeOperacao, itemDeEstoque);
                CursorFacilities.showDefault();
            }
        }
    }
}
