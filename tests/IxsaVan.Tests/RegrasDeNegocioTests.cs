/*
 * Runs the tax and billing rules of outgoing invoices and payables against the shared server's
 * seed data, which supplies the local caches of operation natures and municipalities. Each test
 * calls the item and invoice methods in a fixed order and compares the derived values. Tests that
 * change the culture or the logged user restore them in finally blocks, since both are shared with
 * the rest of the collection.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Constants.VO;
using DataTransfer.DTO;
using Domain.entity;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.BusinessRules;
using Xunit;

namespace IxsaVan.Tests
{
    [Collection("Servidor")]
    public class RegrasDeNegocioTests
    {
        private readonly ServidorFixture fixture;

        public RegrasDeNegocioTests(ServidorFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Builds an invoice for company 1 with the given operation nature from the local cache and
        /// Campinas as the customer's municipality. Single throws unless the cache holds exactly
        /// one match for each.
        /// </summary>
        private static NotaFiscalDeSaidaDTO Nota(int idNaturezaDeOperacao)
        {
            return new NotaFiscalDeSaidaDTO
            {
                IdEmpresa = 1,
                IdInscricaoEstadual = 1,
                IdNaturezaDeOperacao = idNaturezaDeOperacao,
                NaturezaDeOperacao = CacheLocal.NaturezasDeOperacoes.Single(n => n.Id == idNaturezaDeOperacao),
                MunicipioDoCliente = Cache.MunicipioCache.Municipios.Single(m => m.Nome == "CAMPINAS")
            };
        }

        [Fact]
        public void ItemDeVendaInterestadualRecebeCfopImpostosEIbsCbs()
        {
            var nota = Nota(1);
            // The CFOP given here, 5102, is expected to be replaced during the calculation.
            var item = new NotaFiscalDeSaidaDTO.ItemDTO { ItemDeEstoque = new NotaFiscalDeSaidaDTO.ItemDeEstoqueDTO { Id = 1 }, Quantidade = 10, ValorUnitario = 150m, CfopSaida = 5102 };
            nota.Itens.Add(item);

            // Item totals come first, then the invoice's tax parametrisation, and IBS/CBS last,
            // taking the whole invoice.
            item.Calcula();
            nota.CarregaParametrizacaoTributaria();
            item.CalculaIbsCbs(nota);

            Assert.Equal(6101, item.CfopSaida);
            Assert.Equal(CstIcmsVO.TributadaIntegralmente00.Codigo, item.CstIcms);
            // 10 × 150.00 gives a 1500.00 ICMS base; 180.00 is 12% of it, PIS 24.75 is 1.65% and
            // COFINS 114.00 is 7.6%.
            Assert.Equal(1500m, item.ValorBcIcms);
            Assert.Equal(180m, item.ValorIcms);
            Assert.Equal(24.75m, item.ValorPis);
            Assert.Equal(114m, item.ValorCofins);
            var ibsCbs = item.IbsCbsIs.IbsCbs.IbsCbsRegimeGeral;
            // 1500.00 − 180.00 − 24.75 − 114.00 = 1181.25. CBS 10.63 and IBS 1.18 are that base ×
            // 0.9% and × 0.1%, rounded to cents.
            Assert.Equal(1181.25m, ibsCbs.ValorBcIbsCbs);
            Assert.Equal(10.63m, ibsCbs.ValorCbs);
            Assert.Equal(1.18m, ibsCbs.ValorIbs);
        }

        [Fact]
        public void BaseDoIcmsSegueOCstEOIcmsStNaoFicaNegativo()
        {
            var item = new NotaFiscalDeSaidaDTO.ItemDTO { ValorTotal = 1000m, PercReducaoBcIcms = 30m, AliquotaIcms = 18m };
            item.CstIcms = CstIcmsVO.BaseReduzida20.Codigo;
            item.CalculaValorBcIcms();
            // CST 20 with a 30% reduction leaves 1000 × 0.7 = 700.
            Assert.Equal(700m, item.ValorBcIcms);
            item.CstIcms = CstIcmsVO.Isenta40.Codigo;
            item.CalculaValorBcIcms();
            Assert.Equal(0m, item.ValorBcIcms);
            item.ValorBcIcms = 55m;
            item.CstIcms = "70";
            item.CalculaValorBcIcms();
            // Under CST "70" the base is not recalculated, so the 55 set by hand survives.
            Assert.Equal(55m, item.ValorBcIcms);

            // CST 10 zeroes the ST base; under the margin modality the own ICMS (180.00) is not
            // taken below zero.
            item.CstIcms = CstIcmsVO.SubstituicaoTributaria10.Codigo;
            item.ModalidadeBcIcmsSt = ModalidadeBcIcmsStVO.MargemValorAgregado.Codigo;
            item.AliquotaIcmsSt = 18m;
            item.CalculaBasesDosImpostos();
            item.CalculaImpostos();
            // The own ICMS is 18% of the full 1000.00 base.
            Assert.Equal((1000m, 180m, 0m), (item.ValorBcIcms, item.ValorIcms, item.ValorIcmsSt));
        }

        [Fact]
        public void RetencoesEDuplicatasComORestoNaUltima()
        {
            var culturaAnterior = Thread.CurrentThread.CurrentCulture;
            // Under pt-BR the retention text uses comma decimals, as in "1,50%" and "R$ 15,00".
            // The caller's culture comes back in the finally block.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                var nota = Nota(2);
                nota.ValorLiquido = 1000.01m;
                // The bracketed retention block already in the text is expected to be replaced in
                // place, not appended to.
                nota.InformacoesAdicionaisFisco = "Serviço prestado [RETENÇÕES: ANTIGAS]";
                nota.Duplicatas.Add(new NotaFiscalDeSaidaDTO.DuplicataDTO { Valor = 1m });
                nota.Duplicatas.Add(new NotaFiscalDeSaidaDTO.DuplicataDTO { Valor = 1m });

                nota.GeraRetencoes();
                nota.CalculaRetencoes();
                nota.CalculaValorTotalParaRecebimento();
                nota.RecalculaDuplicatas();
                nota.GeraTextoRetencoes();

                // 1.5% of 1000.01 is 15.00015, which rounds to 15.00, leaving 985.01 to receive.
                Assert.Equal(15m, nota.ValorTotalDasRetencoes);
                Assert.Equal(985.01m, nota.ValorTotalParaRecebimento);
                // The preset values of 1 are overwritten. 985.01 / 2 = 492.505, so the first
                // duplicate takes 492.50 and the last takes the remainder, 492.51.
                Assert.Equal(new[] { 492.50m, 492.51m }, nota.Duplicatas.Select(d => d.Valor));
                Assert.Equal(new[] { 7.50m, 7.50m }, nota.Duplicatas.Select(d => d.ValorDasRetencoes));
                Assert.Equal("Serviço prestado [RETENÇÕES: IRRF (1,50%) = R$ 15,00]", nota.InformacoesAdicionaisFisco);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culturaAnterior;
            }
        }

        [Fact]
        public void CfopMudaDeFormaConformeOsEstados()
        {
            // For the same state, 6102 becomes 5102, and for different states 5102 becomes 6102. A
            // 7xxx code is left unchanged and null stays null.
            Assert.Equal(5102, ((int?)6102).Ajusta("PR", "PR"));
            Assert.Equal(6102, ((int?)5102).Ajusta("PR", "SP"));
            Assert.Equal(7102, ((int?)7102).Ajusta("PR", "SP"));
            Assert.Null(((int?)null).Ajusta("PR", "SP"));
        }

        [Fact]
        public void VencimentoDeContaAPagarRespeitaOLimiteMinimo()
        {
            // The operator user is added to the server's data so the check runs under a non-admin
            // login. It is removed in finally and the admin session restored.
            var usuario = new Servidor.Usuario { Id = 2, Nome = "Operador", Login = "operador", Senha = "operador" };
            fixture.Servidor.Dados.Usuarios.Add(usuario);
            try
            {
                Login.Entra("operador", "operador");
                var nova = new ContaAPagar { DataVencimento = DateTime.Today.AddDays(2) };
                // A new payable due in two days fails while three days passes, matching the limit
                // of 3 asserted at the end.
                Assert.False(nova.IsVencimentoCompativelComLimiteMinimo(DateTime.MinValue));
                nova.DataVencimento = DateTime.Today.AddDays(3);
                Assert.True(nova.IsVencimentoCompativelComLimiteMinimo(DateTime.MinValue));
                var salva = new ContaAPagar { Id = 7, DataVencimento = DateTime.Today };
                // For a saved payable (Id 7) the result depends on the date passed: today passes
                // against today, but fails against a date ten days later.
                Assert.True(salva.IsVencimentoCompativelComLimiteMinimo(DateTime.Today));
                Assert.False(salva.IsVencimentoCompativelComLimiteMinimo(DateTime.Today.AddDays(10)));
                var previsao = new ContaAPagar { DataVencimento = DateTime.Today, DataVencimentoPrevisaoBase = DateTime.Today };
                // With a forecast base date set, a due date of today passes.
                Assert.True(previsao.IsVencimentoCompativelComLimiteMinimo(DateTime.MinValue));
                Assert.Equal(3, previsao.LimiteMinimoDeDiasDeVencimento());
            }
            finally
            {
                fixture.Servidor.Dados.Usuarios.Remove(usuario);
                Login.Entra("admin", "admin");
            }
        }
    }
}
