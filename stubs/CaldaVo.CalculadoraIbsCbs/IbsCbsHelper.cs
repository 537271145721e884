// Stand-in for the outside IBS/CBS calculator library (CaldaVo.CalculadoraIbsCbs), which no
// package registry serves. It computes the IBS and CBS of an invoice item from the item's amounts
// and the rates that the operation type gives.
using System;
using DataTransfer.DTO;

namespace CaldaVo.CalculadoraIbsCbs
{
    public static class IbsCbsHelper
    {
        /// <summary>
        /// The item's value plus freight, insurance and other expenses, less the discount and the
        /// ICMS, PIS and COFINS that the base excludes.
        /// </summary>
        public static decimal CalculaBaseDeCalculo(NotaFiscalDeSaidaDTO.ParametrosBaseDeCalculoIbsCbsDTO parametros)
        {
            return Math.Round(parametros.ValorTotal + parametros.ValorFrete + parametros.ValorSeguro + parametros.ValorOutrasDespesas
                - parametros.ValorDesconto - parametros.ValorIcms - parametros.ValorPis - parametros.ValorCofins, 2);
        }

        /// <summary>
        /// Applies the group's rates to its base.
        /// </summary>
        public static void CalculaFechamento(NotaFiscalDeSaidaDTO.IbsCbsRegimeGeralDTO grupo)
        {
            grupo.ValorIbsUf = Math.Round(grupo.ValorBcIbsCbs * grupo.AliquotaIbsUf / 100, 2);
            grupo.ValorIbsMun = Math.Round(grupo.ValorBcIbsCbs * grupo.AliquotaIbsMun / 100, 2);
            grupo.ValorIbs = grupo.ValorIbsUf + grupo.ValorIbsMun;
            grupo.ValorCbs = Math.Round(grupo.ValorBcIbsCbs * grupo.AliquotaCbs / 100, 2);
        }

        /// <summary>
        /// Builds the item's general-regime group with the operation type's rates and computes it.
        /// </summary>
        public static NotaFiscalDeSaidaDTO.IbsCbsIsDTO GeraTributos(NotaFiscalDeSaidaDTO.ParametrosBaseDeCalculoIbsCbsDTO parametros, int codigoIbgeDoMunicipio, string siglaDaUf, decimal quantidade, string unidade, NaturezaDeOperacaoDTO naturezaDeOperacao, ItemDeEstoqueDTO itemDeEstoque)
        {
            var grupo = new NotaFiscalDeSaidaDTO.IbsCbsRegimeGeralDTO
            {
                ValorBcIbsCbs = CalculaBaseDeCalculo(parametros),
                AliquotaIbsUf = naturezaDeOperacao.AliquotaIbsUf,
                AliquotaIbsMun = naturezaDeOperacao.AliquotaIbsMun,
                AliquotaCbs = naturezaDeOperacao.AliquotaCbs
            };
            CalculaFechamento(grupo);
            return new NotaFiscalDeSaidaDTO.IbsCbsIsDTO { IbsCbs = new NotaFiscalDeSaidaDTO.IbsCbsDTO { IbsCbsRegimeGeral = grupo } };
        }
    }
}
