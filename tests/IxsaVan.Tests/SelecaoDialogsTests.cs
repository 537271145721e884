/*
 * Drives the program's selection dialogs from end to end against the in-process server that the
 * "Servidor" collection shares. Each test calls a selection method on a GenericFormModal through
 * Dirige, which shows the modal dialog while a WinForms timer gives the next scripted step
 * whatever modal form is open at each tick. The steps use Controle and Linha to find controls by
 * name and grid rows by cell text. The cost-centre test reads its saved filter back from the
 * server's user data and clears that preference at the end, and the date test checks a view model
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.classes;
using IxsaVan.generico;
using Newtonsoft.Json;
using Xunit;

namespace IxsaVan.Tests
{
    /// <summary>
    /// The selection dialogs, opened through the IView methods of a form of the program and driven
    /// as a user would: a timer acts on the open dialog, one step per tick.
    /// </summary>
    [Collection("Servidor")]
    public class SelecaoDialogsTests
    {
        /// <summary>
        /// Shared by every test in the collection; only the cost-centre test uses it, to read the
        /// stored user preferences.
        /// </summary>
        private readonly ServidorFixture fixture;

        public SelecaoDialogsTests(ServidorFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Runs abre (which shows a dialog) while a timer runs each step, in turn, on the dialog
        /// open at that moment. A failing step closes the dialogs and fails the test.
        /// </summary>
        private static T Dirige<T>(Func<T> abre, params Action<Form>[] passos)
        {
            // Each tick takes one step from this queue.
            var fila = new Queue<Action<Form>>(passos);
            Exception falha = null;
            // A WinForms timer ticks on the UI thread, so its ticks run inside the modal message
            // loop that abre starts.
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    // Takes the most recently opened visible modal form, so a warning shown over
                    // the dialog is picked before the dialog itself.
                    var aberto = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    // Before the dialog appears, or once the queue is empty, the tick does nothing
                    // and the timer waits for the next one.
                    if (aberto == null || fila.Count == 0) return;
                    // The timer is stopped while a step runs, so no tick can run inside it. A step
                    // whose click opens another modal form would block with no tick left to close
                    // it, which is why such steps post the click with BeginInvoke.
                    timer.Stop();
                    try
                    {
                        fila.Dequeue()(aberto);
                        timer.Start();
                    }
                    catch (Exception ex)
                    {
                        // The exception is kept and the dialog cancelled so that abre returns, and
                        // the exception is then rethrown after the dialog closes.
                        falha = ex;
                        aberto.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                // Blocks until the dialog closes; all the steps run during this call.
                var resultado = abre();
                if (falha != null) throw falha;
                // A dialog that closed before every step ran leaves steps in the queue and fails
                // the test here.
                Assert.Empty(fila);
                return resultado;
            }
        }

        private static T Controle<T>(Form form, string nome) where T : Control
        {
            // Searches nested controls too. Single throws when the name is missing or appears more
            // than once.
            return (T)form.Controls.Find(nome, true).Single();
        }

        /// <summary>
        /// The row of the grid that shows the text in one of its cells.
        /// </summary>
        private static int Linha(DataGridView grid, string texto)
        {
            // Throws InvalidOperationException when no row, or more than one row, shows the text;
            // the cost-centre test relies on this to prove a row is absent. Equals(object, object)
            // matches only cells whose value equals the string.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.Value, texto))).Index;
        }

        private static ExtendedSelectableList Opcoes()
        {
            // A fresh list on each call, indexed 0 to 2 for Ids 7 to 9.
            return new ExtendedSelectableList
            {
                new SelectableItem { Id = 7, Caption = "Sete" },
                new SelectableItem { Id = 8, Caption = "Oito" },
                new SelectableItem { Id = 9, Caption = "Nove" }
            };
        }

        [Fact]
        public void SelecionaItemDevolveALinhaEscolhidaECancelarDevolveNulo()
        {
            using (var form = new GenericFormModal())
            {
                var item = Dirige(() => form.SelecionaItem("Itens", Opcoes(), 8),
                    d =>
                    {
                        // Id 8 sits at index 1, so the preselection must show there. Row 2 is Id
                        // 9, which the returned item must carry.
                        Assert.Equal(1, Controle<DataGridView>(d, "grid").SelectedIndex());
                        Controle<DataGridView>(d, "grid").SelectRow(2);
                        d.AcceptButton.PerformClick();
                    });
                Assert.Equal(9, item.Id);

                // With no preselection given, cancelling yields null.
                Assert.Null(Dirige(() => form.SelecionaItem("Itens", Opcoes()), d => d.CancelButton.PerformClick()));
            }
        }

        [Fact]
        public void SelecionaMultiplosItensRecusaOkSemEscolhaQuandoAEscolhaEObrigatoria()
        {
            using (var form = new GenericFormModal())
            {
                // The dialog starts with Id 9 chosen and the last argument true. Emptying the
                // choice and accepting must raise a warning titled "Atenção" and keep the dialog
                // open, so only Oito, added afterwards, comes back.
                var ids = Dirige(() => form.SelecionaMultiplosItens("Itens", Opcoes(), new List<int> { 9 }, true),
                    d => Controle<Button>(d, "btRemoverTodos").PerformClick(),
                    // The refusal is a message box, so the click runs after this step returns.
                    d => d.BeginInvoke((Action)(() => d.AcceptButton.PerformClick())),
                    aviso =>
                    {
                        Assert.Equal("Atenção", aviso.Text);
                        aviso.Close();
                    },
                    d =>
                    {
                        var paraSelecao = Controle<DataGridView>(d, "gridParaSelecao");
                        // The row is found by caption, so the test assumes no order in the grid.
                        paraSelecao.SelectRow(Linha(paraSelecao, "Oito"));
                        Controle<Button>(d, "btIncluir").PerformClick();
                        d.AcceptButton.PerformClick();
                    });
                Assert.Equal(new List<int> { 8 }, ids);
            }
        }

        [Fact]
        public void SelecionaCentrosDeCustosFiltraComAPreferenciaGuardadaNoServidor()
        {
            const string preferencia = "FiltroSelecaoDeCentrosDeCustos";
            try
            {
                using (var form = new GenericFormModal())
                {
                    // With no preference only the active non-productive centres are listed.
                    var ids = Dirige(() => form.SelecionaCentrosDeCustos(new List<int> { 3 }),
                        d =>
                        {
                            var paraSelecao = Controle<DataGridView>(d, "gridParaSelecao");
                            // Only the preselected Id 3 starts out chosen.
                            Assert.Equal(1, Controle<DataGridView>(d, "gridSelecionados").RowCount);
                            // Lavouras is not listed until the checkbox is ticked.
                            Assert.Throws<InvalidOperationException>(() => Linha(paraSelecao, "Lavouras"));
                            // The list refreshes at once, so the next line already finds Lavouras.
                            Controle<CheckBox>(d, "ckProdutivos").Checked = true;
                            Assert.Equal("Agricultura", paraSelecao.Rows[Linha(paraSelecao, "Lavouras")].Cells[2].Value);
                            paraSelecao.SelectRow(Linha(paraSelecao, "Lavouras"));
                            Controle<Button>(d, "btIncluir").PerformClick();
                            d.AcceptButton.PerformClick();
                        });
                    // The ids are sorted because the returned order is not assumed. The Lavouras
                    // centre that was added must be Id 1 in the seed data.
                    Assert.Equal(new List<int> { 1, 3 }, ids.OrderBy(i => i).ToList());
                    // The dialog stores its filter on the server as JSON under the preference key.
                    var filtro = JsonConvert.DeserializeObject<FiltroSelecaoDeCentrosDeCustosDTO>(fixture.Servidor.Dados.Usuarios.Single().Preferencias[preferencia]);
                    Assert.True(filtro.IsIncluirProdutivos);

                    // The next selection starts from the kept filter; cancel returns null.
                    Assert.Null(Dirige(() => form.SelecionaCentrosDeCustos(null),
                        d =>
                        {
                            // Reopening with no preselection starts from the stored filter, so the
                            // checkbox is already ticked and Lavouras is listed.
                            Assert.True(Controle<CheckBox>(d, "ckProdutivos").Checked);
                            Linha(Controle<DataGridView>(d, "gridParaSelecao"), "Lavouras");
                            d.CancelButton.PerformClick();
                        }));
                }
            }
            finally
            {
                // Clears the preference so that other tests, which share the server and the
                // session, do not start from this filter.
                Login.SetPreferencia(preferencia, null);
            }
        }

        [Fact]
        public void SelecionaContaDoBudgetSoAceitaContaDoGrauPermitido()
        {
            var hierarquia = new HierarquiaDeContasDoBudgetDTO();
            // A grade-1 root account with one grade-2 child.
            hierarquia.Contas.Add(new HierarquiaDeContasDoBudgetDTO.Conta
            {
                Id = 1, Codigo = "1", Nome = "Receitas", Grau = 1,
                Contas = { new HierarquiaDeContasDoBudgetDTO.Conta { Id = 2, Codigo = "1.1", Nome = "Venda de grãos", Grau = 2 } }
            });
            using (var form = new GenericFormModal())
            {
                var conta = Dirige(() => form.SelecionaContaDoBudget(hierarquia, 2),
                    d =>
                    {
                        var contas = Controle<TreeView>(d, "tvContas");
                        contas.SelectedNode = contas.Nodes[0];
                        // Choosing the grade-1 root is refused with a warning. The click is posted
                        // so that this step returns first and the next tick can close the warning.
                        d.BeginInvoke((Action)(() => d.AcceptButton.PerformClick()));
                    },
                    aviso =>
                    {
                        Assert.Equal("Atenção", aviso.Text);
                        aviso.Close();
                    },
                    d =>
                    {
                        var contas = Controle<TreeView>(d, "tvContas");
                        contas.SelectedNode = contas.Nodes[0].Nodes[0];
                        d.AcceptButton.PerformClick();
                    });
                // Only the grade-2 child is accepted.
                Assert.Equal(2, conta.Id);
            }
        }

        [Fact]
        public void FiltroDeDatasDaUmSoNoEmBrancoAOpcaoNulaEAVazia()
        {
            // One null caption, one empty caption and one real date.
            var opcoes = new SelectableList
            {
                new SelectableItem { Caption = null, DataType = "date", Selected = true },
                new SelectableItem { Caption = "", DataType = "date", Selected = true },
                new SelectableItem { Caption = "05/03/2024", DataType = "date" }
            };

            var viewModel = new IxsaVan.selecao.ViewModels.SelecaoDeDatasViewModel(null, opcoes);

            // The null and empty options merge into a single "(Em branco)" node, and the date
            // appears under a node for its year.
            Assert.Equal(new[] { "(Em branco)", "2024" }, viewModel.Nodes.Select(n => n.Text));
        }
    }
}
