/*
 * Shows cost centres from the view model in a modal grid and hands the chosen row back to it. On
 * Load the grid is pointed at the view model's list and the two checkboxes are bound to its filter
 * flags. Typing in the search box restarts a 600 ms timer, so one search runs after the user
 * pauses. Clicking a column header asks the view model to sort by that column's property. Ok,
 * Enter or a double-click passes the selected row index to the view model, which exposes the
 * result as CentroDeCustoSelecionado.
 */
using Facilities.classes;
using IxsaVan.selecao.ViewModels;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.generico;

namespace IxsaVan.selecao.Views
{
  public class SelecaoDeCentroDeCustoView: GenericFormModal
  {
    /// <summary>
    /// Created after InitializeComponent, so the controls exist when the view model receives this
    /// form.
    /// </summary>
    private readonly SelecaoDeCentroDeCustoViewModel viewModel;

    private IContainer components;
    private Button btOk;
    private Button btCancelar;
    private DataGridView grid;
    private BindingSource bindingSource;
    private Label label1;
    private TextBox tbLocalizar;
    private System.Windows.Forms.Timer timer;
    private CheckBox ckProdutivos;
    private CheckBox ckNaoProdutivos;
    private DataGridViewTextBoxColumn Id;
    private DataGridViewTextBoxColumn Nome;
    private DataGridViewTextBoxColumn NomeDaUnidade;
    private DataGridViewTextBoxColumn Tipo;
    private Button btAtualizar;

    public CentroDeCustoDTO CentroDeCustoSelecionado => viewModel.CentroDeCustoSelecionado;

    public SelecaoDeCentroDeCustoView()
    {
      InitializeComponent();

      viewModel = new SelecaoDeCentroDeCustoViewModel(this);
    }

    public override void AtribuiDataSources()
    {
      // Replaces the designer's BindingSource, which is typed to CentroDeCustoDTO only so the
      // columns can be laid out at design time.
      grid.DataSource = viewModel.CentrosDeCustos;
    }

    public override void AtribuiDataBindings()
    {
      // OnPropertyChanged pushes each toggle to the view model at once, rather than when the
      // checkbox loses focus.
      ckProdutivos.DataBindings.Add("Checked", viewModel, "IsListarCentrosProdutivos", true, DataSourceUpdateMode.OnPropertyChanged);
      ckNaoProdutivos.DataBindings.Add("Checked", viewModel, "IsListarCentrosNaoProdutivos", true, DataSourceUpdateMode.OnPropertyChanged);
    }

    private void view_Load(object sender, EventArgs e)
    {
      AtribuiDataSources();
      AtribuiDataBindings();
    }

    private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      btOk_Click(btOk, null);
    }

    private void btOk_Click(object sender, EventArgs e)
    {
      viewModel.AplicaSelecao(DataGridFacilities.SelectedIndex(grid));
    }

    private void grid_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        // Stops the grid from also handling Return, which would move the selection to the next
        // row.
        e.SuppressKeyPress = true;
        btOk_Click(btOk, e);
      }
    }

    private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      // Sorts by the bound property, not the header text: clicking "Unidade de Negócio" passes
      // "NomeDaUnidade".
      viewModel.Ordena(grid.Columns[e.ColumnIndex].DataPropertyName);
    }

    private void tbLocalizar_TextChanged(object sender, EventArgs e)
    {
      // Restarting debounces the search: typing "abc" quickly gives a single Tick 600 ms after the
      // "c".
      timer.Stop();
      timer.Start();
    }

    private void tbLocalizar_KeyDown(object sender, KeyEventArgs e)
    {
      // With no rows there is nothing to move to, so focus stays in the search box.
      if (grid.RowCount == 0)
        return;

      switch (e.KeyCode)
      {
        case Keys.Up:
          grid.Focus();
          // Focus moves to the grid first so the sent key moves the grid's selection; focus then
          // stays in the grid.
          SendKeys.Send("{UP}");
          break;
        case Keys.Down:
          grid.Focus();
          SendKeys.Send("{DOWN}");
          break;
      }

      e.Handled = false;
    }

    private void timer_Tick(object sender, EventArgs e)
    {
      try
      {
        // Stopping first makes one pause fire one search; errors are shown, and finally restores
        // the cursor either way.
        timer.Stop();
        showWaitCursor();
        viewModel.CentrosDeCustos.Search(tbLocalizar.Text);
        return;
      }
      catch (Exception ex) { showMessage(ex); }
      finally { showDefaultCursor(); }
    }

    private void btAtualizar_Click(object sender, EventArgs e)
    {
      viewModel.AtualizaCentrosDeCustos();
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
      DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle idStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle nomeStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle unidadeStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle tipoStyle = new DataGridViewCellStyle();
      this.btOk = new Button();
      this.btCancelar = new Button();
      this.grid = new DataGridView();
      this.Id = new DataGridViewTextBoxColumn();
      this.Nome = new DataGridViewTextBoxColumn();
      this.NomeDaUnidade = new DataGridViewTextBoxColumn();
      this.Tipo = new DataGridViewTextBoxColumn();
      this.bindingSource = new BindingSource(this.components);
      this.label1 = new Label();
      this.tbLocalizar = new TextBox();
      this.timer = new System.Windows.Forms.Timer(this.components);
      this.ckProdutivos = new CheckBox();
      this.ckNaoProdutivos = new CheckBox();
      this.btAtualizar = new Button();
      ((ISupportInitialize)(this.grid)).BeginInit();
      ((ISupportInitialize)(this.bindingSource)).BeginInit();
      this.SuspendLayout();
      // 
      // btOk
      // 
      this.btOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btOk.Location = new Point(728, 630);
      this.btOk.Name = "btOk";
      this.btOk.Size = new Size(74, 22);
      this.btOk.TabIndex = 2;
      this.btOk.Text = "&Ok";
      this.btOk.UseVisualStyleBackColor = true;
      this.btOk.Click += new EventHandler(this.btOk_Click);
      // 
      // btCancelar
      // 
      this.btCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btCancelar.DialogResult = DialogResult.Cancel;
      this.btCancelar.Location = new Point(808, 630);
      this.btCancelar.Name = "btCancelar";
      this.btCancelar.Size = new Size(74, 22);
      this.btCancelar.TabIndex = 3;
      this.btCancelar.Text = "&Cancelar";
      this.btCancelar.UseVisualStyleBackColor = true;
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
      this.grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
      this.grid.Columns.AddRange(new DataGridViewColumn[] {
        this.Id,
        this.Nome,
        this.NomeDaUnidade,
        this.Tipo});
      this.grid.DataSource = this.bindingSource;
      cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      cellStyle.BackColor = SystemColors.Window;
      cellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      cellStyle.ForeColor = SystemColors.ControlText;
      cellStyle.SelectionBackColor = SystemColors.MenuHighlight;
      cellStyle.SelectionForeColor = SystemColors.HighlightText;
      cellStyle.WrapMode = DataGridViewTriState.False;
      this.grid.DefaultCellStyle = cellStyle;
      this.grid.GridColor = SystemColors.ControlLight;
      this.grid.Location = new Point(12, 41);
      this.grid.MultiSelect = false;
      this.grid.Name = "grid";
      this.grid.ReadOnly = true;
      this.grid.RowHeadersVisible = false;
      this.grid.RowTemplate.Height = 18;
      this.grid.ScrollBars = ScrollBars.Vertical;
      this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.grid.ShowEditingIcon = false;
      this.grid.Size = new Size(870, 579);
      this.grid.TabIndex = 1;
      this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
      this.grid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
      this.grid.DoubleClick += new EventHandler(this.btOk_Click);
      this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
      // 
      // Id
      // 
      this.Id.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.Id.DataPropertyName = "Id";
      idStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      this.Id.DefaultCellStyle = idStyle;
      this.Id.HeaderText = "Id";
      this.Id.Name = "Id";
      this.Id.ReadOnly = true;
      this.Id.Width = 80;
      // 
      // Nome
      // 
      this.Nome.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.Nome.DataPropertyName = "Nome";
      nomeStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      this.Nome.DefaultCellStyle = nomeStyle;
      this.Nome.FillWeight = 60F;
      this.Nome.HeaderText = "Nome";
      this.Nome.Name = "Nome";
      this.Nome.ReadOnly = true;
      // 
      // NomeDaUnidade
      // 
      this.NomeDaUnidade.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.NomeDaUnidade.DataPropertyName = "NomeDaUnidade";
      unidadeStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      this.NomeDaUnidade.DefaultCellStyle = unidadeStyle;
      this.NomeDaUnidade.FillWeight = 40F;
      this.NomeDaUnidade.HeaderText = "Unidade de Negócio";
      this.NomeDaUnidade.Name = "NomeDaUnidade";
      this.NomeDaUnidade.ReadOnly = true;
      // 
      // Tipo
      // 
      this.Tipo.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      this.Tipo.DataPropertyName = "Tipo";
      tipoStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      this.Tipo.DefaultCellStyle = tipoStyle;
      this.Tipo.HeaderText = "Tipo";
      this.Tipo.Name = "Tipo";
      this.Tipo.ReadOnly = true;
      this.Tipo.Width = 52;
      // 
      // bindingSource
      // 
      this.bindingSource.DataSource = typeof(CentroDeCustoDTO);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new Point(13, 17);
      this.label1.Name = "label1";
      this.label1.Size = new Size(52, 13);
      this.label1.TabIndex = 4;
      this.label1.Text = "Localizar:";
      // 
      // tbLocalizar
      // 
      this.tbLocalizar.Location = new Point(67, 13);
      this.tbLocalizar.Name = "tbLocalizar";
      this.tbLocalizar.Size = new Size(328, 21);
      this.tbLocalizar.TabIndex = 0;
      this.tbLocalizar.TextChanged += new EventHandler(this.tbLocalizar_TextChanged);
      this.tbLocalizar.KeyDown += new KeyEventHandler(this.tbLocalizar_KeyDown);
      // 
      // timer
      // 
      this.timer.Interval = 600;
      this.timer.Tick += new EventHandler(this.timer_Tick);
      // 
      // ckProdutivos
      // 
      this.ckProdutivos.AutoSize = true;
      this.ckProdutivos.Location = new Point(694, 15);
      this.ckProdutivos.Name = "ckProdutivos";
      this.ckProdutivos.Size = new Size(77, 17);
      this.ckProdutivos.TabIndex = 5;
      this.ckProdutivos.Text = "Produtivos";
      this.ckProdutivos.UseVisualStyleBackColor = true;
      // 
      // ckNaoProdutivos
      // 
      this.ckNaoProdutivos.AutoSize = true;
      this.ckNaoProdutivos.Location = new Point(783, 15);
      this.ckNaoProdutivos.Name = "ckNaoProdutivos";
      this.ckNaoProdutivos.Size = new Size(99, 17);
      this.ckNaoProdutivos.TabIndex = 6;
      this.ckNaoProdutivos.Text = "Não produtivos";
      this.ckNaoProdutivos.UseVisualStyleBackColor = true;
      // 
      // btAtualizar
      // 
      this.btAtualizar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btAtualizar.Location = new Point(12, 630);
      this.btAtualizar.Name = "btAtualizar";
      this.btAtualizar.Size = new Size(74, 22);
      this.btAtualizar.TabIndex = 10;
      this.btAtualizar.Text = "Atualizar";
      this.btAtualizar.UseVisualStyleBackColor = true;
      this.btAtualizar.Click += new EventHandler(this.btAtualizar_Click);
      // 
      // SelecaoDeCentroDeCustoView
      // 
      this.AcceptButton = this.btOk;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.btCancelar;
      this.ClientSize = new Size(894, 658);
      this.Controls.Add(this.btAtualizar);
      this.Controls.Add(this.ckNaoProdutivos);
      this.Controls.Add(this.ckProdutivos);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.tbLocalizar);
      this.Controls.Add(this.btOk);
      this.Controls.Add(this.btCancelar);
      this.Controls.Add(this.grid);
      this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelecaoDeCentroDeCustoView";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "006 - Seleção de centro de custos";
      this.Load += new EventHandler(this.view_Load);
      ((ISupportInitialize)(this.grid)).EndInit();
      ((ISupportInitialize)(this.bindingSource)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
