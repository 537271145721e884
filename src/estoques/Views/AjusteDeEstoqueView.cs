/*
 * A modal WinForms dialog for editing a stock adjustment. The constructor builds the controls,
 * then passes the view and the DTO to AjusteDeEstoqueViewModel. That view model holds the state
 * and logic and calls back into the form through IAjusteDeEstoqueView. On Load, the list sources
 * are assigned before the bindings, and then the accounting-entries control is filled from the
 * view model. Button clicks are forwarded to the view model, and the justification and lot dialogs
 * are WPF windows owned by this form's handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.components;
using IxsaVan.estoques.Interfaces;
using IxsaVan.estoques.ViewModels;
using IxsaVan.generico;
using IxsaVan.Views;

namespace IxsaVan.estoques.Views
{
    public class AjusteDeEstoqueView : GenericFormModal, IAjusteDeEstoqueView
    {
        private readonly AjusteDeEstoqueViewModel viewModel;

        private System.ComponentModel.IContainer components = null;
        private Label lbValorUnitario;
        private Label lbQuantidade;
        private Label lbNatureza;
        private Label lbHistorico;
        private ComboBox cbNatureza;
        private Label lbValorTotal;
        private TextBox tbHistorico;
        private NumericTextBox tbQuantidade;
        private NumericTextBox tbValorUnitario;
        private NumericTextBox tbValorTotal;
        private Button btCancelar;
        private Button btSalvar;
        private ComboBox cbAno;
        private Label lbAno;
        private Label lbDataReferencia;
        private PartidasContabeisControl partidas;
        private TableLayoutPanel panelExterno;
        private Panel panelBotoes;
        private Panel panelDados;
        private TableLayoutPanel panelInterno;
        private Label lbLocal;
        private Label Item;
        private Label lbLote;
        private DateTextBox tbDataReferencia;
        private LookupTextBox lookupItemDeEstoque;
        private LookupTextBox lookupLocalDeArmazenagem;
        private Panel panelLote;
        private Button btSelecionarLote;
        private TextBox tbDescricaoDoLote;
        private PictureBox btIncluirLote;

        public AjusteDeEstoqueView(AjusteDeEstoqueDTO ajuste)
        {
            InitializeComponent();
            // The view model receives this view, so it is created after InitializeComponent, when
            // every control it may reach through the interface already exists.
            viewModel = new AjusteDeEstoqueViewModel(this, ajuste);
        }


        /// <summary>
        /// Only one side of the accounting sheet is shown: credits for "ENTRADA" and debits for
        /// "SAIDA". Any other value hides both sides. Atualiza redraws the control after the flags
        /// change.
        /// </summary>
        public void AlteraNaturezaDaPlanilhaContabil(string natureza)
        {
            partidas.IsCreditosVisiveis = natureza == "ENTRADA";
            partidas.IsDebitosVisiveis = natureza == "SAIDA";
            partidas.Atualiza();
        }

        /// <summary>
        /// Called from view_Load before AtribuiDataBindings, so the combo boxes and lookups already
        /// hold their lists when SelectedValue or SelectedId are bound.
        /// </summary>
        public override void AtribuiDataSources()
        {
            cbNatureza.DataSource = Constants.Constants.NaturezaDeMovimentoDeEstoque.Naturezas;
            cbAno.DataSource = Facilities.Caches.Cache.AnoAgricolaCache.AnosAgricolas;

            lookupLocalDeArmazenagem.DataSource = viewModel.LocaisDeArmazenagem;
            lookupItemDeEstoque.DataSource = viewModel.ItensDeEstoque;

        }

        public override void AtribuiDataBindings()
        {
            // Text and choice fields push each change to the view model at once. The numeric
            // fields use OnValidation, so the view model sees them only when the field validates.
            // Quantity and unit cost show four decimals, and the total shows two.
            tbDataReferencia.TextBox.DataBindings.Add("Text", viewModel, "DataReferencia", true, DataSourceUpdateMode.OnPropertyChanged, null, "dd/MM/yyyy");
            cbNatureza.DataBindings.Add("SelectedItem", viewModel, "Natureza", true, DataSourceUpdateMode.OnPropertyChanged);

            tbHistorico.DataBindings.Add("Text", viewModel, "Historico", true, DataSourceUpdateMode.OnPropertyChanged);

            tbQuantidade.DataBindings.Add("Text", viewModel, "Quantidade", true, DataSourceUpdateMode.OnValidation, null, "#,##0.0000");
            tbValorUnitario.DataBindings.Add("Text", viewModel, "CustoMedio", true, DataSourceUpdateMode.OnValidation, null, "#,##0.0000");
            tbValorTotal.DataBindings.Add("Text", viewModel, "Valor", true, DataSourceUpdateMode.OnValidation, null, "#,##0.00");

            cbAno.DataBindings.Add("SelectedValue", viewModel, "IdAnoAgricola", true, DataSourceUpdateMode.OnPropertyChanged);

            lookupLocalDeArmazenagem.DataBindings.Add("SelectedId", viewModel, "IdLocalDeArmazenagem", true, DataSourceUpdateMode.OnPropertyChanged);
            // DataSourceUpdateMode.Never makes the displayed names one-way: the view model sets
            // them, and typing in the text box never writes back.
            lookupLocalDeArmazenagem.TextBox.DataBindings.Add("Text", viewModel, "NomeDoLocalDeArmazenagem", true, DataSourceUpdateMode.Never);

            lookupItemDeEstoque.DataBindings.Add("SelectedId", viewModel, "IdItemDeEstoque", true, DataSourceUpdateMode.OnPropertyChanged);
            lookupItemDeEstoque.TextBox.DataBindings.Add("Text", viewModel, "NomeDoItemDeEstoque", true, DataSourceUpdateMode.Never);

            tbDescricaoDoLote.DataBindings.Add("Text", viewModel, "DescricaoDoLote", true, DataSourceUpdateMode.Never);
            // The lot label and lot panel are shown only while the view model's
            // IsControlarEstoquePorLote is true.
            lbLote.DataBindings.Add("Visible", viewModel, "IsControlarEstoquePorLote");
            panelLote.DataBindings.Add("Visible", viewModel, "IsControlarEstoquePorLote");

        }

        /// <summary>
        /// A WPF DialogResult of null, such as when the window is closed without setting it, is
        /// treated as false.
        /// </summary>
        public bool EditaJustificativa(JustificativaDTO justificativa)
        {
            var view = new JustificativaView(justificativa);

            new System.Windows.Interop.WindowInteropHelper(view)
                .Owner = Handle;

            view.ShowDialog();

            return view.DialogResult ?? false;
        }

        public LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque)
        {
            var view = new SelecaoDeLoteDeEstoqueView(itemDeEstoque);

            new System.Windows.Interop.WindowInteropHelper(view)
                .Owner = Handle;

            view.ShowDialog();

            // Because ?? binds tighter than ?:, the selected lot is returned only when
            // DialogResult is true; otherwise the result is null.
            return view.DialogResult ?? false ? view.LoteSelecionado : null;
        }

        public bool EditaLoteDeEstoque(LoteDeEstoqueDTO lote, bool isModoConsulta)
        {
            var view = new LoteDeEstoqueView(lote, isModoConsulta);

            new System.Windows.Interop.WindowInteropHelper(view)
                .Owner = Handle;

            view.ShowDialog();

            return view.DialogResult ?? false;
        }

        /// <summary>
        /// Copies the entry and both visibility flags from the view model before Atualiza redraws
        /// the control.
        /// </summary>
        private void inicializaPlanilhaDeContabilizacao()
        {
            partidas.Lancamento = viewModel.LancamentoContabil;

            partidas.IsDebitosVisiveis = viewModel.IsDebitosVisiveis;
            partidas.IsCreditosVisiveis = viewModel.IsCreditosVisiveis;

            partidas.Atualiza();
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();

            inicializaPlanilhaDeContabilizacao();
        }

        /// <summary>
        /// A ComboBox raises no change event for SelectedItem, so the Natureza binding is written
        /// here by hand. The count check skips selection changes that happen before the bindings
        /// are added. Index 0 is the only binding on this combo.
        /// </summary>
        private void cbNatureza_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbNatureza.DataBindings.Count > 0)
            {
                cbNatureza.DataBindings[0].WriteValue();
            }
        }

        /// <summary>
        /// btSalvar has no DialogResult, so clicking it or pressing Enter (it is the AcceptButton)
        /// does not close the form by itself.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            viewModel.Salva();
        }

        private void btSelecionarLote_Click(object sender, EventArgs e)
        {
            viewModel.SelecionaLoteDeEstoque();
        }

        /// <summary>
        /// btIncluirLote is a PictureBox used as a clickable button.
        /// </summary>
        private void btIncluirLote_Click(object sender, EventArgs e)
        {
            viewModel.IncluiLoteDeEstoque();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelInterno is an 11-row, two-column grid with labels in column 0 and inputs in column
        /// 1. partidas spans both columns on the last row. btCancelar carries DialogResult.Cancel
        /// and is the CancelButton, so Esc closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbValorUnitario = new Label();
            this.lbQuantidade = new Label();
            this.lbNatureza = new Label();
            this.lbHistorico = new Label();
            this.cbNatureza = new ComboBox();
            this.lbValorTotal = new Label();
            this.tbHistorico = new TextBox();
            this.tbQuantidade = new NumericTextBox();
            this.tbValorUnitario = new NumericTextBox();
            this.tbValorTotal = new NumericTextBox();
            this.btCancelar = new Button();
            this.btSalvar = new Button();
            this.cbAno = new ComboBox();
            this.lbAno = new Label();
            this.lbDataReferencia = new Label();
            this.partidas = new PartidasContabeisControl();
            this.panelExterno = new TableLayoutPanel();
            this.panelBotoes = new Panel();
            this.panelDados = new Panel();
            this.panelInterno = new TableLayoutPanel();
            this.panelLote = new Panel();
            this.btSelecionarLote = new Button();
            this.tbDescricaoDoLote = new TextBox();
            this.lookupItemDeEstoque = new LookupTextBox();
            this.tbDataReferencia = new DateTextBox();
            this.lbLocal = new Label();
            this.Item = new Label();
            this.lbLote = new Label();
            this.lookupLocalDeArmazenagem = new LookupTextBox();
            this.btIncluirLote = new PictureBox();
            this.panelExterno.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.panelDados.SuspendLayout();
            this.panelInterno.SuspendLayout();
            this.panelLote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btIncluirLote)).BeginInit();
            this.SuspendLayout();
            // 
            // lbValorUnitario
            // 
            this.lbValorUnitario.Anchor = AnchorStyles.Left;
            this.lbValorUnitario.AutoSize = true;
            this.lbValorUnitario.Location = new Point(3, 196);
            this.lbValorUnitario.Name = "lbValorUnitario";
            this.lbValorUnitario.Size = new Size(83, 13);
            this.lbValorUnitario.TabIndex = 14;
            this.lbValorUnitario.Text = "Valor unitário: *";
            // 
            // lbQuantidade
            // 
            this.lbQuantidade.Anchor = AnchorStyles.Left;
            this.lbQuantidade.AutoSize = true;
            this.lbQuantidade.Location = new Point(3, 169);
            this.lbQuantidade.Name = "lbQuantidade";
            this.lbQuantidade.Size = new Size(76, 13);
            this.lbQuantidade.TabIndex = 12;
            this.lbQuantidade.Text = "Quantidade: *";
            // 
            // lbNatureza
            // 
            this.lbNatureza.Anchor = AnchorStyles.Left;
            this.lbNatureza.AutoSize = true;
            this.lbNatureza.Location = new Point(3, 115);
            this.lbNatureza.Name = "lbNatureza";
            this.lbNatureza.Size = new Size(64, 13);
            this.lbNatureza.TabIndex = 8;
            this.lbNatureza.Text = "Natureza: *";
            // 
            // lbHistorico
            // 
            this.lbHistorico.Anchor = AnchorStyles.Left;
            this.lbHistorico.AutoSize = true;
            this.lbHistorico.ForeColor = Color.Black;
            this.lbHistorico.Location = new Point(3, 142);
            this.lbHistorico.Name = "lbHistorico";
            this.lbHistorico.Size = new Size(61, 13);
            this.lbHistorico.TabIndex = 10;
            this.lbHistorico.Text = "Histórico: *";
            // 
            // cbNatureza
            // 
            this.cbNatureza.DisplayMember = "Caption";
            this.cbNatureza.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbNatureza.FormattingEnabled = true;
            this.cbNatureza.Location = new Point(92, 111);
            this.cbNatureza.Name = "cbNatureza";
            this.cbNatureza.Size = new Size(104, 21);
            this.cbNatureza.TabIndex = 9;
            this.cbNatureza.ValueMember = "Caption";
            this.cbNatureza.SelectedIndexChanged += new EventHandler(this.cbNatureza_SelectedIndexChanged);
            // 
            // lbValorTotal
            // 
            this.lbValorTotal.Anchor = AnchorStyles.Left;
            this.lbValorTotal.AutoSize = true;
            this.lbValorTotal.Location = new Point(3, 223);
            this.lbValorTotal.Name = "lbValorTotal";
            this.lbValorTotal.Size = new Size(69, 13);
            this.lbValorTotal.TabIndex = 16;
            this.lbValorTotal.Text = "Valor total: *";
            // 
            // tbHistorico
            // 
            this.tbHistorico.Location = new Point(92, 138);
            this.tbHistorico.MaxLength = 150;
            this.tbHistorico.Name = "tbHistorico";
            this.tbHistorico.Size = new Size(608, 21);
            this.tbHistorico.TabIndex = 11;
            // 
            // tbQuantidade
            // 
            this.tbQuantidade.AllowedDecimalPlaces = 4;
            this.tbQuantidade.AllowGroupSeparator = true;
            this.tbQuantidade.AllowNegative = false;
            this.tbQuantidade.AllowSpace = false;
            this.tbQuantidade.CustomFormat = null;
            this.tbQuantidade.Location = new Point(92, 165);
            this.tbQuantidade.Name = "tbQuantidade";
            this.tbQuantidade.Size = new Size(91, 21);
            this.tbQuantidade.TabIndex = 13;
            this.tbQuantidade.TextAlign = HorizontalAlignment.Right;
            // 
            // tbValorUnitario
            // 
            this.tbValorUnitario.AllowedDecimalPlaces = 4;
            this.tbValorUnitario.AllowGroupSeparator = true;
            this.tbValorUnitario.AllowNegative = false;
            this.tbValorUnitario.AllowSpace = false;
            this.tbValorUnitario.CustomFormat = null;
            this.tbValorUnitario.Location = new Point(92, 192);
            this.tbValorUnitario.Name = "tbValorUnitario";
            this.tbValorUnitario.Size = new Size(91, 21);
            this.tbValorUnitario.TabIndex = 15;
            this.tbValorUnitario.TextAlign = HorizontalAlignment.Right;
            // 
            // tbValorTotal
            // 
            this.tbValorTotal.AllowedDecimalPlaces = 2;
            this.tbValorTotal.AllowGroupSeparator = true;
            this.tbValorTotal.AllowNegative = false;
            this.tbValorTotal.AllowSpace = false;
            this.tbValorTotal.CustomFormat = null;
            this.tbValorTotal.Location = new Point(92, 219);
            this.tbValorTotal.Name = "tbValorTotal";
            this.tbValorTotal.Size = new Size(91, 21);
            this.tbValorTotal.TabIndex = 17;
            this.tbValorTotal.TextAlign = HorizontalAlignment.Right;
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btCancelar.AutoSize = true;
            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btCancelar.Location = new Point(650, 10);
            this.btCancelar.Margin = new Padding(3, 3, 0, 0);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // btSalvar
            // 
            this.btSalvar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btSalvar.AutoSize = true;
            this.btSalvar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btSalvar.Location = new Point(569, 10);
            this.btSalvar.Margin = new Padding(3, 3, 0, 0);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new Size(75, 23);
            this.btSalvar.TabIndex = 0;
            this.btSalvar.Text = "&Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new EventHandler(this.btSalvar_Click);
            // 
            // cbAno
            // 
            this.cbAno.DisplayMember = "AnoFormatado";
            this.cbAno.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAno.FormattingEnabled = true;
            this.cbAno.Location = new Point(92, 246);
            this.cbAno.Name = "cbAno";
            this.cbAno.Size = new Size(91, 21);
            this.cbAno.TabIndex = 19;
            this.cbAno.ValueMember = "Id";
            // 
            // lbAno
            // 
            this.lbAno.Anchor = AnchorStyles.Left;
            this.lbAno.AutoSize = true;
            this.lbAno.ForeColor = Color.Black;
            this.lbAno.Location = new Point(3, 250);
            this.lbAno.Name = "lbAno";
            this.lbAno.Size = new Size(82, 13);
            this.lbAno.TabIndex = 18;
            this.lbAno.Text = "Competência: *";
            // 
            // lbDataReferencia
            // 
            this.lbDataReferencia.Anchor = AnchorStyles.Left;
            this.lbDataReferencia.AutoSize = true;
            this.lbDataReferencia.ForeColor = Color.Black;
            this.lbDataReferencia.Location = new Point(3, 88);
            this.lbDataReferencia.Name = "lbDataReferencia";
            this.lbDataReferencia.Size = new Size(43, 13);
            this.lbDataReferencia.TabIndex = 6;
            this.lbDataReferencia.Text = "Data: *";
            this.lbDataReferencia.TextAlign = ContentAlignment.MiddleRight;
            // 
            // partidas
            // 
            this.partidas.BackColor = Color.Transparent;
            this.panelInterno.SetColumnSpan(this.partidas, 2);
            this.partidas.IsCreditosVisiveis = false;
            this.partidas.IsDebitosVisiveis = false;
            this.partidas.IsModoConsulta = false;
            this.partidas.Lancamento = null;
            this.partidas.Location = new Point(0, 280);
            this.partidas.Margin = new Padding(0, 10, 0, 10);
            this.partidas.Name = "partidas";
            this.partidas.Size = new Size(703, 148);
            this.partidas.TabIndex = 20;
            // 
            // panelExterno
            // 
            this.panelExterno.AutoSize = true;
            this.panelExterno.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelExterno.ColumnCount = 1;
            this.panelExterno.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.panelExterno.Controls.Add(this.panelBotoes, 0, 1);
            this.panelExterno.Controls.Add(this.panelDados, 0, 0);
            this.panelExterno.Location = new Point(0, 0);
            this.panelExterno.Margin = new Padding(0);
            this.panelExterno.Name = "panelExterno";
            this.panelExterno.Padding = new Padding(10);
            this.panelExterno.RowCount = 2;
            this.panelExterno.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.panelExterno.RowStyles.Add(new RowStyle());
            this.panelExterno.Size = new Size(745, 513);
            this.panelExterno.TabIndex = 0;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.Location = new Point(10, 470);
            this.panelBotoes.Margin = new Padding(0);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new Size(725, 33);
            this.panelBotoes.TabIndex = 0;
            // 
            // panelDados
            // 
            this.panelDados.AutoSize = true;
            this.panelDados.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelDados.BackColor = Color.White;
            this.panelDados.BorderStyle = BorderStyle.FixedSingle;
            this.panelDados.Controls.Add(this.panelInterno);
            this.panelDados.Location = new Point(10, 10);
            this.panelDados.Margin = new Padding(0);
            this.panelDados.Name = "panelDados";
            this.panelDados.Padding = new Padding(10);
            this.panelDados.Size = new Size(725, 460);
            this.panelDados.TabIndex = 0;
            // 
            // panelInterno
            // 
            this.panelInterno.AutoSize = true;
            this.panelInterno.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelInterno.ColumnCount = 2;
            this.panelInterno.ColumnStyles.Add(new ColumnStyle());
            this.panelInterno.ColumnStyles.Add(new ColumnStyle());
            this.panelInterno.Controls.Add(this.panelLote, 1, 2);
            this.panelInterno.Controls.Add(this.lookupItemDeEstoque, 1, 1);
            this.panelInterno.Controls.Add(this.tbDataReferencia, 1, 3);
            this.panelInterno.Controls.Add(this.partidas, 0, 10);
            this.panelInterno.Controls.Add(this.lbLocal, 0, 0);
            this.panelInterno.Controls.Add(this.cbAno, 1, 9);
            this.panelInterno.Controls.Add(this.lbAno, 0, 9);
            this.panelInterno.Controls.Add(this.cbNatureza, 1, 4);
            this.panelInterno.Controls.Add(this.Item, 0, 1);
            this.panelInterno.Controls.Add(this.tbValorTotal, 1, 8);
            this.panelInterno.Controls.Add(this.lbValorUnitario, 0, 7);
            this.panelInterno.Controls.Add(this.lbValorTotal, 0, 8);
            this.panelInterno.Controls.Add(this.lbQuantidade, 0, 6);
            this.panelInterno.Controls.Add(this.tbValorUnitario, 1, 7);
            this.panelInterno.Controls.Add(this.lbHistorico, 0, 5);
            this.panelInterno.Controls.Add(this.lbLote, 0, 2);
            this.panelInterno.Controls.Add(this.lbDataReferencia, 0, 3);
            this.panelInterno.Controls.Add(this.tbQuantidade, 1, 6);
            this.panelInterno.Controls.Add(this.lbNatureza, 0, 4);
            this.panelInterno.Controls.Add(this.tbHistorico, 1, 5);
            this.panelInterno.Controls.Add(this.lookupLocalDeArmazenagem, 1, 0);
            this.panelInterno.Location = new Point(10, 10);
            this.panelInterno.Margin = new Padding(0);
            this.panelInterno.Name = "panelInterno";
            this.panelInterno.RowCount = 11;
            this.panelInterno.RowStyles.Add(new RowStyle());
            this.panelInterno.RowStyles.Add(new RowStyle());
            this.panelInterno.RowStyles.Add(new RowStyle());
            this.panelInterno.RowStyles.Add(new RowStyle());
            this.panelInterno.RowStyles.Add(new RowStyle());
            this.panelInterno.RowStyles.Add(new RowStyle());
            this.panelInterno.RowStyles.Add(new RowStyle());
            this.panelInterno.RowStyles.Add(new RowStyle());
            this.panelInterno.RowStyles.Add(new RowStyle());
            this.panelInterno.RowStyles.Add(new RowStyle());
            this.panelInterno.RowStyles.Add(new RowStyle());
            this.panelInterno.Size = new Size(703, 438);
            this.panelInterno.TabIndex = 0;
            // 
            // panelLote
            // 
            this.panelLote.AutoSize = true;
            this.panelLote.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelLote.Controls.Add(this.btIncluirLote);
            this.panelLote.Controls.Add(this.btSelecionarLote);
            this.panelLote.Controls.Add(this.tbDescricaoDoLote);
            this.panelLote.Location = new Point(89, 54);
            this.panelLote.Margin = new Padding(0);
            this.panelLote.Name = "panelLote";
            this.panelLote.Size = new Size(410, 27);
            this.panelLote.TabIndex = 5;
            // 
            // btSelecionarLote
            // 
            this.btSelecionarLote.AutoSize = true;
            this.btSelecionarLote.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btSelecionarLote.Location = new Point(379, 2);
            this.btSelecionarLote.Margin = new Padding(0, 2, 2, 2);
            this.btSelecionarLote.Name = "btSelecionarLote";
            this.btSelecionarLote.Size = new Size(29, 23);
            this.btSelecionarLote.TabIndex = 39;
            this.btSelecionarLote.Text = "...";
            this.btSelecionarLote.UseVisualStyleBackColor = true;
            this.btSelecionarLote.Click += new EventHandler(this.btSelecionarLote_Click);
            // 
            // tbDescricaoDoLote
            // 
            this.tbDescricaoDoLote.Enabled = false;
            this.tbDescricaoDoLote.Location = new Point(3, 3);
            this.tbDescricaoDoLote.Name = "tbDescricaoDoLote";
            this.tbDescricaoDoLote.Size = new Size(374, 21);
            this.tbDescricaoDoLote.TabIndex = 2;
            this.tbDescricaoDoLote.TabStop = false;
            // 
            // lookupItemDeEstoque
            // 
            this.lookupItemDeEstoque.DataSource = null;
            this.lookupItemDeEstoque.IsIdVisible = false;
            this.lookupItemDeEstoque.IsNullableId = false;
            this.lookupItemDeEstoque.Location = new Point(92, 30);
            this.lookupItemDeEstoque.LookupHeight = 198;
            this.lookupItemDeEstoque.Margin = new Padding(3, 3, 0, 3);
            this.lookupItemDeEstoque.Name = "lookupItemDeEstoque";
            this.lookupItemDeEstoque.NextControl = null;
            this.lookupItemDeEstoque.SelectedId = null;
            this.lookupItemDeEstoque.Size = new Size(608, 21);
            this.lookupItemDeEstoque.TabIndex = 3;
            // 
            // tbDataReferencia
            // 
            this.tbDataReferencia.Location = new Point(92, 84);
            this.tbDataReferencia.Name = "tbDataReferencia";
            this.tbDataReferencia.Size = new Size(104, 21);
            this.tbDataReferencia.TabIndex = 7;
            // 
            // lbLocal
            // 
            this.lbLocal.Anchor = AnchorStyles.Left;
            this.lbLocal.AutoSize = true;
            this.lbLocal.ForeColor = Color.Black;
            this.lbLocal.Location = new Point(3, 7);
            this.lbLocal.Name = "lbLocal";
            this.lbLocal.Size = new Size(44, 13);
            this.lbLocal.TabIndex = 0;
            this.lbLocal.Text = "Local: *";
            this.lbLocal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Item
            // 
            this.Item.Anchor = AnchorStyles.Left;
            this.Item.AutoSize = true;
            this.Item.ForeColor = Color.Black;
            this.Item.Location = new Point(3, 34);
            this.Item.Name = "Item";
            this.Item.Size = new Size(42, 13);
            this.Item.TabIndex = 2;
            this.Item.Text = "Item: *";
            this.Item.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbLote
            // 
            this.lbLote.Anchor = AnchorStyles.Left;
            this.lbLote.AutoSize = true;
            this.lbLote.ForeColor = Color.Black;
            this.lbLote.Location = new Point(3, 61);
            this.lbLote.Name = "lbLote";
            this.lbLote.Size = new Size(41, 13);
            this.lbLote.TabIndex = 4;
            this.lbLote.Text = "Lote: *";
            this.lbLote.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lookupLocalDeArmazenagem
            // 
            this.lookupLocalDeArmazenagem.DataSource = null;
            this.lookupLocalDeArmazenagem.IsIdVisible = false;
            this.lookupLocalDeArmazenagem.IsNullableId = false;
            this.lookupLocalDeArmazenagem.Location = new Point(92, 3);
            this.lookupLocalDeArmazenagem.LookupHeight = 198;
            this.lookupLocalDeArmazenagem.Margin = new Padding(3, 3, 0, 3);
            this.lookupLocalDeArmazenagem.Name = "lookupLocalDeArmazenagem";
            this.lookupLocalDeArmazenagem.NextControl = null;
            this.lookupLocalDeArmazenagem.SelectedId = null;
            this.lookupLocalDeArmazenagem.Size = new Size(608, 21);
            this.lookupLocalDeArmazenagem.TabIndex = 1;
            // 
            // btIncluirLote
            // 
            this.btIncluirLote.BackColor = SystemColors.Control;
            this.btIncluirLote.Cursor = Cursors.Hand;
            this.btIncluirLote.Image = IxsaVan.Properties.Resources.add_18;
            this.btIncluirLote.Location = new Point(358, 5);
            this.btIncluirLote.Margin = new Padding(0);
            this.btIncluirLote.Name = "btIncluirLote";
            this.btIncluirLote.Padding = new Padding(1);
            this.btIncluirLote.Size = new Size(16, 16);
            this.btIncluirLote.SizeMode = PictureBoxSizeMode.StretchImage;
            this.btIncluirLote.TabIndex = 32;
            this.btIncluirLote.TabStop = false;
            this.btIncluirLote.Click += new EventHandler(this.btIncluirLote_Click);
            // 
            // AjusteDeEstoqueView
            // 
            this.AcceptButton = this.btSalvar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(749, 513);
            this.Controls.Add(this.panelExterno);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AjusteDeEstoqueView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "043 - Ajuste de estoque";
            this.Load += new EventHandler(this.view_Load);
            this.panelExterno.ResumeLayout(false);
            this.panelExterno.PerformLayout();
            this.panelBotoes.ResumeLayout(false);
            this.panelBotoes.PerformLayout();
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.panelInterno.ResumeLayout(false);
            this.panelInterno.PerformLayout();
            this.panelLote.ResumeLayout(false);
            this.panelLote.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btIncluirLote)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
