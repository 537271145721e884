/*
 * Builds a two-date dialog whose controls are bound to a PeriodoViewModel created in each
 * constructor after InitializeComponent. The bindings are attached when the form loads. The date
 * texts flow into the view model on validation, the checkboxes on every change, and the view model
 * only drives the checkboxes' visibility. OK validates all children and then calls Salva.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.cadastro.ViewModels;
using IxsaVan.components;
using IxsaVan.generico;

namespace IxsaVan.cadastro.Views
{
    /// <summary>
    /// Edits a period in the PeriodoDTO it is given, through PeriodoViewModel. With a maximum
    /// number of days both dates are required and a longer period is refused on OK.
    /// </summary>
    public class PeriodoView : GenericFormModal
    {
        private readonly PeriodoViewModel viewModel;

        public PeriodoView(PeriodoDTO periodo)
        {
            InitializeComponent();
            viewModel = new PeriodoViewModel(this, periodo);
        }

        /// <summary>
        /// Passes the day limit on to the view model; the other constructor passes none.
        /// </summary>
        public PeriodoView(PeriodoDTO periodo, int numeroMaximoDeDias)
        {
            InitializeComponent();
            viewModel = new PeriodoViewModel(this, periodo, numeroMaximoDeDias);
        }

        public override void AtribuiDataBindings()
        {
            // The dates reach the view model when their box is validated (on leaving it, or on OK).
            tbDataInicial.TextBox.DataBindings.Add("Text", viewModel, "DataInicial", true, DataSourceUpdateMode.OnValidation);
            tbDataFinal.TextBox.DataBindings.Add("Text", viewModel, "DataFinal", true, DataSourceUpdateMode.OnValidation);
            ckDataInicial.DataBindings.Add("Checked", viewModel, "IsConsiderarDataInicial", true, DataSourceUpdateMode.OnPropertyChanged);
            ckDataFinal.DataBindings.Add("Checked", viewModel, "IsConsiderarDataFinal", true, DataSourceUpdateMode.OnPropertyChanged);
            // With Never, visibility is read from the view model and nothing is written back.
            ckDataInicial.DataBindings.Add("Visible", viewModel, "IsConsiderarDataInicialVisivel", true, DataSourceUpdateMode.Never);
            ckDataFinal.DataBindings.Add("Visible", viewModel, "IsConsiderarDataFinalVisivel", true, DataSourceUpdateMode.Never);
        }

        private void PeriodoView_Load(object sender, EventArgs e)
        {
            // Runs once per Load; adding a binding for a property that is already bound throws
            // ArgumentException, so a second call would fail.
            AtribuiDataBindings();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Pressing Enter in a date box leaves the focus there: validating pushes its text first.
            ValidateChildren();
            // btOk sets no DialogResult, so the click alone does not close the form.
            viewModel.Salva();
        }

        private Panel panel1;
        private Label lbDataInicial;
        private Label lbDataFinal;
        private DateTextBox tbDataInicial;
        private DateTextBox tbDataFinal;
        private CheckBox ckDataInicial;
        private CheckBox ckDataFinal;
        private Button btOk;
        private Button btCancelar;

        /// <summary>
        /// btCancelar skips validation, so a half-typed date is not pushed to the view model before
        /// the form is cancelled.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            lbDataInicial = new Label();
            lbDataFinal = new Label();
            tbDataInicial = new DateTextBox();
            tbDataFinal = new DateTextBox();
            ckDataInicial = new CheckBox();
            ckDataFinal = new CheckBox();
            btOk = new Button();
            btCancelar = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lbDataInicial
            // 
            lbDataInicial.AutoSize = true;
            lbDataInicial.Location = new Point(16, 20);
            lbDataInicial.Name = "lbDataInicial";
            lbDataInicial.Text = "Data inicial:";
            // 
            // tbDataInicial
            // 
            tbDataInicial.Location = new Point(90, 17);
            tbDataInicial.Name = "tbDataInicial";
            tbDataInicial.Size = new Size(90, 21);
            tbDataInicial.TabIndex = 0;
            // 
            // ckDataInicial
            // 
            ckDataInicial.AutoSize = true;
            ckDataInicial.Location = new Point(190, 19);
            ckDataInicial.Name = "ckDataInicial";
            ckDataInicial.TabIndex = 1;
            ckDataInicial.Text = "Considerar";
            // 
            // lbDataFinal
            // 
            lbDataFinal.AutoSize = true;
            lbDataFinal.Location = new Point(16, 53);
            lbDataFinal.Name = "lbDataFinal";
            lbDataFinal.Text = "Data final:";
            // 
            // tbDataFinal
            // 
            tbDataFinal.Location = new Point(90, 50);
            tbDataFinal.Name = "tbDataFinal";
            tbDataFinal.Size = new Size(90, 21);
            tbDataFinal.TabIndex = 2;
            // 
            // ckDataFinal
            // 
            ckDataFinal.AutoSize = true;
            ckDataFinal.Location = new Point(190, 52);
            ckDataFinal.Name = "ckDataFinal";
            ckDataFinal.TabIndex = 3;
            ckDataFinal.Text = "Considerar";
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lbDataInicial);
            panel1.Controls.Add(tbDataInicial);
            panel1.Controls.Add(ckDataInicial);
            panel1.Controls.Add(lbDataFinal);
            panel1.Controls.Add(tbDataFinal);
            panel1.Controls.Add(ckDataFinal);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(290, 90);
            panel1.TabIndex = 0;
            // 
            // btOk
            // 
            btOk.Location = new Point(146, 114);
            btOk.Name = "btOk";
            btOk.Size = new Size(75, 23);
            btOk.TabIndex = 1;
            btOk.Text = "&Ok";
            btOk.UseVisualStyleBackColor = true;
            btOk.Click += btOk_Click;
            // 
            // btCancelar
            // 
            btCancelar.CausesValidation = false;
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.Location = new Point(227, 114);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(75, 23);
            btCancelar.TabIndex = 2;
            btCancelar.Text = "Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            // 
            // PeriodoView
            // 
            AcceptButton = btOk;
            CancelButton = btCancelar;
            ClientSize = new Size(314, 149);
            Controls.Add(panel1);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PeriodoView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Informe o período";
            Load += PeriodoView_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
