/*
 * Shows the stock cards passed to the constructor in a read-only grid, through a view model built
 * on this form and that list. OK, a double click on a row and Enter in the grid all hand the
 * selected row index to the view model's Submete. Clicking a column header passes that column's
 * property name to Ordena. The location and item columns hold ids, which are turned into "id -
 * name" text as each cell is formatted. The grid gets its data source on Load, after
 * InitializeComponent and the view model have both been built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.Proxy;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.estoques.ViewModels;
using IxsaVan.generico;

namespace IxsaVan.selecao
{
    /// <summary>
    /// Modal pick list of the stock cards (location, item and lot); the caller reads
    /// FichaSelecionada after the dialog closes with OK.
    /// </summary>
    public class SelecaoDeFichaDeEstoqueView : GenericFormModal
    {
        /// <summary>
        /// Built in the constructor after InitializeComponent, so it exists before Load binds the
        /// grid to its Fichas.
        /// </summary>
        private readonly SelecaoDeFichaDeEstoqueViewModel viewModel;

        private DataGridView grid;
        private DataGridViewTextBoxColumn IdLocal;
        private DataGridViewTextBoxColumn IdItem;
        private DataGridViewTextBoxColumn NumeroDoLote;
        private Button btOk;
        private Button btCancelar;

        /// <summary>
        /// Whatever Submete left in the view model; the caller reads it once the dialog has closed.
        /// </summary>
        public FichaDeEstoqueProxy FichaSelecionada => viewModel.FichaSelecionada;

        public SelecaoDeFichaDeEstoqueView(List<FichaDeEstoqueProxy> fichas)
        {
            InitializeComponent();
            viewModel = new SelecaoDeFichaDeEstoqueViewModel(this, fichas);
        }

        public override void AtribuiDataSources()
        {
            grid.DataSource = viewModel.Fichas;
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            viewModel.Submete(DataGridFacilities.SelectedIndex(grid));
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the column header, so a double click there does not confirm.
            if (e.RowIndex >= 0)
                btOk_Click(btOk, e);
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            // The grid takes Enter for itself, so it confirms here instead of through AcceptButton.
            if (e.KeyCode != Keys.Return)
                return;
            e.Handled = true;
            // Takes the same path as a click on OK, with btOk as the sender.
            btOk_Click(btOk, e);
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The columns use Programmatic sort mode, so the grid never sorts by itself. The view
            // model orders by the column's DataPropertyName, for example "NumeroDoLote".
            viewModel.Ordena(grid.Columns[e.ColumnIndex].DataPropertyName);
        }

        /// <summary>
        /// The cards carry only ids: the location and item columns show "id - name" from the caches.
        /// </summary>
        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The header row and values that are not ints are left alone. For example, 7 in
            // IdLocal becomes "7 - " plus the cached name, or just "7 - " when the cache returns
            // null, because a null interpolates as empty text.
            if (e.RowIndex < 0 || !(e.Value is int id))
                return;
            if (grid.Columns[e.ColumnIndex] == IdLocal)
                e.Value = $"{id} - {Cache.LocalDeArmazenagemCache.Consulta(id)?.Nome}";
            else if (grid.Columns[e.ColumnIndex] == IdItem)
                e.Value = $"{id} - {Cache.ItemDeEstoqueCache.Consulta(id)?.Nome}";
            else
                return;
            // Only the two id columns get here; the flag tells the grid the value is final text,
            // so it does not format the int again.
            e.FormattingApplied = true;
        }

        /// <summary>
        /// AutoGenerateColumns is off, so only the three declared columns show, bound by
        /// DataPropertyName. AcceptButton is btOk, and btCancelar's DialogResult of Cancel closes
        /// the dialog without calling the view model.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            this.IdLocal = new DataGridViewTextBoxColumn();
            this.IdItem = new DataGridViewTextBoxColumn();
            this.NumeroDoLote = new DataGridViewTextBoxColumn();
            this.btOk = new Button();
            this.btCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grid.AutoGenerateColumns = false;
            this.grid.BackgroundColor = Color.White;
            this.grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new DataGridViewColumn[] { this.IdLocal, this.IdItem, this.NumeroDoLote });
            this.grid.GridColor = SystemColors.ControlLight;
            this.grid.Location = new Point(8, 8);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowTemplate.Height = 18;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(584, 320);
            this.grid.TabIndex = 0;
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            this.grid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
            this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
            // 
            // IdLocal
            // 
            this.IdLocal.DataPropertyName = "IdLocal";
            this.IdLocal.HeaderText = "Local";
            this.IdLocal.Name = "IdLocal";
            this.IdLocal.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.IdLocal.Width = 220;
            // 
            // IdItem
            // 
            this.IdItem.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.IdItem.DataPropertyName = "IdItem";
            this.IdItem.HeaderText = "Item";
            this.IdItem.Name = "IdItem";
            this.IdItem.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // NumeroDoLote
            // 
            this.NumeroDoLote.DataPropertyName = "NumeroDoLote";
            this.NumeroDoLote.HeaderText = "Lote";
            this.NumeroDoLote.Name = "NumeroDoLote";
            this.NumeroDoLote.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.NumeroDoLote.Width = 100;
            // 
            // btOk
            // 
            this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOk.Location = new Point(438, 336);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(74, 23);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "&Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.Location = new Point(518, 336);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(74, 23);
            this.btCancelar.TabIndex = 2;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // SelecaoDeFichaDeEstoqueView
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(600, 367);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelecaoDeFichaDeEstoqueView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "043 - Procurar ficha de estoque";
            this.Load += new EventHandler(this.view_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
