/*
 * Exercises invoicing through its view models and screens against the shared server fixture. It
 * covers the invoice list, editing an invoice with discounts, installments and due-date
 * adjustment, the standard invoice on the screen, sending by e-mail to a local SMTP test server,
 * the services queue, bank remittance files and e-mail templates. View models get TelaDeTeste or
 * one of its subclasses as their view; these record messages, opened files and offered dates and
 * answer prompts with fixed choices, so the tests assert on what was recorded. Salva drives
 * FaturaViewModel to add installments and save, and any test that needs a saved invoice uses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Domain.entity;
using Domain.selectable;
using Facilities.classes;
using IxsaVan.components;
using IxsaVan.faturamento;
using IxsaVan.faturamento.Interfaces;
using IxsaVan.faturamento.ViewModels;
using IxsaVan.faturamento.Views;
using IxsaVan.financeiro.ViewModels;
using IxsaVan.generico;
using IxsaVan.servicos.ViewModels;
using WebserviceClients.Services;
using Xunit;

namespace IxsaVan.Tests
{
    [Collection("Servidor")]
    public class FaturamentoTests
    {
        /// <summary>
        /// Shared with the other tests of the "Servidor" collection; the tests read and change its
        /// data directly.
        /// </summary>
        private readonly ServidorFixture fixture;

        public FaturamentoTests(ServidorFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ListaDeFaturasIncluiPorMesTotalizaBuscaExportaEExclui()
        {
            // SelecionaItem answers the invoice-type prompt with the option captioned "Vendas".
            var tela = new TelaDeFaturas { OpcaoEscolhida = "Vendas" };
            tela.Vendas = () => Vendas.ListaVendasAFaturar(Login.SessionId, null, 1);
            // EditaFatura saves through Salva with a single due date.
            tela.Edita = fatura => Salva(fatura, new DateTime(2027, 1, 20));
            var viewModel = new FaturasViewModel(tela);
            tela.ViewModel = viewModel;

            // Inclusion lists the sales to invoice, edits the new invoice through Edita and then
            // selects its issue month, which puts it under the current month.
            viewModel.IncluiFatura();

            Assert.Empty(tela.Mensagens);
            Assert.Contains(DateTime.Today.Month, viewModel.ArvoreDeMeses.Anos[DateTime.Today.Year].Meses.Keys);
            var linha = viewModel.Faturas.Single(f => f.NomeDoCliente == "João da Silva");
            Assert.Equal(("MILHO EM GRÃO", "SC", 400m, 26000m), (linha.Produto, linha.Unidade, linha.Quantidade.Value, linha.ValorTotalLiquido));
            // The last row is a total over all the rows above it.
            var total = Assert.IsType<FaturasViewModel.TotalVM>(viewModel.Faturas.Last());
            Assert.Equal(viewModel.Faturas.Take(viewModel.Faturas.Count - 1).Sum(f => f.ValorTotalLiquido), total.ValorTotalLiquido);

            // Words from the client and from the product together narrow the list to one invoice,
            // and the total is recomputed over what is left.
            viewModel.TextoParaBusca = "silva milho";
            Assert.Equal(new[] { "João da Silva", "TOTAL" }, viewModel.Faturas.Select(f => f.NomeDoCliente));
            Assert.Equal(26000m, viewModel.Faturas.Last().ValorTotalLiquido);

            // Index 0 refers to the filtered list, which still holds only the matching invoice;
            // the PDF path is recorded in Arquivos instead of being opened.
            viewModel.ExportaFaturaParaPdf(new List<int> { 0 });
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(tela.Arquivos.Single()), 0, 4));

            viewModel.ExcluiFatura(new List<int> { 0 });
            Assert.DoesNotContain(viewModel.Faturas, f => f.NomeDoCliente == "João da Silva");
            // Deleting the invoice returns its sale, origin 4, to the sales still to be invoiced.
            Assert.Contains(Vendas.ListaVendasAFaturar(Login.SessionId, null, 1), v => v.IdOrigem == 4);
            // The transaction log holds the inclusion and then the deletion for this invoice id,
            // in that order.
            Assert.Equal(new[] { "Inclusão", "Exclusão" }, fixture.Servidor.Dados.Transacoes.Where(t => t.Tela == "Faturas" && t.IdOrigem == linha.Id).Select(t => t.Transacao));
        }

        [Fact]
        public void SemPermissaoDeConsultarOLancamentoAListaEscondeEssaAcaoENaoASelecaoDeColunas()
        {
            // The fixture has a single user; removing the operation takes effect only after
            // logging in again.
            var operacoes = fixture.Servidor.Dados.Usuarios.Single().Operacoes;
            operacoes.Remove(Operacoes.ConsultaLancamentoContabilDeFatura);
            try
            {
                Login.Entra("admin", "admin");
                using (var view = new FaturasView())
                {
                    view.Show();
                    Func<string, ToolStripItem> item = nome => (ToolStripItem)typeof(FaturasView).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                    Assert.Equal((false, true), (item("mConsultarLancamentoContabil").Available, item("mnSelecionarColunas").Available));
                }
            }
            finally
            {
                // Restores the permission and logs in again even when an assertion fails, so later
                // tests keep it.
                operacoes.Add(Operacoes.ConsultaLancamentoContabilDeFatura);
                Login.Entra("admin", "admin");
            }
        }

        [Fact]
        public void FaturaDeDuasVendasComDescontoParcelasEVencimentoNoSabado()
        {
            var tela = new TelaDeFatura();
            // Sales 1 and 2 together give a gross total of 96450.
            var fatura = Vendas.NovaFatura(Login.SessionId, "Vendas", new List<int> { 1, 2 });
            var viewModel = new FaturaViewModel(tela, fatura, false);
            Assert.Equal(96450m, fatura.ValorTotalBruto);

            viewModel.IdFaturaPadrao = 1;
            viewModel.AlteraDescontos();
            viewModel.ValorDescontoComercial = 450m;
            // 5% of 96,450.00 is 4,822.50; 96,450.00 - 450.00 - 4,822.50 = 91,177.50.
            Assert.Equal(4822.50m, fatura.ValorDescontoCalculado);
            Assert.Equal(91177.50m, fatura.ValorTotalLiquido);

            // Each new installment is prefilled with the net total not yet covered; the first is
            // overwritten, and the second receives 91177.50 − 45588.75 = 45588.75.
            viewModel.IncluiDuplicata();
            fatura.Duplicatas[0].Valor = 45588.75m;
            fatura.Duplicatas[0].DataVencimento = new DateTime(2027, 1, 15);
            viewModel.IncluiDuplicata();
            Assert.Equal(45588.75m, fatura.Duplicatas[1].Valor);
            // This due date falls on a Saturday, so saving raises the weekend adjustment.
            fatura.Duplicatas[1].DataVencimento = new DateTime(2027, 1, 16);
            // A cancelled weekend prompt leaves the invoice open and savable.
            tela.RecusaAjuste = true;
            viewModel.SalvaFatura();
            Assert.False(tela.Fechou);
            Assert.True(viewModel.IsBotaoSalvarHabilitado);
            // The second save is offered the Saturday once and gets the following Monday; the
            // refused prompt was not recorded, so DatasOferecidas holds one date.
            viewModel.SalvaFatura();

            Assert.True(tela.Fechou, string.Join("\n", tela.Mensagens));
            Assert.Equal(new[] { new DateTime(2027, 1, 16) }, tela.DatasOferecidas);
            var salva = Vendas.ConsultaFatura(Login.SessionId, fatura.Id);
            Assert.Equal(91177.50m, salva.ValorTotalLiquido);
            Assert.Equal(new[] { new DateTime(2027, 1, 15), new DateTime(2027, 1, 18) }, salva.Duplicatas.Select(d => d.DataVencimento));
            // One receivable per installment.
            Assert.Equal(2, fixture.Servidor.Dados.ContasAReceber.Count(c => c.IdFatura == fatura.Id));
        }

        [Fact]
        public void FaturaPadraoEscolhidaNaTelaValoraSeusDescontos()
        {
            var fatura = Vendas.NovaFatura(Login.SessionId, "Vendas", new List<int> { 4 });
            using (var tela = new FaturaView(fatura, false))
            {
                tela.Show();
                Func<string, Control> controle = nome => tela.Controls.Find(nome, true).Single();
                var padrao = (LookupTextBox)controle("lookupFaturaPadrao");

                // Changing the lookup recalculates the bound boxes at once: standard invoice 1
                // takes 5% of 26000 = 1300, leaving 24700, while standard invoice 2 gives no
                // discount.
                padrao.SelectedId = 1;
                Assert.Equal(($"{1300m:###,##0.00}", $"{24700m:###,##0.00}"), (controle("tbValorDescontoCalculado").Text, controle("tbValorTotalLiquido").Text));
                padrao.SelectedId = 2;
                Assert.Equal(($"{0m:###,##0.00}", $"{26000m:###,##0.00}"), (controle("tbValorDescontoCalculado").Text, controle("tbValorTotalLiquido").Text));
            }
        }

        [Fact]
        public void EnviaUmaMensagemPorFaturaComNotaDeDebitoReciboEBoleto()
        {
            using (var smtp = new ServidorSmtpDeTeste())
            {
                // Points the fixture's only e-mail account at the port of the local SMTP test
                // server.
                fixture.Servidor.Dados.ContasDeEmail.Single().Porta = smtp.Porta;
                // A services invoice built from ids 101 and 201, saved with one due date.
                var fatura = Salva(Vendas.NovaFatura(Login.SessionId, "Servicos", new List<int> { 101, 201 }), new DateTime(2027, 1, 20));

                using (var envio = new FEnviaFaturaDeServicosPorEmail(new List<int> { fatura.Id }, 2))
                {
                    envio.Show();
                    envio.IdContaCorrente = 3;
                    // The send button's handler is called directly with a null sender.
                    typeof(FEnviaFaturaDeServicosPorEmail).GetMethod("btEnviar_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(envio, new object[] { null, EventArgs.Empty });
                    Assert.Equal(DialogResult.OK, envio.DialogResult);
                }

                var mensagem = smtp.Mensagens.Single();
                Assert.Equal(new[] { "financeiro@valeverde.example.com" }, mensagem.Destinatarios);
                Assert.Contains("Nota de Debito 101.pdf", mensagem.Conteudo);
                Assert.Contains("Boleto ", mensagem.Conteudo);
                // Counts case-insensitive occurrences of the attachment header, one per document:
                // three occurrences split the text into four pieces, so 4 − 1 = 3.
                Assert.Equal(3, mensagem.Conteudo.ToLowerInvariant().Split(new[] { "content-disposition: attachment" }, StringSplitOptions.None).Length - 1);
                Assert.Contains(fixture.Servidor.Dados.EnviosDeFaturasPorEmail, e => e.IdFatura == fatura.Id);
            }
        }

        [Fact]
        public void FilaDeServicosBuscaUmServicoEEscondeORodape()
        {
            var viewModel = new ServicosAFaturarViewModel(new TelaDeTeste(), 2, new PreferenciasDeServicosAFaturarDTO { NumeroDeMesesParaFaturamento = 12 });
            // The last row that is not the footer, so the search text is a real service
            // description.
            var servico = viewModel.Detalhes.Last(d => !(d is ServicosAFaturarViewModel.Rodape));

            viewModel.TextoBusca = servico.Descricao;

            Assert.Contains(servico, viewModel.Detalhes);
            // While searching, the footer totals row is left out.
            Assert.DoesNotContain(viewModel.Detalhes, d => d is ServicosAFaturarViewModel.Rodape);
        }

        [Fact]
        public void ArquivoDeRemessaGuardaONumeroDeCadaBoletoEAvancaASequenciaDaConta()
        {
            // Two due dates give two installments, and so two bank slips.
            var fatura = Salva(Vendas.NovaFatura(Login.SessionId, "Vendas", new List<int> { 3 }), new DateTime(2027, 1, 20), new DateTime(2027, 2, 22));
            // Each ContaAReceber carries only the id of an installment's receivable.
            var contas = Vendas.ConsultaFatura(Login.SessionId, fatura.Id).Duplicatas.Select(d => new ContaAReceber { Id = d.IdContaAReceber }).ToList();
            var tela = new TelaDeTeste();
            // GetTempFileName creates an empty file, so the length check below shows that the
            // remittance was written into it.
            var viewModel = new GeracaoDeArquivoDeRemessaViewModel(tela, 1, contas) { NomeDoArquivo = Path.GetTempFileName() };
            // Read before generation to check that it advances exactly once.
            var sequencia = fixture.Servidor.Dados.ContasCorrentes.Single(c => c.Id == 1).SequenciaArquivoCobranca;

            viewModel.GeraArquivoDeRemessa();

            Assert.True(tela.Fechou, string.Join("\n", tela.Mensagens));
            Assert.Equal(sequencia + 1, fixture.Servidor.Dados.ContasCorrentes.Single(c => c.Id == 1).SequenciaArquivoCobranca);
            Assert.NotEqual(0, new FileInfo(viewModel.NomeDoArquivo).Length);
            Assert.Equal(2, viewModel.Boletos.Count(b => !string.IsNullOrEmpty(b.NossoNumeroCompleto)));
            // Compared in order, so the fixture's slips must come in the same order as the view
            // model lists them.
            Assert.Equal(viewModel.Boletos.Select(b => b.NossoNumeroCompleto), fixture.Servidor.Dados.BoletosBancarios.Where(b => viewModel.Boletos.Any(v => v.Id == b.Id)).Select(b => b.NossoNumeroCompleto));
        }

        [Fact]
        public void DescontosPercentagemEValorEParcelaComORestante()
        {
            var descontos = new DescontosEmFaturaViewModel { BaseDeCalculoDosDescontos = 1000m };
            descontos.FaturaDTO = new FaturaDTO { Descontos = new List<FaturaDTO.Desconto> { new FaturaDTO.Desconto { Percentagem = 5m }, new FaturaDTO.Desconto() } };
            // With a base of 1000, the 5% discount is worth 50, and a typed value of 33.33 is
            // turned back into 33.33 / 1000 × 100 = 3.333%; the total is 50 + 33.33 = 83.33.
            descontos.RecalculaValores();
            descontos.Descontos[1].Valor = 33.33m;
            Assert.Equal(50m, descontos.Descontos[0].Valor);
            Assert.Equal(3.333m, descontos.Descontos[1].Percentagem);
            Assert.Equal(83.33m, descontos.ValorTotal);

            // A 1 × 1000 services invoice with no discounts, so the first installment takes the
            // full 1000.
            var fatura = new FaturaDTO { TipoDeFatura = "Servicos", Itens = { new FaturaDTO.Item { Quantidade = 1, PrecoUnitario = 1000m } } };
            var viewModel = new FaturaViewModel(new TelaDeFatura(), fatura, false);
            viewModel.IncluiDuplicata();
            Assert.Equal(1000m, fatura.Duplicatas[0].Valor);
            fatura.Duplicatas[0].Valor = 1200m;
            // After 1200 is entered the open amount would be 1000 − 1200 = −200, and the next
            // installment gets 0 instead.
            viewModel.IncluiDuplicata();
            Assert.Equal(0m, fatura.Duplicatas[1].Valor);
        }

        [Fact]
        public void ItemDeMilOuMaisGuardaODescontoDigitadoDepoisDoPreco()
        {
            // 400 × 65 = 26000, with no adjustments.
            var item = new FaturaDTO.Item { Quantidade = 400m, PrecoUnitario = 65m, ValorBruto = 26000m, ValorLiquido = 26000m };
            using (var tela = new ItemDeFaturaView(item, false))
            {
                tela.Show();
                // The boxes are private fields, read by reflection.
                Func<string, TextBox> caixa = nome => (TextBox)typeof(ItemDeFaturaView).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tela);
                caixa("tbPrecoUnitario").Text = "66";
                // ValidateChildren commits the price through validation before the discount is
                // typed: 400 × 66 = 26400 gross, less 400, gives 26000 net.
                tela.ValidateChildren();
                caixa("tbValorAcrescimosEDescontos").Text = "-400";
                tela.ValidateChildren();
            }

            Assert.Equal((26400m, -400m, 26000m), (item.ValorBruto, item.ValorAcrescimosEDescontos, item.ValorLiquido));
        }

        [Fact]
        public void ModeloDeEmailTemAsVariaveisDaFaturaSubstituidas()
        {
            var fatura = new FaturaDTO { Id = 1234, NomeDaEmpresa = "Ixsa Serviços", NomeDoCliente = "Pedro Santos", Itens = { new FaturaDTO.Item { Especificacao = "RECIBO 202 - Pedro", Quantidade = 1, PrecoUnitario = 4200m } } };
            fatura.Duplicatas.Add(new FaturaDTO.Duplicata { DataVencimento = new DateTime(2027, 1, 20), Valor = 4200m });
            // The substitution helper is private and static, so it is called through reflection
            // with a null target.
            var substitui = typeof(FEnviaFaturaDeServicosPorEmail).GetMethod("substituiVariaveis", BindingFlags.NonPublic | BindingFlags.Static);

            var texto = (string)substitui.Invoke(null, new object[] { "[NumeroDaFatura] [NomeDaEmpresa] [NomeDoCliente] [ValorTotalLiquido] [ContasAReceber] [ListaDeDocumentos] [NotasDeDebito]", fatura, null, "" });

            Assert.DoesNotContain("[", texto);
            // The invoice number and net value are formatted with the current culture before the
            // comparison; the receivables placeholder becomes an HTML table.
            Assert.StartsWith($"{1234:#,###} Ixsa Serviços Pedro Santos {4200m:#,##0.00} <table", texto);
            Assert.Contains("20/01/2027", texto);
            Assert.Contains("RECIBO 202 ", texto);
        }

        /// <summary>
        /// Edits the invoice as the invoice screen does (standard invoice for sales, installments
        /// splitting the net total) and saves it.
        /// </summary>
        private static FaturaDTO Salva(FaturaDTO fatura, params DateTime[] vencimentos)
        {
            var tela = new TelaDeFatura();
            var viewModel = new FaturaViewModel(tela, fatura, false);
            // Standard invoice 2 gives no discount, so a sales invoice keeps its gross total as
            // net.
            if (fatura.TipoDeFatura == "Vendas")
            {
                viewModel.IdFaturaPadrao = 2;
            }
            for (var i = 0; i < vencimentos.Length; i++)
            {
                viewModel.IncluiDuplicata();
                var duplicata = fatura.Duplicatas.Last();
                duplicata.NumeroParcela = $"{i + 1}/{vencimentos.Length}";
                duplicata.DataVencimento = vencimentos[i];
                // All but the last installment get the net total divided evenly and rounded to
                // cents; the last keeps the amount IncluiDuplicata prefilled. For a net of 100.01
                // over three dates this gives 33.34, 33.34 and 33.33.
                if (i < vencimentos.Length - 1)
                {
                    duplicata.Valor = decimal.Round(fatura.ValorTotalLiquido / vencimentos.Length, 2);
                }
            }
            viewModel.SalvaFatura();
            // Fails with the recorded messages if the save did not close the screen.
            Assert.True(tela.Fechou, string.Join("\n", tela.Mensagens));
            return fatura;
        }

        /// <summary>
        /// A screen whose messages, confirmations, weekend adjustments and opened files are
        /// recorded instead of shown.
        /// </summary>
        public class TelaDeTeste : GenericFormModal, IView
        {
            public List<string> Mensagens { get; } = new List<string>();
            public List<DateTime> DatasOferecidas { get; } = new List<DateTime>();
            public List<string> Arquivos { get; } = new List<string>();
            public string OpcaoEscolhida { get; set; }
            public bool Fechou { get; private set; }
            public bool RecusaAjuste { get; set; }

            /// <summary>
            /// Declared with new, these hide GenericFormModal's members; because the class lists
            /// IView itself, calls made through that interface are mapped to these recording
            /// members.
            /// </summary>
            public new void showMessage(Exception exception) => Mensagens.Add(exception.GetBaseException().Message);
            public new void showMessage(string message) => Mensagens.Add(message);
            public new void showInfo(string message) => Mensagens.Add(message);
            public new void Fecha(bool sucesso) => Fechou = sucesso;
            /// <summary>
            /// Every confirmation is accepted.
            /// </summary>
            public new bool Confirma(string mensagem) => true;
            public new void ApresentaDocumentoPdf(string fileName) => Arquivos.Add(fileName);
            /// <summary>
            /// First throws if no option has the caption set in OpcaoEscolhida.
            /// </summary>
            public new SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes) => opcoes.First(o => o.Caption == OpcaoEscolhida);

            /// <summary>
            /// Saturday goes to Monday, Sunday to Monday; a refused prompt is cancelled once.
            /// </summary>
            public new DateTime? AjustaDataDeVencimento(DateTime dataDeVencimento)
            {
                // The flag is cleared before null is returned, so only the next prompt is refused,
                // and that date is not recorded in DatasOferecidas.
                if (RecusaAjuste)
                {
                    RecusaAjuste = false;
                    return null;
                }
                DatasOferecidas.Add(dataDeVencimento);
                // Any day other than Saturday moves by one day, so a Sunday becomes Monday.
                return dataDeVencimento.AddDays(dataDeVencimento.DayOfWeek == DayOfWeek.Saturday ? 2 : 1);
            }
        }

        public class TelaDeFatura : TelaDeTeste, IFaturaView
        {
            /// <summary>
            /// Items are accepted as they are, without editing.
            /// </summary>
            public bool EditaItem(FaturaDTO.Item item, bool modoConsulta) => true;

            public bool EditaDescontos(List<FaturaDTO.Desconto> descontos, decimal baseDeCalculoDosDescontos, bool isModoConsulta)
            {
                // The discount view is created and disposed without being shown, and the discounts
                // are accepted as given.
                using (new DescontosEmFaturaView(descontos, baseDeCalculoDosDescontos, isModoConsulta))
                {
                    return true;
                }
            }

            public List<VendasAFaturarDTO.Item> SelecionaVendasAFaturar(int idAnoAgricola, int idCliente, string nomeDoAnoAgricola, string nomeDoCliente) => null;
            public List<ServicoAFaturarDTO> SelecionaServicosAFaturar(int idCliente) => null;
            /// <summary>
            /// Returns the preselected notes unchanged.
            /// </summary>
            public List<int> SelecionaNotasFiscaisDeDevolucao(List<NotaFiscalDeFornecedorProxy> notas, List<int> idsSelecionados, bool isSelecaoObrigatoria) => idsSelecionados;
            public bool EditaJustificativa(JustificativaDTO justificativa) => false;
            /// <summary>
            /// Takes the first forecast, or null when there is none.
            /// </summary>
            public PrevisaoDeContaAReceberDTO SelecionaPrevisao(List<PrevisaoDeContaAReceberDTO> previsoes) => previsoes.FirstOrDefault();
        }

        public class TelaDeFaturas : TelaDeTeste, IFaturasView
        {
            public FaturasViewModel ViewModel { get; set; }
            public Func<List<VendasAFaturarDTO.Item>> Vendas { get; set; }
            public Func<FaturaDTO, FaturaDTO> Edita { get; set; }

            public void CarregaArvore()
            {
                // Only checks that the month tree exists when the view model asks for it to be
                // loaded.
                Assert.NotNull(ViewModel.ArvoreDeMeses);
            }

            /// <summary>
            /// Success means the saved invoice received an id.
            /// </summary>
            public bool EditaFatura(FaturaDTO faturaDTO, bool modoConsulta) => Edita(faturaDTO).Id > 0;
            /// <summary>
            /// These throw if called, so an unexpected call fails the test.
            /// </summary>
            public void EditaModeloDeEmail(List<ContaDeEmailDTO> contas, ModeloDeEmailDTO modelo) => throw new NotSupportedException();
            public bool ApresentaTelaDeEnvioDeFaturasPorEmail(List<int> idsFaturas, int idEmpresa) => throw new NotSupportedException();
            public List<VendasAFaturarDTO.Item> SelecionaVendasAFaturar() => Vendas();
            public List<ServicoAFaturarDTO> SelecionaServicosAFaturar() => throw new NotSupportedException();
            /// <summary>
            /// Selects the month and year of the issue date in the view model.
            /// </summary>
            public void SelecionaMes(DateTime dataDeEmissao) => ViewModel.AtribuiMesEAno(dataDeEmissao.Month, dataDeEmissao.Year);
            public void ApresentaTelaDeGeracaoDeArquivoDeRemessa(int idEmpresa, List<ContaAReceber> contasAReceber) => throw new NotSupportedException();
        }
    }
}
