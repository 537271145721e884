/*
 * Shows a read-only grid of grain sale contracts in a modal dialog and lets the user pick one. The
 * constructor builds the controls, then binds the grid to the list the caller passes in. Load
 * preselects the first row. The Ok button, the Enter key and a double-click all run the same
 * confirm step: it copies the selected row's bound item into ContratoSelecionado and sets
 * DialogResult to OK, which closes the dialog. Cancel or Escape closes it with DialogResult.Cancel
 * and leaves ContratoSelecionado unset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.Proxy;
using IxsaVan.generico;

namespace IxsaVan.selecao {
	public class FSelecionaContratoDeVendaDeGraos : GenericFormModal {
		/// <summary>
		/// Backing field for ContratoSelecionado. It stays null until the user confirms a row.
		/// </summary>
		ContratoDeVendaDeGraosProxy contratoSelecionado;
		/// <summary>
		/// Holds the components created with it, such as contratoBindingSource, so that Dispose can
		/// release them together.
		/// </summary>
		IContainer components;
		Button btOk;
		Button btCancelar;
		BindingSource contratoBindingSource;
		DataGridView grid;
		DataGridViewTextBoxColumn AnoAgricola;
		DataGridViewTextBoxColumn Numero;
		DataGridViewTextBoxColumn LocalDeEntrega;
		DataGridViewTextBoxColumn VolumeNegociado;
		DataGridViewTextBoxColumn VolumeEntregue;
		DataGridViewTextBoxColumn VolumeEmTransito;
		DataGridViewTextBoxColumn SaldoAEntregar;
		/// <summary>
		/// Result of the dialog, to be read after it closes with OK. It can only be set from inside
		/// the form, by btOk_Click.
		/// </summary>
		public ContratoDeVendaDeGraosProxy ContratoSelecionado {
			get { return this.contratoSelecionado; }
			private set {
				// Assigning the contract that is already held returns here, so no change
				// notification is raised.
				if (Equals(this.contratoSelecionado, value)) return;
				this.contratoSelecionado = value;
				this.NotifyPropertyChanged("ContratoSelecionado");
			}
		}
		/// <summary>
		/// The caller supplies the contracts to list. The dialog does not load them itself.
		/// </summary>
		public FSelecionaContratoDeVendaDeGraos (BindingList<ContratoDeVendaDeGraosProxy> contratos) {
			InitializeComponent();
			// This must run after InitializeComponent, because the grid only exists after that
			// call. It replaces the design-time binding source with the caller's list. Because
			// AutoGenerateColumns is false, the grid still shows only the seven designed columns,
			// bound by property name.
			this.grid.DataSource = contratos;
		}
		/// <summary>
		/// Preselects the first row, so pressing Ok or Enter right away returns the first contract.
		/// With an empty list nothing is selected.
		/// </summary>
		void view_Load (Object sender, EventArgs e) {
			if (this.grid.Rows.Count > 0) {
				this.grid.Rows[0].Selected = true;
			}
		}
		void btOk_Click (Object sender, EventArgs e) {
			// With no selected row, for example an empty list, the dialog stays open and nothing
			// is returned.
			if (this.grid.SelectedRows.Count == 0) return;
			// MultiSelect is false and rows are selected whole, so at most one row is selected.
			// Its DataBoundItem is the proxy object from the caller's list.
			this.ContratoSelecionado = (ContratoDeVendaDeGraosProxy)this.grid.SelectedRows[0].DataBoundItem;
			// Setting DialogResult closes a form shown with ShowDialog and returns OK to the
			// caller.
			this.DialogResult = DialogResult.OK;
		}
		void grid_KeyDown (Object sender, KeyEventArgs e) {
			// Enter on the grid runs the same confirm path as the Ok button, which is also the
			// form's AcceptButton.
			if (e.KeyCode == Keys.Return) {
				this.btOk_Click(this.btOk, e);
			}
		}
		void grid_CellDoubleClick (Object sender, DataGridViewCellEventArgs e) {
			// The handler ignores e.RowIndex and confirms whatever row is selected. A double-click
			// on a column header, where RowIndex is -1, therefore still returns the currently
			// selected contract.
			this.btOk_Click(this.btOk, e);
		}
		protected override void Dispose (bool disposing) {
			// Releases the components container, and the binding source in it, only on an explicit
			// dispose.
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		void InitializeComponent () {
			this.components = new Container();
			DataGridViewCellStyle estiloCabecalho = new DataGridViewCellStyle();
			DataGridViewCellStyle estiloPadrao = new DataGridViewCellStyle();
			DataGridViewCellStyle estiloAno = new DataGridViewCellStyle();
			DataGridViewCellStyle estiloNumero = new DataGridViewCellStyle();
			DataGridViewCellStyle estiloLocal = new DataGridViewCellStyle();
			DataGridViewCellStyle estiloNegociado = new DataGridViewCellStyle();
			DataGridViewCellStyle estiloEntregue = new DataGridViewCellStyle();
			DataGridViewCellStyle estiloEmTransito = new DataGridViewCellStyle();
			DataGridViewCellStyle estiloSaldo = new DataGridViewCellStyle();
			this.btOk = new Button();
			this.btCancelar = new Button();
			// Passing the container to the constructor registers the binding source for disposal
			// in Dispose.
			this.contratoBindingSource = new BindingSource(this.components);
			this.grid = new DataGridView();
			this.AnoAgricola = new DataGridViewTextBoxColumn();
			this.Numero = new DataGridViewTextBoxColumn();
			this.LocalDeEntrega = new DataGridViewTextBoxColumn();
			this.VolumeNegociado = new DataGridViewTextBoxColumn();
			this.VolumeEntregue = new DataGridViewTextBoxColumn();
			this.VolumeEmTransito = new DataGridViewTextBoxColumn();
			this.SaldoAEntregar = new DataGridViewTextBoxColumn();
			((ISupportInitialize)this.contratoBindingSource).BeginInit();
			((ISupportInitialize)this.grid).BeginInit();
			// Initialization and layout stay suspended while the properties are set. EndInit and
			// ResumeLayout at the end apply them in one pass.
			this.SuspendLayout();
			// btOk
			this.btOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btOk.Location = new Point(775, 375);
			this.btOk.Name = "btOk";
			this.btOk.Size = new Size(74, 22);
			this.btOk.TabIndex = 3;
			this.btOk.Text = "&Ok";
			this.btOk.UseVisualStyleBackColor = true;
			this.btOk.Click += new EventHandler(this.btOk_Click);
			// btCancelar
			this.btCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			// Clicking this button, or pressing Escape because it is the CancelButton, closes the
			// dialog with Cancel and does not touch ContratoSelecionado.
			this.btCancelar.DialogResult = DialogResult.Cancel;
			this.btCancelar.Location = new Point(855, 375);
			this.btCancelar.Name = "btCancelar";
			this.btCancelar.Size = new Size(74, 22);
			this.btCancelar.TabIndex = 4;
			this.btCancelar.Text = "&Cancelar";
			this.btCancelar.UseVisualStyleBackColor = true;
			// contratoBindingSource
			this.contratoBindingSource.DataSource = typeof(ContratoDeVendaDeGraosProxy);
			// grid
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeColumns = false;
			this.grid.AllowUserToResizeRows = false;
			// Turned off so that only the columns added below appear, whatever properties the
			// bound objects have.
			this.grid.AutoGenerateColumns = false;
			this.grid.BackgroundColor = Color.White;
			this.grid.BorderStyle = BorderStyle.Fixed3D;
			this.grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
			// Copying rows to the clipboard with Ctrl+C is turned off.
			this.grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
			this.grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			estiloCabecalho.Alignment = DataGridViewContentAlignment.MiddleCenter;
			estiloCabecalho.BackColor = Color.WhiteSmoke;
			estiloCabecalho.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			estiloCabecalho.ForeColor = SystemColors.WindowText;
			estiloCabecalho.SelectionBackColor = SystemColors.Highlight;
			estiloCabecalho.SelectionForeColor = SystemColors.HighlightText;
			// Wrapping, together with the fixed 47-pixel header height, lets long headers such as
			// "Quantidade Negociada (Kg)" span several lines inside 80-pixel columns.
			estiloCabecalho.WrapMode = DataGridViewTriState.True;
			this.grid.ColumnHeadersDefaultCellStyle = estiloCabecalho;
			this.grid.ColumnHeadersHeight = 47;
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.Columns.AddRange(new DataGridViewColumn[] {
				this.AnoAgricola,
				this.Numero,
				this.LocalDeEntrega,
				this.VolumeNegociado,
				this.VolumeEntregue,
				this.VolumeEmTransito,
				this.SaldoAEntregar});
			this.grid.DataSource = this.contratoBindingSource;
			estiloPadrao.Alignment = DataGridViewContentAlignment.MiddleLeft;
			estiloPadrao.BackColor = SystemColors.Window;
			estiloPadrao.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			estiloPadrao.ForeColor = SystemColors.ControlText;
			estiloPadrao.SelectionBackColor = SystemColors.MenuHighlight;
			estiloPadrao.SelectionForeColor = SystemColors.HighlightText;
			estiloPadrao.WrapMode = DataGridViewTriState.False;
			this.grid.DefaultCellStyle = estiloPadrao;
			this.grid.GridColor = SystemColors.ControlLight;
			this.grid.Location = new Point(8, 8);
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			// The grid and every row template are read-only, so the grid can only be used to
			// select, never to edit.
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
			this.grid.Size = new Size(921, 357);
			this.grid.TabIndex = 5;
			this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
			// AnoAgricola
			this.AnoAgricola.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.AnoAgricola.DataPropertyName = "AnoAgricola";
			estiloAno.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.AnoAgricola.DefaultCellStyle = estiloAno;
			this.AnoAgricola.HeaderText = "Ano";
			this.AnoAgricola.Name = "AnoAgricola";
			this.AnoAgricola.ReadOnly = true;
			this.AnoAgricola.SortMode = DataGridViewColumnSortMode.NotSortable;
			// Numero
			this.Numero.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			this.Numero.DataPropertyName = "Numero";
			estiloNumero.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.Numero.DefaultCellStyle = estiloNumero;
			this.Numero.HeaderText = "Número";
			this.Numero.Name = "Numero";
			this.Numero.ReadOnly = true;
			this.Numero.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.Numero.Width = 50;
			// LocalDeEntrega
			this.LocalDeEntrega.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.LocalDeEntrega.DataPropertyName = "LocalDeEntrega";
			estiloLocal.Alignment = DataGridViewContentAlignment.MiddleLeft;
			// A null NullValue shows an empty cell when the bound value is null.
			estiloLocal.NullValue = null;
			this.LocalDeEntrega.DefaultCellStyle = estiloLocal;
			this.LocalDeEntrega.HeaderText = "Local de Entrega";
			this.LocalDeEntrega.Name = "LocalDeEntrega";
			this.LocalDeEntrega.ReadOnly = true;
			this.LocalDeEntrega.SortMode = DataGridViewColumnSortMode.NotSortable;
			// VolumeNegociado
			this.VolumeNegociado.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.VolumeNegociado.DataPropertyName = "VolumeNegociado";
			estiloNegociado.Alignment = DataGridViewContentAlignment.MiddleRight;
			// N0 rounds to a whole number and adds group separators for the current culture. For
			// example, 12500.7 shows as 12,501 in en-US and as 12.501 in pt-BR.
			estiloNegociado.Format = "N0";
			estiloNegociado.NullValue = null;
			this.VolumeNegociado.DefaultCellStyle = estiloNegociado;
			this.VolumeNegociado.HeaderText = "Quantidade Negociada (Kg)";
			this.VolumeNegociado.MinimumWidth = 80;
			this.VolumeNegociado.Name = "VolumeNegociado";
			this.VolumeNegociado.ReadOnly = true;
			this.VolumeNegociado.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.VolumeNegociado.Width = 80;
			// VolumeEntregue
			this.VolumeEntregue.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.VolumeEntregue.DataPropertyName = "VolumeEntregue";
			estiloEntregue.Alignment = DataGridViewContentAlignment.MiddleRight;
			estiloEntregue.Format = "N0";
			estiloEntregue.NullValue = null;
			this.VolumeEntregue.DefaultCellStyle = estiloEntregue;
			this.VolumeEntregue.HeaderText = "Quantidade Entregue (Kg)";
			this.VolumeEntregue.MinimumWidth = 80;
			this.VolumeEntregue.Name = "VolumeEntregue";
			this.VolumeEntregue.ReadOnly = true;
			this.VolumeEntregue.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.VolumeEntregue.Width = 80;
			// VolumeEmTransito
			this.VolumeEmTransito.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.VolumeEmTransito.DataPropertyName = "VolumeEmTransito";
			estiloEmTransito.Alignment = DataGridViewContentAlignment.MiddleRight;
			estiloEmTransito.Format = "N0";
			estiloEmTransito.NullValue = null;
			this.VolumeEmTransito.DefaultCellStyle = estiloEmTransito;
			this.VolumeEmTransito.HeaderText = "Quantidade em Trânsito (Kg)";
			this.VolumeEmTransito.MinimumWidth = 80;
			this.VolumeEmTransito.Name = "VolumeEmTransito";
			this.VolumeEmTransito.ReadOnly = true;
			this.VolumeEmTransito.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.VolumeEmTransito.Width = 80;
			// SaldoAEntregar
			this.SaldoAEntregar.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.SaldoAEntregar.DataPropertyName = "SaldoAEntregar";
			estiloSaldo.Alignment = DataGridViewContentAlignment.MiddleRight;
			// Same N0 format as the other volume columns, so all four kilogram figures line up,
			// right-aligned as whole numbers.
			estiloSaldo.Format = "N0";
			estiloSaldo.NullValue = null;
			this.SaldoAEntregar.DefaultCellStyle = estiloSaldo;
			this.SaldoAEntregar.HeaderText = "Saldo a Entregar (Kg)";
			this.SaldoAEntregar.MinimumWidth = 80;
			this.SaldoAEntregar.Name = "SaldoAEntregar";
			this.SaldoAEntregar.ReadOnly = true;
			this.SaldoAEntregar.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.SaldoAEntregar.Width = 80;
			// FSelecionaContratoDeVendaDeGraos
			this.AcceptButton = this.btOk;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btCancelar;
			this.ClientSize = new Size(937, 409);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.btOk);
			this.Controls.Add(this.btCancelar);
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			// The form sees key presses before its child controls do.
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FSelecionaContratoDeVendaDeGraos";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "044 - Seleção de contrato de venda de grãos";
			// Load runs after the constructor has bound the caller's list, so its rows are present
			// when the first row is preselected.
			this.Load += new EventHandler(this.view_Load);
			((ISupportInitialize)this.contratoBindingSource).EndInit();
			((ISupportInitialize)this.grid).EndInit();
			this.ResumeLayout(false);
		}

	}
}
