/*
 * Invoice-level extension methods for an outgoing invoice: they build withholdings from the
 * operation nature, compute their values and text, split the amount to receive across
 * installments, load tax settings onto every item and assign accounting codes. Withholding values
 * come from ValorLiquido, the amount to receive subtracts their total, and RecalculaDuplicatas
 * reads both. So CalculaRetencoes, CalculaValorTotalParaRecebimento and RecalculaDuplicatas depend
 * on that order. IBS/CBS calculation runs only when a system parameter enables it.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using CaldaVo.CalculadoraIbsCbs;
using Infra.TypeExtension;

namespace IxsaVan.BusinessRules
{
    public static class NotaFiscalDeSaidaBR
    {
        public static void GeraRetencoes(this NotaFiscalDeSaidaDTO nota)
        {
            // The list is rebuilt from scratch, so withholdings added by hand are discarded. If
            // the nature is not found the list stays empty.
            nota.Retencoes.Clear();

            var natureza = CacheLocal.NaturezasDeOperacoes.FirstOrDefault(n => n.Id == nota.IdNaturezaDeOperacao);

            if (natureza == null)
                return;

            foreach (var r in natureza.Retencoes)
            {
                // Valor is not set here. CalculaRetencoes must run afterwards to fill it.
                var retencao = new NotaFiscalDeSaidaDTO.RetencaoDTO
                {
                    IdContaDebito = r.ContaDebito.Id,
                    NomeDaRetencao = r.Nome,
                    Percentagem = r.Percentagem
                };

                nota.Retencoes.Add(retencao);
            }
        }

        public static void GeraTextoRetencoes(this NotaFiscalDeSaidaDTO nota)
        {
            // Each entry shows name, percentage and value, joined by "; ". The number formats
            // follow the current culture.
            var textoRetencoes = nota.Retencoes.Any() ? nota.Retencoes.Select(r => $"{r.NomeDaRetencao} ({r.Percentagem:0.00}%) = R$ {r.Valor:#,##0.00}").ToSeparatedString("; ") : string.Empty;

            var textoEmColchetes = string.IsNullOrWhiteSpace(textoRetencoes) ? string.Empty : $" [RETENÇÕES: {textoRetencoes.ToUpper()}]";

            // Matches any bracketed segment. Replace swaps every such segment for the new block,
            // and an empty block removes them.
            var regex = new Regex(@"\[[^\]]*\]");

            if (string.IsNullOrWhiteSpace(nota.InformacoesAdicionaisFisco))
            {
                // For empty notes the block is used without its leading space. When there are no
                // withholdings this leaves the notes empty.
                nota.InformacoesAdicionaisFisco = textoEmColchetes.TrimStart();
                return;
            }

            if (regex.IsMatch(nota.InformacoesAdicionaisFisco))
            {
                nota.InformacoesAdicionaisFisco = regex.Replace(nota.InformacoesAdicionaisFisco, textoEmColchetes.TrimStart());
                return;
            }

            // Notes without brackets get the block appended, including its leading space.
            nota.InformacoesAdicionaisFisco += textoEmColchetes;
        }

        public static void RecalculaDuplicatas(this NotaFiscalDeSaidaDTO nota)
        {
            if (!nota.Duplicatas.Any())
                return;

            var valorTotalDasDuplicatas = nota.Duplicatas.Sum(d => d.Valor);

            foreach (var duplicata in nota.Duplicatas)
            {
                // Each installment keeps its share of the old total. If that total is zero, every
                // share is zero and the whole amount falls to the last installment through the
                // adjustment below.
                var percentual = valorTotalDasDuplicatas == 0 ? 0 : duplicata.Valor / valorTotalDasDuplicatas;

                duplicata.Valor = Math.Round(nota.ValorTotalParaRecebimento * percentual, 2);
                duplicata.ValorDasRetencoes = Math.Round(nota.ValorTotalDasRetencoes * percentual, 2);
            }

            // Rounding leftovers go to the last installment. Example: three installments of 100
            // with 100.00 to receive become 33.33 each, summing to 99.99, so the last becomes
            // 33.34.
            var diferenca = nota.ValorTotalParaRecebimento - nota.Duplicatas.Sum(p => p.Valor);

            if (diferenca != 0)
                nota.Duplicatas.Last().Valor += diferenca;

            diferenca = nota.ValorTotalDasRetencoes - nota.Duplicatas.Sum(p => p.ValorDasRetencoes);

            if (diferenca != 0)
                nota.Duplicatas.Last().ValorDasRetencoes += diferenca;
        }

        public static void CalculaRetencoes(this NotaFiscalDeSaidaDTO nota)
        {
            foreach (var r in nota.Retencoes)
                r.Valor = Math.Round(nota.ValorLiquido * r.Percentagem / 100, 2);

            nota.ValorTotalDasRetencoes = nota.Retencoes.Sum(r => r.Valor);
        }

        public static void CalculaValorTotalParaRecebimento(this NotaFiscalDeSaidaDTO nota)
        {
            nota.ValorTotalParaRecebimento = nota.ValorLiquido - nota.ValorTotalDasRetencoes;
        }

        public static void CarregaParametrizacaoTributaria(this NotaFiscalDeSaidaDTO nota)
        {
            // The nature's notes replace the invoice's notes only when they are non-blank.
            nota.InformacoesAdicionaisFisco = string.IsNullOrWhiteSpace(nota.NaturezaDeOperacao?.InformacoesAdicionaisFisco) ? nota.InformacoesAdicionaisFisco : nota.NaturezaDeOperacao.InformacoesAdicionaisFisco;

            if (nota.Itens == null)
                return;

            foreach (var item in nota.Itens)
                item.CarregaParametrizacaoTributaria(nota);
        }

        public static void AplicaRegraDeContabilizacao(this NotaFiscalDeSaidaDTO nota)
        {
            foreach (var item in nota.Itens)
            {
                // Items without a matching rule, or whose account is not in the cache, keep their
                // current coding.
                var regra = nota.NaturezaDeOperacao.ObtemRegraDeContabilizacao(item.ItemDeEstoque.Id, item.ItemDeEstoque.IdGrupo);

                if (regra == null)
                    continue;

                if (nota.IsSaida)
                {
                    var contaCredito = Cache.ContaContabilCache.ConsultaContaPorId(regra.ContaCreditoDoValorDaOperacao.Id);

                    if (contaCredito == null)
                        continue;

                    // An outgoing invoice sets only the credit coding, and continue skips the
                    // debit branch. Cost centre and business unit are kept only when the account
                    // requires them, and are otherwise cleared to null.
                    item.CodificacaoDoCredito = item.CodificacaoDoCredito?.Clona() ?? new CodificacaoContabilDTO();
                    item.CodificacaoDoCredito.IdContaContabil = contaCredito.Id;
                    item.CodificacaoDoCredito.Classificacao = contaCredito.Classificacao;
                    item.CodificacaoDoCredito.CodigoReduzido = contaCredito.CodigoReduzido;
                    item.CodificacaoDoCredito.IdCentroDeCusto = contaCredito.ExigeCentroDeCustos ? item.CodificacaoDoCredito.IdCentroDeCusto : default(int?);
                    item.CodificacaoDoCredito.IdUnidadeDeNegocio = contaCredito.ExigeUnidadeDeNegocios ? item.CodificacaoDoCredito.IdUnidadeDeNegocio : default(int?);
                    item.CodificacaoDoCredito.NomeDaContaContabil = contaCredito.Nome;
                    continue;
                }

                // For an incoming invoice the debit coding is updated only when the item already
                // has one.
                if (!nota.IsEntrada || item.CodificacaoDoDebito == null)
                    continue;

                var contaDebito = Cache.ContaContabilCache.ConsultaContaPorId(regra.ContaDebitoDoValorDaOperacao.Id);

                if (contaDebito == null)
                    continue;

                item.CodificacaoDoDebito = item.CodificacaoDoDebito?.Clona() ?? new CodificacaoContabilDTO();
                item.CodificacaoDoDebito.IdContaContabil = contaDebito.Id;
                item.CodificacaoDoDebito.Classificacao = contaDebito.Classificacao;
                item.CodificacaoDoDebito.CodigoReduzido = contaDebito.CodigoReduzido;
                item.CodificacaoDoDebito.IdCentroDeCusto = contaDebito.ExigeCentroDeCustos ? item.CodificacaoDoDebito.IdCentroDeCusto : default(int?);
                item.CodificacaoDoDebito.IdUnidadeDeNegocio = contaDebito.ExigeUnidadeDeNegocios ? item.CodificacaoDoDebito.IdUnidadeDeNegocio : default(int?);
                item.CodificacaoDoDebito.NomeDaContaContabil = contaDebito.Nome;
            }
        }

        public static void CalculaIbsCbs(this NotaFiscalDeSaidaDTO nota)
        {
            // When the parameter is false, nothing on any item changes.
            var habilitado = Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IBS_CBS_HABILITADO_NFE");
            
            if (!habilitado)
                return;

            foreach (var item in nota.Itens)
                item.CalculaIbsCbs(nota);
        }
    }
}
