/*
 * Tests the stock card screen and the operations launched from it, as a user would use them. The
 * constructor snapshots the fixture's shared data as JSON, and Dispose restores the stock lists
 * from it and clears the card's saved period, so moves added by one test don't reach the next.
 * Screens open straight from AbreFicha or through the main menu. Clica presses a named button or
 * tool-bar item, and Usuario drives the dialogs that opens: one timer gives steps to the top modal
 * form and another answers message boxes. Results are checked as each row's running quantity,
 * value and average cost in text, on screen and through the web service for the other place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.dto;
using Facilities.classes;
using IxsaVan.components;
using IxsaVan.estoques.ViewModels;
using IxsaVan.estoques.Views;
using Newtonsoft.Json;
using WebserviceClients.Services;
using Xunit;

namespace IxsaVan.Tests
{
    /// <summary>
    /// The stock operations of the stock card screen, driven as a user would, and the stock card's
    /// computation on the server stand-in. Each test starts from the seed's stock data.
    /// </summary>
    [Collection("Servidor")]
    public class EstoquesTests : IDisposable
    {
        /// <summary>
        /// These are storage place and item ids of the fixture's server data, used by every test
        /// below.
        /// </summary>
        private const int Deposito = 1, Armazem = 2;
        private const int Semente = 1, Fertilizante = 2, Herbicida = 3, Soja = 4;

        private readonly ServidorFixture fixture;
        /// <summary>
        /// A JSON copy taken for each test; the data object itself belongs to the whole collection.
        /// </summary>
        private readonly string dadosIniciais;

        private Servidor.Dados Dados => fixture.Servidor.Dados;

        public EstoquesTests(ServidorFixture fixture)
        {
            this.fixture = fixture;
            dadosIniciais = JsonConvert.SerializeObject(Dados);
        }

        public void Dispose()
        {
            // Deserialising gives new lists, so the restored data shares nothing with later
            // changes. Only the lists named here are restored.
            var iniciais = JsonConvert.DeserializeObject<Servidor.Dados>(dadosIniciais);
            Dados.MovimentosDeEstoque = iniciais.MovimentosDeEstoque;
            Dados.AjustesDeEstoque = iniciais.AjustesDeEstoque;
            Dados.TransferenciasDeEstoque = iniciais.TransferenciasDeEstoque;
            Dados.Beneficiamentos = iniciais.Beneficiamentos;
            Dados.EnderecosDeEstoque = iniciais.EnderecosDeEstoque;
            Dados.LotesDeEstoque = iniciais.LotesDeEstoque;
            Dados.LancamentosContabeis = iniciais.LancamentosContabeis;
            // The card stores its chosen period as a preference. It is cleared so a period picked
            // in one test does not carry over to the next.
            Login.SetPreferencia("FICHA_DE_ESTOQUE_DATA_INICIAL", null);
            Login.SetPreferencia("FICHA_DE_ESTOQUE_DATA_FINAL", null);
        }

        [Fact]
        public void MenuAbreAFichaQueMostraSaldosProcuraFichaERecalcula()
        {
            using (var principal = Program.Inicia(fixture.Servidor.Endereco, "admin", "admin"))
            {
                principal.Show();
                var estoques = (ToolStripMenuItem)principal.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Estoques");
                Assert.Equal(new[] { "043 - Fichas de movimentação do estoque" }, estoques.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                estoques.DropDownItems[0].PerformClick();
                // The menu entry opens the card as the only MDI child of the main form.
                var tela = (FichaDeEstoqueView)principal.MdiChildren.Single();
                // DoEvents lets the card handle its queued messages before the tree is read.
                Application.DoEvents();

                var tree = Controle<TreeView>(tela, "treeView");
                var armazem = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Armazém de grãos");
                tree.SelectedNode = armazem.Nodes.Cast<TreeNode>().Single(n => n.Text == "Soja em grão");
                Assert.Equal("Armazém de grãos", Controle<Label>(tela, "lbNomeDoLocalDeArmazenagem").Text);
                // There is an opening zero row, then an implantation of 12000 units worth 24000
                // (cost 2), then a processing exit down to 6000 worth 12000.
                Assert.Equal(new[] { "0 0 0", "12000 24000 2", "6000 12000 2" }, Saldos(tela));
                Assert.Equal(new[] { null, "ImplantacaoDeSaldo", "Beneficiamento" }, Linhas(tela).Select(l => l.Origem));

                // A stored exit value gone stale is valued again at the average cost.
                Dados.MovimentosDeEstoque.Single(m => m.Id == 2).Valor = 1;
                Clica(tela, "btRecalcular");
                // After recalculation the balances are unchanged, and movement 3 is valued at 6000
                // × 2 = 12000.
                Assert.Equal(new[] { "0 0 0", "12000 24000 2", "6000 12000 2" }, Saldos(tela));
                Assert.Equal(12000, Dados.MovimentosDeEstoque.Single(m => m.Id == 3).Valor);

                // btProcurar opens an item picker. The step selects the seed row and confirms it.
                new Usuario(d =>
                {
                    var grid = Controle<DataGridView>(d, "grid");
                    grid.SelectRow(grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["IdItem"].Value == Semente).Index);
                    Clica(d, "btOk");
                }).Faz(() => Controle<Button>(tela, "btProcurar").PerformClick());
                Assert.Equal("1 - Semente de soja - LOTE SS-2026-01", Controle<Label>(tela, "lbNomeDoItemDeEstoque").Text);
                // 5400 units worth 12000 gives 12000 / 5400 = 2.2222 per unit.
                Assert.Equal(new[] { "0 0 0", "5400 12000 2.2222" }, Saldos(tela));
            }
        }

        [Fact]
        public void ImplantacaoDeSaldoRecusaQuantidadeZeroEntraNaFichaESaiComAExclusao()
        {
            using (var tela = AbreFicha(Armazem, Herbicida))
            {
                // The first save, with nothing typed, is refused with one message naming both
                // missing fields. The second step fills quantity and values and saves.
                var usuario = new Usuario(
                    d => Clica(d, "btSalvar"),
                    d =>
                    {
                        Digita(d, "tbQuantidade", "10");
                        Digita(d, "tbValorUnitario", "5.00");
                        Digita(d, "tbValorTotal", "50.00");
                        Clica(d, "btSalvar");
                    });
                usuario.Faz(() => Clica(tela, "mnImplantarEstoque"));
                // \r is removed so the two lines compare with \n alone.
                Assert.Equal(new[] { "Quantidade não informada!\nValor total não informado!" }, usuario.Mensagens.Select(m => m.Trim().Replace("\r", "")));
                Assert.Equal(new[] { "0 0 0", "10 50 5" }, Saldos(tela));
                Assert.Equal("Implantação de saldo", Linhas(tela)[1].Historico);

                SelecionaLinha(tela, 1);
                // With no steps, only the confirmation box is expected; Usuario answers it with
                // its first button.
                new Usuario().Faz(() => Clica(tela, "mnExcluir"));
                Assert.Equal(new[] { "0 0 0" }, Saldos(tela));
                // The deletion reaches the server data: no herbicide movement is left.
                Assert.DoesNotContain(Dados.MovimentosDeEstoque, m => m.IdItem == Herbicida);
            }
        }

        [Fact]
        public void AjusteComLancamentoContabilEIncluidoAlteradoEExcluido()
        {
            using (var tela = AbreFicha(Deposito, Herbicida))
            {
                var usuario = new Usuario(
                    d =>
                    {
                        Controle<ComboBox>(d, "cbNatureza").SelectedItem = "ENTRADA";
                        Digita(d, "tbQuantidade", "10");
                        // ValidateChildren makes the dialog take the typed value as it would when
                        // focus leaves the box. The entry is saved as 10 × 5 = 50.
                        d.ValidateChildren();
                        Digita(d, "tbValorUnitario", "5.00");
                        d.ValidateChildren();
                        // The only entry line still without an account gets one through its name,
                        // "201".
                        Controle<PartidasContabeisControl>(d, "partidas").Partidas.Single(p => p.Partida.IdContaContabil == 0).NomeDaContaContabil = "201";
                        Clica(d, "btSalvar");
                    },
                    d =>
                    {
                        Digita(d, "tbHistorico", "Compra sem nota");
                        Clica(d, "btSalvar");
                    });
                usuario.Faz(() => Clica(tela, "btAjustar"));
                // The first save is refused for the missing history, and the second step supplies
                // it.
                Assert.Equal(new[] { "Histórico não informado!" }, usuario.Mensagens.Select(m => m.Trim()));
                Assert.Equal(new[] { "0 0 0", "10 50 5" }, Saldos(tela));
                var movimento = Dados.MovimentosDeEstoque.Single(m => m.IdItem == Herbicida);
                var lancamento = Dados.LancamentosContabeis.Single(l => l.IdOrigem == movimento.Id);
                Assert.Equal("MovimentoDeEstoque", lancamento.Origem);
                // One line is a debit and one a credit, both for 50. They are sorted ordinally so
                // the order of Partidas doesn't matter.
                Assert.Equal(new[] { "14 C 50", "6 D 50" }, lancamento.Partidas.Select(p => p.IdContaContabil + (p.ValorDebito != null ? " D " + Texto(p.ValorDebito.Value) : " C " + Texto(p.ValorCredito.Value))).OrderBy(p => p, StringComparer.Ordinal));

                SelecionaLinha(tela, 1);
                new Usuario(d =>
                {
                    // The change dialog opens with the saved movement loaded, history included.
                    Assert.Equal("Compra sem nota", Controle<TextBox>(d, "tbHistorico").Text);
                    Digita(d, "tbQuantidade", "8");
                    d.ValidateChildren();
                    Clica(d, "btSalvar");
                }).Faz(() => Clica(tela, "btAlterar"));
                Assert.Equal(new[] { "0 0 0", "8 40 5" }, Saldos(tela));
                // At quantity 8 the entry is valued at 5 × 8 = 40, and the linked accounting entry
                // follows it.
                Assert.Equal(40, Dados.LancamentosContabeis.Single(l => l.IdOrigem == movimento.Id).TotalDebitos);

                SelecionaLinha(tela, 1);
                new Usuario().Faz(() => Clica(tela, "mnExcluir"));
                Assert.Equal(new[] { "0 0 0" }, Saldos(tela));
                // Deleting the movement also deletes its accounting entry.
                Assert.DoesNotContain(Dados.LancamentosContabeis, l => l.Origem == "MovimentoDeEstoque");
            }
        }

        [Fact]
        public void TransferenciaSaiPeloCustoMedioEntraNoOutroLocalEEAlteradaEExcluida()
        {
            // Two implantations, 10 worth 50 and 3 worth 21, make 13 worth 71 before the transfer.
            Implanta(Armazem, Fertilizante, 10, 50);
            Implanta(Armazem, Fertilizante, 3, 21);
            using (var tela = AbreFicha(Armazem, Fertilizante))
            {
                var usuario = new Usuario(
                    d =>
                    {
                        Digita(d, "tbQuantidade", "4");
                        d.ValidateChildren();
                        Clica(d, "btSalvar");
                    },
                    d =>
                    {
                        // The destination is found by typed text plus Enter, after which the
                        // second save passes.
                        DigitaEEnter(Controle<LookupTextBox>(d, "lookupLocalDeDestino").TextBox, "insu");
                        Clica(d, "btSalvar");
                    });
                usuario.Faz(() => Clica(tela, "btTransferir"));
                Assert.Equal(new[] { "Local de destino não informado!" }, usuario.Mensagens.Select(m => m.Trim()));
                // 4 of 13 units worth 71.00: 4 × 71 / 13 = 21.846 leaves at 21.85.
                Assert.Equal(new[] { "0 0 0", "10 50 5", "13 71 5.4615", "9 49.15 5.4611" }, Saldos(tela));
                // The deposit receives the 4 units at the value that left here: 21.85 / 4 =
                // 5.4625.
                Assert.Equal(new[] { "0 0 0", "4 21.85 5.4625" }, Saldos(Estoques.ConsultaFichaDeEstoque(Login.SessionId, null, null, Deposito, Fertilizante, null)));

                SelecionaLinha(tela, 3);
                new Usuario(d =>
                {
                    Digita(d, "tbQuantidade", "2");
                    d.ValidateChildren();
                    Clica(d, "btSalvar");
                }).Faz(() => Clica(tela, "btAlterar"));
                // At 2 units, 2 × 71 / 13 = 10.92 leaves and 60.08 remains; the deposit shows 2
                // worth 10.92.
                Assert.Equal(new[] { "0 0 0", "10 50 5", "13 71 5.4615", "11 60.08 5.4618" }, Saldos(tela));
                Assert.Equal(new[] { "0 0 0", "2 10.92 5.46" }, Saldos(Estoques.ConsultaFichaDeEstoque(Login.SessionId, null, null, Deposito, Fertilizante, null)));

                SelecionaLinha(tela, 3);
                new Usuario().Faz(() => Clica(tela, "mnExcluir"));
                // Deleting the transfer removes both its exit here and its entry at the deposit.
                Assert.Equal(new[] { "0 0 0", "10 50 5", "13 71 5.4615" }, Saldos(tela));
                Assert.Equal(new[] { "0 0 0" }, Saldos(Estoques.ConsultaFichaDeEstoque(Login.SessionId, null, null, Deposito, Fertilizante, null)));
            }
        }

        [Fact]
        public void BeneficiamentoAbertoDaFichaRecusaDataVaziaESalvaAsNovasQuantidades()
        {
            using (var tela = AbreFicha(Armazem, Soja))
            {
                // Row 2 is the processing exit, so Alterar opens its processing dialog.
                SelecionaLinha(tela, 2);
                var usuario = new Usuario(
                    d =>
                    {
                        // A product of 5400 from the 6000 raw units is the 90 % yield shown.
                        Assert.Equal(5400m, ((BeneficiamentoViewModel.ProdutoVM)Controle<DataGridView>(d, "gridProdutos").Rows[0].DataBoundItem).Quantidade);
                        Assert.Equal(90m, decimal.Parse(Controle<Label>(d, "lbRendimentoTotalDeProduto").Text));
                        // An empty date is refused, and the dialog stays open for the second step.
                        Digita(d, "tbDataReferencia", "");
                        Clica(d, "btSalvar");
                    },
                    d =>
                    {
                        Digita(d, "tbDataReferencia", "12/03/2026");
                        Digita(d, "tbQuantidadeDeMateriaPrima", "3000");
                        d.ValidateChildren();
                        // The product follows its yield (90 %) over the new raw quantity; a
                        // quantity typed for it then sets its yield and is kept.
                        var produto = (BeneficiamentoViewModel.ProdutoVM)Controle<DataGridView>(d, "gridProdutos").Rows[0].DataBoundItem;
                        Assert.Equal(2700m, produto.Quantidade);
                        produto.Quantidade = 2400m;
                        Assert.Equal(80m, produto.Rendimento);
                        Clica(d, "btSalvar");
                    });
                usuario.Faz(() => Clica(tela, "btAlterar"));
                Assert.Equal("Data inválida!", usuario.Mensagens.Single().Trim());
                // The raw quantity consumed drops to 3000, so the soy left is 12000 − 3000 = 9000
                // at cost 2.
                Assert.Equal(new[] { "0 0 0", "12000 24000 2", "9000 18000 2" }, Saldos(tela));
                Assert.Equal(new DateTime(2026, 3, 12), Linhas(tela)[2].DataReferencia);
                // Lot 1 of the seed in the deposit now receives 2400 units carrying the raw value,
                // 3000 × 2 = 6000, so its cost is 6000 / 2400 = 2.5.
                Assert.Equal(new[] { "0 0 0", "2400 6000 2.5" }, Saldos(Estoques.ConsultaFichaDeEstoque(Login.SessionId, null, null, Deposito, Semente, 1)));
            }
        }

        [Fact]
        public void EnderecoRecusaSecaoVaziaESalvaERemove()
        {
            using (var tela = AbreFicha(Armazem, Soja))
            {
                // Saving with no section or shelf is refused with one message. The second step
                // fills both and saves.
                var usuario = new Usuario(
                    d => Clica(d, "btSalvar"),
                    d =>
                    {
                        Controle<ComboBox>(d, "cbSecoes").Text = "Silo 2";
                        Controle<ComboBox>(d, "cbPrateleiras").Text = "P-07";
                        Clica(d, "btSalvar");
                    });
                usuario.Faz(() => Clica(tela, "mnAlterarEndereco"));
                Assert.Equal("É necessário informar a seção!\nÉ necessário informar a prateleira!", usuario.Mensagens.Single());
                var endereco = Estoques2.ConsultaEnderecoDeEstoque(Login.SessionId, Soja, Armazem);
                Assert.Equal("Silo 2 P-07", endereco.Secao + " " + endereco.Prateleira);
                // The new section is now listed for the storage place.
                Assert.Equal(new[] { "Silo 2" }, Estoques2.ListaSecoesPorLocalDeArmazenagem(Login.SessionId, Armazem));

                usuario = new Usuario();
                usuario.Faz(() => Clica(tela, "mnRemoverEndereco"));
                // The second removal finds no address, so it shows a message instead of a
                // confirmation.
                usuario.Faz(() => Clica(tela, "mnRemoverEndereco"));
                Assert.Equal(new[] { "Confirma exclusão?", "Item de estoque não endereçado!" }, usuario.Mensagens);
                Assert.Null(Estoques2.ConsultaEnderecoDeEstoque(Login.SessionId, Soja, Armazem));
            }
        }

        [Fact]
        public void PeriodoEscolhidoNaFichaComecaPeloSaldoAnterior()
        {
            // There are entries in January, February and March, and the period chosen covers
            // February only.
            Implanta(Deposito, Fertilizante, 10, 50, new DateTime(2026, 1, 5));
            Implanta(Deposito, Fertilizante, 5, 40, new DateTime(2026, 2, 5));
            Implanta(Deposito, Fertilizante, 1, 9, new DateTime(2026, 3, 5));
            using (var tela = AbreFicha(Deposito, Fertilizante))
            {
                new Usuario(d =>
                {
                    Digita(d, "tbDataInicial", "01/02/2026");
                    Digita(d, "tbDataFinal", "28/02/2026");
                    Clica(d, "btOk");
                }).Faz(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Controle<Label>(tela, "lkPeriodo"), new object[] { EventArgs.Empty }));

                Assert.Equal("De 01/02/2026 a 28/02/2026", Controle<Label>(tela, "lkPeriodo").Text);
                // The first row brings January's 10 worth 50 as the previous balance. February's 5
                // worth 40 takes it to 15 worth 90, cost 6, and March falls outside.
                Assert.Equal(new[] { "10 50 5", "15 90 6" }, Saldos(tela));
                Assert.Equal(new[] { "Saldo anterior", "Implantação de saldo" }, Linhas(tela).Select(l => l.Historico));
            }
        }

        #region Ajudantes

        private static FichaDeEstoqueView AbreFicha(int idLocal, int idItem)
        {
            // Opens the card for one place and item outside the main form; the button then loads
            // its rows.
            var tela = new FichaDeEstoqueView(idLocal, idItem, null, null);
            tela.Show();
            Application.DoEvents();
            Controle<Button>(tela, "btAtualizarFicha").PerformClick();
            return tela;
        }

        private static void Implanta(int idLocal, int idItem, decimal quantidade, decimal valor, DateTime? data = null)
        {
            // Saved straight through the web service, not through the screen. Without a date the
            // entry is dated yesterday.
            Estoques.SalvaImplantacaoDeEstoque(Login.SessionId, new ImplantacaoDeEstoqueDTO
            {
                IdLocal = idLocal,
                IdItem = idItem,
                Natureza = "ENTRADA",
                DataReferencia = data ?? DateTime.Today.AddDays(-1),
                Quantidade = quantidade,
                Valor = valor,
                Historico = "Implantação de saldo"
            });
        }

        private static List<FichaDeEstoqueDTO.DetalheDTO> Linhas(Form tela)
        {
            // The cast fails if the grid is bound to anything other than card rows.
            return ((IEnumerable<FichaDeEstoqueDTO.DetalheDTO>)Controle<DataGridView>(tela, "grid").DataSource).ToList();
        }

        /// <summary>
        /// Each row's running quantity, value and average cost (4 places), e.g. "13 71 5.4615".
        /// </summary>
        private static IEnumerable<string> Saldos(IEnumerable<FichaDeEstoqueDTO.DetalheDTO> linhas)
        {
            // Rounding to 4 places and formatting with "0.####" drop trailing zeros, so 5.46 stays
            // "5.46" and 2.22222 becomes "2.2222".
            return linhas.Select(l => string.Join(" ", new[] { l.QuantidadeSaldo, l.ValorSaldo, Math.Round(l.CustoMedio, 4) }.Select(Texto))).ToList();
        }

        private static string Texto(decimal numero)
        {
            // Invariant culture keeps the dot as separator whatever the machine's culture.
            return numero.ToString("0.####", CultureInfo.InvariantCulture);
        }

        private static IEnumerable<string> Saldos(Form tela)
        {
            return Saldos(Linhas(tela));
        }

        private static IEnumerable<string> Saldos(FichaDeEstoqueDTO ficha)
        {
            return Saldos(ficha.Detalhes);
        }

        private static void SelecionaLinha(Form tela, int indice)
        {
            Controle<DataGridView>(tela, "grid").SelectRow(indice);
        }

        private static T Controle<T>(Control raiz, string nome) where T : Control
        {
            return (T)raiz.Controls.Find(nome, true).Single();
        }

        /// <summary>
        /// Clicks a button of the form, or an item of its tool bar or of the bar's drop-downs.
        /// </summary>
        private static void Clica(Form form, string nome)
        {
            // A button with the name is tried first. Otherwise the name must belong to exactly one
            // item of the "toolBar" strip or its nested drop-downs.
            if (form.Controls.Find(nome, true).SingleOrDefault() is Button botao)
            {
                botao.PerformClick();
                return;
            }
            Itens(Controle<ToolStrip>(form, "toolBar").Items).Single(i => i.Name == nome).PerformClick();
        }

        private static IEnumerable<ToolStripItem> Itens(ToolStripItemCollection itens)
        {
            // Each item is followed by the items of its drop-down, recursively and depth first.
            return itens.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem menu ? Itens(menu.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
        }

        private static void Digita(Form dialogo, string nome, string texto)
        {
            var controle = dialogo.Controls.Find(nome, true).Single();
            // Typed numbers use the dot, which is swapped for the separator of the culture the
            // dialog reads them in.
            texto = texto.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            (controle is DateTextBox data ? data.TextBox : controle).Text = texto;
        }

        /// <summary>
        /// Types into the focused box, then presses Enter as the message loop delivers it: the
        /// controls first decide whether the key is theirs or the form's.
        /// </summary>
        private static void DigitaEEnter(Control caixa, string texto)
        {
            caixa.Focus();
            caixa.Text = texto;
            var enter = Message.Create(caixa.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
            // If no control or form claims the key while it is pre-processed, the box's own
            // WndProc handles it.
            if (caixa.PreProcessControlMessage(ref enter) != PreProcessControlState.MessageProcessed)
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(caixa, new object[] { enter });
        }

        /// <summary>
        /// Plays the user while an action shows dialogs: one timer gives the dialog on top the next
        /// step; another answers each message box with its first button (OK, or Yes to a
        /// confirmation) and keeps its text. A step can show a message box: a timer does not tick
        /// again while its own tick runs.
        /// </summary>
        private class Usuario
        {
            private readonly Queue<Action<Form>> passos;
            /// <summary>
            /// Only the first failure is kept. A dialog still open after it is closed by later
            /// ticks, which would fail again.
            /// </summary>
            private Exception falha;

            public List<string> Mensagens { get; } = new List<string>();

            public Usuario(params Action<Form>[] passos)
            {
                this.passos = new Queue<Action<Form>>(passos);
            }

            public void Faz(Action acao)
            {
                using (var timerDosPassos = new Timer { Interval = 100 })
                using (var timerDasMensagens = new Timer { Interval = 50 })
                {
                    timerDosPassos.Tick += (s, e) => DaOPasso();
                    timerDasMensagens.Tick += (s, e) => RespondeAMensagem();
                    timerDosPassos.Start();
                    timerDasMensagens.Start();
                    // acao shows the dialogs and returns once they close; both timers tick through
                    // its message loop.
                    acao();
                }
                // Thrown only after the timers are disposed, so no tick can run during the
                // failure.
                if (falha != null) throw falha;
                Assert.Empty(passos);
            }

            private static Form DialogoDeCima()
            {
                // Only visible modal forms count, so non-modal screens such as the card itself are
                // never driven.
                return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            }

            private static bool IsMensagem(Form form)
            {
                return form.GetType().Name == "MessageBoxForm";
            }

            private void DaOPasso()
            {
                var dialogo = DialogoDeCima();
                if (dialogo == null || IsMensagem(dialogo)) return;
                try
                {
                    // A dialog on top with no steps left fails the test and is closed.
                    if (passos.Count == 0) throw new Exception("O diálogo " + dialogo.Text + " não fechou após o último passo.");
                    passos.Dequeue()(dialogo);
                }
                catch (Exception ex)
                {
                    falha = falha ?? ex;
                    // Closing the dialog ends its ShowDialog so that acao can return.
                    dialogo.Close();
                }
            }

            private void RespondeAMensagem()
            {
                var dialogo = DialogoDeCima();
                if (dialogo == null || !IsMensagem(dialogo)) return;
                Mensagens.Add((string)dialogo.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialogo));
                // Clicking the box's first button closes it with that answer, and the code that
                // showed it carries on.
                dialogo.Controls.OfType<Button>().First().PerformClick();
            }
        }

        #endregion
    }
}
