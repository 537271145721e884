/*
 * Shows a list of options in a read-only grid that selects one whole row at a time, and returns
 * the row the user confirms. The options are bound to the grid only on Load, so a default row
 * chosen earlier is kept in indiceDefault and applied again once rows exist. OK, Enter in the grid
 * and a double-click on a data row all go through btOk_Click, which reads the bound item of the
 * selected row into ItemSelecionado and closes through Fecha(true). Cancel closes through its
 * DialogResult.
 */
using Domain.selectable;
using Facilities.classes;
using IxsaVan.generico.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// Modal pick list of one option; ItemSelecionado is the chosen option after OK.
    /// </summary>
    public class SelecionaItemView : GenericFormModal, ISelecionaItemView
    {
        private readonly ExtendedSelectableList opcoes;
        /// <summary>
        /// -1 means no default row; it changes only when SelecionaItemDefault is called.
        /// </summary>
        private int indiceDefault = -1;

        public SelectableItem ItemSelecionado { get; private set; }

        /// <summary>
        /// With no message the label is hidden and the grid takes its space; the Id column and the
        /// headers stay visible.
        /// </summary>
        public SelecionaItemView(string titulo, ExtendedSelectableList opcoes)
            : this(titulo, null, opcoes, true, true)
        {
        }

        public SelecionaItemView(string titulo, ExtendedSelectableList opcoes, int idItemDefault)
            : this(titulo, opcoes)
        {
            // The default is looked up by the option's Id, not by its position, and the index
            // found is passed on.
            SelecionaItemDefault(opcoes.FindIndex(o => o.Id == idItemDefault));
        }

        /// <summary>
        /// mensagem is shown above the list when there is one.
        /// </summary>
        public SelecionaItemView(string titulo, string mensagem, ExtendedSelectableList opcoes, bool isIdVisivel, bool isCabecalhoVisivel)
        {
            InitializeComponent();
            this.opcoes = opcoes;
            Text = titulo;
            lbMensagem.Text = mensagem;
            // Without a message the list takes its place.
            if (string.IsNullOrEmpty(mensagem))
            {
                lbMensagem.Visible = false;
                // Moves the grid from y 42 to y 12 and adds 30 to its height, so with the
                // designer's 280 its bottom stays at 322, just above the buttons.
                grid.SetBounds(12, 12, grid.Width, grid.Height + 30);
            }
            if (!isIdVisivel) grid.Columns.Remove(Id);
            grid.ColumnHeadersVisible = isCabecalhoVisivel;
        }

        /// <summary>
        /// Before the list is shown, the row is kept and selected when it is.
        /// </summary>
        public void SelecionaItemDefault(int indice)
        {
            indiceDefault = indice;
            // When called from a constructor the grid has no rows yet, so view_Load repeats this
            // selection after binding.
            DataGridFacilities.SelectRow(grid, indice);
        }

        private void view_Load(object sender, EventArgs e)
        {
            grid.DataSource = opcoes;
            DataGridFacilities.SelectRow(grid, indiceDefault);
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // With no row there is nothing to return, so the dialog stays open.
            var indice = DataGridFacilities.SelectedIndex(grid);
            if (indice < 0) return;
            // The item comes from the row itself, so it is the option the row shows.
            ItemSelecionado = (SelectableItem)grid.Rows[indice].DataBoundItem;
            Fecha(true);
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            // Suppressing the key stops the grid from moving to the next row before the selected
            // one is read.
            e.SuppressKeyPress = true;
            btOk_Click(btOk, e);
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row, so a double-click there picks nothing.
            if (e.RowIndex >= 0) btOk_Click(btOk, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private Label lbMensagem;
        private DataGridView grid;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn Caption;
        private Button btOk;
        private Button btCancelar;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lbMensagem = new Label();
            this.grid = new DataGridView();
            this.Id = new DataGridViewTextBoxColumn();
            this.Caption = new DataGridViewTextBoxColumn();
            this.btOk = new Button();
            this.btCancelar = new Button();
            ((ISupportInitialize)this.grid).BeginInit();
            this.SuspendLayout();
            // 
            // lbMensagem
            // 
            this.lbMensagem.Dock = DockStyle.Top;
            this.lbMensagem.Name = "lbMensagem";
            this.lbMensagem.Padding = new Padding(10, 8, 10, 4);
            this.lbMensagem.Size = new Size(420, 34);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grid.AutoGenerateColumns = false;
            this.grid.BackgroundColor = Color.White;
            this.grid.Columns.AddRange(new DataGridViewColumn[] { this.Id, this.Caption });
            this.grid.Location = new Point(12, 42);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowTemplate.Height = 18;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(396, 280);
            this.grid.TabIndex = 0;
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Código";
            this.Id.Name = "Id";
            this.Id.Width = 65;
            // 
            // Caption
            // 
            this.Caption.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Caption.DataPropertyName = "Caption";
            this.Caption.HeaderText = "Descrição";
            this.Caption.Name = "Caption";
            // 
            // btOk
            // 
            this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOk.Location = new Point(254, 332);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(74, 22);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "&Ok";
            this.btOk.Click += new EventHandler(this.btOk_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.Location = new Point(334, 332);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(74, 22);
            this.btCancelar.TabIndex = 2;
            this.btCancelar.Text = "&Cancelar";
            // 
            // SelecionaItemView
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(420, 364);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.lbMensagem);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancelar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelecionaItemView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.view_Load);
            ((ISupportInitialize)this.grid).EndInit();
            this.ResumeLayout(false);
        }
    }
}
