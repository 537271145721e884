/*
 * Lays out its rows in code with linha and binds them to ContaIRPFViewModel once the form loads,
 * filling both combo lists before any binding is added. Text boxes push their values on validation
 * and the combos on a committed choice. Rows bound on Visible disappear from the top-down panel.
 * OK validates the children and hands over to Salva, while Cancel closes through its dialog
 * result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.cadastro.ViewModels;
using IxsaVan.generico;

namespace IxsaVan.cadastro.Views
{
    /// <summary>
    /// Editor of one income tax (IRPF) account over ContaIRPFViewModel, which edits the DTO in
    /// place, saves it on the server and closes the dialog.
    /// </summary>
    public class ContaIRPFView : GenericFormModal
    {
        private readonly ContaIRPFViewModel viewModel;

        public ContaIRPFView(ContaIRPFDTO conta)
        {
            InitializeComponent();
            // The view model receives this form itself rather than separate callbacks.
            viewModel = new ContaIRPFViewModel(this, conta);
        }

        public override void AtribuiDataSources()
        {
            // Filled before AtribuiDataBindings so the SelectedItem bindings find their values in
            // the lists.
            cbNatureza.DataSource = viewModel.Naturezas;
            cbGrupoDoDRE.DataSource = viewModel.GruposDeResultadoDoIRPF;
        }

        public override void AtribuiDataBindings()
        {
            tbCodigoReduzido.DataBindings.Add("Text", viewModel, "CodigoReduzido", true, DataSourceUpdateMode.OnValidation);
            // Hiding the row removes the caption and the box together, and the top-down panel
            // closes the gap.
            linhaCodigoReduzido.DataBindings.Add("Visible", viewModel, "CodigoReduzidoVisivel");
            tbContaMae.DataBindings.Add("Text", viewModel, "NomeDaContaMae");
            linhaContaMae.DataBindings.Add("Visible", viewModel, "ContaMaeVisivel");
            lbClassificacaoDaContaMae.DataBindings.Add("Text", viewModel, "ClassificacaoDaContaMae");
            tbSequencia.DataBindings.Add("Text", viewModel, "SequenciaClassificacao", true, DataSourceUpdateMode.OnValidation);
            tbNome.DataBindings.Add("Text", viewModel, "Nome", true, DataSourceUpdateMode.OnValidation);
            // Together with the SelectionChangeCommitted handlers, a user's pick is written to the
            // view model at once rather than when the combo loses focus.
            cbNatureza.DataBindings.Add("SelectedItem", viewModel, "Natureza", true, DataSourceUpdateMode.OnPropertyChanged);
            cbGrupoDoDRE.DataBindings.Add("SelectedItem", viewModel, "GrupoDoDRE", true, DataSourceUpdateMode.OnPropertyChanged);
            tbClassificacaoDestino.DataBindings.Add("Text", viewModel, "ClassificacaoDestino", true, DataSourceUpdateMode.OnValidation);
            linhaClassificacaoDestino.DataBindings.Add("Visible", viewModel, "IsClassificacaoDestinoVisivel");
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
            // The result is not read here; closing is left to the view model.
            viewModel.Salva();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private FlowLayoutPanel panelCampos;
        private FlowLayoutPanel linhaCodigoReduzido;
        private FlowLayoutPanel linhaContaMae;
        private FlowLayoutPanel linhaClassificacaoDestino;
        private TextBox tbCodigoReduzido;
        private TextBox tbContaMae;
        private Button btContaMae;
        private Label lbClassificacaoDaContaMae;
        private TextBox tbSequencia;
        private TextBox tbNome;
        private ComboBox cbNatureza;
        private ComboBox cbGrupoDoDRE;
        private TextBox tbClassificacaoDestino;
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
            panel.Controls.Add(new Label { Text = rotulo, Width = 150, TextAlign = ContentAlignment.MiddleLeft, Margin = new Padding(3, 6, 3, 3) });
            panel.Controls.AddRange(controles);
            return panel;
        }

        private void InitializeComponent()
        {
            components = new Container();
            tbCodigoReduzido = new TextBox { Width = 80 };
            tbContaMae = new TextBox { Width = 420, ReadOnly = true, TabStop = false };
            btContaMae = new Button { Text = "...", Size = new Size(29, 23) };
            btContaMae.Click += (s, e) => viewModel.SelecionaContaMae();
            lbClassificacaoDaContaMae = new Label { AutoSize = true, Margin = new Padding(3, 6, 0, 3) };
            tbSequencia = new TextBox { Width = 60 };
            tbNome = new TextBox { Width = 450 };
            cbNatureza = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            cbGrupoDoDRE = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            // The choice is written to the view model on commit: ComboBox has no SelectedItemChanged.
            cbNatureza.SelectionChangeCommitted += (s, e) => cbNatureza.DataBindings["SelectedItem"].WriteValue();
            cbGrupoDoDRE.SelectionChangeCommitted += (s, e) => cbGrupoDoDRE.DataBindings["SelectedItem"].WriteValue();
            tbClassificacaoDestino = new TextBox { Width = 200 };
            linhaCodigoReduzido = linha("Código reduzido:", tbCodigoReduzido);
            linhaContaMae = linha("Conta mãe:", tbContaMae, btContaMae);
            linhaClassificacaoDestino = linha("Classificação destino:", tbClassificacaoDestino);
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
                linhaCodigoReduzido,
                linhaContaMae,
                linha("Classificação:", lbClassificacaoDaContaMae, tbSequencia),
                linha("Nome:", tbNome),
                linha("Natureza:", cbNatureza),
                linha("Grupo de resultado:", cbGrupoDoDRE),
                linhaClassificacaoDestino
            });
            btOk = new Button { Text = "&Ok", Size = new Size(74, 22), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(466, 246), Name = "btOk" };
            btOk.Click += btOk_Click;
            btCancelar = new Button { Text = "&Cancelar", Size = new Size(74, 22), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(546, 246), Name = "btCancelar", DialogResult = DialogResult.Cancel };
            SuspendLayout();
            AcceptButton = btOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancelar;
            ClientSize = new Size(632, 278);
            Controls.Add(panelCampos);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ContaIRPFView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Conta do IRPF";
            Load += view_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
