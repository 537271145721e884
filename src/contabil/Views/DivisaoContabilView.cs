/*
 * Shows the items of ItensVM in a read-only grid, a one-way total from the view model, and the
 * reference amount formatted once in the constructor. Incluir, Alterar and Excluir pass the grid's
 * selected row index to the view model, and OK calls Finaliza. EditaItem opens the item editor for
 * one item. On Load, the data source and bindings are set before query mode is applied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using IxsaVan.contabil.Interfaces;
using IxsaVan.contabil.ViewModels;
using IxsaVan.generico;

namespace IxsaVan.contabil.Views
{
    /// <summary>
    /// Splits an amount among several accounting items over DivisaoContabilViewModel; OK closes
    /// only when every item is complete and the items add up to the reference amount.
    /// </summary>
    public class DivisaoContabilView : GenericFormModal, IDivisaoContabilView
    {
        private readonly DivisaoContabilViewModel viewModel;

        public DivisaoContabilView(bool isModoConsulta, ClassificacaoContabilDTO classificacao, decimal valorDeReferencia)
        {
            InitializeComponent();
            viewModel = new DivisaoContabilViewModel(this, isModoConsulta, classificacao, valorDeReferencia);
            // Formatted with the current culture, so 1234.5 shows as 1,234.50 under en-US and as
            // 1.234,50 under pt-BR.
            lbValorDeReferencia.Text = valorDeReferencia.ToString("#,##0.00");
        }

        public bool EditaItem(ClassificacaoContabilDTO.Item item, int idEmpresa)
        {
            var view = new ItemDeClassificacaoContabilView(item, idEmpresa);
            view.ShowDialog(this);
            // True only when the editor closes with OK; Cancel or closing the window gives false.
            return view.DialogResult == DialogResult.OK;
        }

        public override void AtribuiDataSources()
        {
            grid.DataSource = viewModel.ItensVM;
        }

        public override void AtribuiDataBindings()
        {
            lbValorTotal.DataBindings.Add("Text", viewModel, "ValorTotal", true, DataSourceUpdateMode.Never, null, "#,##0.00");
            // Read once here, so a later change in the view model does not show or hide the
            // column.
            DescricaoDoImovelRural.Visible = viewModel.IsImovelRuralVisivel;
        }

        /// <summary>
        /// Hides the editing buttons; Cancel stays, as "Fechar".
        /// </summary>
        public override void AplicaModoConsulta()
        {
            AplicaModoConsulta(this);
            // Set after the base call, so Cancel stays visible even if that call hid it.
            btCancelar.Visible = true;
            btCancelar.Text = "Fechar";
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
            if (viewModel.IsModoConsulta)
                AplicaModoConsulta();
        }

        private void btIncluir_Click(object sender, EventArgs e)
        {
            // Only a successful inclusion moves the selection, and it moves to the last row.
            if (viewModel.IncluiItem())
                grid.SelectRow(grid.LastRowIndex());
        }

        private void btAlterar_Click(object sender, EventArgs e)
        {
            var indice = grid.SelectedIndex();
            // -1 means no row is selected, and nothing is done.
            if (indice < 0)
                return;
            viewModel.AlteraItem(indice);
        }

        private void btExcluir_Click(object sender, EventArgs e)
        {
            var indice = grid.SelectedIndex();
            if (indice < 0)
                return;
            viewModel.ExcluiItem(indice);
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // btOk sets no DialogResult, so the click alone does not close the form.
            viewModel.Finaliza();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private DataGridView grid;
        private DataGridViewTextBoxColumn DescricaoDaContaContabil;
        private DataGridViewTextBoxColumn DescricaoDoObjeto;
        private DataGridViewTextBoxColumn DescricaoDoImovelRural;
        private DataGridViewTextBoxColumn Valor;
        private Label lbRotuloValorDeReferencia;
        private Label lbValorDeReferencia;
        private Label lbRotuloValorTotal;
        private Label lbValorTotal;
        private Button btIncluir;
        private Button btAlterar;
        private Button btExcluir;
        private Button btOk;
        private Button btCancelar;

        /// <summary>
        /// A double-click on a row works as Alterar; a double-click on the header gives RowIndex -1
        /// and is ignored.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            grid = new DataGridView();
            DescricaoDaContaContabil = new DataGridViewTextBoxColumn();
            DescricaoDoObjeto = new DataGridViewTextBoxColumn();
            DescricaoDoImovelRural = new DataGridViewTextBoxColumn();
            Valor = new DataGridViewTextBoxColumn();
            lbRotuloValorDeReferencia = new Label();
            lbValorDeReferencia = new Label();
            lbRotuloValorTotal = new Label();
            lbValorTotal = new Label();
            btIncluir = new Button();
            btAlterar = new Button();
            btExcluir = new Button();
            btOk = new Button();
            btCancelar = new Button();
            ((ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = Color.White;
            grid.Columns.AddRange(new DataGridViewColumn[] { DescricaoDaContaContabil, DescricaoDoObjeto, DescricaoDoImovelRural, Valor });
            grid.Location = new Point(12, 12);
            grid.MultiSelect = false;
            grid.Name = "grid";
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.RowTemplate.Height = 18;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new Size(760, 300);
            grid.TabIndex = 0;
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btAlterar_Click(btAlterar, e); };
            // 
            // DescricaoDaContaContabil
            // 
            DescricaoDaContaContabil.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DescricaoDaContaContabil.DataPropertyName = "DescricaoDaContaContabil";
            DescricaoDaContaContabil.FillWeight = 50F;
            DescricaoDaContaContabil.HeaderText = "Conta";
            DescricaoDaContaContabil.Name = "DescricaoDaContaContabil";
            // 
            // DescricaoDoObjeto
            // 
            DescricaoDoObjeto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DescricaoDoObjeto.DataPropertyName = "DescricaoDoObjeto";
            DescricaoDoObjeto.FillWeight = 30F;
            DescricaoDoObjeto.HeaderText = "Centro de custos / Unidade / Cliente";
            DescricaoDoObjeto.Name = "DescricaoDoObjeto";
            // 
            // DescricaoDoImovelRural
            // 
            DescricaoDoImovelRural.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DescricaoDoImovelRural.DataPropertyName = "DescricaoDoImovelRural";
            DescricaoDoImovelRural.FillWeight = 20F;
            DescricaoDoImovelRural.HeaderText = "Imóvel";
            DescricaoDoImovelRural.Name = "DescricaoDoImovelRural";
            // 
            // Valor
            // 
            Valor.DataPropertyName = "Valor";
            Valor.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Valor.DefaultCellStyle.Format = "N2";
            Valor.HeaderText = "Valor";
            Valor.Name = "Valor";
            Valor.Width = 100;
            // 
            // lbRotuloValorDeReferencia
            // 
            lbRotuloValorDeReferencia.AutoSize = true;
            lbRotuloValorDeReferencia.Location = new Point(552, 320);
            lbRotuloValorDeReferencia.Text = "Valor da operação:";
            // 
            // lbValorDeReferencia
            // 
            lbValorDeReferencia.Location = new Point(672, 318);
            lbValorDeReferencia.Name = "lbValorDeReferencia";
            lbValorDeReferencia.Size = new Size(100, 18);
            lbValorDeReferencia.BorderStyle = BorderStyle.FixedSingle;
            lbValorDeReferencia.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbRotuloValorTotal
            // 
            lbRotuloValorTotal.AutoSize = true;
            lbRotuloValorTotal.Location = new Point(552, 344);
            lbRotuloValorTotal.Text = "Total informado:";
            // 
            // lbValorTotal
            // 
            lbValorTotal.Location = new Point(672, 342);
            lbValorTotal.Name = "lbValorTotal";
            lbValorTotal.Size = new Size(100, 18);
            lbValorTotal.BorderStyle = BorderStyle.FixedSingle;
            lbValorTotal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btIncluir
            // 
            btIncluir.Location = new Point(12, 318);
            btIncluir.Name = "btIncluir";
            btIncluir.Size = new Size(74, 22);
            btIncluir.TabIndex = 1;
            btIncluir.Text = "&Incluir...";
            btIncluir.Click += btIncluir_Click;
            // 
            // btAlterar
            // 
            btAlterar.Location = new Point(92, 318);
            btAlterar.Name = "btAlterar";
            btAlterar.Size = new Size(74, 22);
            btAlterar.TabIndex = 2;
            btAlterar.Text = "&Alterar...";
            btAlterar.Click += btAlterar_Click;
            // 
            // btExcluir
            // 
            btExcluir.Location = new Point(172, 318);
            btExcluir.Name = "btExcluir";
            btExcluir.Size = new Size(74, 22);
            btExcluir.TabIndex = 3;
            btExcluir.Text = "&Excluir";
            btExcluir.Click += btExcluir_Click;
            // 
            // btOk
            // 
            btOk.Location = new Point(618, 376);
            btOk.Name = "btOk";
            btOk.Size = new Size(74, 22);
            btOk.TabIndex = 4;
            btOk.Text = "&Ok";
            btOk.Click += btOk_Click;
            // 
            // btCancelar
            // 
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.Location = new Point(698, 376);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(74, 22);
            btCancelar.TabIndex = 5;
            btCancelar.Text = "&Cancelar";
            // 
            // DivisaoContabilView
            // 
            AcceptButton = btOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancelar;
            ClientSize = new Size(784, 410);
            Controls.AddRange(new Control[] { grid, lbRotuloValorDeReferencia, lbValorDeReferencia, lbRotuloValorTotal, lbValorTotal, btIncluir, btAlterar, btExcluir, btOk, btCancelar });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DivisaoContabilView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Divisão contábil";
            Load += view_Load;
            ((ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
