/*
 * A selection dialog that delegates all list state (the available and chosen items, both search
 * texts, the category filter and the chosen ids) to a view model built with this form as its view.
 * On load the two grids are bound to the view model's lists and the category checklist is filled.
 * The two search boxes are bound to the view model so that each keystroke reaches it. Every button
 * click, double click and header click is turned into row indexes or a column's property name and
 * handed to the view model. Nothing here moves or sorts rows itself.
 */
using Facilities.classes;
using DataTransfer.DTO;
using IxsaVan.generico;
using IxsaVan.selecao.Interfaces;
using IxsaVan.selecao.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxsaVan.selecao.Views
{
    /// <summary>
    /// Modal move screen of clients and suppliers: they go from the available list (left),
    /// narrowed by the ticked categories, to the chosen list (right); each list has its own search.
    /// IdsSelecionados holds the chosen ids after OK.
    /// </summary>
    public class SelecaoDeClientesFornecedoresView : GenericFormModal, ISelecaoDeClientesFornecedoresView
    {
        /// <summary>
        /// Created with this form, so the view model can read SelectedIndexes and act on the
        /// dialog.
        /// </summary>
        private readonly SelecaoDeClientesFornecedoresViewModel viewModel;
        /// <summary>
        /// Kept in the same order as the checklist items: the checklist index i maps to
        /// categorias[i].
        /// </summary>
        private List<CategoriaDeClienteFornecedorDTO> categorias;

        public List<int> IdsSelecionados => viewModel.IdsSelecionados;

        /// <summary>
        /// Row indexes of the selection in the left grid, read through the view interface.
        /// </summary>
        public IEnumerable<int> SelectedIndexes => gridParaSelecao.SelectedIndexes();

        public SelecaoDeClientesFornecedoresView(List<ClienteFornecedorDTO> clientesFornecedores, List<int> idsSelecionados)
        {
            InitializeComponent();
            // Created after InitializeComponent, and before Load can fire, because the Load
            // handler needs the view model.
            viewModel = new SelecaoDeClientesFornecedoresViewModel(this, clientesFornecedores, idsSelecionados);
        }

        public override void AtribuiDataSources()
        {
            gridParaSelecao.DataSource = viewModel.ItensParaSelecao;
            gridSelecionados.DataSource = viewModel.ItensSelecionados;
            categorias = viewModel.Categorias;
            // The names are added in list order, which is the position match that
            // clbCategorias_ItemCheck relies on.
            foreach (var categoria in categorias) clbCategorias.Items.Add(categoria.Nome);
        }

        public override void AtribuiDataBindings()
        {
            // OnPropertyChanged pushes every keystroke into TextoBusca instead of waiting for the
            // box to lose focus.
            tbLocalizar.DataBindings.Add("Text", viewModel, "TextoBusca", true, DataSourceUpdateMode.OnPropertyChanged);
            tbLocalizar1.DataBindings.Add("Text", viewModel, "TextoBusca1", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // The view model closes the dialog, or shows why the selection is refused.
            viewModel.AplicaSelecao();
        }

        private void clbCategorias_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the box changes, so NewValue is the state being set. For
            // example, ticking item 2 adds categorias[2].Id and unticking it removes that id.
            if (e.NewValue == CheckState.Checked)
                viewModel.AdicionaCategoria(categorias[e.Index].Id);
            else
                viewModel.RemoveCategoria(categorias[e.Index].Id);
        }

        /// <summary>
        /// The indexes are row positions in the left grid, as shown now.
        /// </summary>
        private void btIncluir_Click(object sender, EventArgs e) => viewModel.IncluiItensNaSelecao(gridParaSelecao.SelectedIndexes());

        private void btIncluirTodos_Click(object sender, EventArgs e) => viewModel.IncluiItensNaSelecao();

        private void btRemover_Click(object sender, EventArgs e) => viewModel.RemoveItensDaSelecao(gridSelecionados.SelectedIndexes());

        private void btRemoverTodos_Click(object sender, EventArgs e) => viewModel.RemoveItensDaSelecao();

        private void gridParaSelecao_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row, so a double click there moves nothing.
            if (e.RowIndex >= 0) viewModel.IncluiItensNaSelecao(new[] { e.RowIndex });
        }

        private void gridSelecionados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same header guard as the left grid; a row double click sends that one index for
            // removal.
            if (e.RowIndex >= 0) viewModel.RemoveItensDaSelecao(new[] { e.RowIndex });
        }

        private void gridParaSelecao_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The sort key is the column's DataPropertyName, e.g. a click on "CNPJ/CPF" passes
            // "CnpjCpf". The columns use programmatic sort mode, so the grid never sorts on its
            // own.
            viewModel.OrdenaItensParaSelecao(gridParaSelecao.Columns[e.ColumnIndex].DataPropertyName);
        }

        private void gridSelecionados_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            viewModel.OrdenaItensSelecionados(gridSelecionados.Columns[e.ColumnIndex].DataPropertyName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private Label label1;
        private TextBox tbLocalizar;
        private DataGridView gridParaSelecao;
        private DataGridView gridSelecionados;
        private Button btIncluir;
        private Button btIncluirTodos;
        private Button btRemover;
        private Button btRemoverTodos;
        private Button btOk;
        private Button btCancelar;
        private TextBox tbLocalizar1;
        private Label label2;
        private CheckedListBox clbCategorias;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.tbLocalizar = new TextBox();
            this.gridParaSelecao = new DataGridView();
            this.gridSelecionados = new DataGridView();
            this.btIncluir = new Button();
            this.btIncluirTodos = new Button();
            this.btRemover = new Button();
            this.btRemoverTodos = new Button();
            this.btOk = new Button();
            this.btCancelar = new Button();
            this.tbLocalizar1 = new TextBox();
            this.label2 = new Label();
            this.clbCategorias = new CheckedListBox();
            ((ISupportInitialize)this.gridParaSelecao).BeginInit();
            ((ISupportInitialize)this.gridSelecionados).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Localizar:";
            // 
            // tbLocalizar
            // 
            this.tbLocalizar.Location = new Point(72, 12);
            this.tbLocalizar.Name = "tbLocalizar";
            this.tbLocalizar.Size = new Size(280, 21);
            this.tbLocalizar.TabIndex = 0;
            // 
            // tbLocalizar1
            // 
            this.tbLocalizar1.Location = new Point(488, 12);
            this.tbLocalizar1.Name = "tbLocalizar1";
            this.tbLocalizar1.Size = new Size(400, 21);
            this.tbLocalizar1.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(898, 15);
            this.label2.Name = "label2";
            this.label2.Text = "Categorias:";
            // 
            // clbCategorias
            // 
            this.clbCategorias.CheckOnClick = true;
            this.clbCategorias.IntegralHeight = false;
            this.clbCategorias.Location = new Point(898, 40);
            this.clbCategorias.Name = "clbCategorias";
            this.clbCategorias.Size = new Size(150, 380);
            this.clbCategorias.TabIndex = 9;
            this.clbCategorias.ItemCheck += new ItemCheckEventHandler(this.clbCategorias_ItemCheck);
            // 
            // gridParaSelecao, gridSelecionados
            // 
            foreach (var grid in new[] { this.gridParaSelecao, this.gridSelecionados })
            {
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.AllowUserToResizeRows = false;
                grid.AutoGenerateColumns = false;
                grid.BackgroundColor = Color.White;
                grid.ReadOnly = true;
                grid.RowHeadersVisible = false;
                grid.RowTemplate.Height = 18;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.Size = new Size(400, 380);
                grid.Columns.AddRange(new DataGridViewColumn[]
                {
                    new DataGridViewTextBoxColumn { DataPropertyName = "Id", HeaderText = "Código", Width = 50, SortMode = DataGridViewColumnSortMode.Programmatic },
                    new DataGridViewTextBoxColumn { DataPropertyName = "Nome", HeaderText = "Nome", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, FillWeight = 60, SortMode = DataGridViewColumnSortMode.Programmatic },
                    new DataGridViewTextBoxColumn { DataPropertyName = "NomeFantasia", HeaderText = "Nome fantasia", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, FillWeight = 40, SortMode = DataGridViewColumnSortMode.Programmatic },
                    new DataGridViewTextBoxColumn { DataPropertyName = "CnpjCpf", HeaderText = "CNPJ/CPF", Width = 115, SortMode = DataGridViewColumnSortMode.Programmatic }
                });
            }
            this.gridParaSelecao.Location = new Point(12, 40);
            this.gridParaSelecao.Name = "gridParaSelecao";
            this.gridParaSelecao.TabIndex = 1;
            this.gridParaSelecao.CellDoubleClick += new DataGridViewCellEventHandler(this.gridParaSelecao_CellDoubleClick);
            this.gridParaSelecao.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.gridParaSelecao_ColumnHeaderMouseClick);
            this.gridSelecionados.Location = new Point(488, 40);
            this.gridSelecionados.Name = "gridSelecionados";
            this.gridSelecionados.TabIndex = 6;
            this.gridSelecionados.CellDoubleClick += new DataGridViewCellEventHandler(this.gridSelecionados_CellDoubleClick);
            this.gridSelecionados.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.gridSelecionados_ColumnHeaderMouseClick);
            // 
            // btIncluir, btIncluirTodos, btRemover, btRemoverTodos
            // 
            this.btIncluir.Location = new Point(425, 150);
            this.btIncluir.Name = "btIncluir";
            this.btIncluir.Size = new Size(50, 24);
            this.btIncluir.TabIndex = 2;
            this.btIncluir.Text = ">";
            this.btIncluir.Click += new EventHandler(this.btIncluir_Click);
            this.btIncluirTodos.Location = new Point(425, 180);
            this.btIncluirTodos.Name = "btIncluirTodos";
            this.btIncluirTodos.Size = new Size(50, 24);
            this.btIncluirTodos.TabIndex = 3;
            this.btIncluirTodos.Text = ">>";
            this.btIncluirTodos.Click += new EventHandler(this.btIncluirTodos_Click);
            this.btRemover.Location = new Point(425, 230);
            this.btRemover.Name = "btRemover";
            this.btRemover.Size = new Size(50, 24);
            this.btRemover.TabIndex = 4;
            this.btRemover.Text = "<";
            this.btRemover.Click += new EventHandler(this.btRemover_Click);
            this.btRemoverTodos.Location = new Point(425, 260);
            this.btRemoverTodos.Name = "btRemoverTodos";
            this.btRemoverTodos.Size = new Size(50, 24);
            this.btRemoverTodos.TabIndex = 5;
            this.btRemoverTodos.Text = "<<";
            this.btRemoverTodos.Click += new EventHandler(this.btRemoverTodos_Click);
            // 
            // btOk
            // 
            this.btOk.Location = new Point(894, 432);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(74, 22);
            this.btOk.TabIndex = 10;
            this.btOk.Text = "&Ok";
            this.btOk.Click += new EventHandler(this.btOk_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.Location = new Point(974, 432);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(74, 22);
            this.btCancelar.TabIndex = 11;
            this.btCancelar.Text = "&Cancelar";
            // 
            // SelecaoDeClientesFornecedoresView
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(1060, 464);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbLocalizar);
            this.Controls.Add(this.gridParaSelecao);
            this.Controls.Add(this.btIncluir);
            this.Controls.Add(this.btIncluirTodos);
            this.Controls.Add(this.btRemover);
            this.Controls.Add(this.btRemoverTodos);
            this.Controls.Add(this.gridSelecionados);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancelar);
            this.Controls.Add(this.tbLocalizar1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.clbCategorias);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelecaoDeClientesFornecedoresView";
            this.Text = "Seleção de clientes e fornecedores";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.view_Load);
            ((ISupportInitialize)this.gridParaSelecao).EndInit();
            ((ISupportInitialize)this.gridSelecionados).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
