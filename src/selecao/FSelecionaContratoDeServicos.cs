/*
 * Shows the given services contracts in a read-only grid with a search box, and returns the
 * contract the user confirms. The list is wrapped in an ExtendedBindingList that is bound on Load;
 * typing restarts a 600 ms timer, and its tick runs Search on that list with the box's text. OK,
 * Enter in the grid and a double-click on a data row go through btOk_Click, which warns when no
 * row is selected and otherwise stores the contract and closes through Fecha(true).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.Proxy;
using Facilities.classes;
using Infra.Type;
using IxsaVan.generico;

namespace IxsaVan.selecao
{
    /// <summary>
    /// Picks one services contract from the list the caller gives; OK exposes it as
    /// ContratoSelecionado.
    /// </summary>
    public class FSelecionaContratoDeServicos : GenericFormModal
    {
        private readonly ExtendedBindingList<ContratoDeServicosProxy> contratos;

        public ContratoDeServicosProxy ContratoSelecionado { get; private set; }

        public FSelecionaContratoDeServicos(List<ContratoDeServicosProxy> contratos)
        {
            InitializeComponent();
            this.contratos = new ExtendedBindingList<ContratoDeServicosProxy>(contratos);
        }

        private void view_Load(object sender, EventArgs e)
        {
            grid.DataSource = contratos;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            var indice = grid.SelectedIndex();
            if (indice < 0)
            {
                showMessage("Nenhum contrato selecionado!");
                return;
            }
            // The row index is used as the position in contratos, so grid rows and list items are
            // taken to line up one to one.
            ContratoSelecionado = contratos[indice];
            Fecha(true);
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            // Suppressed so the grid does not move to the next row before the selected one is
            // read.
            e.SuppressKeyPress = true;
            btOk_Click(btOk, e);
        }

        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            // Restarted on every keystroke, so the search runs once typing pauses.
            timer.Stop();
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping here means one pause gives one search: typing "abc" quickly restarts the
            // timer three times and searches once for "abc" 600 ms after the last key.
            timer.Stop();
            contratos.Search(tbLocalizar.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private Label lbLocalizar;
        private TextBox tbLocalizar;
        private DataGridView grid;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn NumeroContrato;
        private DataGridViewTextBoxColumn NomeDaUnidadeDeNegocio;
        private Button btOk;
        private Button btCancelar;
        /// <summary>
        /// A WinForms timer, so the tick runs on the UI thread and can read the text box and change
        /// the bound list.
        /// </summary>
        private Timer timer;

        private void InitializeComponent()
        {
            components = new Container();
            lbLocalizar = new Label();
            tbLocalizar = new TextBox();
            grid = new DataGridView();
            Id = new DataGridViewTextBoxColumn();
            NumeroContrato = new DataGridViewTextBoxColumn();
            NomeDaUnidadeDeNegocio = new DataGridViewTextBoxColumn();
            btOk = new Button();
            btCancelar = new Button();
            timer = new Timer(components);
            ((ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            // 
            // lbLocalizar
            // 
            lbLocalizar.AutoSize = true;
            lbLocalizar.Location = new Point(12, 15);
            lbLocalizar.Name = "lbLocalizar";
            lbLocalizar.Text = "Localizar:";
            // 
            // tbLocalizar
            // 
            tbLocalizar.Location = new Point(70, 12);
            tbLocalizar.Name = "tbLocalizar";
            tbLocalizar.Size = new Size(320, 21);
            tbLocalizar.TabIndex = 0;
            tbLocalizar.TextChanged += tbLocalizar_TextChanged;
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = Color.White;
            grid.Columns.AddRange(new DataGridViewColumn[] { Id, NumeroContrato, NomeDaUnidadeDeNegocio });
            grid.Location = new Point(12, 40);
            grid.MultiSelect = false;
            grid.Name = "grid";
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.RowTemplate.Height = 18;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new Size(560, 360);
            grid.TabIndex = 1;
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btOk_Click(btOk, e); };
            grid.KeyDown += grid_KeyDown;
            // 
            // Id
            // 
            Id.DataPropertyName = "Id";
            Id.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Id.HeaderText = "Id";
            Id.Name = "Id";
            Id.Width = 60;
            // 
            // NumeroContrato
            // 
            NumeroContrato.DataPropertyName = "NumeroContrato";
            NumeroContrato.HeaderText = "Número";
            NumeroContrato.Name = "NumeroContrato";
            NumeroContrato.Width = 120;
            // 
            // NomeDaUnidadeDeNegocio
            // 
            NomeDaUnidadeDeNegocio.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            NomeDaUnidadeDeNegocio.DataPropertyName = "NomeDaUnidadeDeNegocio";
            NomeDaUnidadeDeNegocio.HeaderText = "Unidade de negócio";
            NomeDaUnidadeDeNegocio.Name = "NomeDaUnidadeDeNegocio";
            // 
            // btOk
            // 
            btOk.Location = new Point(418, 408);
            btOk.Name = "btOk";
            btOk.Size = new Size(74, 22);
            btOk.TabIndex = 2;
            btOk.Text = "&Ok";
            btOk.Click += btOk_Click;
            // 
            // btCancelar
            // 
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.Location = new Point(498, 408);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(74, 22);
            btCancelar.TabIndex = 3;
            btCancelar.Text = "&Cancelar";
            // 
            // timer
            // 
            timer.Interval = 600;
            timer.Tick += timer_Tick;
            // 
            // FSelecionaContratoDeServicos
            // 
            AcceptButton = btOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancelar;
            ClientSize = new Size(584, 440);
            Controls.Add(lbLocalizar);
            Controls.Add(tbLocalizar);
            Controls.Add(grid);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FSelecionaContratoDeServicos";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Seleção de contrato de serviços";
            Load += view_Load;
            ((ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
