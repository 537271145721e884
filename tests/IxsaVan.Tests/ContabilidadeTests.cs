/*
 * Drives the accounting screens the way a user would, against the shared server fixture, and
 * checks both what the grids show and what the fixture's data holds afterwards. Each test first
 * creates its own accounts with conta and entries with lanca, then opens a screen and acts on it
 * through the private helpers for rows, buttons, toolbar items, keys and dialogs. Modal dialogs
 * block the calling code, so a dialog's handler must be registered with aoAbrir before the action
 * that opens it. The handler then runs from a timer inside that dialog's own message loop. When
 * one dialog opens another, the inner handler is registered from inside the outer one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.components;
using IxsaVan.contabil;
using IxsaVan.contabil.ViewModels;
using IxsaVan.contabil.Views;
using IxsaVan.generico;
using IxsaVan.selecao;
using IxsaVan.selecao.ViewModels;
using IxsaVan.selecao.Views;
using WebserviceClients.Rest;
using Xunit;
using Partida = DataTransfer.DTO.LancamentoContabilDTO.Partida;

namespace IxsaVan.Tests
{
    /// <summary>
    /// The accounting screens: the ledger opened from the menu or on an account, its entry,
    /// reclassification, reconciliation and export actions, the classification and division
    /// dialogs and the accounting lines control; then the ledger the stand-in computes and the
    /// matching rules of the reconciliation. Each test makes its own accounts and entries.
    /// </summary>
    [Collection("Servidor")]
    public class ContabilidadeTests
    {
        /// <summary>
        /// Shared by every test class in the "Servidor" collection, so accounts and entries added
        /// here stay in its data; each test therefore uses account numbers of its own.
        /// </summary>
        private readonly ServidorFixture fixture;

        public ContabilidadeTests(ServidorFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void RazaoDoMenuMostraSaldoCorrenteTotaisDaSelecaoBuscaEOutraConta()
        {
            conta(9601, "Razão");
            conta(9602, "Contrapartida");
            lanca(new DateTime(2025, 1, 10), 1, "Venda à vista", "A1", 9601, 9602, 100m);
            lanca(new DateTime(2025, 2, 5), 1, "Estorno parcial", "A2", 9602, 9601, 30m);
            // This third entry belongs to company 2; with IDS_EMPRESAS limited to company 1 below,
            // it stays out of the rows and the balances.
            lanca(new DateTime(2025, 2, 7), 2, "Outra empresa", "A3", 9601, 9602, 50m);
            Login.SetPreferencia("SELECIONA_CONTA_CONTABIL_ID", 9601);
            Login.SetPreferencia("IDS_EMPRESAS", new List<int> { 1 });

            using (var principal = new FPrincipal())
            {
                principal.Show();
                var contabilidade = (ToolStripMenuItem)principal.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Contabilidade");
                contabilidade.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "032 - Razão contábil").PerformClick();
                var view = principal.MdiChildren.OfType<RazaoContabilView>().Single();
                Application.DoEvents();

                // Rows are the opening balance, the two company-1 entries in date order and the
                // closing balance: 0, then 0 + 100 debit = 100, then 100 − 30 credit = 70, closing
                // at 70.
                Assert.Equal(new decimal?[] { 0m, 100m, 70m, 70m }, linhas(view).Select(l => l.ValorSaldo));
                Assert.Equal("Ixsa Agro", texto(view, "lbNomesDasEmpresas"));

                // Row 0 is the opening balance, so rows 1 and 2 are the two entries; the footer
                // sums their debit of 100 and credit of 30.
                seleciona(view, 1, 2);
                Assert.Equal($"Débitos: {100m:#,##0.00}    Créditos: {30m:#,##0.00}", texto(view, "lbInfoRodape"));

                // The search is applied on a timer, so espera pumps messages until the grid
                // shrinks; the single matching row comes without balance rows.
                controle<TextBox>(view, "tbLocalizar").Text = "Estorno";
                espera(() => linhas(view).Count == 1);
                Assert.Equal("Estorno parcial", linhas(view).Single().Descricao);
                controle<TextBox>(view, "tbLocalizar").Text = "";
                espera(() => linhas(view).Count == 4);

                // Registered before the click because the account picker opens modally and blocks
                // invoca until it closes.
                aoAbrir<SelecaoDeContaContabilView>(s => escolheConta(s, 9602));
                invoca(view, "lbDescricaoDaConta_Click");
                // From the counter-account's side the same entries give a debit-minus-credit
                // balance of −100, then −100 + 30 = −70, and the choice is stored as the preferred
                // account.
                Assert.Equal(new decimal?[] { 0m, -100m, -70m, -70m }, linhas(view).Select(l => l.ValorSaldo));
                Assert.Equal(9602, Login.GetPreferenciaAsInt("SELECIONA_CONTA_CONTABIL_ID"));
            }
            // Sets the company preference back to an empty list once the screen is closed, undoing
            // the filter set at the start of the test.
            Login.SetPreferencia("IDS_EMPRESAS", new List<int>());
        }

        [Fact]
        public void LancamentosDoRazaoCopiaAlteraExcluiOPermitidoEAbreOSaldoInicialNaDataDeImplantacao()
        {
            conta(9611, "Razão");
            conta(9612, "Contrapartida");
            lanca(new DateTime(2025, 4, 1), 1, "Manual", "B1", 9611, 9612, 200m);
            // Its origin marks it as produced by a stock movement, so the ledger refuses to delete
            // it directly below.
            lanca(new DateTime(2025, 4, 2), 1, "Estoque", "B2", 9611, 9612, 80m, "MovimentoDeEstoque");

            using (var view = abreRazao(9611))
            {
                // Copying the selected entry opens the entry dialog; its OK saves a second entry
                // with the same history, listed right after the original.
                seleciona(view, 1);
                aoAbrir<LancamentoContabilView>(l => clica(l, "btOk"));
                clicaItem(view, "btCopiar");
                Assert.Equal(new[] { "Manual", "Manual", "Estoque" }, partidas(view).Select(l => l.Descricao));

                seleciona(view, 2);
                aoAbrir<LancamentoContabilView>(l =>
                {
                    controle<TextBox>(l, "tbHistorico").Text = "Cópia alterada";
                    clica(l, "btOk");
                });
                tecla(view, Keys.F2);
                Assert.Equal(new[] { "Manual", "Cópia alterada", "Estoque" }, partidas(view).Select(l => l.Descricao));

                string mensagem = null;
                seleciona(view, 3);
                // The first message box is the delete confirmation, answered Yes; the box that
                // follows is caught by the handler registered inside it, which cannot take the
                // first box because that one is already in tratados.
                aoAbrir(isMensagem, m =>
                {
                    aoAbrirMensagem(t => mensagem = t);
                    m.DialogResult = DialogResult.Yes;
                });
                clicaItem(view, "btExcluir");
                Assert.Equal("O lançamento selecionado deve ser excluído a partir da transação geradora!", mensagem);

                seleciona(view, 2);
                aoAbrir(isMensagem, m => m.DialogResult = DialogResult.Yes);
                clicaItem(view, "btExcluir");
                Assert.Equal(new[] { "Manual", "Estoque" }, partidas(view).Select(l => l.Descricao));
                // With the copy deleted, the closing balance is the 200 manual debit plus the 80
                // stock debit.
                Assert.Equal(280m, linhas(view).Last().ValorSaldo);

                string data = null;
                // The dialog is only read and then cancelled, so no opening balance is saved.
                aoAbrir<LancamentoContabilView>(l =>
                {
                    data = controle<DateTextBox>(l, "tbData").TextBox.Text;
                    clica(l, "btCancelar");
                });
                clicaItem(view, "mnLancarSaldoInicial");
                Assert.Equal("01/01/2025", data);
            }
        }

        [Fact]
        public void IncluiLancamentoPeloRazaoComInsert()
        {
            conta(9615, "Razão inclusão");
            conta(9616, "Contrapartida inclusão");
            using (var view = abreRazao(9615))
            {
                // Row 0 debits the ledger account and row 1 credits the counter-account by the
                // same 45; each account is given by its reduced code in the name column.
                aoAbrir<LancamentoContabilView>(l =>
                {
                    controle<TextBox>(l, "tbHistorico").Text = "Incluído pelo razão";
                    var grid = controle<DataGridView>(l, "grid");
                    grid.Rows[0].Cells["NomeDaContaContabil"].Value = "9615";
                    grid.Rows[0].Cells["ValorDebito"].Value = 45m;
                    grid.Rows[1].Cells["NomeDaContaContabil"].Value = "9616";
                    grid.Rows[1].Cells["ValorCredito"].Value = 45m;
                    clica(l, "btOk");
                });
                // Insert on the ledger opens a blank entry dialog; after OK the new entry is the
                // only row between the balance rows.
                tecla(view, Keys.Insert);
                var linha = partidas(view).Single();
                Assert.Equal("Incluído pelo razão", linha.Descricao);
                Assert.Equal(45m, linha.ValorDebito);
            }
        }

        [Fact]
        public void ReclassificaAPartidaParaOutraContaLimpandoOCentroQueElaNaoExige()
        {
            conta(9621, "Origem", exigeCentroDeCustos: true);
            conta(9622, "Destino");
            conta(9623, "Contrapartida");
            // The debit side carries cost center 1, which the origin account requires.
            var id = lanca(new DateTime(2025, 6, 1), 1, "Reclassificar", "C1", 9621, 9623, 150m, idCentroDeCustos: 1);

            using (var view = abreRazao(9621))
            {
                seleciona(view, 1);
                // Registered from inside the picker's handler, so its 10-second watch starts only
                // once the picker is being answered.
                aoAbrir<SelecaoDeContaContabilView>(s =>
                {
                    aoAbrir(isMensagem, m => m.DialogResult = DialogResult.Yes);
                    escolheConta(s, 9622);
                });
                clicaItem(view, "btReclassificar");
                // The entry's partida has moved away, so the origin ledger has no entry rows left.
                Assert.Empty(partidas(view));
            }
            // The destination ledger is read through the REST endpoint; its one entry row points
            // to the same entry id, so the existing entry was changed rather than a new one
            // created.
            var destino = razao(new FiltroDoRazaoContabilDTO { IdContaContabil = 9622 });
            Assert.Equal(id.ToString(), destino.Detalhes.Single(d => !d.IsSaldoInicial && !d.IsSaldoFinal).IdMovimentacao);
            // The moved partida loses its cost center because the destination account does not
            // require one.
            Assert.Null(fixture.Servidor.Dados.LancamentosContabeis.Single(l => l.Id == id).Partidas.Single(p => p.IdContaContabil == 9622).IdCentroDeCustos);
        }

        [Fact]
        public void ConciliacaoMarcaSalvaSobreviveARecargaEConciliaPorDocumentoESoma()
        {
            conta(9631, "Razão");
            conta(9632, "Contrapartida");
            // The two documents differ only by the dot and the amounts are equal, so they form the
            // pair that the automatic match finds below.
            lanca(new DateTime(2025, 5, 2), 1, "Nota", "12.345", 9631, 9632, 500m);
            lanca(new DateTime(2025, 5, 20), 1, "Pagamento da nota", "12345", 9632, 9631, 500m);
            // This 300 advance is later matched by the sum of the 100 and 200 installments.
            lanca(new DateTime(2025, 5, 3), 1, "Adiantamento", "X1", 9631, 9632, 300m);
            lanca(new DateTime(2025, 5, 10), 1, "Parcela 1", "X2", 9632, 9631, 100m);
            lanca(new DateTime(2025, 5, 12), 1, "Parcela 2", "X3", 9632, 9631, 200m);

            using (var view = abreRazao(9631))
            {
                // Rows by date: 0 opening, 1 Nota, 2 Adiantamento, 3 and 4 the installments, 5 the
                // payment, 6 closing; C on the grid marks row 2.
                seleciona(view, 2);
                tecla(controle<DataGridView>(view, "grid"), Keys.C);
                aoAbrir(isMensagem, m => m.Close());
                // Saving reports through a message box, which the handler above just closes.
                clicaItem(view, "miSalvarConciliacao");
                clicaItem(view, "btAtualizar");
                // Only the saved mark survives the reload from the server.
                Assert.Equal(new[] { "Adiantamento" }, partidas(view).Where(l => l.Conciliado == "C").Select(l => l.Descricao));

                clicaItem(view, "miMostraConciliados");
                // Showing only reconciled rows leaves the single marked entry and no balance rows.
                Assert.Single(linhas(view));
                clicaItem(view, "miMostrarTodosOsLancamentos");

                aoAbrir(isMensagem, m => m.Close());
                clicaItem(view, "miAutoConciliarPeloValor");
                Assert.Equal(new[] { "Nota", "Pagamento da nota" }, partidas(view).Where(l => l.Conciliado == "C").Select(l => l.Descricao));

                seleciona(view, 2);
                string mensagem = null;
                aoAbrirMensagem(t => mensagem = t);
                // With the 300 advance selected, the sum match marks the two installments, 100 +
                // 200 = 300, and reports how many it marked.
                clicaItem(view, "miAutoConciliarPelaSomaDeValores");
                Assert.Equal("Número de lançamentos conciliados: 2", mensagem);
                Assert.All(partidas(view), l => Assert.Equal("C", l.Conciliado));

                seleciona(view, 1);
                // N removes the mark from row 1, the Nota.
                tecla(controle<DataGridView>(view, "grid"), Keys.N);
                Assert.Null(partidas(view).First().Conciliado);

                // Showing all rows again keeps the marks that were not saved yet.
                clicaItem(view, "miMostrarTodosOsLancamentos");
                aoAbrir(isMensagem, m => m.Close());
                clicaItem(view, "miSalvarConciliacao");
                clicaItem(view, "btAtualizar");
                Assert.Equal(new[] { null, "C", "C", "C", "C" }, partidas(view).Select(l => l.Conciliado));
            }
        }

        [Fact]
        public void RazaoExportaExcelEPdfESelecionaColunas()
        {
            conta(9641, "Razão");
            conta(9642, "Contrapartida");
            lanca(new DateTime(2025, 7, 1), 1, "Exportar", "D1", 9641, 9642, 123.45m);
            var temp = new DirectoryInfo(Path.GetTempPath());
            // Taken one second early so that a file written as the export starts is not missed
            // because of coarse file timestamps.
            var inicio = DateTime.Now.AddSeconds(-1);

            using (var view = abreRazao(9641))
            {
                clicaItem(view, "mnExportarParaExcel");
                // The export writes to the temp folder under the screen's title; the newest
                // matching file written since the test started is taken.
                var xlsx = temp.GetFiles("032 - Razão contábil *.xlsx").Where(f => f.LastWriteTime >= inicio).OrderBy(f => f.LastWriteTime).Last();
                // Opening the file may happen after the click returns, hence the wait on the
                // fixture's ArquivosAbertos list.
                espera(() => ServidorFixture.ArquivosAbertos.Contains(xlsx.FullName));
                Assert.Contains(xlsx.FullName, ServidorFixture.ArquivosAbertos);
                using (var pastaDeTrabalho = new XLWorkbook(xlsx.FullName))
                {
                    var celulas = pastaDeTrabalho.Worksheet(1).CellsUsed().Select(c => c.GetString()).ToList();
                    // The header joins the values conta gave the account: reduced code 9641,
                    // classification "9.9." + 9641 and the name.
                    Assert.Contains("Conta: 9641 - 9.9.9641 - Razão", celulas);
                    Assert.Contains("Exportar", celulas);
                }

                aoAbrir<FConfiguraImpressao>(f => clica(f, "btOk"));
                clicaItem(view, "mnExportarParaPdf");
                var pdf = temp.GetFiles("*.pdf").Where(f => f.LastWriteTime >= inicio).OrderBy(f => f.LastWriteTime).Last();
                // Reading the file as text is enough to compare its first four characters with the
                // PDF signature.
                Assert.Equal("%PDF", new string(File.ReadAllText(pdf.FullName).Take(4).ToArray()));
                espera(() => ServidorFixture.ArquivosAbertos.Contains(pdf.FullName));
                Assert.Contains(pdf.FullName, ServidorFixture.ArquivosAbertos);

                aoAbrir<FSelecionaColunas>(f =>
                {
                    var lista = controle<CheckedListBox>(f, "lbColunas");
                    // The column is listed by its header "Doc." while the grid column is named
                    // "Documento"; unchecking it hides the column and stores a column preference
                    // for this screen on the server.
                    lista.SetItemChecked(lista.Items.IndexOf("Doc."), false);
                    clica(f, "btOk");
                });
                clicaItem(view, "mnSelecionarColunas");
                Assert.False(controle<DataGridView>(view, "grid").Columns["Documento"].Visible);
                Assert.False(fixture.Servidor.Dados.PreferenciasDeColunas.Single(p => p.NomeDaTela == "RazaoContabilView" && p.NomeDaColuna == "Documento").IsVisivel);
            }
        }

        [Fact]
        public void ClassificacaoDivididaPeloDividirEmDuasContas()
        {
            conta(9661, "Classificação A");
            conta(9662, "Classificação B");
            var classificacao = new ClassificacaoContabilDTO { IdEmpresa = 1 };
            classificacao.Itens.Add(new ClassificacaoContabilDTO.Item { IdContaContabil = 9661, Valor = 100m });

            using (var form = new GenericFormModal())
            {
                // Four dialogs open inside one another: classification, division, item and account
                // picker; each handler is registered just before the click that opens the next
                // dialog.
                aoAbrir<ClassificacaoContabilView>(c =>
                {
                    aoAbrir<DivisaoContabilView>(d =>
                    {
                        aoAbrir<ItemDeClassificacaoContabilView>(i =>
                        {
                            aoAbrir<SelecaoDeContaContabilView>(s => escolheConta(s, 9662));
                            clica(i, "btSelecionarContaContabil");
                            digitaValor(i, "40");
                            clica(i, "btOk");
                        });
                        // Incluir adds an item for 9662 with 40.
                        clica(d, "btIncluir");
                        // Row 0 is the existing 9661 item, whose value Alterar changes from 100 to
                        // 60.
                        controle<DataGridView>(d, "grid").CurrentCell = controle<DataGridView>(d, "grid").Rows[0].Cells[0];
                        aoAbrir<ItemDeClassificacaoContabilView>(i =>
                        {
                            digitaValor(i, "60");
                            clica(i, "btOk");
                        });
                        clica(d, "btAlterar");
                        clica(d, "btOk");
                    });
                    clica(c, "btDividir");
                    clica(c, "btOk");
                });
                Assert.True(form.EditaClassificacaoContabil(false, classificacao));
            }
            // The split keeps the total of 100: 60 on the original account and 40 on the new one.
            Assert.Equal(new[] { "9661:60", "9662:40" }, classificacao.Itens.Select(i => $"{i.IdContaContabil}:{i.Valor:0}"));
        }

        [Fact]
        public void PartidasContabeisCompletaOValorDigitaAContaESomaOsDebitos()
        {
            conta(9671, "Partidas A");
            conta(9672, "Partidas B");
            // The entry totals 1000 and already debits 600, leaving 400 for the next line.
            var lancamento = new LancamentoContabilDTO { Valor = 1000m, Origem = "AjusteDeEstoque" };
            lancamento.Partidas.Add(new Partida { IdContaContabil = 9671, CodigoReduzidoDaContaContabil = 9671, NomeDaContaContabil = "9671 - Partidas A", ValorDebito = 600m });

            using (var form = new Form())
            {
                var control = new PartidasContabeisControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                control.Lancamento = lancamento;
                control.IsDebitosVisiveis = true;
                form.Show();
                var grid = controle<DataGridView>(control, "gridPartidas");
                // The grid acts on key release, so solta raises OnKeyUp; Insert adds the second
                // partida.
                solta(grid, Keys.Insert);
                grid.Rows[1].Cells["NomeDaContaContabil"].Value = "9672";
                // Typing the reduced code fills in the account's id and full name, and the new
                // debit takes the 1000 − 600 = 400 still open.
                Application.DoEvents();

                Assert.Equal(400m, lancamento.Partidas[1].ValorDebito);
                Assert.Equal("9672 - Partidas B", lancamento.Partidas[1].NomeDaContaContabil);
                Assert.Equal(9672, lancamento.Partidas[1].IdContaContabil);
                // The debit total is 600 + 400.
                Assert.Equal(1000m.ToString("#,##0.00"), texto(control, "lbTotalDebitos"));
            }
        }

        [Fact]
        public void DebitoIncluidoComInsertTomaAContaPeloF5EOutroSaiComDelete()
        {
            conta(9681, "Débito pelo F5");
            using (var view = new FEditaDebitos(new List<Partida>()))
            {
                view.Show();
                Application.DoEvents();
                var grid = controle<DataGridView>(view, "grid");
                // Insert adds a partida with no account; F5 then opens the account picker for it,
                // so the picker's handler is registered first.
                solta(grid, Keys.Insert);
                aoAbrir<SelecaoDeContaContabilView>(s => escolheConta(s, 9681));
                solta(grid, Keys.F5);
                Assert.Equal("9681 - Débito pelo F5", view.Partidas.Single().NomeDaContaContabil);

                solta(grid, Keys.Insert);
                // The second blank row is found by its account id of 0 and deleted, leaving only
                // the 9681 debit.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Partida)r.DataBoundItem).IdContaContabil == 0).Cells[0];
                solta(grid, Keys.Delete);
                Assert.Equal(9681, view.Partidas.Single().IdContaContabil);
            }
        }

        [Fact]
        public void VerificadorConciliaPorDocumentoSemFormatacaoPorValorMaisProximoEPelaSomaEmQuarentaECincoDias()
        {
            var verificador = new VerificadorDoRazaoContabil();
            var razao = new RazaoContabilDTO();
            // Documents "12.345/6" and "123456" have the same digits and a 500 debit meets a 500
            // credit, so VerificaDocumentos pairs 1 and 2.
            razao.Detalhes.Add(detalhe(1, new DateTime(2025, 1, 1), debito: 500m, documento: "12.345/6"));
            razao.Detalhes.Add(detalhe(2, new DateTime(2025, 1, 9), credito: 500m, documento: "123456"));
            // The 70 debit faces two 70 credits, one two days later and one fifty days later; the
            // value match takes the closer, id 5, and returns 2 for the two partidas it marked.
            razao.Detalhes.Add(detalhe(3, new DateTime(2025, 1, 10), debito: 70m));
            razao.Detalhes.Add(detalhe(4, new DateTime(2025, 3, 1), credito: 70m));
            razao.Detalhes.Add(detalhe(5, new DateTime(2025, 1, 12), credito: 70m));

            verificador.VerificaDocumentos(razao);
            Assert.Equal(new[] { 1, 2 }, conciliados(razao));
            Assert.Equal(2, verificador.VerificaValores(razao));
            Assert.Equal(new[] { 1, 2, 3, 5 }, conciliados(razao));

            var soma = new List<RazaoContabilDTO.Detail>
            {
                detalhe(10, new DateTime(2025, 5, 1), debito: 300m),
                detalhe(11, new DateTime(2025, 5, 10), credito: 250m),
                detalhe(12, new DateTime(2025, 5, 20), credito: 200m),
                detalhe(13, new DateTime(2025, 4, 25), credito: 100m),
                detalhe(14, new DateTime(2025, 8, 1), credito: 100m)
            };
            // For the 300 debit, the 200 and 100 credits add up to 300 and lie within 45 days (19
            // days after and 6 days before); 250 fits no sum and the credit 92 days later is too
            // far. The count 2 is the credits marked.
            Assert.Equal(2, verificador.VerificaSoma(soma, soma[0]));
            Assert.Equal(new[] { 10, 12, 13 }, soma.Where(d => d.IsConciliado).Select(d => d.IdPartida));
            // A partida already marked cannot be matched again.
            Assert.Equal("Correspondência já encontrada!", Assert.Throws<Exception>(() => verificador.VerificaSoma(soma, soma[0])).Message);
            // The late 100 credit finds no unmarked partida near enough; the only one left is 83
            // days away.
            Assert.Equal("Nenhuma correspondência foi encontrada!", Assert.Throws<Exception>(() => verificador.VerificaSoma(soma, soma[4])).Message);
        }

        /// <summary>
        /// IdMovimentacao is the id as text, so each detail stands for an entry of its own.
        /// </summary>
        private static RazaoContabilDTO.Detail detalhe(int id, DateTime data, decimal? debito = null, decimal? credito = null, string documento = null)
        {
            return new RazaoContabilDTO.Detail { IdPartida = id, IdMovimentacao = id.ToString(), Data = data, ValorDebito = debito, ValorCredito = credito, Documento = documento };
        }

        private static int[] conciliados(RazaoContabilDTO razao) => razao.Detalhes.Where(d => d.IsConciliado).Select(d => d.IdPartida).ToArray();

        /// <summary>
        /// Reads a ledger straight from the server through the client's REST call, without a
        /// screen.
        /// </summary>
        private static RazaoContabilDTO razao(FiltroDoRazaoContabilDTO filtro) => RestClient.Post<RazaoContabilDTO>("ContabilidadeGerencialAPI/Razao/Lista", filtro);

        /// <summary>
        /// The new account gets the highest grade already in use, at least 2: with no accounts
        /// DefaultIfEmpty yields 0, so the grade is 2, and with grades up to 4 it is 4. Resetting
        /// ContaContabilCache lets screens that look accounts up through the cache find the new
        /// one.
        /// </summary>
        private void conta(int id, string nome, bool exigeCentroDeCustos = false)
        {
            var contas = fixture.Servidor.Dados.ContasContabeis;
            var grau = Math.Max(2, contas.Select(c => c.Grau).DefaultIfEmpty().Max());
            contas.Add(new ContaContabilDTO { Id = id, CodigoReduzido = id, Classificacao = "9.9." + id, Grau = grau, Nome = nome, Ativa = true, NivelDeAcesso = "Normal", ExigeCentroDeCustos = exigeCentroDeCustos });
            Cache.ContaContabilCache.Reinicia();
        }

        /// <summary>
        /// Saves an entry of one debit and one credit through the client's service, as the entry
        /// screen does.
        /// </summary>
        private static int lanca(DateTime data, int idEmpresa, string historico, string documento, int idDebito, int idCredito, decimal valor, string origem = "Manual", int? idCentroDeCustos = null, int idAnoAgricola = 2)
        {
            var lancamento = new LancamentoContabilDTO { DataReferencia = data, IdEmpresa = idEmpresa, IdAnoAgricola = idAnoAgricola, Historico = historico, NumeroDocumento = documento, Origem = origem };
            lancamento.Partidas.Add(new Partida { IdContaContabil = idDebito, ValorDebito = valor, IdCentroDeCustos = idCentroDeCustos });
            lancamento.Partidas.Add(new Partida { IdContaContabil = idCredito, ValorCredito = valor });
            return WebserviceClients.Services.ContabilidadeGerencial.SalvaLancamentoContabil(Login.SessionId, lancamento).Id;
        }

        /// <summary>
        /// Shows the ledger as a top-level form and pumps messages once, so its load finishes
        /// before the test reads the grid.
        /// </summary>
        private static RazaoContabilView abreRazao(int idConta)
        {
            var view = new RazaoContabilView(new FiltroDoRazaoContabilDTO { IdContaContabil = idConta });
            view.Show();
            Application.DoEvents();
            return view;
        }

        /// <summary>
        /// Every grid row, including the opening and closing balance rows, as its bound item model.
        /// </summary>
        private static List<RazaoContabilViewModel.ItemVM> linhas(Form view)
        {
            return controle<DataGridView>(view, "grid").Rows.Cast<DataGridViewRow>().Select(r => (RazaoContabilViewModel.ItemVM)r.DataBoundItem).ToList();
        }

        private static List<RazaoContabilViewModel.ItemVM> partidas(Form view) => linhas(view).Where(l => !l.IsSaldoInicial && !l.IsSaldoFinal).ToList();

        /// <summary>
        /// Indices are grid positions, where row 0 is the opening balance; any earlier selection is
        /// cleared first.
        /// </summary>
        private static void seleciona(Form view, params int[] indices)
        {
            var grid = controle<DataGridView>(view, "grid");
            grid.ClearSelection();
            foreach (var indice in indices)
                grid.Rows[indice].Selected = true;
        }

        /// <summary>
        /// The account's row becomes the current cell before OK, which is what the picker returns;
        /// Single fails if the account is absent or listed twice.
        /// </summary>
        private static void escolheConta(SelecaoDeContaContabilView view, int idConta)
        {
            var grid = controle<DataGridView>(view, "grid");
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((SelecaoDeContasContabeisViewModel.Detalhe)r.DataBoundItem).Conta.Id == idConta).Cells[0];
            clica(view, "btOk");
        }

        /// <summary>
        /// WriteValue pushes the text into the bound property at once; under the default update
        /// mode, setting Text alone waits for validation.
        /// </summary>
        private static void digitaValor(Form view, string valor)
        {
            var caixa = controle<Control>(view, "tbValor");
            caixa.Text = valor;
            caixa.DataBindings["Text"].WriteValue();
        }

        /// <summary>
        /// Searches all nested controls by name; Single throws when the name is missing or
        /// repeated.
        /// </summary>
        private static T controle<T>(Control pai, string nome) where T : Control => (T)pai.Controls.Find(nome, true).Single();

        private static string texto(Control pai, string nome) => controle<Control>(pai, nome).Text;

        private static void clica(Form form, string botao) => controle<Button>(form, botao).PerformClick();

        /// <summary>
        /// Flattens the toolbar recursively, so items inside drop-down menus are found by Name as
        /// well as top-level ones.
        /// </summary>
        private static void clicaItem(Form view, string nome)
        {
            IEnumerable<ToolStripItem> itens(ToolStripItemCollection colecao) => colecao.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? itens(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
            itens(controle<ToolStrip>(view, "toolBar").Items).Single(i => i.Name == nome).PerformClick();
        }

        /// <summary>
        /// Raises the protected OnKeyDown through reflection; the call dispatches to the control's
        /// override, so its key handling runs without focus or real input.
        /// </summary>
        private static void tecla(Control controle, Keys tecla)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controle, new object[] { new KeyEventArgs(tecla) });
        }

        /// <summary>
        /// The key-release counterpart, for controls that react on OnKeyUp.
        /// </summary>
        private static void solta(Control controle, Keys tecla)
        {
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controle, new object[] { new KeyEventArgs(tecla) });
        }

        /// <summary>
        /// Calls a private event handler directly, passing the form as sender.
        /// </summary>
        private static void invoca(Form view, string metodo)
        {
            view.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { view, EventArgs.Empty });
        }

        /// <summary>
        /// Pumps the message loop until the condition holds (the search runs on a timer).
        /// </summary>
        private static void espera(Func<bool> condicao)
        {
            // Gives up after 5 seconds without failing; the assertion that follows reports the
            // problem.
            var limite = DateTime.Now.AddSeconds(5);
            while (!condicao() && DateTime.Now < limite)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Message boxes are matched by their runtime type name rather than by type.
        /// </summary>
        private static bool isMensagem(Form form) => form.GetType().Name == "MessageBoxForm";

        private static void aoAbrir<T>(Action<T> acao) where T : Form
        {
            aoAbrir(f => f is T, f => acao((T)f));
        }

        /// <summary>
        /// Reads the text of the next message box (Mono's MessageBoxForm) and closes it.
        /// </summary>
        private static void aoAbrirMensagem(Action<string> acao)
        {
            aoAbrir(isMensagem, f =>
            {
                acao((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.Close();
            });
        }

        /// <summary>
        /// Forms already handed to a handler. The set is never cleared, so a dialog is handed out
        /// at most once, and a nested handler for the same kind of dialog gets the next one.
        /// </summary>
        private static readonly HashSet<Form> tratados = new HashSet<Form>();

        /// <summary>
        /// Hands the next dialog not yet handled to the action once it is shown. Watches for 10
        /// seconds; a dialog the action leaves open is closed 5 seconds later, so a failure ends
        /// the test instead of hanging it.
        /// </summary>
        private static void aoAbrir(Func<Form, bool> isDialogo, Action<Form> acao)
        {
            // The WinForms timer ticks on the UI thread through whatever message loop is running,
            // including a modal dialog's, which is why the action can run while ShowDialog blocks
            // the test. The timer stops once it has handed a form over, or after 10 seconds with
            // no form, in which case the action never runs.
            var limite = DateTime.Now.AddSeconds(10);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // LastOrDefault takes the most recently opened match, so an inner dialog wins over
                // a still-open parent of the same kind.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => isDialogo(f) && f.Visible && !tratados.Contains(f));
                if (form == null && DateTime.Now < limite)
                    return;
                timer.Dispose();
                if (form == null)
                    return;
                // Marked before the action runs, so a handler registered inside the action cannot
                // take this same form.
                tratados.Add(form);
                acao(form);
                var vigia = new Timer { Interval = 5000 };
                vigia.Tick += (s2, e2) =>
                {
                    vigia.Dispose();
                    if (!form.IsDisposed && form.Visible)
                        form.Close();
                };
                vigia.Start();
            };
            timer.Start();
        }
    }
}
