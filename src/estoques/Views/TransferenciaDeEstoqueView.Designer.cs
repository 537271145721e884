namespace IxsaVan.estoques.Views
{
	partial class TransferenciaDeEstoqueView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbQuantidade;
		private IxsaVan.components.NumericTextBox tbQuantidade;
		private System.Windows.Forms.Button btCancelar;
		private System.Windows.Forms.Button btSalvar;
		private System.Windows.Forms.Label lbDataReferencia;
		private System.Windows.Forms.TableLayoutPanel panelExterno;
		private System.Windows.Forms.Panel panelBotoes;
		private System.Windows.Forms.Panel panelDados;
		private System.Windows.Forms.TableLayoutPanel panelInterno;
		private System.Windows.Forms.Label lbLocalDeOrigem;
		private System.Windows.Forms.Label lbItemDeEstoque;
		private System.Windows.Forms.Label lbLote;
		private IxsaVan.components.DateTextBox tbDataReferencia;
		private System.Windows.Forms.Label lbLocalDeDestino;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbNumeroDocumento;
		private IxsaVan.components.LookupTextBox lookupItemDeEstoque;
		private IxsaVan.components.LookupTextBox lookupLocalDeDestino;
		private IxsaVan.components.LookupTextBox lookupLocalDeOrigem;
		private System.Windows.Forms.FlowLayoutPanel panelNumeroDocumento;
		private System.Windows.Forms.Label lbNumeroDeCaracteresDocumento;
		private System.Windows.Forms.Panel panelLote;
		private System.Windows.Forms.Button btSelecionarLote;
		private System.Windows.Forms.TextBox tbDescricaoDoLote;
		private System.Windows.Forms.Label lbAnoAgricola;
		private System.Windows.Forms.Label lbSafra;
		private System.Windows.Forms.Label lbObservacoes;
		private System.Windows.Forms.ComboBox cbAnoAgricola;
		private System.Windows.Forms.ComboBox cbSafra;
		private System.Windows.Forms.TextBox tbObservacoes;
		private System.Windows.Forms.FlowLayoutPanel panelAnoAgricola;
		private System.Windows.Forms.PictureBox btLimparAnoAgricola;
		private System.Windows.Forms.FlowLayoutPanel panelSafra;
		private System.Windows.Forms.PictureBox btLimparSafra;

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbQuantidade = new System.Windows.Forms.Label();
			this.tbQuantidade = new IxsaVan.components.NumericTextBox();
			this.btCancelar = new System.Windows.Forms.Button();
			this.btSalvar = new System.Windows.Forms.Button();
			this.lbDataReferencia = new System.Windows.Forms.Label();
			this.panelExterno = new System.Windows.Forms.TableLayoutPanel();
			this.panelBotoes = new System.Windows.Forms.Panel();
			this.panelDados = new System.Windows.Forms.Panel();
			this.panelInterno = new System.Windows.Forms.TableLayoutPanel();
			this.tbObservacoes = new System.Windows.Forms.TextBox();
			this.cbAnoAgricola = new System.Windows.Forms.ComboBox();
			this.lbAnoAgricola = new System.Windows.Forms.Label();
			this.panelLote = new System.Windows.Forms.Panel();
			this.btSelecionarLote = new System.Windows.Forms.Button();
			this.tbDescricaoDoLote = new System.Windows.Forms.TextBox();
			this.panelNumeroDocumento = new System.Windows.Forms.FlowLayoutPanel();
			this.tbNumeroDocumento = new System.Windows.Forms.TextBox();
			this.lbNumeroDeCaracteresDocumento = new System.Windows.Forms.Label();
			this.lookupItemDeEstoque = new IxsaVan.components.LookupTextBox();
			this.lookupLocalDeDestino = new IxsaVan.components.LookupTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lbLocalDeDestino = new System.Windows.Forms.Label();
			this.lbLocalDeOrigem = new System.Windows.Forms.Label();
			this.lbLote = new System.Windows.Forms.Label();
			this.lbItemDeEstoque = new System.Windows.Forms.Label();
			this.tbDataReferencia = new IxsaVan.components.DateTextBox();
			this.lookupLocalDeOrigem = new IxsaVan.components.LookupTextBox();
			this.lbSafra = new System.Windows.Forms.Label();
			this.lbObservacoes = new System.Windows.Forms.Label();
			this.cbSafra = new System.Windows.Forms.ComboBox();
			this.panelAnoAgricola = new System.Windows.Forms.FlowLayoutPanel();
			this.btLimparAnoAgricola = new System.Windows.Forms.PictureBox();
			this.panelSafra = new System.Windows.Forms.FlowLayoutPanel();
			this.btLimparSafra = new System.Windows.Forms.PictureBox();
			this.panelExterno.SuspendLayout();
			this.panelBotoes.SuspendLayout();
			this.panelDados.SuspendLayout();
			this.panelInterno.SuspendLayout();
			this.panelLote.SuspendLayout();
			this.panelNumeroDocumento.SuspendLayout();
			this.panelAnoAgricola.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btLimparAnoAgricola)).BeginInit();
			this.panelSafra.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btLimparSafra)).BeginInit();
			this.SuspendLayout();
			// 
			// lbQuantidade
			// 
			this.lbQuantidade.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbQuantidade.AutoSize = true;
			this.lbQuantidade.Location = new System.Drawing.Point(3, 169);
			this.lbQuantidade.Name = "lbQuantidade";
			this.lbQuantidade.Size = new System.Drawing.Size(76, 13);
			this.lbQuantidade.TabIndex = 12;
			this.lbQuantidade.Text = "Quantidade: *";
			// 
			// tbQuantidade
			// 
			this.tbQuantidade.AllowedDecimalPlaces = 4;
			this.tbQuantidade.AllowGroupSeparator = true;
			this.tbQuantidade.AllowNegative = false;
			this.tbQuantidade.AllowSpace = false;
			this.tbQuantidade.CustomFormat = null;
			this.tbQuantidade.Location = new System.Drawing.Point(106, 165);
			this.tbQuantidade.Name = "tbQuantidade";
			this.tbQuantidade.Size = new System.Drawing.Size(104, 21);
			this.tbQuantidade.TabIndex = 13;
			this.tbQuantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbQuantidade.Validating += new System.ComponentModel.CancelEventHandler(this.tbQuantidade_Validating);
			// 
			// btCancelar
			// 
			this.btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancelar.AutoSize = true;
			this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btCancelar.Location = new System.Drawing.Point(636, 14);
			this.btCancelar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btCancelar.Name = "btCancelar";
			this.btCancelar.Size = new System.Drawing.Size(75, 23);
			this.btCancelar.TabIndex = 1;
			this.btCancelar.Text = "&Cancelar";
			this.btCancelar.UseVisualStyleBackColor = true;
			// 
			// btSalvar
			// 
			this.btSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btSalvar.AutoSize = true;
			this.btSalvar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btSalvar.Location = new System.Drawing.Point(555, 14);
			this.btSalvar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btSalvar.Name = "btSalvar";
			this.btSalvar.Size = new System.Drawing.Size(75, 23);
			this.btSalvar.TabIndex = 0;
			this.btSalvar.Text = "&Salvar";
			this.btSalvar.UseVisualStyleBackColor = true;
			this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
			// 
			// lbDataReferencia
			// 
			this.lbDataReferencia.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbDataReferencia.AutoSize = true;
			this.lbDataReferencia.ForeColor = System.Drawing.Color.Black;
			this.lbDataReferencia.Location = new System.Drawing.Point(3, 115);
			this.lbDataReferencia.Name = "lbDataReferencia";
			this.lbDataReferencia.Size = new System.Drawing.Size(43, 13);
			this.lbDataReferencia.TabIndex = 8;
			this.lbDataReferencia.Text = "Data: *";
			this.lbDataReferencia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panelExterno
			// 
			this.panelExterno.AutoSize = true;
			this.panelExterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelExterno.ColumnCount = 1;
			this.panelExterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.panelExterno.Controls.Add(this.panelBotoes, 0, 1);
			this.panelExterno.Controls.Add(this.panelDados, 0, 0);
			this.panelExterno.Location = new System.Drawing.Point(0, 0);
			this.panelExterno.Margin = new System.Windows.Forms.Padding(0);
			this.panelExterno.Name = "panelExterno";
			this.panelExterno.Padding = new System.Windows.Forms.Padding(10);
			this.panelExterno.RowCount = 2;
			this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelExterno.Size = new System.Drawing.Size(731, 439);
			this.panelExterno.TabIndex = 0;
			// 
			// panelBotoes
			// 
			this.panelBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.panelBotoes.Controls.Add(this.btCancelar);
			this.panelBotoes.Controls.Add(this.btSalvar);
			this.panelBotoes.Location = new System.Drawing.Point(10, 386);
			this.panelBotoes.Margin = new System.Windows.Forms.Padding(0);
			this.panelBotoes.Name = "panelBotoes";
			this.panelBotoes.Size = new System.Drawing.Size(711, 43);
			this.panelBotoes.TabIndex = 1;
			// 
			// panelDados
			// 
			this.panelDados.AutoSize = true;
			this.panelDados.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelDados.BackColor = System.Drawing.Color.White;
			this.panelDados.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelDados.Controls.Add(this.panelInterno);
			this.panelDados.Location = new System.Drawing.Point(10, 10);
			this.panelDados.Margin = new System.Windows.Forms.Padding(0);
			this.panelDados.Name = "panelDados";
			this.panelDados.Padding = new System.Windows.Forms.Padding(20, 30, 20, 30);
			this.panelDados.Size = new System.Drawing.Size(711, 376);
			this.panelDados.TabIndex = 0;
			// 
			// panelInterno
			// 
			this.panelInterno.AutoSize = true;
			this.panelInterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelInterno.ColumnCount = 2;
			this.panelInterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.panelInterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.panelInterno.Controls.Add(this.panelSafra, 1, 8);
			this.panelInterno.Controls.Add(this.panelAnoAgricola, 1, 7);
			this.panelInterno.Controls.Add(this.tbObservacoes, 1, 9);
			this.panelInterno.Controls.Add(this.lbAnoAgricola, 0, 7);
			this.panelInterno.Controls.Add(this.panelLote, 1, 3);
			this.panelInterno.Controls.Add(this.panelNumeroDocumento, 1, 5);
			this.panelInterno.Controls.Add(this.lookupItemDeEstoque, 1, 2);
			this.panelInterno.Controls.Add(this.lookupLocalDeDestino, 1, 1);
			this.panelInterno.Controls.Add(this.label1, 0, 5);
			this.panelInterno.Controls.Add(this.tbQuantidade, 1, 6);
			this.panelInterno.Controls.Add(this.lbLocalDeDestino, 0, 1);
			this.panelInterno.Controls.Add(this.lbLocalDeOrigem, 0, 0);
			this.panelInterno.Controls.Add(this.lbDataReferencia, 0, 4);
			this.panelInterno.Controls.Add(this.lbLote, 0, 3);
			this.panelInterno.Controls.Add(this.lbItemDeEstoque, 0, 2);
			this.panelInterno.Controls.Add(this.tbDataReferencia, 1, 4);
			this.panelInterno.Controls.Add(this.lbQuantidade, 0, 6);
			this.panelInterno.Controls.Add(this.lookupLocalDeOrigem, 1, 0);
			this.panelInterno.Controls.Add(this.lbSafra, 0, 8);
			this.panelInterno.Controls.Add(this.lbObservacoes, 0, 9);
			this.panelInterno.Location = new System.Drawing.Point(20, 30);
			this.panelInterno.Margin = new System.Windows.Forms.Padding(0);
			this.panelInterno.Name = "panelInterno";
			this.panelInterno.RowCount = 10;
			this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelInterno.Size = new System.Drawing.Size(669, 314);
			this.panelInterno.TabIndex = 0;
			// 
			// tbObservacoes
			// 
			this.tbObservacoes.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbObservacoes.Location = new System.Drawing.Point(106, 246);
			this.tbObservacoes.MaxLength = 4000;
			this.tbObservacoes.Multiline = true;
			this.tbObservacoes.Name = "tbObservacoes";
			this.tbObservacoes.Size = new System.Drawing.Size(560, 65);
			this.tbObservacoes.TabIndex = 6;
			this.tbObservacoes.TabStop = false;
			// 
			// cbAnoAgricola
			// 
			this.cbAnoAgricola.DisplayMember = "AnoFormatado";
			this.cbAnoAgricola.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAnoAgricola.FormattingEnabled = true;
			this.cbAnoAgricola.Location = new System.Drawing.Point(3, 3);
			this.cbAnoAgricola.Name = "cbAnoAgricola";
			this.cbAnoAgricola.Size = new System.Drawing.Size(104, 21);
			this.cbAnoAgricola.TabIndex = 4;
			this.cbAnoAgricola.ValueMember = "Id";
			// 
			// lbAnoAgricola
			// 
			this.lbAnoAgricola.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbAnoAgricola.AutoSize = true;
			this.lbAnoAgricola.Location = new System.Drawing.Point(3, 196);
			this.lbAnoAgricola.Name = "lbAnoAgricola";
			this.lbAnoAgricola.Size = new System.Drawing.Size(70, 13);
			this.lbAnoAgricola.TabIndex = 14;
			this.lbAnoAgricola.Text = "Ano agrícola:";
			// 
			// panelLote
			// 
			this.panelLote.AutoSize = true;
			this.panelLote.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelLote.Controls.Add(this.btSelecionarLote);
			this.panelLote.Controls.Add(this.tbDescricaoDoLote);
			this.panelLote.Location = new System.Drawing.Point(103, 81);
			this.panelLote.Margin = new System.Windows.Forms.Padding(0);
			this.panelLote.Name = "panelLote";
			this.panelLote.Size = new System.Drawing.Size(410, 27);
			this.panelLote.TabIndex = 7;
			// 
			// btSelecionarLote
			// 
			this.btSelecionarLote.AutoSize = true;
			this.btSelecionarLote.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btSelecionarLote.Location = new System.Drawing.Point(379, 2);
			this.btSelecionarLote.Margin = new System.Windows.Forms.Padding(0, 2, 2, 2);
			this.btSelecionarLote.Name = "btSelecionarLote";
			this.btSelecionarLote.Size = new System.Drawing.Size(29, 23);
			this.btSelecionarLote.TabIndex = 39;
			this.btSelecionarLote.Text = "...";
			this.btSelecionarLote.UseVisualStyleBackColor = true;
			this.btSelecionarLote.Click += new System.EventHandler(this.btSelecionarLote_Click);
			// 
			// tbDescricaoDoLote
			// 
			this.tbDescricaoDoLote.Enabled = false;
			this.tbDescricaoDoLote.Location = new System.Drawing.Point(3, 3);
			this.tbDescricaoDoLote.Name = "tbDescricaoDoLote";
			this.tbDescricaoDoLote.Size = new System.Drawing.Size(374, 21);
			this.tbDescricaoDoLote.TabIndex = 2;
			this.tbDescricaoDoLote.TabStop = false;
			// 
			// panelNumeroDocumento
			// 
			this.panelNumeroDocumento.AutoSize = true;
			this.panelNumeroDocumento.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelNumeroDocumento.Controls.Add(this.tbNumeroDocumento);
			this.panelNumeroDocumento.Controls.Add(this.lbNumeroDeCaracteresDocumento);
			this.panelNumeroDocumento.Location = new System.Drawing.Point(103, 135);
			this.panelNumeroDocumento.Margin = new System.Windows.Forms.Padding(0);
			this.panelNumeroDocumento.Name = "panelNumeroDocumento";
			this.panelNumeroDocumento.Size = new System.Drawing.Size(178, 27);
			this.panelNumeroDocumento.TabIndex = 11;
			// 
			// tbNumeroDocumento
			// 
			this.tbNumeroDocumento.Location = new System.Drawing.Point(3, 3);
			this.tbNumeroDocumento.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.tbNumeroDocumento.MaxLength = 20;
			this.tbNumeroDocumento.Name = "tbNumeroDocumento";
			this.tbNumeroDocumento.Size = new System.Drawing.Size(138, 21);
			this.tbNumeroDocumento.TabIndex = 11;
			// 
			// lbNumeroDeCaracteresDocumento
			// 
			this.lbNumeroDeCaracteresDocumento.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbNumeroDeCaracteresDocumento.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbNumeroDeCaracteresDocumento.ForeColor = System.Drawing.Color.Gray;
			this.lbNumeroDeCaracteresDocumento.Location = new System.Drawing.Point(141, 8);
			this.lbNumeroDeCaracteresDocumento.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			this.lbNumeroDeCaracteresDocumento.Name = "lbNumeroDeCaracteresDocumento";
			this.lbNumeroDeCaracteresDocumento.Size = new System.Drawing.Size(34, 11);
			this.lbNumeroDeCaracteresDocumento.TabIndex = 12;
			this.lbNumeroDeCaracteresDocumento.Text = "00/20";
			this.lbNumeroDeCaracteresDocumento.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lookupItemDeEstoque
			// 
			this.lookupItemDeEstoque.DataSource = null;
			this.lookupItemDeEstoque.IsIdVisible = false;
			this.lookupItemDeEstoque.IsNullableId = false;
			this.lookupItemDeEstoque.Location = new System.Drawing.Point(106, 57);
			this.lookupItemDeEstoque.LookupHeight = 198;
			this.lookupItemDeEstoque.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.lookupItemDeEstoque.Name = "lookupItemDeEstoque";
			this.lookupItemDeEstoque.NextControl = null;
			this.lookupItemDeEstoque.SelectedId = null;
			this.lookupItemDeEstoque.Size = new System.Drawing.Size(562, 21);
			this.lookupItemDeEstoque.TabIndex = 5;
			// 
			// lookupLocalDeDestino
			// 
			this.lookupLocalDeDestino.DataSource = null;
			this.lookupLocalDeDestino.IsIdVisible = false;
			this.lookupLocalDeDestino.IsNullableId = false;
			this.lookupLocalDeDestino.Location = new System.Drawing.Point(106, 30);
			this.lookupLocalDeDestino.LookupHeight = 198;
			this.lookupLocalDeDestino.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.lookupLocalDeDestino.Name = "lookupLocalDeDestino";
			this.lookupLocalDeDestino.NextControl = null;
			this.lookupLocalDeDestino.SelectedId = null;
			this.lookupLocalDeDestino.Size = new System.Drawing.Size(562, 21);
			this.lookupLocalDeDestino.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 142);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "Nr documento: *";
			// 
			// lbLocalDeDestino
			// 
			this.lbLocalDeDestino.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbLocalDeDestino.AutoSize = true;
			this.lbLocalDeDestino.ForeColor = System.Drawing.Color.Black;
			this.lbLocalDeDestino.Location = new System.Drawing.Point(3, 34);
			this.lbLocalDeDestino.Name = "lbLocalDeDestino";
			this.lbLocalDeDestino.Size = new System.Drawing.Size(97, 13);
			this.lbLocalDeDestino.TabIndex = 2;
			this.lbLocalDeDestino.Text = "Local de destino: *";
			this.lbLocalDeDestino.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbLocalDeOrigem
			// 
			this.lbLocalDeOrigem.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbLocalDeOrigem.AutoSize = true;
			this.lbLocalDeOrigem.ForeColor = System.Drawing.Color.Black;
			this.lbLocalDeOrigem.Location = new System.Drawing.Point(3, 7);
			this.lbLocalDeOrigem.Name = "lbLocalDeOrigem";
			this.lbLocalDeOrigem.Size = new System.Drawing.Size(94, 13);
			this.lbLocalDeOrigem.TabIndex = 0;
			this.lbLocalDeOrigem.Text = "Local de origem: *";
			this.lbLocalDeOrigem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbLote
			// 
			this.lbLote.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbLote.AutoSize = true;
			this.lbLote.ForeColor = System.Drawing.Color.Black;
			this.lbLote.Location = new System.Drawing.Point(3, 88);
			this.lbLote.Name = "lbLote";
			this.lbLote.Size = new System.Drawing.Size(41, 13);
			this.lbLote.TabIndex = 6;
			this.lbLote.Text = "Lote: *";
			this.lbLote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbItemDeEstoque
			// 
			this.lbItemDeEstoque.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbItemDeEstoque.AutoSize = true;
			this.lbItemDeEstoque.ForeColor = System.Drawing.Color.Black;
			this.lbItemDeEstoque.Location = new System.Drawing.Point(3, 61);
			this.lbItemDeEstoque.Name = "lbItemDeEstoque";
			this.lbItemDeEstoque.Size = new System.Drawing.Size(42, 13);
			this.lbItemDeEstoque.TabIndex = 4;
			this.lbItemDeEstoque.Text = "Item: *";
			this.lbItemDeEstoque.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbDataReferencia
			// 
			this.tbDataReferencia.Location = new System.Drawing.Point(106, 111);
			this.tbDataReferencia.Name = "tbDataReferencia";
			this.tbDataReferencia.Size = new System.Drawing.Size(104, 21);
			this.tbDataReferencia.TabIndex = 9;
			// 
			// lookupLocalDeOrigem
			// 
			this.lookupLocalDeOrigem.DataSource = null;
			this.lookupLocalDeOrigem.IsIdVisible = false;
			this.lookupLocalDeOrigem.IsNullableId = false;
			this.lookupLocalDeOrigem.Location = new System.Drawing.Point(106, 3);
			this.lookupLocalDeOrigem.LookupHeight = 198;
			this.lookupLocalDeOrigem.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.lookupLocalDeOrigem.Name = "lookupLocalDeOrigem";
			this.lookupLocalDeOrigem.NextControl = null;
			this.lookupLocalDeOrigem.SelectedId = null;
			this.lookupLocalDeOrigem.Size = new System.Drawing.Size(562, 21);
			this.lookupLocalDeOrigem.TabIndex = 1;
			// 
			// lbSafra
			// 
			this.lbSafra.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbSafra.AutoSize = true;
			this.lbSafra.Location = new System.Drawing.Point(3, 223);
			this.lbSafra.Name = "lbSafra";
			this.lbSafra.Size = new System.Drawing.Size(37, 13);
			this.lbSafra.TabIndex = 15;
			this.lbSafra.Text = "Safra:";
			// 
			// lbObservacoes
			// 
			this.lbObservacoes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbObservacoes.AutoSize = true;
			this.lbObservacoes.Location = new System.Drawing.Point(3, 272);
			this.lbObservacoes.Name = "lbObservacoes";
			this.lbObservacoes.Size = new System.Drawing.Size(74, 13);
			this.lbObservacoes.TabIndex = 16;
			this.lbObservacoes.Text = "Observações:";
			// 
			// cbSafra
			// 
			this.cbSafra.DisplayMember = "Safra";
			this.cbSafra.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSafra.FormattingEnabled = true;
			this.cbSafra.Location = new System.Drawing.Point(3, 3);
			this.cbSafra.Name = "cbSafra";
			this.cbSafra.Size = new System.Drawing.Size(104, 21);
			this.cbSafra.TabIndex = 3;
			this.cbSafra.ValueMember = "Safra";
			// 
			// panelAnoAgricola
			// 
			this.panelAnoAgricola.AutoSize = true;
			this.panelAnoAgricola.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelAnoAgricola.Controls.Add(this.cbAnoAgricola);
			this.panelAnoAgricola.Controls.Add(this.btLimparAnoAgricola);
			this.panelAnoAgricola.Location = new System.Drawing.Point(103, 189);
			this.panelAnoAgricola.Margin = new System.Windows.Forms.Padding(0);
			this.panelAnoAgricola.Name = "panelAnoAgricola";
			this.panelAnoAgricola.Size = new System.Drawing.Size(129, 27);
			this.panelAnoAgricola.TabIndex = 2;
			// 
			// btLimparAnoAgricola
			// 
			this.btLimparAnoAgricola.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btLimparAnoAgricola.BackColor = System.Drawing.Color.White;
			this.btLimparAnoAgricola.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btLimparAnoAgricola.Image = global::IxsaVan.Properties.Resources.edit_clear;
			this.btLimparAnoAgricola.Location = new System.Drawing.Point(111, 5);
			this.btLimparAnoAgricola.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
			this.btLimparAnoAgricola.Name = "btLimparAnoAgricola";
			this.btLimparAnoAgricola.Size = new System.Drawing.Size(17, 17);
			this.btLimparAnoAgricola.TabIndex = 85;
			this.btLimparAnoAgricola.TabStop = false;
			this.btLimparAnoAgricola.Click += new System.EventHandler(this.btLimparAnoAgricola_Click);
			// 
			// panelSafra
			// 
			this.panelSafra.AutoSize = true;
			this.panelSafra.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelSafra.Controls.Add(this.cbSafra);
			this.panelSafra.Controls.Add(this.btLimparSafra);
			this.panelSafra.Location = new System.Drawing.Point(103, 216);
			this.panelSafra.Margin = new System.Windows.Forms.Padding(0);
			this.panelSafra.Name = "panelSafra";
			this.panelSafra.Size = new System.Drawing.Size(129, 27);
			this.panelSafra.TabIndex = 4;
			// 
			// btLimparSafra
			// 
			this.btLimparSafra.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btLimparSafra.BackColor = System.Drawing.Color.White;
			this.btLimparSafra.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btLimparSafra.Image = global::IxsaVan.Properties.Resources.edit_clear;
			this.btLimparSafra.Location = new System.Drawing.Point(111, 5);
			this.btLimparSafra.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
			this.btLimparSafra.Name = "btLimparSafra";
			this.btLimparSafra.Size = new System.Drawing.Size(17, 17);
			this.btLimparSafra.TabIndex = 85;
			this.btLimparSafra.TabStop = false;
			this.btLimparSafra.Click += new System.EventHandler(this.btLimparSafra_Click);
			// 
			// TransferenciaDeEstoqueView
			// 
			this.AcceptButton = this.btSalvar;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.btCancelar;
			this.ClientSize = new System.Drawing.Size(731, 440);
			this.Controls.Add(this.panelExterno);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TransferenciaDeEstoqueView";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "043 - Transferência de estoque";
			this.Load += new System.EventHandler(this.view_Load);
			this.panelExterno.ResumeLayout(false);
			this.panelExterno.PerformLayout();
			this.panelBotoes.ResumeLayout(false);
			this.panelBotoes.PerformLayout();
			this.panelDados.ResumeLayout(false);
			this.panelDados.PerformLayout();
			this.panelInterno.ResumeLayout(false);
			this.panelInterno.PerformLayout();
			this.panelLote.ResumeLayout(false);
			this.panelLote.PerformLayout();
			this.panelNumeroDocumento.ResumeLayout(false);
			this.panelNumeroDocumento.PerformLayout();
			this.panelAnoAgricola.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btLimparAnoAgricola)).EndInit();
			this.panelSafra.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btLimparSafra)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
