namespace IxsaVan.faturamento.Views
{
	partial class FaturasView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new IxsaVan.Properties.RecursosDeFormulario(typeof(FaturasView));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			this.toolBar = new System.Windows.Forms.ToolStrip();
			this.btIncluir = new System.Windows.Forms.ToolStripButton();
			this.btAlterar = new System.Windows.Forms.ToolStripButton();
			this.btExcluir = new System.Windows.Forms.ToolStripButton();
			this.separador1 = new System.Windows.Forms.ToolStripSeparator();
			this.btAtualizar = new System.Windows.Forms.ToolStripButton();
			this.separador4 = new System.Windows.Forms.ToolStripSeparator();
			this.btEnviarPorEmail = new System.Windows.Forms.ToolStripButton();
			this.btGerarArquivoDeRemessa = new System.Windows.Forms.ToolStripButton();
			this.btAlterarModeloDeEmail = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.btExportar = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.mnPdf = new System.Windows.Forms.ToolStripMenuItem();
			this.miListaFaturas = new System.Windows.Forms.ToolStripMenuItem();
			this.miFaturaDetalhada = new System.Windows.Forms.ToolStripMenuItem();
			this.mnAcoes = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnConsultar = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnConsultarLog = new System.Windows.Forms.ToolStripMenuItem();
			this.mConsultarLancamentoContabil = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnSelecionarColunas = new System.Windows.Forms.ToolStripMenuItem();
			this.treeView = new System.Windows.Forms.TreeView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.grid = new System.Windows.Forms.DataGridView();
			this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DataDeEmissao = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Vencimento = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NomeDoAnoAgricola = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NomeDaEmpresa = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NomeDoCliente = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Produto = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Unidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Quantidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FormaDeCobranca = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ValorTotalBruto = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ValorTotalLiquido = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.faturaBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.tbLocalizar = new System.Windows.Forms.TextBox();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.toolBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faturaBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// toolBar
			// 
			this.toolBar.AutoSize = false;
			this.toolBar.BackColor = System.Drawing.Color.LightSteelBlue;
			this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolBar.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btIncluir,
            this.btAlterar,
            this.btExcluir,
            this.separador1,
            this.btAtualizar,
            this.separador4,
            this.btEnviarPorEmail,
            this.btGerarArquivoDeRemessa,
            this.btAlterarModeloDeEmail,
            this.toolStripSeparator3,
            this.btExportar,
            this.mnAcoes});
			this.toolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.MinimumSize = new System.Drawing.Size(0, 50);
			this.toolBar.Name = "toolBar";
			this.toolBar.Padding = new System.Windows.Forms.Padding(4);
			this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.toolBar.Size = new System.Drawing.Size(944, 50);
			this.toolBar.TabIndex = 3;
			this.toolBar.TabStop = true;
			// 
			// btIncluir
			// 
			this.btIncluir.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btIncluir.Image = ((System.Drawing.Image)(resources.GetObject("btIncluir.Image")));
			this.btIncluir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btIncluir.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btIncluir.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
			this.btIncluir.Name = "btIncluir";
			this.btIncluir.Size = new System.Drawing.Size(43, 41);
			this.btIncluir.Text = "Incluir";
			this.btIncluir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btIncluir.ToolTipText = "Incluir (Ins)";
			this.btIncluir.Click += new System.EventHandler(this.btIncluir_Click);
			// 
			// btAlterar
			// 
			this.btAlterar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btAlterar.Image = ((System.Drawing.Image)(resources.GetObject("btAlterar.Image")));
			this.btAlterar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btAlterar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btAlterar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
			this.btAlterar.Name = "btAlterar";
			this.btAlterar.Size = new System.Drawing.Size(45, 41);
			this.btAlterar.Text = "Alterar";
			this.btAlterar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btAlterar.ToolTipText = "Alterar (F2)";
			this.btAlterar.Click += new System.EventHandler(this.btAlterar_Click);
			// 
			// btExcluir
			// 
			this.btExcluir.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btExcluir.Image = ((System.Drawing.Image)(resources.GetObject("btExcluir.Image")));
			this.btExcluir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btExcluir.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btExcluir.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
			this.btExcluir.Name = "btExcluir";
			this.btExcluir.Size = new System.Drawing.Size(44, 41);
			this.btExcluir.Text = "Excluir";
			this.btExcluir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btExcluir.ToolTipText = "Excluir (Del)";
			this.btExcluir.Click += new System.EventHandler(this.btExcluir_Click);
			// 
			// separador1
			// 
			this.separador1.Name = "separador1";
			this.separador1.Size = new System.Drawing.Size(6, 42);
			// 
			// btAtualizar
			// 
			this.btAtualizar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btAtualizar.Image = ((System.Drawing.Image)(resources.GetObject("btAtualizar.Image")));
			this.btAtualizar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btAtualizar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btAtualizar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
			this.btAtualizar.Name = "btAtualizar";
			this.btAtualizar.Size = new System.Drawing.Size(56, 41);
			this.btAtualizar.Text = "Atualizar";
			this.btAtualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btAtualizar.ToolTipText = "Atualizar (F5)";
			this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
			// 
			// separador4
			// 
			this.separador4.Name = "separador4";
			this.separador4.Size = new System.Drawing.Size(6, 42);
			// 
			// btEnviarPorEmail
			// 
			this.btEnviarPorEmail.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btEnviarPorEmail.Image = ((System.Drawing.Image)(resources.GetObject("btEnviarPorEmail.Image")));
			this.btEnviarPorEmail.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btEnviarPorEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btEnviarPorEmail.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
			this.btEnviarPorEmail.Name = "btEnviarPorEmail";
			this.btEnviarPorEmail.Size = new System.Drawing.Size(42, 41);
			this.btEnviarPorEmail.Text = "Enviar";
			this.btEnviarPorEmail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btEnviarPorEmail.ToolTipText = "Enviar por e-mail";
			this.btEnviarPorEmail.Click += new System.EventHandler(this.btEnviarPorEmail_Click);
			// 
			// btGerarArquivoDeRemessa
			// 
			this.btGerarArquivoDeRemessa.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btGerarArquivoDeRemessa.Image = global::IxsaVan.Properties.Resources.disk;
			this.btGerarArquivoDeRemessa.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btGerarArquivoDeRemessa.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btGerarArquivoDeRemessa.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
			this.btGerarArquivoDeRemessa.Name = "btGerarArquivoDeRemessa";
			this.btGerarArquivoDeRemessa.Size = new System.Drawing.Size(39, 41);
			this.btGerarArquivoDeRemessa.Text = "Gerar";
			this.btGerarArquivoDeRemessa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btGerarArquivoDeRemessa.ToolTipText = "Gerar arquivo de remessa bancária";
			this.btGerarArquivoDeRemessa.Click += new System.EventHandler(this.btGerarArquivoDeRemessa_Click);
			// 
			// btAlterarModeloDeEmail
			// 
			this.btAlterarModeloDeEmail.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btAlterarModeloDeEmail.Image = ((System.Drawing.Image)(resources.GetObject("btAlterarModeloDeEmail.Image")));
			this.btAlterarModeloDeEmail.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btAlterarModeloDeEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btAlterarModeloDeEmail.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
			this.btAlterarModeloDeEmail.Name = "btAlterarModeloDeEmail";
			this.btAlterarModeloDeEmail.Size = new System.Drawing.Size(68, 41);
			this.btAlterarModeloDeEmail.Text = "Parâmetros";
			this.btAlterarModeloDeEmail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btAlterarModeloDeEmail.ToolTipText = "Alterar parâmetros";
			this.btAlterarModeloDeEmail.Click += new System.EventHandler(this.btAlterarModeloDeEmail_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 42);
			// 
			// btExportar
			// 
			this.btExportar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnExcel,
            this.mnPdf});
			this.btExportar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btExportar.Image = global::IxsaVan.Properties.Resources.baseline_get_app_black_18dp;
			this.btExportar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btExportar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btExportar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
			this.btExportar.Name = "btExportar";
			this.btExportar.Size = new System.Drawing.Size(63, 41);
			this.btExportar.Text = "Exportar";
			this.btExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// mnExcel
			// 
			this.mnExcel.Image = global::IxsaVan.Properties.Resources.page_white_excel;
			this.mnExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnExcel.Name = "mnExcel";
			this.mnExcel.ShortcutKeys = System.Windows.Forms.Keys.F6;
			this.mnExcel.Size = new System.Drawing.Size(118, 22);
			this.mnExcel.Text = "Excel";
			this.mnExcel.Click += new System.EventHandler(this.mnExcel_Click);
			// 
			// mnPdf
			// 
			this.mnPdf.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miListaFaturas,
            this.miFaturaDetalhada});
			this.mnPdf.Image = global::IxsaVan.Properties.Resources.page_white_acrobat;
			this.mnPdf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnPdf.Name = "mnPdf";
			this.mnPdf.Size = new System.Drawing.Size(118, 22);
			this.mnPdf.Text = "Pdf";
			// 
			// miListaFaturas
			// 
			this.miListaFaturas.Name = "miListaFaturas";
			this.miListaFaturas.Size = new System.Drawing.Size(162, 22);
			this.miListaFaturas.Text = "Lista de faturas";
			this.miListaFaturas.Click += new System.EventHandler(this.miListaFaturas_Click);
			// 
			// miFaturaDetalhada
			// 
			this.miFaturaDetalhada.Name = "miFaturaDetalhada";
			this.miFaturaDetalhada.Size = new System.Drawing.Size(162, 22);
			this.miFaturaDetalhada.Text = "Fatura detalhada";
			this.miFaturaDetalhada.Click += new System.EventHandler(this.miFaturaDetalhada_Click);
			// 
			// mnAcoes
			// 
			this.mnAcoes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnConsultar,
            this.toolStripSeparator1,
            this.mnConsultarLog,
            this.mConsultarLancamentoContabil,
            this.toolStripSeparator2,
            this.mnSelecionarColunas});
			this.mnAcoes.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.mnAcoes.Image = global::IxsaVan.Properties.Resources.baseline_menu_black_18dp;
			this.mnAcoes.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnAcoes.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mnAcoes.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
			this.mnAcoes.Name = "mnAcoes";
			this.mnAcoes.Size = new System.Drawing.Size(77, 41);
			this.mnAcoes.Text = "Mais Ações";
			this.mnAcoes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// mnConsultar
			// 
			this.mnConsultar.Image = global::IxsaVan.Properties.Resources.procurar;
			this.mnConsultar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnConsultar.Name = "mnConsultar";
			this.mnConsultar.Size = new System.Drawing.Size(232, 22);
			this.mnConsultar.Text = "Consultar";
			this.mnConsultar.Click += new System.EventHandler(this.mnConsultar_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(229, 6);
			// 
			// mnConsultarLog
			// 
			this.mnConsultarLog.Image = global::IxsaVan.Properties.Resources.script;
			this.mnConsultarLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnConsultarLog.Name = "mnConsultarLog";
			this.mnConsultarLog.Size = new System.Drawing.Size(232, 22);
			this.mnConsultarLog.Text = "Consultar log";
			this.mnConsultarLog.Click += new System.EventHandler(this.mnConsultarLog_Click);
			// 
			// mConsultarLancamentoContabil
			// 
			this.mConsultarLancamentoContabil.Image = global::IxsaVan.Properties.Resources.application_form_magnify;
			this.mConsultarLancamentoContabil.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mConsultarLancamentoContabil.Name = "mConsultarLancamentoContabil";
			this.mConsultarLancamentoContabil.Size = new System.Drawing.Size(232, 22);
			this.mConsultarLancamentoContabil.Text = "Consultar lançamento contábil";
			this.mConsultarLancamentoContabil.Click += new System.EventHandler(this.mConsultarLancamentoContabil_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(229, 6);
			// 
			// mnSelecionarColunas
			// 
			this.mnSelecionarColunas.Image = global::IxsaVan.Properties.Resources.text_columns;
			this.mnSelecionarColunas.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnSelecionarColunas.Name = "mnSelecionarColunas";
			this.mnSelecionarColunas.Size = new System.Drawing.Size(232, 22);
			this.mnSelecionarColunas.Text = "Selecionar colunas";
			this.mnSelecionarColunas.Click += new System.EventHandler(this.mnSelecionarColunas_Click);
			// 
			// treeView
			// 
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.HideSelection = false;
			this.treeView.ImageIndex = 0;
			this.treeView.ImageList = this.imageList;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.SelectedImageIndex = 0;
			this.treeView.Size = new System.Drawing.Size(141, 324);
			this.treeView.TabIndex = 6;
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			// 
			// imageList
			// 
			this.imageList.Images.AddRange(new[] { (System.Drawing.Image)resources.GetObject("folder.png"), (System.Drawing.Image)resources.GetObject("application_view_detail.png") });
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "folder.png");
			this.imageList.Images.SetKeyName(1, "application_view_detail.png");
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 50);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.treeView);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.grid);
			this.splitContainer.Size = new System.Drawing.Size(944, 324);
			this.splitContainer.SplitterDistance = 141;
			this.splitContainer.TabIndex = 7;
			this.splitContainer.TabStop = false;
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToOrderColumns = true;
			this.grid.AllowUserToResizeRows = false;
			this.grid.AutoGenerateColumns = false;
			this.grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
			this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.grid.ColumnHeadersHeight = 32;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.DataDeEmissao,
            this.Vencimento,
            this.NomeDoAnoAgricola,
            this.NomeDaEmpresa,
            this.NomeDoCliente,
            this.Produto,
            this.Unidade,
            this.Quantidade,
            this.FormaDeCobranca,
            this.ValorTotalBruto,
            this.ValorTotalLiquido});
			this.grid.DataSource = this.faturaBindingSource;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.grid.DefaultCellStyle = dataGridViewCellStyle2;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.GridColor = System.Drawing.SystemColors.ControlLight;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Margin = new System.Windows.Forms.Padding(0);
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.RowHeadersVisible = false;
			this.grid.RowHeadersWidth = 51;
			this.grid.RowTemplate.Height = 18;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.ShowCellToolTips = false;
			this.grid.ShowEditingIcon = false;
			this.grid.Size = new System.Drawing.Size(799, 324);
			this.grid.StandardTab = true;
			this.grid.TabIndex = 1;
			this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grid_CellPainting);
			this.grid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
			this.grid.Enter += new System.EventHandler(this.grid_Enter);
			this.grid.Leave += new System.EventHandler(this.grid_Leave);
			// 
			// Id
			// 
			this.Id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Id.DataPropertyName = "Id";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.Format = "#";
			dataGridViewCellStyle3.NullValue = null;
			this.Id.DefaultCellStyle = dataGridViewCellStyle3;
			this.Id.HeaderText = "Número";
			this.Id.MinimumWidth = 6;
			this.Id.Name = "Id";
			this.Id.ReadOnly = true;
			this.Id.Width = 60;
			// 
			// DataDeEmissao
			// 
			this.DataDeEmissao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.DataDeEmissao.DataPropertyName = "DataDeEmissao";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.Format = "d";
			dataGridViewCellStyle4.NullValue = null;
			this.DataDeEmissao.DefaultCellStyle = dataGridViewCellStyle4;
			this.DataDeEmissao.HeaderText = "Data_Emissão";
			this.DataDeEmissao.MinimumWidth = 6;
			this.DataDeEmissao.Name = "DataDeEmissao";
			this.DataDeEmissao.ReadOnly = true;
			this.DataDeEmissao.Width = 80;
			// 
			// Vencimento
			// 
			this.Vencimento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Vencimento.DataPropertyName = "Vencimento";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Vencimento.DefaultCellStyle = dataGridViewCellStyle5;
			this.Vencimento.HeaderText = "Vencimento";
			this.Vencimento.MinimumWidth = 100;
			this.Vencimento.Name = "Vencimento";
			this.Vencimento.ReadOnly = true;
			this.Vencimento.Width = 125;
			// 
			// NomeDoAnoAgricola
			// 
			this.NomeDoAnoAgricola.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.NomeDoAnoAgricola.DataPropertyName = "NomeDoAnoAgricola";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.NomeDoAnoAgricola.DefaultCellStyle = dataGridViewCellStyle6;
			this.NomeDoAnoAgricola.HeaderText = "Ano_Agrícola";
			this.NomeDoAnoAgricola.MinimumWidth = 6;
			this.NomeDoAnoAgricola.Name = "NomeDoAnoAgricola";
			this.NomeDoAnoAgricola.ReadOnly = true;
			this.NomeDoAnoAgricola.Width = 125;
			// 
			// NomeDaEmpresa
			// 
			this.NomeDaEmpresa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.NomeDaEmpresa.DataPropertyName = "NomeDaEmpresa";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.NomeDaEmpresa.DefaultCellStyle = dataGridViewCellStyle7;
			this.NomeDaEmpresa.HeaderText = "Empresa";
			this.NomeDaEmpresa.MinimumWidth = 6;
			this.NomeDaEmpresa.Name = "NomeDaEmpresa";
			this.NomeDaEmpresa.ReadOnly = true;
			this.NomeDaEmpresa.Width = 73;
			// 
			// NomeDoCliente
			// 
			this.NomeDoCliente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.NomeDoCliente.DataPropertyName = "NomeDoCliente";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.NomeDoCliente.DefaultCellStyle = dataGridViewCellStyle8;
			this.NomeDoCliente.HeaderText = "Cliente";
			this.NomeDoCliente.MinimumWidth = 6;
			this.NomeDoCliente.Name = "NomeDoCliente";
			this.NomeDoCliente.ReadOnly = true;
			this.NomeDoCliente.Width = 65;
			// 
			// Produto
			// 
			this.Produto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Produto.DataPropertyName = "Produto";
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.Produto.DefaultCellStyle = dataGridViewCellStyle9;
			this.Produto.HeaderText = "Produto";
			this.Produto.MinimumWidth = 6;
			this.Produto.Name = "Produto";
			this.Produto.ReadOnly = true;
			this.Produto.Width = 250;
			// 
			// Unidade
			// 
			this.Unidade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Unidade.DataPropertyName = "Unidade";
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Unidade.DefaultCellStyle = dataGridViewCellStyle10;
			this.Unidade.HeaderText = "Unidade";
			this.Unidade.MinimumWidth = 80;
			this.Unidade.Name = "Unidade";
			this.Unidade.ReadOnly = true;
			this.Unidade.Width = 80;
			// 
			// Quantidade
			// 
			this.Quantidade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Quantidade.DataPropertyName = "Quantidade";
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle11.Format = "#,###.##";
			dataGridViewCellStyle11.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
			this.Quantidade.DefaultCellStyle = dataGridViewCellStyle11;
			this.Quantidade.HeaderText = "Quantidade";
			this.Quantidade.MinimumWidth = 100;
			this.Quantidade.Name = "Quantidade";
			this.Quantidade.ReadOnly = true;
			this.Quantidade.Width = 125;
			// 
			// FormaDeCobranca
			// 
			this.FormaDeCobranca.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.FormaDeCobranca.DataPropertyName = "FormaDeCobranca";
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.FormaDeCobranca.DefaultCellStyle = dataGridViewCellStyle12;
			this.FormaDeCobranca.HeaderText = "Forma_Cobrança";
			this.FormaDeCobranca.MinimumWidth = 6;
			this.FormaDeCobranca.Name = "FormaDeCobranca";
			this.FormaDeCobranca.ReadOnly = true;
			this.FormaDeCobranca.Width = 114;
			// 
			// ValorTotalBruto
			// 
			this.ValorTotalBruto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.ValorTotalBruto.DataPropertyName = "ValorTotalBruto";
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle13.Format = "N2";
			dataGridViewCellStyle13.NullValue = null;
			this.ValorTotalBruto.DefaultCellStyle = dataGridViewCellStyle13;
			this.ValorTotalBruto.HeaderText = "Valor Bruto";
			this.ValorTotalBruto.MinimumWidth = 100;
			this.ValorTotalBruto.Name = "ValorTotalBruto";
			this.ValorTotalBruto.ReadOnly = true;
			this.ValorTotalBruto.Width = 125;
			// 
			// ValorTotalLiquido
			// 
			this.ValorTotalLiquido.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.ValorTotalLiquido.DataPropertyName = "ValorTotalLiquido";
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle14.Format = "N2";
			dataGridViewCellStyle14.NullValue = null;
			this.ValorTotalLiquido.DefaultCellStyle = dataGridViewCellStyle14;
			this.ValorTotalLiquido.HeaderText = "Valor Líquido";
			this.ValorTotalLiquido.MinimumWidth = 100;
			this.ValorTotalLiquido.Name = "ValorTotalLiquido";
			this.ValorTotalLiquido.ReadOnly = true;
			this.ValorTotalLiquido.Width = 125;
			// 
			// faturaBindingSource
			// 
			this.faturaBindingSource.DataSource = typeof(IxsaVan.faturamento.ViewModels.FaturasViewModel.FaturaVM);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.label1.Location = new System.Drawing.Point(627, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "Localizar:";
			// 
			// tbLocalizar
			// 
			this.tbLocalizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.tbLocalizar.Location = new System.Drawing.Point(681, 15);
			this.tbLocalizar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.tbLocalizar.Name = "tbLocalizar";
			this.tbLocalizar.Size = new System.Drawing.Size(261, 21);
			this.tbLocalizar.TabIndex = 11;
			this.tbLocalizar.TabStop = false;
			this.tbLocalizar.TextChanged += new System.EventHandler(this.tbLocalizar_TextChanged);
			this.tbLocalizar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLocalizar_KeyDown);
			// 
			// timer
			// 
			this.timer.Interval = 700;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// FaturasView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(944, 374);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbLocalizar);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.toolBar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "FaturasView";
			this.ShowInTaskbar = false;
			this.Text = "086 - Faturamento";
			this.Load += new System.EventHandler(this.view_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
			this.toolBar.ResumeLayout(false);
			this.toolBar.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faturaBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStrip toolBar;
		private System.Windows.Forms.ToolStripButton btAtualizar;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.DataGridView grid;
		private System.Windows.Forms.BindingSource faturaBindingSource;
		private System.Windows.Forms.ToolStripButton btIncluir;
		private System.Windows.Forms.ToolStripButton btAlterar;
		private System.Windows.Forms.ToolStripButton btExcluir;
		private System.Windows.Forms.ToolStripButton btAlterarModeloDeEmail;
		private System.Windows.Forms.ToolStripButton btEnviarPorEmail;
		private System.Windows.Forms.ToolStripButton btGerarArquivoDeRemessa;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbLocalizar;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.ToolStripSeparator separador1;
		private System.Windows.Forms.ToolStripSeparator separador4;
		private System.Windows.Forms.DataGridViewTextBoxColumn Id;
		private System.Windows.Forms.DataGridViewTextBoxColumn DataDeEmissao;
		private System.Windows.Forms.DataGridViewTextBoxColumn Vencimento;
		private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoAnoAgricola;
		private System.Windows.Forms.DataGridViewTextBoxColumn NomeDaEmpresa;
		private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoCliente;
		private System.Windows.Forms.DataGridViewTextBoxColumn Produto;
		private System.Windows.Forms.DataGridViewTextBoxColumn Unidade;
		private System.Windows.Forms.DataGridViewTextBoxColumn Quantidade;
		private System.Windows.Forms.DataGridViewTextBoxColumn FormaDeCobranca;
		private System.Windows.Forms.DataGridViewTextBoxColumn ValorTotalBruto;
		private System.Windows.Forms.DataGridViewTextBoxColumn ValorTotalLiquido;
		private System.Windows.Forms.ToolStripDropDownButton mnAcoes;
		private System.Windows.Forms.ToolStripMenuItem mnConsultar;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnConsultarLog;
		private System.Windows.Forms.ToolStripMenuItem mConsultarLancamentoContabil;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem mnSelecionarColunas;
		private System.Windows.Forms.ToolStripDropDownButton btExportar;
		private System.Windows.Forms.ToolStripMenuItem mnExcel;
		private System.Windows.Forms.ToolStripMenuItem mnPdf;
		private System.Windows.Forms.ToolStripMenuItem miListaFaturas;
		private System.Windows.Forms.ToolStripMenuItem miFaturaDetalhada;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
	}
}
