/*
 * Each test adds its own rows, with ids in the 9100s and 9200s, to the server's in-memory data,
 * resets the caches that list them, arms a watcher with aoAbrir and then calls the form's IView
 * method, which blocks in the dialog until it closes. The watcher's WinForms timer ticks inside
 * that modal loop, finds the dialog and presses its buttons, and a second timer closes the dialog
 * if it is still open. A message box shown by a click is read the same way, by a watcher armed
 * just before the click.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.Caches;
using IxsaVan.contabil.Views;
using IxsaVan.generico;
using IxsaVan.selecao.ViewModels;
using IxsaVan.selecao.Views;
using Xunit;

namespace IxsaVan.Tests
{
    /// <summary>
    /// The accounting dialogs, opened through the IView methods of a form and answered by a timer
    /// that runs inside the dialog's own message loop.
    /// </summary>
    [Collection("Servidor")]
    public class ContabilDialogsTests
    {
        private readonly ServidorFixture fixture;

        public ContabilDialogsTests(ServidorFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SelecaoDeContaContabilDevolveAContaEscolhidaENuloAoCancelar()
        {
            var dados = fixture.Servidor.Dados;
            dados.ContasContabeis.AddRange(new[] { contaAnalitica(9101, "Caixa de teste"), contaAnalitica(9102, "Banco de teste") });
            // The cache is reset so that the dialog's grid can list the two new accounts.
            Cache.ContaContabilCache.Reinicia();

            using (var form = new GenericFormModal())
            {
                // The watcher is armed before the call, since SelecionaContaContabil does not
                // return until the dialog closes.
                aoAbrir<SelecaoDeContaContabilView>(view =>
                {
                    var grid = (DataGridView)view.Controls["grid"];
                    // Selects the row bound to account 9102; Single fails the test if the grid
                    // lacks that row or lists it twice.
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((SelecaoDeContasContabeisViewModel.Detalhe)r.DataBoundItem).Conta.Id == 9102).Cells[0];
                    clica(view, "btOk");
                });
                Assert.Equal("Banco de teste", form.SelecionaContaContabil(false).Nome);

                aoAbrir<SelecaoDeContaContabilView>(view => clica(view, "btCancelar"));
                Assert.Null(form.SelecionaContaContabil(false));
            }
        }

        [Fact]
        public void LancamentoContabilSalvaOBalanceadoERecusaODesbalanceadoComSuaMensagem()
        {
            var dados = fixture.Servidor.Dados;
            // The company, crop year and accounts carry the ids that lancamento below refers to.
            dados.Empresas.Add(new EmpresaDTO { Id = 9201, Nome = "Empresa de teste" });
            dados.AnosAgricolas.Add(new AnoAgricolaDTO { Id = 9201, AnoInicial = 2024, Ativo = true });
            dados.ContasContabeis.AddRange(new[] { contaAnalitica(9201, "Despesa de teste"), contaAnalitica(9202, "Fornecedor de teste") });
            Cache.EmpresaCache.Reinicia();
            Cache.AnoAgricolaCache.Reinicia();
            Cache.ContaContabilCache.Reinicia();

            using (var form = new GenericFormModal())
            {
                var balanceado = lancamento(100m, 100m);
                aoAbrir<LancamentoContabilView>(view => clica(view, "btOk"));
                Assert.True(form.ApresentaLancamentoContabil(balanceado));
                var salvo = dados.LancamentosContabeis.Single(l => l.Id == balanceado.Id);
                // The debit partida keeps 100 and the credit one has no debit, read as 0; every
                // partida gets a nonzero Id when saved.
                Assert.Equal(new[] { 100m, 0m }, salvo.Partidas.Select(p => p.ValorDebito ?? 0));
                Assert.DoesNotContain(salvo.Partidas, p => p.Id == 0);

                var desbalanceado = lancamento(100m, 90m);
                string mensagem = null;
                aoAbrir<LancamentoContabilView>(view =>
                {
                    // This watcher is armed before OK because the click's handler shows the
                    // message box in its own modal loop. The new timer finds the box there, reads
                    // it and closes it, and only then does PerformClick return and Cancel get
                    // pressed.
                    aoAbrirMensagem(texto => mensagem = texto);
                    clica(view, "btOk");
                    clica(view, "btCancelar");
                });
                Assert.False(form.ApresentaLancamentoContabil(desbalanceado));
                Assert.Contains("é diferente do total dos créditos", mensagem);
                // An Id left at 0 shows that the unbalanced entry was never saved.
                Assert.Equal(0, desbalanceado.Id);
            }
        }

        private ContaContabilDTO contaAnalitica(int id, string nome)
        {
            // Takes the deepest grade present, never less than 2: an empty list gives 0 through
            // DefaultIfEmpty, and Max(2, 0) is 2. Id 9101 gets classification 9.9.9101.
            var grau = Math.Max(2, fixture.Servidor.Dados.ContasContabeis.Select(c => c.Grau).DefaultIfEmpty().Max());
            return new ContaContabilDTO { Id = id, CodigoReduzido = id, Classificacao = "9.9." + id, Grau = grau, Nome = nome, Ativa = true };
        }

        private static LancamentoContabilDTO lancamento(decimal debito, decimal credito)
        {
            return new LancamentoContabilDTO
            {
                DataReferencia = new DateTime(2024, 10, 15),
                IdEmpresa = 9201,
                IdAnoAgricola = 9201,
                Historico = "Compra a prazo",
                Origem = "Manual",
                Partidas = new BindingList<LancamentoContabilDTO.Partida>
                {
                    new LancamentoContabilDTO.Partida { IdContaContabil = 9201, CodigoReduzidoDaContaContabil = 9201, NomeDaContaContabil = "9201 - Despesa de teste", ValorDebito = debito },
                    new LancamentoContabilDTO.Partida { IdContaContabil = 9202, CodigoReduzidoDaContaContabil = 9202, NomeDaContaContabil = "9202 - Fornecedor de teste", ValorCredito = credito }
                }
            };
        }

        private static void clica(Form form, string botao)
        {
            ((Button)form.Controls.Find(botao, true).Single()).PerformClick();
        }

        /// <summary>
        /// Hands the dialog of type T to the action once it is shown.
        /// </summary>
        private static void aoAbrir<T>(Action<T> acao) where T : Form
        {
            aoAbrir(f => f is T, f => acao((T)f));
        }

        /// <summary>
        /// Reads the text of the next message box (Mono's MessageBoxForm) and closes it.
        /// </summary>
        private static void aoAbrirMensagem(Action<string> acao)
        {
            aoAbrir(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                acao((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.Close();
            });
        }

        /// <summary>
        /// Watches for 10 seconds; a dialog the action leaves open is closed 5 seconds later, so a
        /// failure ends the test instead of hanging it.
        /// </summary>
        private static void aoAbrir(Func<Form, bool> isDialogo, Action<Form> acao)
        {
            var limite = DateTime.Now.AddSeconds(10);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only visible forms of the wanted kind count, and the one opened last is taken.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => isDialogo(f) && f.Visible);
                // Keeps polling until the limit; after 10 seconds with no match the watcher stops
                // without acting.
                if (form == null && DateTime.Now < limite)
                    return;
                // The timer is stopped before acting, since the action may open a nested modal
                // loop, such as a message box, where this timer would tick again and act a second
                // time.
                timer.Dispose();
                if (form == null)
                    return;
                acao(form);
                // A dialog the action did not close is closed after 5 seconds, which lets the
                // blocked call return.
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
