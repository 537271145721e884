namespace IxsaVan.contabil.Views
{
  partial class ClassificacaoContabilView
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button btCancelar;
    private System.Windows.Forms.Button btOk;
    private System.Windows.Forms.BindingSource bindingSource;
    private System.Windows.Forms.DataGridViewTextBoxColumn CodigoENomeDaContaContabil;
    private System.Windows.Forms.TableLayoutPanel panelExterno;
    private System.Windows.Forms.TableLayoutPanel panelLayout;
    private System.Windows.Forms.Panel panelDados;
    private System.Windows.Forms.Panel panelBotoes;
    private System.Windows.Forms.Panel panelUnidadeDeNegocio;
    private System.Windows.Forms.Button btSelecionarUnidadeDeNegocio;
    private System.Windows.Forms.TextBox tbUnidadeDeNegocio;
    private System.Windows.Forms.Panel panelCentroDeCustos;
    private System.Windows.Forms.Button btSelecionarCentroDeCustos;
    private System.Windows.Forms.TextBox tbCentroDeCustos;
    private System.Windows.Forms.Label lbContaContabil;
    private System.Windows.Forms.Panel panelContaDebito;
    private System.Windows.Forms.Button btSelecionarContaContabil;
    private System.Windows.Forms.TextBox tbContaContabil;
    private System.Windows.Forms.Label lbCentroDeCustos;
    private System.Windows.Forms.Label lbUnidadeDeNegocio;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Label lbValor;
    private IxsaVan.components.NumericTextBox tbValor;
    private System.Windows.Forms.Panel panelValor;
    private System.Windows.Forms.Button btDividir;
    private System.Windows.Forms.Label lbImovelRural;
    private System.Windows.Forms.Panel panelImovelRural;
    private System.Windows.Forms.PictureBox btDesvincularImovelRural;
    private System.Windows.Forms.Button btSelecionarImovelRural;
    private System.Windows.Forms.TextBox tbImovelRural;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      btOk = new System.Windows.Forms.Button();
      btCancelar = new System.Windows.Forms.Button();
      bindingSource = new System.Windows.Forms.BindingSource(components);
      CodigoENomeDaContaContabil = new System.Windows.Forms.DataGridViewTextBoxColumn();
      panelExterno = new System.Windows.Forms.TableLayoutPanel();
      panelDados = new System.Windows.Forms.Panel();
      panelLayout = new System.Windows.Forms.TableLayoutPanel();
      panelImovelRural = new System.Windows.Forms.Panel();
      btDesvincularImovelRural = new System.Windows.Forms.PictureBox();
      btSelecionarImovelRural = new System.Windows.Forms.Button();
      tbImovelRural = new System.Windows.Forms.TextBox();
      lbImovelRural = new System.Windows.Forms.Label();
      panelUnidadeDeNegocio = new System.Windows.Forms.Panel();
      btSelecionarUnidadeDeNegocio = new System.Windows.Forms.Button();
      tbUnidadeDeNegocio = new System.Windows.Forms.TextBox();
      panelCentroDeCustos = new System.Windows.Forms.Panel();
      btSelecionarCentroDeCustos = new System.Windows.Forms.Button();
      tbCentroDeCustos = new System.Windows.Forms.TextBox();
      lbContaContabil = new System.Windows.Forms.Label();
      panelContaDebito = new System.Windows.Forms.Panel();
      btSelecionarContaContabil = new System.Windows.Forms.Button();
      tbContaContabil = new System.Windows.Forms.TextBox();
      lbCentroDeCustos = new System.Windows.Forms.Label();
      lbUnidadeDeNegocio = new System.Windows.Forms.Label();
      lbValor = new System.Windows.Forms.Label();
      panelValor = new System.Windows.Forms.Panel();
      btDividir = new System.Windows.Forms.Button();
      tbValor = new IxsaVan.components.NumericTextBox();
      panelBotoes = new System.Windows.Forms.Panel();
      toolTip = new System.Windows.Forms.ToolTip(components);
      ((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
      panelExterno.SuspendLayout();
      panelDados.SuspendLayout();
      panelLayout.SuspendLayout();
      panelImovelRural.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)btDesvincularImovelRural).BeginInit();
      panelUnidadeDeNegocio.SuspendLayout();
      panelCentroDeCustos.SuspendLayout();
      panelContaDebito.SuspendLayout();
      panelValor.SuspendLayout();
      panelBotoes.SuspendLayout();
      this.SuspendLayout();
      // 
      // btOk
      // 
      btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      btOk.AutoSize = true;
      btOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btOk.Location = new System.Drawing.Point(501, 10);
      btOk.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
      btOk.Name = "btOk";
      btOk.Size = new System.Drawing.Size(75, 23);
      btOk.TabIndex = 0;
      btOk.Text = "&Ok";
      btOk.UseVisualStyleBackColor = true;
      btOk.Click += new System.EventHandler(this.btOk_Click);
      // 
      // btCancelar
      // 
      btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      btCancelar.AutoSize = true;
      btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      btCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      btCancelar.Location = new System.Drawing.Point(579, 10);
      btCancelar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
      btCancelar.Name = "btCancelar";
      btCancelar.Size = new System.Drawing.Size(75, 23);
      btCancelar.TabIndex = 2;
      btCancelar.TabStop = false;
      btCancelar.Text = "&Cancelar";
      btCancelar.UseVisualStyleBackColor = true;
      // 
      // bindingSource
      // 
      bindingSource.DataSource = typeof(contabil.ViewModels.DivisaoContabilViewModel.ItemVM);
      bindingSource.Filter = "";
      // 
      // CodigoENomeDaContaContabil
      // 
      CodigoENomeDaContaContabil.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      CodigoENomeDaContaContabil.DataPropertyName = "CodigoENomeDaContaContabil";
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      CodigoENomeDaContaContabil.DefaultCellStyle = dataGridViewCellStyle1;
      CodigoENomeDaContaContabil.HeaderText = "Conta";
      CodigoENomeDaContaContabil.Name = "CodigoENomeDaContaContabil";
      // 
      // panelExterno
      // 
      panelExterno.AutoSize = true;
      panelExterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      panelExterno.ColumnCount = 1;
      panelExterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      panelExterno.Controls.Add(panelDados, 0, 0);
      panelExterno.Controls.Add(panelBotoes, 0, 1);
      panelExterno.Location = new System.Drawing.Point(0, 0);
      panelExterno.Margin = new System.Windows.Forms.Padding(0);
      panelExterno.Name = "panelExterno";
      panelExterno.Padding = new System.Windows.Forms.Padding(4);
      panelExterno.RowCount = 2;
      panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
      panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
      panelExterno.Size = new System.Drawing.Size(662, 218);
      panelExterno.TabIndex = 0;
      // 
      // panelDados
      // 
      panelDados.AutoSize = true;
      panelDados.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      panelDados.BackColor = System.Drawing.Color.White;
      panelDados.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      panelDados.Controls.Add(panelLayout);
      panelDados.Location = new System.Drawing.Point(4, 4);
      panelDados.Margin = new System.Windows.Forms.Padding(0);
      panelDados.Name = "panelDados";
      panelDados.Padding = new System.Windows.Forms.Padding(20);
      panelDados.Size = new System.Drawing.Size(654, 177);
      panelDados.TabIndex = 0;
      // 
      // panelLayout
      // 
      panelLayout.AutoSize = true;
      panelLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      panelLayout.ColumnCount = 2;
      panelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      panelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      panelLayout.Controls.Add(panelImovelRural, 1, 5);
      panelLayout.Controls.Add(lbImovelRural, 0, 5);
      panelLayout.Controls.Add(panelUnidadeDeNegocio, 1, 4);
      panelLayout.Controls.Add(panelCentroDeCustos, 1, 3);
      panelLayout.Controls.Add(lbContaContabil, 0, 2);
      panelLayout.Controls.Add(panelContaDebito, 1, 2);
      panelLayout.Controls.Add(lbCentroDeCustos, 0, 3);
      panelLayout.Controls.Add(lbUnidadeDeNegocio, 0, 4);
      panelLayout.Controls.Add(lbValor, 0, 6);
      panelLayout.Controls.Add(panelValor, 1, 6);
      panelLayout.Location = new System.Drawing.Point(20, 20);
      panelLayout.Margin = new System.Windows.Forms.Padding(0);
      panelLayout.Name = "panelLayout";
      panelLayout.RowCount = 7;
      panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      panelLayout.Size = new System.Drawing.Size(612, 135);
      panelLayout.TabIndex = 0;
      // 
      // panelImovelRural
      // 
      panelImovelRural.Controls.Add(btDesvincularImovelRural);
      panelImovelRural.Controls.Add(btSelecionarImovelRural);
      panelImovelRural.Controls.Add(tbImovelRural);
      panelImovelRural.Location = new System.Drawing.Point(126, 81);
      panelImovelRural.Margin = new System.Windows.Forms.Padding(0);
      panelImovelRural.MinimumSize = new System.Drawing.Size(200, 20);
      panelImovelRural.Name = "panelImovelRural";
      panelImovelRural.Size = new System.Drawing.Size(486, 27);
      panelImovelRural.TabIndex = 6;
      // 
      // btDesvincularImovelRural
      // 
      btDesvincularImovelRural.BackColor = System.Drawing.SystemColors.Control;
      btDesvincularImovelRural.Cursor = System.Windows.Forms.Cursors.Hand;
      btDesvincularImovelRural.Image = Properties.Resources.ic_clear_black_18dp_1x;
      btDesvincularImovelRural.Location = new System.Drawing.Point(433, 5);
      btDesvincularImovelRural.Margin = new System.Windows.Forms.Padding(0);
      btDesvincularImovelRural.Name = "btDesvincularImovelRural";
      btDesvincularImovelRural.Padding = new System.Windows.Forms.Padding(1);
      btDesvincularImovelRural.Size = new System.Drawing.Size(16, 16);
      btDesvincularImovelRural.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      btDesvincularImovelRural.TabIndex = 3;
      btDesvincularImovelRural.TabStop = false;
      btDesvincularImovelRural.Click += new System.EventHandler(btDesvincularImovelRural_Click);
      // 
      // btSelecionarImovelRural
      // 
      btSelecionarImovelRural.AutoSize = true;
      btSelecionarImovelRural.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      btSelecionarImovelRural.FlatAppearance.BorderSize = 0;
      btSelecionarImovelRural.Location = new System.Drawing.Point(455, 2);
      btSelecionarImovelRural.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
      btSelecionarImovelRural.Name = "btSelecionarImovelRural";
      btSelecionarImovelRural.Size = new System.Drawing.Size(29, 23);
      btSelecionarImovelRural.TabIndex = 1;
      btSelecionarImovelRural.Text = "...";
      toolTip.SetToolTip(btSelecionarImovelRural, "Selecionar");
      btSelecionarImovelRural.UseVisualStyleBackColor = true;
      btSelecionarImovelRural.Click += new System.EventHandler(btSelecionarImovelRural_Click);
      // 
      // tbImovelRural
      // 
      tbImovelRural.Enabled = false;
      tbImovelRural.Location = new System.Drawing.Point(2, 3);
      tbImovelRural.Name = "tbImovelRural";
      tbImovelRural.Size = new System.Drawing.Size(451, 21);
      tbImovelRural.TabIndex = 0;
      tbImovelRural.TabStop = false;
      // 
      // lbImovelRural
      // 
      lbImovelRural.Anchor = System.Windows.Forms.AnchorStyles.Left;
      lbImovelRural.AutoSize = true;
      lbImovelRural.ForeColor = System.Drawing.Color.Black;
      lbImovelRural.Location = new System.Drawing.Point(3, 88);
      lbImovelRural.MinimumSize = new System.Drawing.Size(120, 0);
      lbImovelRural.Name = "lbImovelRural";
      lbImovelRural.Size = new System.Drawing.Size(120, 13);
      lbImovelRural.TabIndex = 5;
      lbImovelRural.Text = "Imóvel:";
      // 
      // panelUnidadeDeNegocio
      // 
      panelUnidadeDeNegocio.Controls.Add(btSelecionarUnidadeDeNegocio);
      panelUnidadeDeNegocio.Controls.Add(tbUnidadeDeNegocio);
      panelUnidadeDeNegocio.Location = new System.Drawing.Point(126, 54);
      panelUnidadeDeNegocio.Margin = new System.Windows.Forms.Padding(0);
      panelUnidadeDeNegocio.MinimumSize = new System.Drawing.Size(200, 20);
      panelUnidadeDeNegocio.Name = "panelUnidadeDeNegocio";
      panelUnidadeDeNegocio.Size = new System.Drawing.Size(486, 27);
      panelUnidadeDeNegocio.TabIndex = 4;
      // 
      // btSelecionarUnidadeDeNegocio
      // 
      btSelecionarUnidadeDeNegocio.FlatAppearance.BorderSize = 0;
      btSelecionarUnidadeDeNegocio.Location = new System.Drawing.Point(455, 3);
      btSelecionarUnidadeDeNegocio.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      btSelecionarUnidadeDeNegocio.Name = "btSelecionarUnidadeDeNegocio";
      btSelecionarUnidadeDeNegocio.Size = new System.Drawing.Size(29, 23);
      btSelecionarUnidadeDeNegocio.TabIndex = 1;
      btSelecionarUnidadeDeNegocio.Text = "...";
      toolTip.SetToolTip(btSelecionarUnidadeDeNegocio, "Selecionar unidade de negócio");
      btSelecionarUnidadeDeNegocio.UseVisualStyleBackColor = true;
      btSelecionarUnidadeDeNegocio.Click += new System.EventHandler(btSelecionarUnidadeDeNegocio_Click);
      // 
      // tbUnidadeDeNegocio
      // 
      tbUnidadeDeNegocio.Enabled = false;
      tbUnidadeDeNegocio.Location = new System.Drawing.Point(2, 3);
      tbUnidadeDeNegocio.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      tbUnidadeDeNegocio.Name = "tbUnidadeDeNegocio";
      tbUnidadeDeNegocio.Size = new System.Drawing.Size(451, 21);
      tbUnidadeDeNegocio.TabIndex = 0;
      tbUnidadeDeNegocio.TabStop = false;
      // 
      // panelCentroDeCustos
      // 
      panelCentroDeCustos.Controls.Add(btSelecionarCentroDeCustos);
      panelCentroDeCustos.Controls.Add(tbCentroDeCustos);
      panelCentroDeCustos.Location = new System.Drawing.Point(126, 27);
      panelCentroDeCustos.Margin = new System.Windows.Forms.Padding(0);
      panelCentroDeCustos.MinimumSize = new System.Drawing.Size(200, 20);
      panelCentroDeCustos.Name = "panelCentroDeCustos";
      panelCentroDeCustos.Size = new System.Drawing.Size(486, 27);
      panelCentroDeCustos.TabIndex = 3;
      // 
      // btSelecionarCentroDeCustos
      // 
      btSelecionarCentroDeCustos.FlatAppearance.BorderSize = 0;
      btSelecionarCentroDeCustos.Location = new System.Drawing.Point(455, 3);
      btSelecionarCentroDeCustos.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      btSelecionarCentroDeCustos.Name = "btSelecionarCentroDeCustos";
      btSelecionarCentroDeCustos.Size = new System.Drawing.Size(29, 23);
      btSelecionarCentroDeCustos.TabIndex = 1;
      btSelecionarCentroDeCustos.Text = "...";
      toolTip.SetToolTip(btSelecionarCentroDeCustos, "Selecionar centro de custos");
      btSelecionarCentroDeCustos.UseVisualStyleBackColor = true;
      btSelecionarCentroDeCustos.Click += new System.EventHandler(btSelecionarCentroDeCustos_Click);
      // 
      // tbCentroDeCustos
      // 
      tbCentroDeCustos.Enabled = false;
      tbCentroDeCustos.Location = new System.Drawing.Point(2, 3);
      tbCentroDeCustos.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      tbCentroDeCustos.Name = "tbCentroDeCustos";
      tbCentroDeCustos.Size = new System.Drawing.Size(451, 21);
      tbCentroDeCustos.TabIndex = 0;
      tbCentroDeCustos.TabStop = false;
      // 
      // lbContaContabil
      // 
      lbContaContabil.Anchor = System.Windows.Forms.AnchorStyles.Left;
      lbContaContabil.AutoSize = true;
      lbContaContabil.ForeColor = System.Drawing.Color.Black;
      lbContaContabil.Location = new System.Drawing.Point(3, 7);
      lbContaContabil.MinimumSize = new System.Drawing.Size(120, 0);
      lbContaContabil.Name = "lbContaContabil";
      lbContaContabil.Size = new System.Drawing.Size(120, 13);
      lbContaContabil.TabIndex = 0;
      lbContaContabil.Text = "Conta contábil: *";
      // 
      // panelContaDebito
      // 
      panelContaDebito.Controls.Add(btSelecionarContaContabil);
      panelContaDebito.Controls.Add(tbContaContabil);
      panelContaDebito.Location = new System.Drawing.Point(126, 0);
      panelContaDebito.Margin = new System.Windows.Forms.Padding(0);
      panelContaDebito.MinimumSize = new System.Drawing.Size(200, 20);
      panelContaDebito.Name = "panelContaDebito";
      panelContaDebito.Size = new System.Drawing.Size(486, 27);
      panelContaDebito.TabIndex = 1;
      // 
      // btSelecionarContaContabil
      // 
      btSelecionarContaContabil.FlatAppearance.BorderSize = 0;
      btSelecionarContaContabil.Location = new System.Drawing.Point(455, 3);
      btSelecionarContaContabil.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      btSelecionarContaContabil.Name = "btSelecionarContaContabil";
      btSelecionarContaContabil.Size = new System.Drawing.Size(29, 23);
      btSelecionarContaContabil.TabIndex = 1;
      btSelecionarContaContabil.Text = "...";
      toolTip.SetToolTip(btSelecionarContaContabil, "Selecionar conta");
      btSelecionarContaContabil.UseVisualStyleBackColor = true;
      btSelecionarContaContabil.Click += new System.EventHandler(btSelecionarContaContabil_Click);
      // 
      // tbContaContabil
      // 
      tbContaContabil.Enabled = false;
      tbContaContabil.Location = new System.Drawing.Point(2, 3);
      tbContaContabil.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      tbContaContabil.Name = "tbContaContabil";
      tbContaContabil.Size = new System.Drawing.Size(451, 21);
      tbContaContabil.TabIndex = 0;
      tbContaContabil.TabStop = false;
      // 
      // lbCentroDeCustos
      // 
      lbCentroDeCustos.Anchor = System.Windows.Forms.AnchorStyles.Left;
      lbCentroDeCustos.AutoSize = true;
      lbCentroDeCustos.ForeColor = System.Drawing.Color.Black;
      lbCentroDeCustos.Location = new System.Drawing.Point(3, 34);
      lbCentroDeCustos.MinimumSize = new System.Drawing.Size(120, 0);
      lbCentroDeCustos.Name = "lbCentroDeCustos";
      lbCentroDeCustos.Size = new System.Drawing.Size(120, 13);
      lbCentroDeCustos.TabIndex = 2;
      lbCentroDeCustos.Text = "Centro de custos: *";
      // 
      // lbUnidadeDeNegocio
      // 
      lbUnidadeDeNegocio.Anchor = System.Windows.Forms.AnchorStyles.Left;
      lbUnidadeDeNegocio.AutoSize = true;
      lbUnidadeDeNegocio.ForeColor = System.Drawing.Color.Black;
      lbUnidadeDeNegocio.Location = new System.Drawing.Point(3, 61);
      lbUnidadeDeNegocio.MinimumSize = new System.Drawing.Size(120, 0);
      lbUnidadeDeNegocio.Name = "lbUnidadeDeNegocio";
      lbUnidadeDeNegocio.Size = new System.Drawing.Size(120, 13);
      lbUnidadeDeNegocio.TabIndex = 3;
      lbUnidadeDeNegocio.Text = "Unidade de negócio: *";
      // 
      // lbValor
      // 
      lbValor.Anchor = System.Windows.Forms.AnchorStyles.Left;
      lbValor.AutoSize = true;
      lbValor.ForeColor = System.Drawing.Color.Black;
      lbValor.Location = new System.Drawing.Point(3, 115);
      lbValor.MinimumSize = new System.Drawing.Size(120, 0);
      lbValor.Name = "lbValor";
      lbValor.Size = new System.Drawing.Size(120, 13);
      lbValor.TabIndex = 7;
      lbValor.Text = "Valor: *";
      // 
      // panelValor
      // 
      panelValor.Controls.Add(btDividir);
      panelValor.Controls.Add(tbValor);
      panelValor.Location = new System.Drawing.Point(126, 108);
      panelValor.Margin = new System.Windows.Forms.Padding(0);
      panelValor.Name = "panelValor";
      panelValor.Size = new System.Drawing.Size(486, 27);
      panelValor.TabIndex = 8;
      // 
      // btDividir
      // 
      btDividir.AutoSize = true;
      btDividir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      btDividir.Location = new System.Drawing.Point(128, 2);
      btDividir.Name = "btDividir";
      btDividir.Size = new System.Drawing.Size(58, 23);
      btDividir.TabIndex = 3;
      btDividir.TabStop = false;
      btDividir.Text = "&Dividir...";
      btDividir.UseVisualStyleBackColor = true;
      btDividir.Click += new System.EventHandler(btDividir_Click);
      // 
      // tbValor
      // 
      tbValor.AllowedDecimalPlaces = 4;
      tbValor.AllowGroupSeparator = false;
      tbValor.AllowNegative = false;
      tbValor.AllowSpace = false;
      tbValor.CustomFormat = null;
      tbValor.Enabled = false;
      tbValor.Location = new System.Drawing.Point(2, 3);
      tbValor.Name = "tbValor";
      tbValor.Size = new System.Drawing.Size(121, 21);
      tbValor.TabIndex = 0;
      tbValor.Validating += numericTextBox_Validating;
      // 
      // panelBotoes
      // 
      panelBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right))));
      panelBotoes.Controls.Add(btCancelar);
      panelBotoes.Controls.Add(btOk);
      panelBotoes.Location = new System.Drawing.Point(4, 181);
      panelBotoes.Margin = new System.Windows.Forms.Padding(0);
      panelBotoes.Name = "panelBotoes";
      panelBotoes.Size = new System.Drawing.Size(654, 33);
      panelBotoes.TabIndex = 1;
      // 
      // ClassificacaoContabilView
      // 
      AcceptButton = btOk;
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      AutoSize = true;
      AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      CancelButton = btCancelar;
      ClientSize = new System.Drawing.Size(662, 218);
      Controls.Add(panelExterno);
      Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      KeyPreview = true;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "ClassificacaoContabilView";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      Text = "Classificação contábil";
      Load += new System.EventHandler(this.view_Load);
      KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
      ((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
      panelExterno.ResumeLayout(false);
      panelExterno.PerformLayout();
      panelDados.ResumeLayout(false);
      panelDados.PerformLayout();
      panelLayout.ResumeLayout(false);
      panelLayout.PerformLayout();
      panelImovelRural.ResumeLayout(false);
      panelImovelRural.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)btDesvincularImovelRural).EndInit();
      panelUnidadeDeNegocio.ResumeLayout(false);
      panelUnidadeDeNegocio.PerformLayout();
      panelCentroDeCustos.ResumeLayout(false);
      panelCentroDeCustos.PerformLayout();
      panelContaDebito.ResumeLayout(false);
      panelContaDebito.PerformLayout();
      panelValor.ResumeLayout(false);
      panelValor.PerformLayout();
      panelBotoes.ResumeLayout(false);
      panelBotoes.PerformLayout();
      ResumeLayout(false);
      PerformLayout();

    }
  }
}
