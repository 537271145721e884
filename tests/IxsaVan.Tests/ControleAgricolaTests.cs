/*
 * Runs the input application sheet end to end, as a user would. Each test gives Dirige a list of
 * steps. Dirige runs a call that shows a modal form, and a Windows Forms timer applies the next
 * step to the topmost visible modal form on each tick. Steps that open a further dialog post their
 * key press, click or menu action with BeginInvoke, so the step returns before that dialog
 * appears. Assertions run inside the steps and again after the forms close, against the data of
 * the server held by the shared ServidorFixture. The steps must come in the order the dialogs
 * open, and any step left unused fails the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using DorbeRen;
using Facilities.classes;
using IxsaVan.controleAgricola;
using WebserviceClients.Services;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace IxsaVan.Tests
{
    /// <summary>
    /// The input application sheet, opened from the main form's menu and driven as a
    /// user would: a timer acts on the dialog open at that moment, one step per tick.
    /// </summary>
    [Collection("Servidor")]
    public class ControleAgricolaTests
    {
        /// <summary>
        /// These ids pick the item in the input picker and query its balance and stock card, so
        /// they must match records on the fixture's server.
        /// </summary>
        private const int IdSementeDeSoja = 1;
        private const int IdDepositoDeInsumos = 1;
        /// <summary>
        /// The fixture is shared by the "Servidor" collection, and its in-memory data outlives each
        /// test, so a test that adds records must remove them.
        /// </summary>
        private readonly ServidorFixture fixture;

        public ControleAgricolaTests(ServidorFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void FichaDoMenuComInsumoDistribuidoESalvaTiraOInsumoDoEstoque()
        {
            // The balance is read before the sheet opens so that both the picker's figure and the
            // final drop of 100 can be compared with it.
            var saldoAntes = Saldo(IdSementeDeSoja);
            AbrePeloMenu(
                ficha =>
                {
                    Cabecalho(ficha, "15/10/2026", 1);
                    // If the key press were called directly, the field picker it opens would block
                    // inside the tick while Dirige keeps the timer stopped, and no later step
                    // would ever run.
                    ficha.BeginInvoke((Action)(() => Tecla(ficha, Keys.Insert)));
                },
                lavouras => Escolhe(lavouras, "T01"),
                ficha =>
                {
                    var grid = Controle<DataGridView>(ficha, "gridAplicacoes");
                    // F5 acts on the current cell, so the cursor goes to the item-name cell of the
                    // new row first.
                    grid.CurrentCell = grid.Rows[0].Cells["NomeDoItemDeEstoque"];
                    ficha.BeginInvoke((Action)(() => Tecla(grid, Keys.F5)));
                },
                insumos =>
                {
                    var grid = Controle<DataGridView>(insumos, "grid");
                    // Single fails the step if the item appears zero times or more than once in
                    // the picker.
                    var linha = grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["IdItemDeEstoque"].Value == IdSementeDeSoja);
                    Assert.Equal(saldoAntes, linha.Cells["QuantidadeSaldo"].Value);
                    grid.CurrentCell = linha.Cells[0];
                    // AcceptButton confirms the highlighted row and returns to the sheet.
                    insumos.AcceptButton.PerformClick();
                },
                ficha =>
                {
                    // This sets the total of 100 to be split. Distribuir opens the field picker,
                    // so it is posted for the same reason as the Insert key press.
                    Digita(Controle<DataGridView>(ficha, "gridAplicacoes"), 0, "QuantidadeTotal", "100");
                    ficha.BeginInvoke((Action)(() => Distribui(ficha)));
                },
                lavouras => Escolhe(lavouras, "T01", "T02"),
                ficha =>
                {
                    var linhas = Linhas(ficha);
                    Assert.Equal(new[] { "T01", "T02" }, linhas.Select(a => a.Aplicacao.CodigoDoTalhao));
                    // The two shares add back to the 100 typed, split by the fields' areas as held
                    // on the server.
                    Assert.Equal(new[] { 60.10m, 39.90m }, linhas.Select(a => a.QuantidadeTotal));
                    // Saving must close the sheet: with the queue empty, nothing else ends the
                    // dialog that the menu click opened.
                    Controle<Button>(ficha, "btSalvar").PerformClick();
                });

            // The stock falls by the whole 100, even though it went to two fields.
            Assert.Equal(saldoAntes - 100m, Saldo(IdSementeDeSoja));
            var fichaDeEstoque = Estoques.ConsultaFichaDeEstoque(Login.SessionId, null, null, IdDepositoDeInsumos, IdSementeDeSoja, null);
            // The last exit from this sheet is the one just saved. The entry before it holds the
            // balance that the exit is valued from.
            var saida = fichaDeEstoque.Detalhes.Last(d => d.Origem == "FichaDeAplicacaoDeInsumos");
            var anterior = fichaDeEstoque.Detalhes[fichaDeEstoque.Detalhes.IndexOf(saida) - 1];
            Assert.Equal(new DateTime(2026, 10, 15), saida.DataReferencia);
            Assert.Equal(100m, saida.QuantidadeSaida);
            // The exit is valued at the average cost before it, rounded to cents. For example, a
            // balance of 200 units worth 500 gives 100 × 500 / 200 = 250.00.
            Assert.Equal(Math.Round(100m * anterior.ValorSaldo / anterior.QuantidadeSaldo, 2), saida.ValorSaida);
        }

        [Fact]
        public void DistribuirRepartePelaAreaEOArredondamentoFicaNaUltimaLavoura()
        {
            // Three fields of the same area in another farm, so 100 splits into thirds, and one
            // without area, which takes no share and no dose.
            fixture.Servidor.Dados.Lavouras.AddRange(new[] { 29, 30, 31 }.Select(id => new LavouraProxy
            {
                Id = id, IdAnoAgricola = 3, IdFazenda = 2, CodigoDoTalhao = "T" + id, NomeDaCultura = "Milho", NomeDaVariedade = "AG 9025",
                Area = id == 29 ? 0 : 60, Situacao = "ATIVA", IdEmpresa = 1, IdUnidadeDeNegocio = 2, IdCentroDeCusto = 1
            }));
            // The finally removes the added fields even when a step fails, because the other tests
            // in the collection see the same data.
            try
            {
                AbrePeloMenu(
                    ficha =>
                    {
                        Cabecalho(ficha, "01/12/2026", 2);
                        ficha.BeginInvoke((Action)(() => Tecla(ficha, Keys.Insert)));
                    },
                    lavouras => Escolhe(lavouras, "T01"),
                    ficha =>
                    {
                        var grid = Controle<DataGridView>(ficha, "gridAplicacoes");
                        // Typing item id 2 in the grid stands in for the picker. The sheet fills
                        // in the name, which is checked below on every row.
                        Digita(grid, 0, "IdItemDeEstoque", "2");
                        Digita(grid, 0, "QuantidadeTotal", "100");
                        ficha.BeginInvoke((Action)(() => Distribui(ficha)));
                    },
                    lavouras => Escolhe(lavouras, "T01", "T29", "T30", "T31"),
                    ficha =>
                    {
                        var linhas = Linhas(ficha);
                        Assert.Equal(new[] { "T01", "T29", "T30", "T31" }, linhas.Select(a => a.Aplicacao.CodigoDoTalhao));
                        // 100 over three equal areas gives 33.33 each, and the 0.01 left by
                        // rounding goes to the last field as 33.34. T29, with area 0, gets
                        // nothing.
                        Assert.Equal(new[] { 33.33m, 0m, 33.33m, 33.34m }, linhas.Select(a => a.QuantidadeTotal));
                        // The last field keeps the same dose although it carries 33.34, so the
                        // rounding remainder changes only its quantity.
                        Assert.Equal(new[] { 0.5555m, 0m, 0.5555m, 0.5555m }, linhas.Select(a => a.Dose));
                        Assert.All(linhas, a => Assert.Equal("Fertilizante NPK 04-14-08", a.NomeDoItemDeEstoque));
                        // Cancel closes the sheet without saving, leaving only the added fields
                        // for the finally to remove.
                        ficha.CancelButton.PerformClick();
                    });
            }
            finally
            {
                fixture.Servidor.Dados.Lavouras.RemoveAll(l => l.Id >= 29);
            }
        }

        [Fact]
        public void FichaComAplicacaoSemLavouraERecusadaSemIrAoServidor()
        {
            // The count is taken first so the last assertion can show that the refused sheet never
            // reached the server.
            var quantidadeDeFichas = fixture.Servidor.Dados.FichasDeAplicacaoDeInsumos.Count;
            // The application has no field set, which is the case the sheet must refuse on save.
            var aplicacao = new FichaDeAplicacaoDeInsumosDTO.Aplicacao { IdAnoAgricola = 3, IdItemDeEstoque = 2, Dose = 2, Area = 50, QuantidadeTotal = 100 };
            var ficha = new FichaDeAplicacaoDeInsumosDTO { DataDaAplicacao = new DateTime(2026, 12, 1), IdAnoAgricola = 3, IdFazenda = 1, IdLocalDeArmazenagem = IdDepositoDeInsumos, Aplicacoes = { aplicacao } };
            string mensagem = null;
            // The sheet is built straight from the DTO without the menu. Dirige returns what
            // ShowDialog returns.
            using (var tela = new FEditaFichaDeAplicacaoDeInsumos(ficha, new List<string>(), false))
            {
                // The steps are: save (posted, because it shows a message box), read and close
                // that box, then cancel the sheet.
                var resultado = Dirige(() => tela.ShowDialog(),
                    d => d.BeginInvoke((Action)(() => Controle<Button>(d, "btSalvar").PerformClick())),
                    aviso =>
                    {
                        // The box's text is read from its private msgbox_text field by reflection
                        // on the box's own type.
                        mensagem = (string)aviso.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aviso);
                        aviso.Close();
                    },
                    d => d.CancelButton.PerformClick());
                // Cancel shows the sheet stayed open after the refused save until the last step
                // closed it.
                Assert.Equal(DialogResult.Cancel, resultado);
            }
            // Line breaks are normalised so the expected text matches whatever the platform's
            // newline is.
            Assert.Equal("Aplicação 1 inválida:\nLavoura não informada!", mensagem.Replace(Environment.NewLine, "\n").Trim());
            Assert.Equal(quantidadeDeFichas, fixture.Servidor.Dados.FichasDeAplicacaoDeInsumos.Count);
        }

        /// <summary>
        /// Starts the program and runs the steps on the sheet that its menu entry opens and on the
        /// dialogs the sheet opens.
        /// </summary>
        private void AbrePeloMenu(params Action<Form>[] passos)
        {
            // Program.Inicia logs in to the fixture's server. The main form is disposed after the
            // steps, even if one fails.
            using (var principal = Program.Inicia(fixture.Servidor.Endereco, "admin", "admin"))
            {
                // Single fails if the entry text is missing or repeated.
                var controleAgricola = (ToolStripMenuItem)principal.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Controle agrícola");
                var menu = controleAgricola.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "095 - Ficha de aplicação de insumos");
                // The menu click returns only when the sheet it opened closes, so all the steps
                // run while it is open.
                Dirige(() => { menu.PerformClick(); return 0; }, passos);
            }
        }

        /// <summary>
        /// The balance of the item at the input store today, as the sheet's input picker gets it.
        /// </summary>
        private static decimal Saldo(int idItem)
        {
            // This filters today's stock report to the input store, and Single requires exactly
            // one row for the item.
            var filtro = new FiltroDoRelatorioDeEstoqueDTO { DataReferencia = DateTime.Today, IdsLocaisDeArmazenagem = { IdDepositoDeInsumos } };
            return DataLinkProxy.DataLink.ConsultaRelatorioDeEstoque(filtro).Detalhes.Single(d => d.IdItemDeEstoque == idItem).QuantidadeSaldo;
        }

        /// <summary>
        /// Fills the sheet's header: the date, then a check on the farming year it brings, then the
        /// farm and the storage place.
        /// </summary>
        private static void Cabecalho(Form ficha, string data, int idFazenda)
        {
            // Typed one key at a time: the box must keep what is typed while the date follows it.
            var caixa = Controle<IxsaVan.components.DateTextBox>(ficha, "tbDataDaAplicacao").TextBox;
            foreach (var tecla in data)
                caixa.Text += tecla;
            // Both dates used by the tests, 15/10/2026 and 01/12/2026, must yield the 2026/2027
            // year once typed.
            Assert.Equal("2026/2027", Controle<ComboBox>(ficha, "cbAnoAgricola").Text);
            foreach (var (nomeDoCombo, id) in new[] { ("cbFazenda", idFazenda), ("cbLocalDeArmazenagem", IdDepositoDeInsumos) })
            {
                var caixaDeEscolha = Controle<ComboBox>(ficha, nomeDoCombo);
                caixaDeEscolha.SelectedValue = id;
                // WriteValue pushes the choice into the bound object at once, without waiting for
                // the combo to lose focus.
                caixaDeEscolha.DataBindings["SelectedValue"].WriteValue();
            }
        }

        /// <summary>
        /// Selects exactly the rows whose field code is listed, then confirms. Listed codes absent
        /// from the grid are ignored.
        /// </summary>
        private static void Escolhe(Form lavouras, params string[] talhoes)
        {
            var grid = Controle<DataGridView>(lavouras, "grid");
            // Clearing first drops any row selected by default, so only the listed fields end up
            // chosen.
            grid.ClearSelection();
            foreach (DataGridViewRow linha in grid.Rows)
                linha.Selected = talhoes.Contains(((LavouraProxy)linha.DataBoundItem).CodigoDoTalhao);
            lavouras.AcceptButton.PerformClick();
        }

        /// <summary>
        /// Edits a cell through the grid's own editing control, so the value goes through the same
        /// parse and commit as typed text.
        /// </summary>
        private static void Digita(DataGridView grid, int linha, string coluna, string texto)
        {
            grid.CurrentCell = grid.Rows[linha].Cells[coluna];
            grid.BeginEdit(true);
            grid.EditingControl.Text = texto;
            // Without EndEdit the bound row would keep its old value.
            grid.EndEdit();
        }

        /// <summary>
        /// "Distribuir" of the grid's context menu, on the selected row.
        /// </summary>
        private static void Distribui(Form ficha)
        {
            var menu = Controle<DataGridView>(ficha, "gridAplicacoes").ContextMenuStrip;
            var item = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Distribuir");
            // Raises the strip's ItemClicked through its protected OnItemClicked, for the item
            // named "Distribuir", without showing the menu.
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(item) });
        }

        private static List<FEditaFichaDeAplicacaoDeInsumos.AplicacaoVM> Linhas(Form ficha)
        {
            // Returns the bound view models in display order, which is the order the assertions
            // compare.
            return Controle<DataGridView>(ficha, "gridAplicacoes").Rows.Cast<DataGridViewRow>().Select(r => (FEditaFichaDeAplicacaoDeInsumos.AplicacaoVM)r.DataBoundItem).ToList();
        }

        private static void Tecla(Control controle, Keys tecla)
        {
            // Invokes the protected OnKeyUp, so KeyUp handlers run as if the key were released on
            // the control. KeyDown handlers are not raised.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controle, new object[] { new KeyEventArgs(tecla) });
        }

        private static T Controle<T>(Control pai, string nome) where T : Control
        {
            // Searches all descendants. Single fails when the name is missing or found twice.
            return (T)pai.Controls.Find(nome, true).Single();
        }

        /// <summary>
        /// Runs abre (which shows a dialog) while a timer runs each step, in turn, on the dialog
        /// open at that moment. A failing step closes the dialogs and fails the test.
        /// </summary>
        private static T Dirige<T>(Func<T> abre, params Action<Form>[] passos)
        {
            // The queue gives up one step per tick. A step still queued when abre returns fails
            // the test.
            var fila = new Queue<Action<Form>>(passos);
            Exception falha = null;
            // A Windows Forms timer ticks on the UI thread through the message loop that the modal
            // form keeps running.
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last visible modal form in OpenForms is taken as the one on top.
                    var aberto = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    // With no form yet, or no steps left, the tick does nothing and waits for the
                    // next one.
                    if (aberto == null || fila.Count == 0) return;
                    // The timer is stopped while a step runs so no tick fires inside it. It
                    // restarts only when the step returns, which is why steps post anything that
                    // opens a modal form.
                    timer.Stop();
                    try
                    {
                        fila.Dequeue()(aberto);
                        // After a failure the timer is not restarted, so no further step runs.
                        timer.Start();
                    }
                    catch (Exception ex)
                    {
                        falha = ex;
                        // Setting DialogResult on each modal form ends its ShowDialog and unwinds
                        // back to abre.
                        foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                            form.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                var resultado = abre();
                // The step's exception is rethrown once abre has returned, so it is what the test
                // reports.
                if (falha != null) throw falha;
                Assert.Empty(fila);
                return resultado;
            }
        }
    }
}
