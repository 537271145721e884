/*
 * Builds its layout in code: each field sits in a row made by linha, and rows whose Visible is
 * bound to the view model drop out of the top-down panel. On load the combo lists are filled
 * before any binding is added. Text fields then push to ContaContabilViewModel on validation,
 * while combos and check boxes push on change. The view model calls back into the form to pick
 * related accounts and raises ErrorsChanged, which redraws the error icons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.Caches;
using IxsaVan.cadastro.ViewModels;
using IxsaVan.generico;

namespace IxsaVan.cadastro.Views
{
    /// <summary>
    /// Editor of one account of the chart of accounts over ContaContabilViewModel, which edits the
    /// DTO in place and saves it on the server; OK closes only when the save went through.
    /// </summary>
    public class ContaContabilView : GenericFormModal
    {
        private readonly ContaContabilViewModel viewModel;
        /// <summary>
        /// Maps a view-model property name to the control that shows its errors; properties absent
        /// here, such as Natureza, never show an error icon.
        /// </summary>
        private readonly Dictionary<string, Control> controlesDosErros;

        public ContaContabilView(ContaContabilDTO conta)
        {
            InitializeComponent();
            viewModel = new ContaContabilViewModel(new ViewServices(), conta);
            // The pickers are handed over as delegates, so the view model can ask for a choice
            // without touching the form's controls.
            viewModel.SelecionaContaContabil = SelecionaContaContabil;
            viewModel.SelecionaContaDoIRPF = () => SelecionaContaIRPF(false, false, true);
            viewModel.SelecionaContaDaDfc = selecionaContaDaDfc;
            // Any change to the errors redraws every mapped control, not only the one that
            // changed.
            viewModel.ErrorsChanged += (s, e) => mostraErros();
            controlesDosErros = new Dictionary<string, Control>
            {
                { "CodigoReduzido", tbCodigoReduzido },
                { "NomeDaContaMae", tbContaMae },
                { "SequenciaClassificacao", tbSequencia },
                { "Nome", tbNome },
                { "TipoDeCustoVariavel", cbTipoDeCustoVariavel }
            };
        }

        public override void AtribuiDataSources()
        {
            // Lists are set before AtribuiDataBindings runs, so each SelectedItem binding finds
            // its value among the items; view_Load keeps that order.
            cbNatureza.DataSource = viewModel.Naturezas;
            cbNivelDeAcesso.DataSource = viewModel.NiveisDeAcesso;
            cbGrupoDoDRE.DataSource = viewModel.GruposDoDRE;
            cbGrupoDeOrcamento.DataSource = viewModel.GruposDoOrcamentoAgricola;
            cbTipoDeCustoVariavel.DataSource = viewModel.TiposDeCustosVariaveis;
        }

        public override void AtribuiDataBindings()
        {
            // Combos and check boxes write through at once; the text boxes below use OnValidation
            // and reach the view model only when they validate.
            var modo = DataSourceUpdateMode.OnPropertyChanged;
            ckAtiva.DataBindings.Add("Checked", viewModel, "Ativa", true, modo);
            tbCodigoReduzido.DataBindings.Add("Text", viewModel, "CodigoReduzido", true, DataSourceUpdateMode.OnValidation);
            tbCodigoReduzido.DataBindings.Add("ReadOnly", viewModel, "IsCodigoReduzidoReadOnly");
            // Binding a whole row's Visible hides its caption and controls together, and a hidden
            // row takes no space in the top-down panel.
            linhaCodigoReduzido.DataBindings.Add("Visible", viewModel, "IsCodigoReduzidoVisivel");
            tbContaMae.DataBindings.Add("Text", viewModel, "NomeDaContaMae");
            linhaContaMae.DataBindings.Add("Visible", viewModel, "IsContaMaeVisivel");
            lbClassificacaoDaContaMae.DataBindings.Add("Text", viewModel, "ClassificacaoDaContaMae");
            tbSequencia.DataBindings.Add("Text", viewModel, "SequenciaClassificacao", true, DataSourceUpdateMode.OnValidation);
            tbNome.DataBindings.Add("Text", viewModel, "Nome", true, DataSourceUpdateMode.OnValidation);
            cbNatureza.DataBindings.Add("SelectedItem", viewModel, "Natureza", true, modo);
            cbNivelDeAcesso.DataBindings.Add("SelectedItem", viewModel, "NivelDeAcesso", true, modo);
            cbGrupoDoDRE.DataBindings.Add("SelectedItem", viewModel, "GrupoDoDRE", true, modo);
            ckEbitda.DataBindings.Add("Checked", viewModel, "IsEbitda", true, modo);
            ckEbitda.DataBindings.Add("Visible", viewModel, "IsEbitdaVisivel");
            cbGrupoDeOrcamento.DataBindings.Add("SelectedItem", viewModel, "GrupoDeOrcamentoAgricola", true, modo);
            cbTipoDeCustoVariavel.DataBindings.Add("SelectedItem", viewModel, "TipoDeCustoVariavel", true, modo);
            linhaTipoDeCustoVariavel.DataBindings.Add("Visible", viewModel, "IsTipoDeCustoVariavelVisivel");
            tbClassificacaoDestino.DataBindings.Add("Text", viewModel, "ClassificacaoDestino", true, DataSourceUpdateMode.OnValidation);
            linhaClassificacaoDestino.DataBindings.Add("Visible", viewModel, "IsClassificacaoDestinoVisivel");
            tbContaIRPF.DataBindings.Add("Text", viewModel, "NomeDaContaIRPF");
            linhaContaIRPF.DataBindings.Add("Visible", viewModel, "IsContaIRPFVisivel");
            tbContaDfc.DataBindings.Add("Text", viewModel, "NomeDaContaDaDfc");
            linhaContaDfc.DataBindings.Add("Visible", viewModel, "IsContaDaDfcVisivel");
            tbFinalidade.DataBindings.Add("Text", viewModel, "Finalidade", true, DataSourceUpdateMode.OnValidation);
        }

        /// <summary>
        /// The DFC plan's accounts, of every group, offered in the generic item picker.
        /// </summary>
        private PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO.Conta selecionaContaDaDfc()
        {
            var plano = CacheLocal.PlanoDeContasDaDemonstracaoDeFluxoDeCaixa;
            // Accounts of all groups are flattened into one list for the picker. The picker
            // returns the chosen item or null on cancel, and the chosen Id is looked up again
            // through ConsultaConta.
            var item = SelecionaItem("Conta da DFC", new ExtendedSelectableListFactory().Create(plano.Grupos.SelectMany(g => g.Contas)));
            return item == null ? null : plano.ConsultaConta(item.Id);
        }

        /// <summary>
        /// Shows each field's validation messages beside it.
        /// </summary>
        private void mostraErros()
        {
            // An empty join clears the icon, so a field whose errors are gone loses its mark;
            // GetErrors is cast to strings, so it must yield only strings.
            foreach (var par in controlesDosErros)
                errorProvider.SetError(par.Value, string.Join("\n", viewModel.GetErrors(par.Key).Cast<string>()));
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Validating the form pushes the field being typed into the view model first.
            ValidateChildren();
            // Salva reports success. The errors are redrawn either way, and the form closes only
            // on true, so a failed save keeps the user's edits on screen.
            var salvou = viewModel.Salva();
            mostraErros();
            if (salvou)
                Fecha(true);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the ErrorProvider, so disposing it also releases the provider.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private ErrorProvider errorProvider;
        private FlowLayoutPanel panelCampos;
        private FlowLayoutPanel linhaCodigoReduzido;
        private FlowLayoutPanel linhaContaMae;
        private FlowLayoutPanel linhaTipoDeCustoVariavel;
        private FlowLayoutPanel linhaClassificacaoDestino;
        private FlowLayoutPanel linhaContaIRPF;
        private FlowLayoutPanel linhaContaDfc;
        private CheckBox ckAtiva;
        private TextBox tbCodigoReduzido;
        private TextBox tbContaMae;
        private Button btContaMae;
        private Label lbClassificacaoDaContaMae;
        private TextBox tbSequencia;
        private TextBox tbNome;
        private ComboBox cbNatureza;
        private ComboBox cbNivelDeAcesso;
        private ComboBox cbGrupoDoDRE;
        private CheckBox ckEbitda;
        private ComboBox cbGrupoDeOrcamento;
        private ComboBox cbTipoDeCustoVariavel;
        private TextBox tbClassificacaoDestino;
        private TextBox tbContaIRPF;
        private Button btContaIRPF;
        private TextBox tbContaDfc;
        private Button btContaDfc;
        private TextBox tbFinalidade;
        private Button btOk;
        private Button btCancelar;

        /// <summary>
        /// One row of the form: a caption and its controls, shown or hidden as a whole.
        /// </summary>
        private static FlowLayoutPanel linha(string rotulo, params Control[] controles)
        {
            // WrapContents false keeps the caption and its controls on one line; zero margin
            // stacks the rows without gaps.
            var panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            // The fixed 150-pixel caption width lines up the fields of every row.
            panel.Controls.Add(new Label { Text = rotulo, Width = 150, TextAlign = ContentAlignment.MiddleLeft, Margin = new Padding(3, 6, 3, 3) });
            panel.Controls.AddRange(controles);
            return panel;
        }

        private static ComboBox lista()
        {
            // DropDownList lets the user pick only listed items, never type free text.
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        }

        private static Button botaoDeSelecao(EventHandler clique)
        {
            var botao = new Button { Text = "...", Size = new Size(29, 23) };
            botao.Click += clique;
            return botao;
        }

        /// <summary>
        /// The selection buttons' handlers read viewModel, which the constructor assigns only after
        /// this method returns; they run on a click, when the field is already set.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            errorProvider = new ErrorProvider(components);
            ckAtiva = new CheckBox { Text = "Ativa", AutoSize = true };
            tbCodigoReduzido = new TextBox { Width = 80 };
            tbContaMae = new TextBox { Width = 420, ReadOnly = true, TabStop = false };
            btContaMae = botaoDeSelecao((s, e) => viewModel.SelecionaContaMae());
            lbClassificacaoDaContaMae = new Label { AutoSize = true, Margin = new Padding(3, 6, 0, 3) };
            tbSequencia = new TextBox { Width = 60 };
            tbNome = new TextBox { Width = 450 };
            cbNatureza = lista();
            cbNivelDeAcesso = lista();
            cbGrupoDoDRE = lista();
            ckEbitda = new CheckBox { Text = "EBITDA", AutoSize = true };
            cbGrupoDeOrcamento = lista();
            cbTipoDeCustoVariavel = lista();
            tbClassificacaoDestino = new TextBox { Width = 200 };
            tbContaIRPF = new TextBox { Width = 420, ReadOnly = true, TabStop = false };
            btContaIRPF = botaoDeSelecao((s, e) => viewModel.SelecionaContaIRPF());
            tbContaDfc = new TextBox { Width = 420, ReadOnly = true, TabStop = false };
            btContaDfc = botaoDeSelecao((s, e) => viewModel.SelecionaContaDfc());
            tbFinalidade = new TextBox { Width = 450, Height = 60, Multiline = true, ScrollBars = ScrollBars.Vertical };
            linhaCodigoReduzido = linha("Código reduzido: *", tbCodigoReduzido);
            linhaContaMae = linha("Conta mãe: *", tbContaMae, btContaMae);
            linhaTipoDeCustoVariavel = linha("Tipo de custo variável:", cbTipoDeCustoVariavel);
            linhaClassificacaoDestino = linha("Classificação destino:", tbClassificacaoDestino);
            linhaContaIRPF = linha("Conta do IRPF:", tbContaIRPF, btContaIRPF);
            linhaContaDfc = linha("Conta da DFC:", tbContaDfc, btContaDfc);
            panelCampos = new FlowLayoutPanel
            {
                AutoSize = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                Location = new Point(12, 12),
                Name = "panelCampos"
            };
            panelCampos.Controls.AddRange(new Control[]
            {
                linha(string.Empty, ckAtiva),
                linhaCodigoReduzido,
                linhaContaMae,
                linha("Classificação: *", lbClassificacaoDaContaMae, tbSequencia),
                linha("Nome: *", tbNome),
                linha("Natureza:", cbNatureza),
                linha("Nível de acesso:", cbNivelDeAcesso),
                linha("Grupo do DRE:", cbGrupoDoDRE, ckEbitda),
                linha("Grupo do orçamento:", cbGrupoDeOrcamento),
                linhaTipoDeCustoVariavel,
                linhaClassificacaoDestino,
                linhaContaIRPF,
                linhaContaDfc,
                linha("Finalidade:", tbFinalidade)
            });
            btOk = new Button { Text = "&Ok", Size = new Size(74, 22), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(466, 456), Name = "btOk" };
            btOk.Click += btOk_Click;
            btCancelar = new Button { Text = "&Cancelar", Size = new Size(74, 22), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(546, 456), Name = "btCancelar", DialogResult = DialogResult.Cancel };
            SuspendLayout();
            AcceptButton = btOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            CancelButton = btCancelar;
            ClientSize = new Size(632, 488);
            Controls.Add(panelCampos);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ContaContabilView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Conta contábil";
            Load += view_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
