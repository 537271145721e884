/*
 * A modal WinForms dialog that collects a checking account, an output file path, daily interest
 * and fine percentages, and a bank-issuance flag, then asks its view model to generate a
 * remittance file for the given receivables. Controls are built in InitializeComponent, and on
 * Load the combo's data source is set before the bindings to view-model properties are attached.
 * The view model receives the form itself, and its boleto list is exposed through Boletos.
 */
using DataTransfer.DTO;
using Domain.entity;
using IxsaVan.components;
using IxsaVan.financeiro.ViewModels;
using IxsaVan.generico;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxsaVan.financeiro.Views
{
    public class GeracaoDeArquivoDeRemessaView : GenericFormModal
    {
        private readonly GeracaoDeArquivoDeRemessaViewModel viewModel;
        private IContainer components;
        private ToolTip ToolTip;
        private Label lbContaCorrente;
        private ComboBox cbContaCorrente;
        private Panel panelDados;
        private TableLayoutPanel panelLayout;
        private Label lbNomeDoArquivo;
        private TableLayoutPanel panelExterno;
        private TextBox tbNomeDoArquivo;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btSelecionarPasta;
        private SaveFileDialog saveDialog;
        private FlowLayoutPanel panelBotoes;
        private Button btCancelar;
        private Button btGerarArquivo;
        private NumericTextBox tbPercentagemJurosDia;
        private Label label3;
        private Label label2;
        private NumericTextBox tbPercentagemMulta;
        private CheckBox ckIsEmissaoPeloBanco;

        /// <summary>
        /// Read straight from the view model on each access, so callers see whatever list it holds
        /// at that moment.
        /// </summary>
        public List<BoletoBancarioDTO> Boletos => viewModel.Boletos;

        public GeracaoDeArquivoDeRemessaView(int idEmpresa, List<ContaAReceber> contasAReceber)
        {
            InitializeComponent();
            // Created after InitializeComponent so the controls exist, but bindings wait until
            // Load.
            viewModel = new GeracaoDeArquivoDeRemessaViewModel(this, idEmpresa, contasAReceber);
        }

        public override void AtribuiDataSources()
        {
            // Set before the bindings so that SelectedValue, mapped through ValueMember "Id", has
            // items to resolve IdContaCorrente against.
            cbContaCorrente.DataSource = viewModel.ContasCorrentes;
        }

        public override void AtribuiDataBindings()
        {
            cbContaCorrente.DataBindings.Add("SelectedValue", viewModel, "IdContaCorrente", true, DataSourceUpdateMode.OnPropertyChanged);
            tbNomeDoArquivo.DataBindings.Add("Text", viewModel, "NomeDoArquivo", true, DataSourceUpdateMode.OnPropertyChanged);
            // The percentages push only on validation and display with fixed decimals, so 0.033
            // shows as "0.03300" here and "0.03" for the fine.
            tbPercentagemJurosDia.DataBindings.Add("Text", viewModel, "PercentagemJurosDia", true, DataSourceUpdateMode.OnValidation, null, "0.00000");
            tbPercentagemMulta.DataBindings.Add("Text", viewModel, "PercentagemMulta", true, DataSourceUpdateMode.OnValidation, null, "0.00");
            ckIsEmissaoPeloBanco.DataBindings.Add("Checked", viewModel, nameof(viewModel.IsEmissaoPeloBanco), true, DataSourceUpdateMode.OnPropertyChanged);
        }

        #region Eventos

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
        }

        private void btSelecionarPasta_Click(object sender, EventArgs e)
        {
            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Only the view model is updated; the text box shows the chosen path through its
            // binding.
            viewModel.NomeDoArquivo = saveDialog.FileName;
        }

        private void btGerarArquivo_Click(object sender, EventArgs e)
        {
            try
            {
                // Both buttons stay disabled while generation runs, so the dialog can't be
                // re-triggered or cancelled midway.
                btGerarArquivo.Enabled = false;
                btCancelar.Enabled = false;

                viewModel.GeraArquivoDeRemessa();

                btGerarArquivo.Enabled = true;
                btCancelar.Enabled = true;
            }
            catch (Exception ex)
            {
                btGerarArquivo.Enabled = true;
                btCancelar.Enabled = true;
                showMessage(ex);
            }
            finally
            {
                // Clears a wait cursor in every outcome, including errors.
                Application.UseWaitCursor = false;
            }
        }

        private void numericTextBox_Validating(object sender, CancelEventArgs e)
        {
            NumericTextBox numericTextBox = sender as NumericTextBox;
            // A blank box becomes "0" before the OnValidation binding pushes it, so the view model
            // gets zero instead of an unparsable empty string.
            if (numericTextBox.Text is null || numericTextBox.Text.Trim().Length == 0)
            {
                numericTextBox.Text = "0";
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Disposes the container that owns the ToolTip.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.ToolTip = new ToolTip(this.components);
            this.btSelecionarPasta = new Button();
            this.lbContaCorrente = new Label();
            this.cbContaCorrente = new ComboBox();
            this.panelDados = new Panel();
            this.panelLayout = new TableLayoutPanel();
            this.label3 = new Label();
            this.label2 = new Label();
            this.tbPercentagemMulta = new NumericTextBox();
            this.tbPercentagemJurosDia = new NumericTextBox();
            this.lbNomeDoArquivo = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.tbNomeDoArquivo = new TextBox();
            this.ckIsEmissaoPeloBanco = new CheckBox();
            this.panelExterno = new TableLayoutPanel();
            this.panelBotoes = new FlowLayoutPanel();
            this.btCancelar = new Button();
            this.btGerarArquivo = new Button();
            this.saveDialog = new SaveFileDialog();
            this.panelDados.SuspendLayout();
            this.panelLayout.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelExterno.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSelecionarPasta
            // 
            this.btSelecionarPasta.Cursor = Cursors.Hand;
            this.btSelecionarPasta.FlatAppearance.BorderSize = 0;
            this.btSelecionarPasta.FlatStyle = FlatStyle.Flat;
            this.btSelecionarPasta.Image = Properties.Resources.folder;
            this.btSelecionarPasta.Location = new Point(566, 3);
            this.btSelecionarPasta.Name = "btSelecionarPasta";
            this.btSelecionarPasta.Size = new Size(21, 21);
            this.btSelecionarPasta.TabIndex = 1;
            this.ToolTip.SetToolTip(this.btSelecionarPasta, "Selecionar local e nome do arquivo");
            this.btSelecionarPasta.UseVisualStyleBackColor = true;
            this.btSelecionarPasta.Click += new EventHandler(this.btSelecionarPasta_Click);
            // 
            // lbContaCorrente
            // 
            this.lbContaCorrente.Anchor = AnchorStyles.Left;
            this.lbContaCorrente.AutoSize = true;
            this.lbContaCorrente.ForeColor = Color.Gray;
            this.lbContaCorrente.Location = new Point(3, 7);
            this.lbContaCorrente.Name = "lbContaCorrente";
            this.lbContaCorrente.Size = new Size(93, 13);
            this.lbContaCorrente.TabIndex = 0;
            this.lbContaCorrente.Text = "Conta corrente: *";
            // 
            // cbContaCorrente
            // 
            this.cbContaCorrente.DisplayMember = "Descricao";
            this.cbContaCorrente.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbContaCorrente.Location = new Point(102, 3);
            this.cbContaCorrente.Name = "cbContaCorrente";
            this.cbContaCorrente.Size = new Size(557, 21);
            this.cbContaCorrente.TabIndex = 1;
            this.cbContaCorrente.ValueMember = "Id";
            // 
            // panelDados
            // 
            this.panelDados.AutoSize = true;
            this.panelDados.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelDados.BackColor = Color.White;
            this.panelDados.BorderStyle = BorderStyle.FixedSingle;
            this.panelDados.Controls.Add(this.panelLayout);
            this.panelDados.Location = new Point(10, 10);
            this.panelDados.Margin = new Padding(0);
            this.panelDados.Name = "panelDados";
            this.panelDados.Padding = new Padding(20);
            this.panelDados.Size = new Size(734, 182);
            this.panelDados.TabIndex = 1;
            // 
            // panelLayout
            // 
            this.panelLayout.AutoSize = true;
            this.panelLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelLayout.ColumnCount = 2;
            this.panelLayout.ColumnStyles.Add(new ColumnStyle());
            this.panelLayout.ColumnStyles.Add(new ColumnStyle());
            this.panelLayout.Controls.Add(this.label3, 0, 3);
            this.panelLayout.Controls.Add(this.label2, 0, 2);
            this.panelLayout.Controls.Add(this.tbPercentagemMulta, 1, 3);
            this.panelLayout.Controls.Add(this.tbPercentagemJurosDia, 1, 2);
            this.panelLayout.Controls.Add(this.lbContaCorrente, 0, 0);
            this.panelLayout.Controls.Add(this.lbNomeDoArquivo, 0, 1);
            this.panelLayout.Controls.Add(this.flowLayoutPanel1, 1, 1);
            this.panelLayout.Controls.Add(this.cbContaCorrente, 1, 0);
            this.panelLayout.Controls.Add(this.ckIsEmissaoPeloBanco, 1, 4);
            this.panelLayout.Location = new Point(20, 20);
            this.panelLayout.Name = "panelLayout";
            this.panelLayout.RowCount = 5;
            this.panelLayout.RowStyles.Add(new RowStyle());
            this.panelLayout.RowStyles.Add(new RowStyle());
            this.panelLayout.RowStyles.Add(new RowStyle());
            this.panelLayout.RowStyles.Add(new RowStyle());
            this.panelLayout.RowStyles.Add(new RowStyle());
            this.panelLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.panelLayout.Size = new Size(689, 137);
            this.panelLayout.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Gray;
            this.label3.Location = new Point(3, 88);
            this.label3.Name = "label3";
            this.label3.Size = new Size(59, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Multa (%):";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Gray;
            this.label2.Location = new Point(3, 61);
            this.label2.Name = "label2";
            this.label2.Size = new Size(91, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Juros (% ao dia):";
            // 
            // tbPercentagemMulta
            // 
            this.tbPercentagemMulta.AllowedDecimalPlaces = 5;
            this.tbPercentagemMulta.AllowGroupSeparator = false;
            this.tbPercentagemMulta.AllowNegative = false;
            this.tbPercentagemMulta.AllowSpace = false;
            this.tbPercentagemMulta.CustomFormat = null;
            this.tbPercentagemMulta.Location = new Point(102, 84);
            this.tbPercentagemMulta.Name = "tbPercentagemMulta";
            this.tbPercentagemMulta.Size = new Size(82, 21);
            this.tbPercentagemMulta.TabIndex = 9;
            this.tbPercentagemMulta.Validating += new CancelEventHandler(this.numericTextBox_Validating);
            // 
            // tbPercentagemJurosDia
            // 
            this.tbPercentagemJurosDia.AllowedDecimalPlaces = 5;
            this.tbPercentagemJurosDia.AllowGroupSeparator = false;
            this.tbPercentagemJurosDia.AllowNegative = false;
            this.tbPercentagemJurosDia.AllowSpace = false;
            this.tbPercentagemJurosDia.CustomFormat = null;
            this.tbPercentagemJurosDia.Location = new Point(102, 57);
            this.tbPercentagemJurosDia.Name = "tbPercentagemJurosDia";
            this.tbPercentagemJurosDia.Size = new Size(82, 21);
            this.tbPercentagemJurosDia.TabIndex = 7;
            this.tbPercentagemJurosDia.Validating += new CancelEventHandler(this.numericTextBox_Validating);
            // 
            // lbNomeDoArquivo
            // 
            this.lbNomeDoArquivo.Anchor = AnchorStyles.Left;
            this.lbNomeDoArquivo.AutoSize = true;
            this.lbNomeDoArquivo.ForeColor = Color.Gray;
            this.lbNomeDoArquivo.Location = new Point(3, 34);
            this.lbNomeDoArquivo.Name = "lbNomeDoArquivo";
            this.lbNomeDoArquivo.Size = new Size(57, 13);
            this.lbNomeDoArquivo.TabIndex = 2;
            this.lbNomeDoArquivo.Text = "Arquivo: *";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.tbNomeDoArquivo);
            this.flowLayoutPanel1.Controls.Add(this.btSelecionarPasta);
            this.flowLayoutPanel1.Location = new Point(99, 27);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.MinimumSize = new Size(200, 27);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(590, 27);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // tbNomeDoArquivo
            // 
            this.tbNomeDoArquivo.Location = new Point(3, 3);
            this.tbNomeDoArquivo.Name = "tbNomeDoArquivo";
            this.tbNomeDoArquivo.Size = new Size(557, 21);
            this.tbNomeDoArquivo.TabIndex = 0;
            // 
            // ckIsEmissaoPeloBanco
            // 
            this.ckIsEmissaoPeloBanco.AutoSize = true;
            this.ckIsEmissaoPeloBanco.Location = new Point(102, 114);
            this.ckIsEmissaoPeloBanco.Margin = new Padding(3, 6, 3, 6);
            this.ckIsEmissaoPeloBanco.Name = "ckIsEmissaoPeloBanco";
            this.ckIsEmissaoPeloBanco.Size = new Size(217, 17);
            this.ckIsEmissaoPeloBanco.TabIndex = 11;
            this.ckIsEmissaoPeloBanco.Text = "Solicitar emissão dos boletos pelo banco";
            this.ckIsEmissaoPeloBanco.UseVisualStyleBackColor = true;
            // 
            // panelExterno
            // 
            this.panelExterno.AutoSize = true;
            this.panelExterno.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelExterno.ColumnCount = 1;
            this.panelExterno.ColumnStyles.Add(new ColumnStyle());
            this.panelExterno.Controls.Add(this.panelBotoes, 0, 1);
            this.panelExterno.Controls.Add(this.panelDados, 0, 0);
            this.panelExterno.Location = new Point(0, 0);
            this.panelExterno.Margin = new Padding(0);
            this.panelExterno.Name = "panelExterno";
            this.panelExterno.Padding = new Padding(10);
            this.panelExterno.RowCount = 2;
            this.panelExterno.RowStyles.Add(new RowStyle());
            this.panelExterno.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            this.panelExterno.Size = new Size(754, 235);
            this.panelExterno.TabIndex = 0;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelBotoes.AutoSize = true;
            this.panelBotoes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btGerarArquivo);
            this.panelBotoes.FlowDirection = FlowDirection.RightToLeft;
            this.panelBotoes.Location = new Point(10, 192);
            this.panelBotoes.Margin = new Padding(0);
            this.panelBotoes.MinimumSize = new Size(200, 33);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new Size(734, 33);
            this.panelBotoes.TabIndex = 0;
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.Location = new Point(659, 10);
            this.btCancelar.Margin = new Padding(3, 10, 0, 0);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // btGerarArquivo
            // 
            this.btGerarArquivo.AutoSize = true;
            this.btGerarArquivo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btGerarArquivo.Location = new Point(572, 10);
            this.btGerarArquivo.Margin = new Padding(3, 10, 0, 0);
            this.btGerarArquivo.Name = "btGerarArquivo";
            this.btGerarArquivo.Size = new Size(84, 23);
            this.btGerarArquivo.TabIndex = 0;
            this.btGerarArquivo.Text = "Gerar Arquivo";
            this.btGerarArquivo.UseVisualStyleBackColor = true;
            this.btGerarArquivo.Click += new EventHandler(this.btGerarArquivo_Click);
            // 
            // saveDialog
            // 
            this.saveDialog.DefaultExt = "txt";
            this.saveDialog.FileName = "Remessa.txt";
            this.saveDialog.Filter = "Arquivos de texto  (*.txt) |*.txt";
            this.saveDialog.RestoreDirectory = true;
            this.saveDialog.Title = "Salvar arquivo em...";
            // 
            // GeracaoDeArquivoDeRemessaView
            // 
            this.AcceptButton = this.btGerarArquivo;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(754, 236);
            this.Controls.Add(this.panelExterno);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GeracaoDeArquivoDeRemessaView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "020 - Geração de arquivo de remessa - Cobrança registrada";
            this.Load += new EventHandler(this.view_Load);
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.panelLayout.ResumeLayout(false);
            this.panelLayout.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panelExterno.ResumeLayout(false);
            this.panelExterno.PerformLayout();
            this.panelBotoes.ResumeLayout(false);
            this.panelBotoes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
