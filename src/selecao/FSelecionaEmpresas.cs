/*
 * Shows a modal list of companies with a check box per row and returns the checked ones. The
 * constructor wraps the given companies in a BindingList, and inicializa checks the rows whose ids
 * were passed in before binding the grid. Row clicks and the mark-all box change IsChecked on the
 * shared DTOs. Ok, or Enter in the grid, runs valida, which rebuilds both result lists from the
 * check marks. DialogResult becomes OK only when at least one company is checked.
 */
using DataTransfer.DTO;
using Facilities.classes;
using IxsaVan.generico;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxsaVan.selecao {
   public class FSelecionaEmpresas : GenericFormModal {
      #region Attributos

      /// <summary>
      /// The DTOs are the caller's own objects, so check marks set in this dialog remain on them
      /// after it closes.
      /// </summary>
      private readonly BindingList<EmpresaDTO> empresas;
      /// <summary>
      /// Stays null until a successful Ok, when valida fills it with the checked companies in grid
      /// order.
      /// </summary>
      private List<EmpresaDTO> empresasSelecionadas;
      public List<EmpresaDTO> EmpresasSelecionadas {
         get { return empresasSelecionadas; }
         private set {
            if (!Equals( empresasSelecionadas, value )) {
               empresasSelecionadas = value;
               NotifyPropertyChanged( "EmpresasSelecionadas" );
            }
         }
      }
      /// <summary>
      /// Holds the ids passed in until a successful Ok replaces it with the ids of the checked
      /// companies.
      /// </summary>
      private List<int> idsEmpresasSelecionadas;
      public List<int> IdsEmpresasSelecionadas {
         get { return idsEmpresasSelecionadas; }
         private set {
            if (!Equals( idsEmpresasSelecionadas, value )) {
               idsEmpresasSelecionadas = value;
               NotifyPropertyChanged( "IdsEmpresasSelecionadas" );
            }
         }
      }

      #endregion

      #region Constructor

      public FSelecionaEmpresas(List<EmpresaDTO> empresas, List<int> idsEmpresas) : base() {
         InitializeComponent();
         this.empresas = new BindingList<EmpresaDTO>( empresas );
         // A null list becomes empty, so inicializa's Contains works and no row starts checked.
         this.IdsEmpresasSelecionadas = idsEmpresas ?? new List<int>();
         inicializa();
      }

      #endregion

      #region Functions

      /// <summary>
      /// Ids [2, 5] with companies 1, 2 and 3 leave only company 2 checked, and binding the
      /// BindingList replaces the designer's binding source.
      /// </summary>
      void inicializa() {
         foreach (var item in empresas) {
            item.IsChecked = IdsEmpresasSelecionadas.Contains( item.Id );
         }
         this.grid.DataSource = empresas;
         DataGridFacilities.SelectRow( this.grid, 0 );
      }

      #endregion

      #region Validations

      /// <summary>
      /// Shows a message and returns false on an empty selection; IdsEmpresasSelecionadas is left
      /// unchanged in that case.
      /// </summary>
      bool valida() {
         this.EmpresasSelecionadas = empresas.Where( empresa => empresa.IsChecked ).ToList();
         if (!this.EmpresasSelecionadas.Any()) {
            this.showMessage( "É necessário selecionar uma ou mais empresas!" );
            return false;
         } else {
            this.IdsEmpresasSelecionadas = this.EmpresasSelecionadas.Select( empresa => empresa.Id ).ToList();
         }
         return true;
      }
      #endregion

      #region Events

      void btOk_Click(object sender, EventArgs e) {
         if (!valida()) return;
         DialogResult = DialogResult.OK;
      }

      private void grid_KeyUp(object sender, KeyEventArgs e) {
         if (e.KeyCode == Keys.Return) btOk_Click( btOk, null );
      }

      /// <summary>
      /// Header clicks (row index -1) are ignored; the grid is read-only, so the check mark in
      /// column 0 is flipped in code and written to the bound DTO.
      /// </summary>
      private void grid_CellClick(object sender, DataGridViewCellEventArgs e) {
         if (e.RowIndex < 0 || grid.SelectedRows.Count == 0) return;
         grid.SelectedRows[0].Cells[0].Value = !(bool)grid.SelectedRows[0].Cells[0].Value;
      }

      /// <summary>
      /// Checks all rows if any is unchecked and unchecks all if all are checked: 3 of 5 checked
      /// gives 5, 5 of 5 gives none.
      /// </summary>
      private void ckMarcarTodas_Click(object sender, EventArgs e) {
         bool marcar = empresas.Where( empresa => empresa.IsChecked ).Count() < empresas.Count;
         foreach (var empresa in empresas) {
            empresa.IsChecked = marcar;
         }
         // Makes the grid re-read the IsChecked values changed in the loop.
         empresas.ResetBindings();
         // Resets the box to indeterminate so it shows no state of its own between clicks.
         ckMarcarTodas.CheckState = CheckState.Indeterminate;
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
      private BindingSource empresaBindingSource;
      private DataGridViewCheckBoxColumn IsChecked;
      private DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
      private DataGridViewTextBoxColumn nomeDataGridViewTextBoxColumn;
      private DataGridViewTextBoxColumn razaoSocialDataGridViewTextBoxColumn;
      private CheckBox ckMarcarTodas;

      private void InitializeComponent() {
         this.components = new Container();
         DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
         DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
         DataGridViewCellStyle idStyle = new DataGridViewCellStyle();
         DataGridViewCellStyle nomeStyle = new DataGridViewCellStyle();
         DataGridViewCellStyle razaoSocialStyle = new DataGridViewCellStyle();
         this.btOk = new Button();
         this.btCancelar = new Button();
         this.grid = new DataGridView();
         this.IsChecked = new DataGridViewCheckBoxColumn();
         this.idDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
         this.nomeDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
         this.razaoSocialDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
         this.empresaBindingSource = new BindingSource( this.components );
         this.ckMarcarTodas = new CheckBox();
         ((ISupportInitialize)this.grid).BeginInit();
         ((ISupportInitialize)this.empresaBindingSource).BeginInit();
         this.SuspendLayout();

         this.btOk.Location = new Point( 620, 300 );
         this.btOk.Name = "btOk";
         this.btOk.Size = new Size( 74, 22 );
         this.btOk.TabIndex = 15;
         this.btOk.Text = "&Ok";
         this.btOk.UseVisualStyleBackColor = true;
         this.btOk.Click += new EventHandler( this.btOk_Click );

         this.btCancelar.DialogResult = DialogResult.Cancel;
         this.btCancelar.Location = new Point( 700, 300 );
         this.btCancelar.Name = "btCancelar";
         this.btCancelar.Size = new Size( 74, 22 );
         this.btCancelar.TabIndex = 16;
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
         headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
         headerStyle.BackColor = SystemColors.Control;
         headerStyle.Font = new Font( "Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0 );
         headerStyle.ForeColor = SystemColors.WindowText;
         headerStyle.SelectionBackColor = SystemColors.Highlight;
         headerStyle.SelectionForeColor = SystemColors.HighlightText;
         headerStyle.WrapMode = DataGridViewTriState.True;
         this.grid.ColumnHeadersDefaultCellStyle = headerStyle;
         this.grid.Columns.AddRange( new DataGridViewColumn[] {
            this.IsChecked,
            this.idDataGridViewTextBoxColumn,
            this.nomeDataGridViewTextBoxColumn,
            this.razaoSocialDataGridViewTextBoxColumn } );
         this.grid.DataSource = this.empresaBindingSource;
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
         this.grid.Size = new Size( 762, 278 );
         this.grid.StandardTab = true;
         this.grid.TabIndex = 14;
         this.grid.TabStop = false;
         this.grid.CellClick += new DataGridViewCellEventHandler( this.grid_CellClick );
         this.grid.KeyUp += new KeyEventHandler( this.grid_KeyUp );

         this.IsChecked.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
         this.IsChecked.DataPropertyName = "IsChecked";
         this.IsChecked.HeaderText = "";
         this.IsChecked.Name = "IsChecked";
         this.IsChecked.ReadOnly = true;
         this.IsChecked.Width = 5;

         this.idDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
         this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
         idStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
         this.idDataGridViewTextBoxColumn.DefaultCellStyle = idStyle;
         this.idDataGridViewTextBoxColumn.HeaderText = "Código";
         this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
         this.idDataGridViewTextBoxColumn.ReadOnly = true;
         this.idDataGridViewTextBoxColumn.Width = 65;

         this.nomeDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         this.nomeDataGridViewTextBoxColumn.DataPropertyName = "Nome";
         nomeStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         this.nomeDataGridViewTextBoxColumn.DefaultCellStyle = nomeStyle;
         this.nomeDataGridViewTextBoxColumn.HeaderText = "Nome Fantasia";
         this.nomeDataGridViewTextBoxColumn.Name = "nomeDataGridViewTextBoxColumn";
         this.nomeDataGridViewTextBoxColumn.ReadOnly = true;

         this.razaoSocialDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         this.razaoSocialDataGridViewTextBoxColumn.DataPropertyName = "RazaoSocial";
         razaoSocialStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
         this.razaoSocialDataGridViewTextBoxColumn.DefaultCellStyle = razaoSocialStyle;
         this.razaoSocialDataGridViewTextBoxColumn.HeaderText = "Razão Social";
         this.razaoSocialDataGridViewTextBoxColumn.Name = "razaoSocialDataGridViewTextBoxColumn";
         this.razaoSocialDataGridViewTextBoxColumn.ReadOnly = true;

         this.empresaBindingSource.DataSource = typeof( EmpresaDTO );

         this.ckMarcarTodas.AutoSize = true;
         this.ckMarcarTodas.Checked = true;
         this.ckMarcarTodas.CheckState = CheckState.Indeterminate;
         this.ckMarcarTodas.ForeColor = Color.Black;
         this.ckMarcarTodas.Location = new Point( 12, 296 );
         this.ckMarcarTodas.Name = "ckMarcarTodas";
         this.ckMarcarTodas.Size = new Size( 143, 17 );
         this.ckMarcarTodas.TabIndex = 17;
         this.ckMarcarTodas.Text = "Marcar/desmarcar todas";
         this.ckMarcarTodas.UseVisualStyleBackColor = true;
         this.ckMarcarTodas.Click += new EventHandler( this.ckMarcarTodas_Click );

         this.AcceptButton = this.btOk;
         this.AutoScaleDimensions = new SizeF( 6F, 13F );
         this.AutoScaleMode = AutoScaleMode.Font;
         this.CancelButton = this.btCancelar;
         this.ClientSize = new Size( 786, 335 );
         this.Controls.Add( this.ckMarcarTodas );
         this.Controls.Add( this.btOk );
         this.Controls.Add( this.btCancelar );
         this.Controls.Add( this.grid );
         this.Font = new Font( "Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0 );
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.KeyPreview = true;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FSelecionaEmpresas";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = "Selecione as empresas";
         ((ISupportInitialize)this.grid).EndInit();
         ((ISupportInitialize)this.empresaBindingSource).EndInit();
         this.ResumeLayout( false );
         this.PerformLayout();
      }

      #endregion
   }
}
