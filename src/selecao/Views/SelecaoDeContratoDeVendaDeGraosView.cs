/*
 * Shows the grain sale contracts passed to the constructor in a modal grid and hands the chosen
 * one back through the view model. On Load the grid is pointed at the view model's list and its
 * column headers are wrapped. Ok, Enter or a double-click passes the selected row index to the
 * view model, which exposes the result as ContratoSelecionado.
 */
using Facilities.classes;
using IxsaVan.generico;
using IxsaVan.selecao.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.Proxy;

namespace IxsaVan.selecao.Views
{
  public class SelecaoDeContratoDeVendaDeGraosView: GenericFormModal
  {
    private readonly SelecaoDeContratoDeVendaDeGraosViewModel viewModel;

    private IContainer components;
    private Button btOk;
    private Button btCancelar;
    /// <summary>
    /// Typed to ContratoVM only for design-time column layout; the view model's list replaces it at
    /// Load.
    /// </summary>
    private BindingSource contratoBindingSource;
    private DataGridView grid;
    private DataGridViewTextBoxColumn AnoFormatado;
    private DataGridViewTextBoxColumn Numeros;
    private DataGridViewTextBoxColumn NomeDaEmpresa;
    private DataGridViewTextBoxColumn NomeDoCliente;
    private DataGridViewTextBoxColumn LocalDeEntrega;
    private DataGridViewTextBoxColumn VolumeNegociado;
    private DataGridViewTextBoxColumn SaldoAEntregar;

    public ContratoDeVendaDeGraosProxy ContratoSelecionado => viewModel.ContratoSelecionado;

    public SelecaoDeContratoDeVendaDeGraosView(IEnumerable<ContratoDeVendaDeGraosProxy> contratos)
    {
      InitializeComponent();

      // The contracts go straight to the view model; this form keeps no copy of them.
      viewModel = new SelecaoDeContratoDeVendaDeGraosViewModel(this, contratos);
    }

    public override void AtribuiDataSources()
    {
      grid.DataSource = viewModel.Contratos;
    }

    private void view_Load(object sender, EventArgs e)
    {
      AtribuiDataSources();

      // Runs after the data source is set, once the bound columns are present.
      DataGridFacilities.WrapColumnHeaders(grid);
    }

    private void btOk_Click(object sender, EventArgs e)
    {
      viewModel.AplicaSelecao(DataGridFacilities.SelectedIndex(grid));
    }

    private void grid_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
        btOk_Click(btOk, e);
    }

    private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      btOk_Click(btOk, e);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle anoStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle numerosStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle empresaStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle clienteStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle localStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle volumeStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle saldoStyle = new DataGridViewCellStyle();
      this.btOk = new Button();
      this.btCancelar = new Button();
      this.contratoBindingSource = new BindingSource(this.components);
      this.grid = new DataGridView();
      this.AnoFormatado = new DataGridViewTextBoxColumn();
      this.Numeros = new DataGridViewTextBoxColumn();
      this.NomeDaEmpresa = new DataGridViewTextBoxColumn();
      this.NomeDoCliente = new DataGridViewTextBoxColumn();
      this.LocalDeEntrega = new DataGridViewTextBoxColumn();
      this.VolumeNegociado = new DataGridViewTextBoxColumn();
      this.SaldoAEntregar = new DataGridViewTextBoxColumn();
      ((ISupportInitialize)(this.contratoBindingSource)).BeginInit();
      ((ISupportInitialize)(this.grid)).BeginInit();
      this.SuspendLayout();
      // 
      // btOk
      // 
      this.btOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btOk.Location = new Point(822, 375);
      this.btOk.Name = "btOk";
      this.btOk.Size = new Size(74, 22);
      this.btOk.TabIndex = 3;
      this.btOk.Text = "&Ok";
      this.btOk.UseVisualStyleBackColor = true;
      this.btOk.Click += new EventHandler(this.btOk_Click);
      // 
      // btCancelar
      // 
      this.btCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btCancelar.DialogResult = DialogResult.Cancel;
      this.btCancelar.Location = new Point(902, 375);
      this.btCancelar.Name = "btCancelar";
      this.btCancelar.Size = new Size(74, 22);
      this.btCancelar.TabIndex = 4;
      this.btCancelar.Text = "&Cancelar";
      this.btCancelar.UseVisualStyleBackColor = true;
      // 
      // contratoBindingSource
      // 
      this.contratoBindingSource.DataSource = typeof(SelecaoDeContratoDeVendaDeGraosViewModel.ContratoVM);
      // 
      // grid
      // 
      this.grid.AllowUserToAddRows = false;
      this.grid.AllowUserToDeleteRows = false;
      this.grid.AllowUserToResizeColumns = false;
      this.grid.AllowUserToResizeRows = false;
      this.grid.AutoGenerateColumns = false;
      this.grid.BackgroundColor = Color.White;
      this.grid.BorderStyle = BorderStyle.Fixed3D;
      this.grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
      this.grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
      this.grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
      headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      headerStyle.BackColor = Color.WhiteSmoke;
      headerStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      headerStyle.ForeColor = SystemColors.WindowText;
      headerStyle.SelectionBackColor = SystemColors.Highlight;
      headerStyle.SelectionForeColor = SystemColors.HighlightText;
      headerStyle.WrapMode = DataGridViewTriState.True;
      this.grid.ColumnHeadersDefaultCellStyle = headerStyle;
      this.grid.ColumnHeadersHeight = 47;
      this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.grid.Columns.AddRange(new DataGridViewColumn[] {
        this.AnoFormatado,
        this.Numeros,
        this.NomeDaEmpresa,
        this.NomeDoCliente,
        this.LocalDeEntrega,
        this.VolumeNegociado,
        this.SaldoAEntregar});
      this.grid.DataSource = this.contratoBindingSource;
      cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      cellStyle.BackColor = SystemColors.Window;
      cellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      cellStyle.ForeColor = SystemColors.ControlText;
      cellStyle.SelectionBackColor = SystemColors.MenuHighlight;
      cellStyle.SelectionForeColor = SystemColors.HighlightText;
      cellStyle.WrapMode = DataGridViewTriState.False;
      this.grid.DefaultCellStyle = cellStyle;
      this.grid.GridColor = SystemColors.ControlLight;
      this.grid.Location = new Point(8, 8);
      this.grid.MultiSelect = false;
      this.grid.Name = "grid";
      this.grid.ReadOnly = true;
      this.grid.RowHeadersVisible = false;
      this.grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.grid.RowTemplate.Height = 18;
      this.grid.RowTemplate.ReadOnly = true;
      this.grid.RowTemplate.Resizable = DataGridViewTriState.False;
      this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.grid.ShowCellErrors = false;
      this.grid.ShowCellToolTips = false;
      this.grid.ShowEditingIcon = false;
      this.grid.ShowRowErrors = false;
      this.grid.Size = new Size(968, 357);
      this.grid.TabIndex = 5;
      this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
      this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
      // 
      // AnoFormatado
      // 
      this.AnoFormatado.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      this.AnoFormatado.DataPropertyName = "AnoFormatado";
      anoStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      this.AnoFormatado.DefaultCellStyle = anoStyle;
      this.AnoFormatado.HeaderText = "Ano";
      this.AnoFormatado.Name = "AnoFormatado";
      this.AnoFormatado.ReadOnly = true;
      this.AnoFormatado.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.AnoFormatado.Width = 32;
      // 
      // Numeros
      // 
      this.Numeros.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      this.Numeros.DataPropertyName = "Numeros";
      numerosStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      this.Numeros.DefaultCellStyle = numerosStyle;
      this.Numeros.HeaderText = "Número";
      this.Numeros.Name = "Numeros";
      this.Numeros.ReadOnly = true;
      this.Numeros.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.Numeros.Width = 50;
      // 
      // NomeDaEmpresa
      // 
      this.NomeDaEmpresa.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.NomeDaEmpresa.DataPropertyName = "NomeDaEmpresa";
      empresaStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      this.NomeDaEmpresa.DefaultCellStyle = empresaStyle;
      this.NomeDaEmpresa.HeaderText = "Empresa";
      this.NomeDaEmpresa.Name = "NomeDaEmpresa";
      this.NomeDaEmpresa.ReadOnly = true;
      this.NomeDaEmpresa.SortMode = DataGridViewColumnSortMode.NotSortable;
      // 
      // NomeDoCliente
      // 
      this.NomeDoCliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      this.NomeDoCliente.DataPropertyName = "NomeDoCliente";
      clienteStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      this.NomeDoCliente.DefaultCellStyle = clienteStyle;
      this.NomeDoCliente.HeaderText = "Cliente";
      this.NomeDoCliente.Name = "NomeDoCliente";
      this.NomeDoCliente.ReadOnly = true;
      this.NomeDoCliente.Width = 65;
      // 
      // LocalDeEntrega
      // 
      this.LocalDeEntrega.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      this.LocalDeEntrega.DataPropertyName = "LocalDeEntrega";
      localStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      localStyle.NullValue = null;
      this.LocalDeEntrega.DefaultCellStyle = localStyle;
      this.LocalDeEntrega.HeaderText = "Local de Entrega";
      this.LocalDeEntrega.Name = "LocalDeEntrega";
      this.LocalDeEntrega.ReadOnly = true;
      this.LocalDeEntrega.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.LocalDeEntrega.Width = 84;
      // 
      // VolumeNegociado
      // 
      this.VolumeNegociado.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.VolumeNegociado.DataPropertyName = "VolumeNegociado";
      volumeStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      volumeStyle.Format = "N0";
      volumeStyle.NullValue = null;
      this.VolumeNegociado.DefaultCellStyle = volumeStyle;
      this.VolumeNegociado.HeaderText = "Quantidade_Negociada_(Kg)";
      this.VolumeNegociado.MinimumWidth = 80;
      this.VolumeNegociado.Name = "VolumeNegociado";
      this.VolumeNegociado.ReadOnly = true;
      this.VolumeNegociado.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.VolumeNegociado.Width = 80;
      // 
      // SaldoAEntregar
      // 
      this.SaldoAEntregar.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.SaldoAEntregar.DataPropertyName = "SaldoAEntregar";
      saldoStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      saldoStyle.Format = "N0";
      saldoStyle.NullValue = null;
      this.SaldoAEntregar.DefaultCellStyle = saldoStyle;
      this.SaldoAEntregar.HeaderText = "Saldo a_Entregar_(Kg)";
      this.SaldoAEntregar.MinimumWidth = 80;
      this.SaldoAEntregar.Name = "SaldoAEntregar";
      this.SaldoAEntregar.ReadOnly = true;
      this.SaldoAEntregar.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.SaldoAEntregar.Width = 80;
      // 
      // SelecaoDeContratoDeVendaDeGraosView
      // 
      this.AcceptButton = this.btOk;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.btCancelar;
      this.ClientSize = new Size(984, 409);
      this.Controls.Add(this.grid);
      this.Controls.Add(this.btOk);
      this.Controls.Add(this.btCancelar);
      this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelecaoDeContratoDeVendaDeGraosView";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "044 - Seleção de contrato de venda de grãos";
      this.Load += new EventHandler(this.view_Load);
      ((ISupportInitialize)(this.contratoBindingSource)).EndInit();
      ((ISupportInitialize)(this.grid)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
