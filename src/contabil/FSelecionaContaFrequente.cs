/*
 * On Load, asks the REST service for account ids for the given natureza and origem, turns each id
 * into its account from ContaContabilCache, and binds that list to a read-only, single-selection
 * grid. OK or a double-click on a row copies the selected row's account into ContaSelecionada and
 * closes the form through Fecha(true).
 */
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.generico;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WebserviceClients.Rest;

namespace IxsaVan.contabil
{
    /// <summary>
    /// Pick list of the accounts most used on one side ("DEBITO" or "CREDITO") of the journal
    /// entries of an origin, most used first; ContaSelecionada is the chosen one after OK.
    /// </summary>
    public class FSelecionaContaFrequente : GenericFormModal
    {
        private readonly string natureza;
        private readonly string origem;

        public ContaContabilDTO ContaSelecionada { get; private set; }

        public FSelecionaContaFrequente(string natureza, string origem)
        {
            InitializeComponent();
            this.natureza = natureza;
            this.origem = origem;
        }

        private void view_Load(object sender, EventArgs e)
        {
            try
            {
                var ids = RestClient.Get<List<int>>("ContabilidadeGerencialAPI/ContasFrequentes", natureza, origem);
                // The service's order is kept. Ids missing from the cache are dropped, so the grid
                // may show fewer rows than there are ids. Any failure, including a null list, is
                // shown and leaves the grid empty.
                grid.DataSource = ids.Select(id => Cache.ContaContabilCache.ConsultaContaPorId(id)).Where(c => c != null).ToList();
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            var indice = DataGridFacilities.SelectedIndex(grid);
            // With no row selected, the form stays open and ContaSelecionada stays null.
            if (indice < 0) return;
            ContaSelecionada = (ContaContabilDTO)grid.Rows[indice].DataBoundItem;
            Fecha(true);
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header gives RowIndex -1 and is ignored.
            if (e.RowIndex >= 0) btOk_Click(btOk, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private DataGridView grid;
        private Button btOk;
        private Button btCancelar;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.grid = new DataGridView();
            this.btOk = new Button();
            this.btCancelar = new Button();
            ((ISupportInitialize)this.grid).BeginInit();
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
            this.grid.Columns.AddRange(new DataGridViewColumn[]
            {
                new DataGridViewTextBoxColumn { DataPropertyName = "CodigoReduzido", HeaderText = "Código", Name = "CodigoReduzido", Width = 65 },
                new DataGridViewTextBoxColumn { DataPropertyName = "Classificacao", HeaderText = "Classificação", Name = "Classificacao", Width = 100 },
                new DataGridViewTextBoxColumn { DataPropertyName = "Nome", HeaderText = "Nome", Name = "Nome", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill }
            });
            this.grid.Location = new Point(12, 12);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowTemplate.Height = 18;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(456, 310);
            this.grid.TabIndex = 0;
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            // 
            // btOk
            // 
            this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOk.Location = new Point(308, 332);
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
            this.btCancelar.Location = new Point(388, 332);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(74, 22);
            this.btCancelar.TabIndex = 2;
            this.btCancelar.Text = "&Cancelar";
            // 
            // FSelecionaContaFrequente
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(480, 364);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancelar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FSelecionaContaFrequente";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Contas frequentes";
            this.Load += new EventHandler(this.view_Load);
            ((ISupportInitialize)this.grid).EndInit();
            this.ResumeLayout(false);
        }
    }
}
