/*
 * A WinForms modal dialog that shows the given fields in a read-only, full-row, multi-select grid
 * that has only the five declared columns. Confirming with the Ok button, the form's accept button
 * or Enter in the grid runs one handler. That handler turns the selected row indexes back into the
 * bound LavouraProxy objects, stores them in LavourasSelecionadas and calls Fecha(true). With no
 * row selected it shows a message and the dialog stays open. Cancelar closes through its
 * DialogResult of Cancel, and LavourasSelecionadas stays null.
 */
using DataTransfer.Proxy;
using Facilities.classes;
using IxsaVan.generico;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxsaVan.selecao.Views
{
    /// <summary>
    /// Modal pick list of several fields (lavouras), selected with Ctrl or Shift; after OK
    /// LavourasSelecionadas holds them in the list's order.
    /// </summary>
    public class SelecaoDeLavourasView : GenericFormModal
    {
        private readonly List<LavouraProxy> lavouras;

        public List<LavouraProxy> LavourasSelecionadas { get; private set; }

        public SelecaoDeLavourasView(List<LavouraProxy> lavouras)
        {
            InitializeComponent();
            this.lavouras = lavouras;
        }

        private void view_Load(object sender, EventArgs e)
        {
            // The data is bound on Load rather than in the constructor; AutoGenerateColumns is
            // false, so only the columns declared in InitializeComponent appear.
            grid.DataSource = lavouras;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // The proxies are taken in the order these indexes come back.
            var indices = DataGridFacilities.SelectedIndexes(grid);
            if (!indices.Any())
            {
                showMessage("Selecione uma ou mais lavouras!");
                return;
            }
            // DataBoundItem is the element of the lavouras list behind the row, so the caller gets
            // its own objects back, not copies.
            LavourasSelecionadas = indices.Select(i => (LavouraProxy)grid.Rows[i].DataBoundItem).ToList();
            Fecha(true);
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            // This stops the grid from also handling Enter itself, which would move the current
            // row down.
            e.SuppressKeyPress = true;
            btOk_Click(btOk, e);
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
                new DataGridViewTextBoxColumn { DataPropertyName = "Id", HeaderText = "Código", Name = "Id", Width = 60 },
                new DataGridViewTextBoxColumn { DataPropertyName = "CodigoDoTalhao", HeaderText = "Talhão", Name = "CodigoDoTalhao", Width = 70 },
                new DataGridViewTextBoxColumn { DataPropertyName = "NomeDaCultura", HeaderText = "Cultura", Name = "NomeDaCultura", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill },
                new DataGridViewTextBoxColumn { DataPropertyName = "NomeDaVariedade", HeaderText = "Variedade", Name = "NomeDaVariedade", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill },
                new DataGridViewTextBoxColumn { DataPropertyName = "Area", HeaderText = "Área (ha)", Name = "Area", Width = 80, DefaultCellStyle = new DataGridViewCellStyle { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight } }
            });
            this.grid.Location = new Point(12, 12);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowTemplate.Height = 18;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(496, 310);
            this.grid.TabIndex = 0;
            this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
            // 
            // btOk
            // 
            this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOk.Location = new Point(348, 332);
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
            this.btCancelar.Location = new Point(428, 332);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(74, 22);
            this.btCancelar.TabIndex = 2;
            this.btCancelar.Text = "&Cancelar";
            // 
            // SelecaoDeLavourasView
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(520, 364);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancelar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelecaoDeLavourasView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Selecione as lavouras (Ctrl ou Shift para várias)";
            this.Load += new EventHandler(this.view_Load);
            ((ISupportInitialize)this.grid).EndInit();
            this.ResumeLayout(false);
        }
    }
}
