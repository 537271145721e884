/*
 * Shows a company's addresses in a grid and returns the one the user picks. The grid is bound when
 * the form loads, and the address column is rebuilt from street, number and complement each time a
 * cell is painted. Ok, Enter or a double-click stores the selected row's address and closes with
 * DialogResult OK. Cancel leaves Endereco null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using static DataTransfer.DTO.EmpresaDTO;
using IxsaVan.generico;

namespace IxsaVan.selecao {
   /// <summary>
   /// Rotina de seleção de um dos endereços de uma empresa
   /// </summary>
   public class FSelecionaEnderecoDeEmpresa : GenericFormModal {
      #region Attributes

      /// <summary>
      /// The caller's list is kept as given and bound only when the form loads.
      /// </summary>
      private readonly List<Endereco> enderecos;
      Endereco endereco;
      public Endereco Endereco {
         get { return endereco; }
         private set {
            if (!Equals( endereco, value )) {
               endereco = value;
               NotifyPropertyChanged( "Endereco" );
            }
         }
      }

      #endregion

      public FSelecionaEnderecoDeEmpresa(List<Endereco> enderecos) : base() {
         InitializeComponent();
         this.enderecos = enderecos;
      }

      #region Functions

      void load() {
         this.grid.DataSource = enderecos;
         // The guard keeps Rows[0] from being read when the list is empty.
         if (this.enderecos.Count > 0) this.grid.Rows[0].Selected = true;
      }

      private void FSelecionaEmpresa_Load(object sender, EventArgs e) => load();

      /// <summary>
      /// Column 0 has no DataPropertyName, so its text is built here from the row's address, with
      /// nulls read as empty. Street "Rua A ", number "10" and no complement give "Rua A 10".
      /// </summary>
      private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
         if (e.RowIndex < 0) return;
         var item = this.grid.Rows[e.RowIndex].DataBoundItem as Endereco;
         if (item == null) return;
         var logradouro = item.Logradouro ?? string.Empty;
         var numero = item.Numero ?? string.Empty;
         var complemento = item.Complemento ?? string.Empty;
         this.grid.Rows[e.RowIndex].Cells[0].Value = (logradouro.Trim() + " " + numero + " " + complemento).Trim();
      }

      #endregion

      #region Events

      void btOk_Click(object sender, EventArgs e) {
         // With no row selected nothing happens and the dialog stays open.
         if (this.grid.SelectedRows.Count == 0) return;
         this.Endereco = this.grid.SelectedRows[0].DataBoundItem as Endereco;
         DialogResult = DialogResult.OK;
      }

      private void grid_KeyDown(object sender, KeyEventArgs e) {
         if (e.KeyCode == Keys.Return) btOk_Click( btOk, e );
      }

      /// <summary>
      /// Any double-click in the grid, header included, confirms the row currently selected.
      /// </summary>
      private void grid_DoubleClick(object sender, EventArgs e) {
         btOk_Click( btOk, null );
      }

      #endregion

      #region GarbageCollector

      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #endregion

      #region Designer

      private IContainer components;
      private Button btOk;
      private Button btCancelar;
      private DataGridView grid;
      private BindingSource enderecoDeEmpresaBindingSource;
      private DataGridViewTextBoxColumn EnderecoComposto;
      private DataGridViewTextBoxColumn bairroDataGridViewTextBoxColumn;

      /// <summary>
      /// AutoGenerateColumns is false, so only the address and district columns appear; the
      /// district column takes its text from Bairro.
      /// </summary>
      private void InitializeComponent() {
         this.components = new Container();
         DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
         DataGridViewCellStyle enderecoStyle = new DataGridViewCellStyle();
         DataGridViewCellStyle bairroStyle = new DataGridViewCellStyle();
         this.btOk = new Button();
         this.btCancelar = new Button();
         this.grid = new DataGridView();
         this.EnderecoComposto = new DataGridViewTextBoxColumn();
         this.bairroDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
         this.enderecoDeEmpresaBindingSource = new BindingSource( this.components );
         ((ISupportInitialize)this.grid).BeginInit();
         ((ISupportInitialize)this.enderecoDeEmpresaBindingSource).BeginInit();
         this.SuspendLayout();

         this.btOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.btOk.Location = new Point( 300, 363 );
         this.btOk.Name = "btOk";
         this.btOk.Size = new Size( 74, 22 );
         this.btOk.TabIndex = 1;
         this.btOk.Text = "&Ok";
         this.btOk.UseVisualStyleBackColor = true;
         this.btOk.Click += new EventHandler( this.btOk_Click );

         this.btCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.btCancelar.DialogResult = DialogResult.Cancel;
         this.btCancelar.Location = new Point( 380, 363 );
         this.btCancelar.Name = "btCancelar";
         this.btCancelar.Size = new Size( 74, 22 );
         this.btCancelar.TabIndex = 2;
         this.btCancelar.Text = "&Cancelar";
         this.btCancelar.UseVisualStyleBackColor = true;

         this.grid.AllowUserToAddRows = false;
         this.grid.AllowUserToDeleteRows = false;
         this.grid.AllowUserToResizeColumns = false;
         this.grid.AllowUserToResizeRows = false;
         this.grid.AutoGenerateColumns = false;
         this.grid.BackgroundColor = Color.White;
         this.grid.BorderStyle = BorderStyle.Fixed3D;
         this.grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
         this.grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
         this.grid.Columns.AddRange( new DataGridViewColumn[] {
            this.EnderecoComposto,
            this.bairroDataGridViewTextBoxColumn } );
         this.grid.DataSource = this.enderecoDeEmpresaBindingSource;
         cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         cellStyle.BackColor = SystemColors.Window;
         cellStyle.Font = new Font( "Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0 );
         cellStyle.ForeColor = SystemColors.ControlText;
         cellStyle.SelectionBackColor = SystemColors.MenuHighlight;
         cellStyle.SelectionForeColor = SystemColors.HighlightText;
         cellStyle.WrapMode = DataGridViewTriState.False;
         this.grid.DefaultCellStyle = cellStyle;
         this.grid.GridColor = SystemColors.ControlLight;
         this.grid.Location = new Point( 12, 12 );
         this.grid.MultiSelect = false;
         this.grid.Name = "grid";
         this.grid.ReadOnly = true;
         this.grid.RowHeadersVisible = false;
         this.grid.RowTemplate.Height = 18;
         this.grid.ScrollBars = ScrollBars.Vertical;
         this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         this.grid.ShowEditingIcon = false;
         this.grid.Size = new Size( 442, 345 );
         this.grid.TabIndex = 0;
         this.grid.CellPainting += new DataGridViewCellPaintingEventHandler( this.grid_CellPainting );
         this.grid.DoubleClick += new EventHandler( this.grid_DoubleClick );
         this.grid.KeyDown += new KeyEventHandler( this.grid_KeyDown );

         this.EnderecoComposto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         enderecoStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         this.EnderecoComposto.DefaultCellStyle = enderecoStyle;
         this.EnderecoComposto.HeaderText = "Endereço";
         this.EnderecoComposto.Name = "EnderecoComposto";
         this.EnderecoComposto.ReadOnly = true;

         this.bairroDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
         this.bairroDataGridViewTextBoxColumn.DataPropertyName = "Bairro";
         bairroStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
         this.bairroDataGridViewTextBoxColumn.DefaultCellStyle = bairroStyle;
         this.bairroDataGridViewTextBoxColumn.HeaderText = "Bairro";
         this.bairroDataGridViewTextBoxColumn.Name = "bairroDataGridViewTextBoxColumn";
         this.bairroDataGridViewTextBoxColumn.ReadOnly = true;
         this.bairroDataGridViewTextBoxColumn.Width = 60;

         this.enderecoDeEmpresaBindingSource.DataSource = typeof( Endereco );

         this.AcceptButton = this.btOk;
         this.AutoScaleDimensions = new SizeF( 6F, 13F );
         this.AutoScaleMode = AutoScaleMode.Font;
         this.CancelButton = this.btCancelar;
         this.ClientSize = new Size( 465, 397 );
         this.Controls.Add( this.btOk );
         this.Controls.Add( this.btCancelar );
         this.Controls.Add( this.grid );
         this.Font = new Font( "Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0 );
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.KeyPreview = true;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FSelecionaEnderecoDeEmpresa";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = "001 - Seleção de endereço";
         this.Load += new EventHandler( this.FSelecionaEmpresa_Load );
         ((ISupportInitialize)this.grid).EndInit();
         ((ISupportInitialize)this.enderecoDeEmpresaBindingSource).EndInit();
         this.ResumeLayout( false );
      }

      #endregion

   }
}
