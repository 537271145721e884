/*
 * Each screen test opens a register screen through Condutor.Executa, whose timers run the scripted
 * steps on whatever form is on top and collect the text of every message box shown. The helpers
 * below find a control by name, or by private field when it has no name, and set it as a user
 * would. Results are then read back by another path than the screen: the refreshed cache, a direct
 * REST call, the server's in-memory data or the local email-model list. All tests share one server
 * and one set of caches through the Servidor collection, so the email test restores the seeded
 * model it edits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.cadastro.ViewModels;
using IxsaVan.cadastro.Views;
using IxsaVan.generico;
using IxsaVan.selecao.Views;
using WebserviceClients.Rest;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace IxsaVan.Tests
{
    /// <summary>
    /// The basic registers saved to the server stand-in and read back as
    /// the program reads them. The screens are driven as a user would: text typed into the boxes
    /// and the buttons pressed; the messages they show are kept.
    /// </summary>
    [Collection("Servidor")]
    public class CadastrosTests
    {
        private readonly ServidorFixture fixture;

        public CadastrosTests(ServidorFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ClienteNovoSalvoPelaTelaVoltaPeloCacheComAsContasPadrao()
        {
            var clifor = new ClienteFornecedorDTO();
            var condutor = new Condutor(
                d =>
                {
                    Marca(d, "ckCliente");
                    Marca(d, "ckFuncionario");
                    // Checking the employee box fills its account box with the default account
                    // before anything is typed.
                    Assert.Equal("2.01.002 - Salários a pagar", d.Controls.Find("tbContaFuncionario", true)[0].Text);
                    Digita(d, "tbCnpjCpf", "52998224725");
                    Digita(d, "tbEmail", "maria@example.com");
                    Digita(d, "tbCep", "87000000");
                    // The country picker is a WPF window: its choice is put in the box.
                    Digita(d, "tbCodigoPais", "BR");
                    // The name boxes are still empty, so this save is refused with the two lines
                    // asserted below and the screen stays open for the next step.
                    Salva(d);
                },
                d => { Digita(d, "tbNome", "Maria Souza"); Salva(d); });

            // The screen edits clifor in place: after the second step's save it returns true and
            // the object carries the new Id and TimeStamp read below.
            var ok = condutor.Executa(t => t.EditaClienteFornecedor(clifor, false));

            Assert.True(ok);
            Assert.Equal(new[] { "Razão social não informada!", "Nome fantasia não informado!" }, condutor.Linhas);
            // The cache was loaded before this client existed, so it is refreshed before Consulta
            // looks up the new Id.
            Cache.Atualiza(new List<CacheBase> { Cache.ClienteFornecedorCache });
            var salvo = Cache.ClienteFornecedorCache.Consulta(clifor.Id);
            // Equal timestamps show that the screen wrote the server's saved state back into
            // clifor.
            Assert.Equal(clifor.TimeStamp, salvo.TimeStamp);
            Assert.Equal("Maria Souza", salvo.NomeFantasia);
            Assert.Equal("52998224725", salvo.Cpf);
            // Neither account was picked on the screen: the client one is the default 1.01.003,
            // the employee one the default seen in the first step.
            Assert.Equal("1.01.003", Cache.ContaContabilCache.ConsultaContaPorId(salvo.IdContaCliente).Classificacao);
            Assert.Equal("2.01.002", Cache.ContaContabilCache.ConsultaContaPorId(salvo.IdContaFuncionario).Classificacao);
        }

        [Fact]
        public void ClienteRecusadoPorCnpjCpfEmailCepOuCpfJaCadastrado()
        {
            // A refused save keeps the screen open, so each step works on the same form and keeps
            // the earlier entries; the expected lines below come in step order, three from the
            // first step and one from the second.
            var condutor = new Condutor(
                d =>
                {
                    Marca(d, "ckCliente");
                    Digita(d, "tbNome", "Cooperativa Teste");
                    Marca(d, "rbJuridica");
                    Digita(d, "tbCnpjCpf", "11222333000100");
                    Digita(d, "tbEmail", "financeiro@cooperativa");
                    Digita(d, "tbCep", "8700");
                    Digita(d, "tbCodigoPais", "BR");
                    Salva(d);
                },
                d =>
                {
                    Marca(d, "rbFisica");
                    Digita(d, "tbCnpjCpf", "12345678900");
                    Digita(d, "tbEmail", "joao@example.com");
                    Digita(d, "tbCep", "87000000");
                    Salva(d);
                },
                // The seed client João has this CPF and state registration; Maria has hers and none.
                d => { Digita(d, "tbCnpjCpf", "12345678909"); Digita(d, "tbInscricaoEstadual", "9012345678"); Salva(d); },
                d => { Digita(d, "tbCnpjCpf", "98765432100"); Digita(d, "tbInscricaoEstadual", ""); Salva(d); },
                d => Clica(d, "btCancelar"));

            // Each duplicate step raises a question, which the message timer closes and so answers
            // no, followed by the error line; the fourth step shows that an empty state
            // registration still matches Maria's. Cancel then closes the screen, so the call
            // returns false.
            var ok = condutor.Executa(t => t.EditaClienteFornecedor(new ClienteFornecedorDTO(), false));

            Assert.False(ok);
            Assert.Equal(new[]
            {
                "CNPJ incorreto!", "E-mail inválido!", "CEP precisa ter 8 dígitos!",
                "CPF incorreto!",
                "Cpf e inscrição estadual já cadastrados. Continuar assim mesmo?", "Cpf e inscrição estadual já cadastrados!",
                "Cpf e inscrição estadual já cadastrados. Continuar assim mesmo?", "Cpf e inscrição estadual já cadastrados!"
            }, condutor.Linhas);
        }

        [Fact]
        public void UnidadeSalvaComSeuMultiploDeKgEOFatorDeConversao()
        {
            var unidade = new UnidadeDeMedidaDTO();
            // The view model is driven directly with TelaDeTeste as its screen, so no form is
            // shown and Condutor is not needed.
            var viewModel = new UnidadeDeMedidaViewModel(new TelaDeTeste(), unidade)
            {
                IsAtiva = true,
                Abreviatura = "SC50",
                UnidadeBasica = Cache.UnidadeDeMedidaCache.UnidadesBasicas.Single(u => u.Abreviatura == "KG"),
                Multiplo = 50
            };

            // Salva writes the new Id into unidade, which the query below relies on.
            viewModel.Salva();

            // The list is read through the REST client rather than the cache, so the check sees
            // what the server holds now.
            var salva = RestClient.Get<List<UnidadeDeMedidaDTO>>("CachesAPI/UnidadesDeMedida").Single(u => u.Id == unidade.Id);
            // Fifty kilograms per unit gives a conversion factor of 1 / 50 = 0.02; the
            // abbreviation comes back as AbreviaturaNF.
            Assert.Equal(new object[] { "SC50", "KG", 50m, 0.02m }, new object[] { salva.AbreviaturaNF, salva.UnidadeBasica.Abreviatura, salva.Multiplo, salva.FatorDeConversaoParaKg });
        }

        [Fact]
        public void ContaIRPFSalvaPelaTelaComANaturezaEOGrupoEscolhidosDepoisDeRecusadaSemNome()
        {
            var conta = new ContaIRPFDTO();
            var condutor = new Condutor(
                d =>
                {
                    // The parent picker is a dialog of its own: its choice goes to the view model.
                    ((ContaIRPFViewModel)d.GetType().GetField("viewModel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d)).IdContaMae = 2;
                    // OK with no name is refused with the one message asserted below, and the
                    // dialog stays open for the next step.
                    Clica(d, "btOk");
                },
                d =>
                {
                    Digita(d, "tbNome", "Milho");
                    // Escolhe commits each choice, so the view model receives it as it would from
                    // a click.
                    Escolhe(d, "cbNatureza", "DEVEDORA");
                    Escolhe(d, "cbGrupoDoDRE", "RECEITAS");
                    Clica(d, "btOk");
                });

            // EditaConta returns true once the second OK saves, and writes the new Id and
            // CodigoReduzido into conta.
            var ok = condutor.Executa(t => new SelecaoDeContaIRPFView(false, true, true).EditaConta(conta));

            Assert.True(ok);
            Assert.Equal(new[] { "Nome da conta não informado!" }, condutor.Linhas);
            // The account is read from the server's in-memory list, so these are the values the
            // server stored.
            var salva = fixture.Servidor.Dados.ContasIRPF.Single(c => c.Id == conta.Id);
            Assert.Equal(new object[] { "Milho", "1.01.002", "DEVEDORA", "RECEITAS" }, new object[] { salva.Nome, salva.Classificacao, salva.Natureza, salva.GrupoDoDRE });
            // The reduced code is one past the largest among the other accounts: with a largest of
            // 41 the new account gets 42.
            Assert.Equal(fixture.Servidor.Dados.ContasIRPF.Where(c => c.Id != conta.Id).Max(c => c.CodigoReduzido) + 1, conta.CodigoReduzido);
        }

        [Fact]
        public void ModeloDeEmailSalvoPelaTelaVoltaDoServidor()
        {
            // The screen edits this seeded model in place, so its fields are copied first for the
            // finally block.
            var modelo = CacheLocal.ModelosDeEmails.Single(m => m.Nome == "Fatura de serviços" && m.IdEmpresa == 2);
            var original = new ModeloDeEmailDTO { Nome = modelo.Nome, IdEmpresa = modelo.IdEmpresa, IdConta = modelo.IdConta, Assunto = modelo.Assunto, Texto = modelo.Texto };
            var condutor = new Condutor(
                d => { Digita(d, "tbAssunto", ""); Clica(d, "btSalvar"); },
                d =>
                {
                    // After the refused save the screen is still open; the variable at index 2
                    // lands ahead of the typed text, giving "[NomeDoCliente] segue a fatura.".
                    Digita(d, "tbAssunto", "Sua fatura");
                    Digita(d, "tbTexto", " segue a fatura.");
                    ((ListBox)d.Controls.Find("lbVariaveis", true)[0]).SelectedIndex = 2;
                    Clica(d, "btInserirVariavel");
                    Clica(d, "btSalvar");
                });
            try
            {
                // ShowDialog returns OK once the second save succeeds.
                var resultado = condutor.Executa(t => new ModeloDeEmailView(CacheLocal.ContasDeEmail, modelo, Constants.Constants.VariaveisDeFaturaDeServicos.Variaveis).ShowDialog());

                Assert.Equal(DialogResult.OK, resultado);
                // Mensagens keeps each message whole, unlike Linhas.
                Assert.Equal(new[] { "Assunto não informado!" }, condutor.Mensagens);
                var salvo = CacheLocal.ModelosDeEmails.Single(m => m.Nome == "Fatura de serviços" && m.IdEmpresa == 2);
                Assert.Equal(new[] { "Sua fatura", "[NomeDoCliente] segue a fatura." }, new[] { salvo.Assunto, salvo.Texto });
            }
            finally
            {
                // Puts the seeded subject and text back on the server and clears the local list,
                // so later tests do not see the edited copy.
                WebserviceClients.Services.Ferramentas.SalvaModeloDeEmail(Login.SessionId, original);
                CacheLocal.ModelosDeEmails = null;
            }
        }

        /// <summary>
        /// The control of that name, or the form's field of that name for a control left unnamed.
        /// </summary>
        private static Control Controle(Form tela, string nome)
        {
            // Find searches nested controls too; when nothing matches, a private field of that
            // name on the form is read instead, and a name that is neither throws, failing the
            // step.
            return tela.Controls.Find(nome, true).FirstOrDefault() ?? (Control)tela.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tela);
        }

        private static void Digita(Form tela, string nome, string texto)
        {
            Controle(tela, nome).Text = texto;
        }

        /// <summary>
        /// Picks the item and commits the choice, as a click on the list or Enter does.
        /// </summary>
        private static void Escolhe(Form tela, string nome, string item)
        {
            var combo = (ComboBox)Controle(tela, nome);
            // An item not in the list gives index -1, which clears the selection.
            combo.SelectedIndex = combo.Items.IndexOf(item);
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, which
            // WinForms raises only for a user's choice, so the protected raiser is called by
            // reflection.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
        }

        private static void Marca(Form tela, string nome)
        {
            var controle = Controle(tela, nome);
            // RadioButton and CheckBox each declare their own Checked, hence the two casts; any
            // other control makes the second cast throw.
            if (controle is RadioButton radio)
            {
                radio.Checked = true;
            }
            else
            {
                ((CheckBox)controle).Checked = true;
            }
        }

        private static void Clica(Form tela, string nome)
        {
            ((Button)Controle(tela, nome)).PerformClick();
        }

        /// <summary>
        /// Leaving the boxes validates them, which is when the name and address boxes hand their
        /// text to the view model; then Save is pressed.
        /// </summary>
        private static void Salva(Form tela)
        {
            // Setting Text from code never moves focus out of a box, so validation has to be
            // forced here.
            tela.ValidateChildren();
            Clica(tela, "btSalvar");
        }

        /// <summary>
        /// A screen that keeps the messages the view model shows instead of showing them.
        /// </summary>
        private class TelaDeTeste : GenericFormModal, IView
        {
            public List<string> Mensagens { get; } = new List<string>();

            /// <summary>
            /// Listing IView again in the base list makes this class re-implement it, so an IView
            /// call to showMessage(Exception) reaches this hiding method and not the base form's.
            /// </summary>
            public new void showMessage(Exception exception)
            {
                Mensagens.Add(exception.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Runs one step per timer tick on the screen on top, while a second timer closes each
        /// message box shown meanwhile (a question so closed is answered no) and keeps its text.
        /// The screens read numbers, dates and masks in Brazilian Portuguese.
        /// </summary>
        private class Condutor
        {
            /// <summary>
            /// One step is consumed per tick; any step left when the screen closes fails the test.
            /// </summary>
            private readonly Queue<Action<Form>> passos;
            /// <summary>
            /// Set by a step that throws on the timer, then rethrown on the test's own call once
            /// the screen has closed.
            /// </summary>
            private Exception falha;
            public List<string> Mensagens { get; } = new List<string>();

            /// <summary>
            /// The lines of all the messages shown, in order.
            /// </summary>
            public List<string> Linhas => Mensagens.SelectMany(m => m.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)).ToList();

            public Condutor(params Action<Form>[] passos)
            {
                this.passos = new Queue<Action<Form>>(passos);
            }

            public T Executa<T>(Func<GenericForm, T> abreTela)
            {
                // The culture is switched on the calling thread, where the timers tick and the
                // screens run, and restored in the finally block.
                var culturaAnterior = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
                // The screen is opened from this form, and the step timer never acts on it.
                using (var principal = new GenericFormModal())
                using (var timerDosPassos = new Timer { Interval = 150 })
                using (var timerDasMensagens = new Timer { Interval = 50 })
                {
                    // WinForms timers tick through the thread's message loop, so both fire only
                    // while abreTela sits in a modal loop, one step per tick on the top form.
                    timerDosPassos.Tick += (s, e) =>
                    {
                        var tela = Application.OpenForms.Cast<Form>().LastOrDefault();
                        // Message boxes are left to the other timer, so a step never runs on one.
                        if (tela == null || tela == principal || IsMensagem(tela)) return;
                        try
                        {
                            // A screen still open with no steps left is closed with this failure
                            // instead of waiting forever.
                            if (passos.Count == 0) throw new Exception("A tela não fechou após o último passo.");
                            passos.Dequeue()(tela);
                        }
                        catch (Exception ex)
                        {
                            falha = ex;
                            // Closing ends the screen's modal loop, so abreTela returns and the
                            // failure is rethrown below.
                            tela.Close();
                        }
                    };
                    timerDasMensagens.Tick += (s, e) =>
                    {
                        var tela = Application.OpenForms.Cast<Form>().LastOrDefault();
                        if (tela == null || !IsMensagem(tela)) return;
                        // The box's text is kept in its private msgbox_text field, read by
                        // reflection before the box is closed.
                        Mensagens.Add((string)tela.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tela));
                        tela.Close();
                    };
                    timerDosPassos.Start();
                    timerDasMensagens.Start();
                    try
                    {
                        var resultado = abreTela(principal);
                        if (falha != null) throw falha;
                        // Every step must have run; a screen that closed early leaves steps queued
                        // and fails here.
                        Assert.Empty(passos);
                        return resultado;
                    }
                    finally
                    {
                        Thread.CurrentThread.CurrentCulture = culturaAnterior;
                    }
                }
            }

            private static bool IsMensagem(Form form)
            {
                // The message box's form type is matched by its name, as the code has no type to
                // compare it with.
                return form.GetType().Name == "MessageBoxForm";
            }
        }
    }
}
