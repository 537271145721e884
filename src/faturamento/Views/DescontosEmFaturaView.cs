/*
 * Shows a list of discounts in a grid bound to the presenter's view model, with the calculation
 * base and the total in display-only labels. The constructor passes the list and the base to
 * DescontosEmFaturaPresenter, and Load asks the presenter to present the discounts. Each finished
 * cell edit notifies the view model. OK commits the open edit before closing, while Cancel drops
 * it and asks the presenter to undo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.faturamento.Presenters;
using IxsaVan.generico;

namespace IxsaVan.faturamento.Views
{
    /// <summary>
    /// Edits the percentages and values of the invoice's discounts, worked out on the base given;
    /// Cancel puts back the values the discounts had on opening.
    /// </summary>
    public class DescontosEmFaturaView : GenericFormModal
    {
        private readonly DescontosEmFaturaPresenter presenter;

        private Label lbBaseDeCalculo;
        private Label lbValorBaseDeCalculo;
        private DataGridView grid;
        private DataGridViewTextBoxColumn NomeDoDesconto;
        private DataGridViewTextBoxColumn Percentagem;
        private DataGridViewTextBoxColumn Valor;
        private Label lbTotal;
        private Label lbValorTotal;
        private Button btOk;
        private Button btCancelar;

        public DescontosEmFaturaView(List<FaturaDTO.Desconto> descontos, decimal baseDeCalculoDosDescontos, bool isModoConsulta)
        {
            InitializeComponent();
            presenter = new DescontosEmFaturaPresenter(this, new FaturaDTO { Descontos = descontos }, isModoConsulta);
            // The base is set before RecalculaValores so the recalculation uses it. In query mode
            // the discounts keep the values they came with.
            presenter.ViewModel.BaseDeCalculoDosDescontos = baseDeCalculoDosDescontos;
            if (!isModoConsulta)
            {
                presenter.ViewModel.RecalculaValores();
            }
        }

        public override void AtribuiDataSources()
        {
            grid.DataSource = presenter.ViewModel.Descontos;
        }

        public override void AtribuiDataBindings()
        {
            // DataSourceUpdateMode.Never makes both labels display-only, and N2 shows two
            // decimals.
            lbValorBaseDeCalculo.DataBindings.Add("Text", presenter.ViewModel, "BaseDeCalculoDosDescontos", true, DataSourceUpdateMode.Never, 0, "N2");
            lbValorTotal.DataBindings.Add("Text", presenter.ViewModel, "ValorTotal", true, DataSourceUpdateMode.Never, 0, "N2");
        }

        public override void AplicaModoConsulta()
        {
            grid.ReadOnly = true;
            btOk.Visible = false;
            btCancelar.Text = "Fechar";
        }

        private void view_Load(object sender, EventArgs e)
        {
            presenter.ApresentaDescontos();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // EndEdit returns false when the cell being edited cannot be committed, and the form
            // then stays open.
            if (!grid.EndEdit())
            {
                return;
            }
            Fecha(true);
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            // The open cell edit is dropped before the undo, so a half-typed value is not
            // committed after the presenter restores the discounts.
            grid.CancelEdit();
            presenter.DesfazAlteracoes();
            Fecha(false);
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            presenter.ViewModel.Notifica();
        }

        private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            showMessage(e.Exception);
            // Setting Cancel after the message keeps the rejected value in the cell, so the user
            // can correct it.
            e.Cancel = true;
        }

        private void InitializeComponent()
        {
            lbBaseDeCalculo = new Label();
            lbValorBaseDeCalculo = new Label();
            grid = new DataGridView();
            NomeDoDesconto = new DataGridViewTextBoxColumn();
            Percentagem = new DataGridViewTextBoxColumn();
            Valor = new DataGridViewTextBoxColumn();
            lbTotal = new Label();
            lbValorTotal = new Label();
            btOk = new Button();
            btCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            SuspendLayout();

            lbBaseDeCalculo.AutoSize = true;
            lbBaseDeCalculo.Location = new Point(12, 15);
            lbBaseDeCalculo.Text = "Base de cálculo:";
            lbValorBaseDeCalculo.Location = new Point(120, 15);
            lbValorBaseDeCalculo.Size = new Size(120, 15);

            NomeDoDesconto.DataPropertyName = "NomeDoDesconto";
            NomeDoDesconto.HeaderText = "Desconto";
            NomeDoDesconto.Name = "NomeDoDesconto";
            NomeDoDesconto.ReadOnly = true;
            NomeDoDesconto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Percentagem.DataPropertyName = "Percentagem";
            Percentagem.HeaderText = "%";
            Percentagem.Name = "Percentagem";
            Percentagem.Width = 80;
            Percentagem.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight, Format = "N4" };
            Valor.DataPropertyName = "Valor";
            Valor.HeaderText = "Valor";
            Valor.Name = "Valor";
            Valor.Width = 100;
            Valor.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight, Format = "N2" };

            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = Color.White;
            grid.Columns.AddRange(new DataGridViewColumn[] { NomeDoDesconto, Percentagem, Valor });
            grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            grid.Location = new Point(12, 40);
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.Size = new Size(440, 160);
            grid.CellEndEdit += grid_CellEndEdit;
            grid.DataError += grid_DataError;

            lbTotal.AutoSize = true;
            lbTotal.Location = new Point(12, 210);
            lbTotal.Text = "Total dos descontos:";
            lbValorTotal.Location = new Point(140, 210);
            lbValorTotal.Size = new Size(120, 15);

            btOk.Location = new Point(296, 235);
            btOk.Size = new Size(75, 23);
            btOk.Text = "&Ok";
            btOk.Click += btOk_Click;
            btCancelar.Location = new Point(377, 235);
            btCancelar.Size = new Size(75, 23);
            btCancelar.Text = "&Cancelar";
            btCancelar.Click += btCancelar_Click;

            CancelButton = btCancelar;
            ClientSize = new Size(464, 270);
            Controls.Add(lbBaseDeCalculo);
            Controls.Add(lbValorBaseDeCalculo);
            Controls.Add(grid);
            Controls.Add(lbTotal);
            Controls.Add(lbValorTotal);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Descontos da fatura";
            Load += view_Load;
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
