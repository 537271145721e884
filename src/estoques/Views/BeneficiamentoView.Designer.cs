namespace IxsaVan.estoques.Views {
    partial class BeneficiamentoView {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbQuantidade = new System.Windows.Forms.Label();
            this.tbQuantidadeDeMateriaPrima = new IxsaVan.components.NumericTextBox();
            this.btCancelar = new System.Windows.Forms.Button();
            this.btSalvar = new System.Windows.Forms.Button();
            this.lbDataReferencia = new System.Windows.Forms.Label();
            this.panelExterno = new System.Windows.Forms.TableLayoutPanel();
            this.panelBotoes = new System.Windows.Forms.Panel();
            this.panelDados = new System.Windows.Forms.Panel();
            this.panelInterno = new System.Windows.Forms.TableLayoutPanel();
            this.panelLoteDeProduto = new System.Windows.Forms.Panel();
            this.btSelecionarLoteDeProduto = new System.Windows.Forms.Button();
            this.tbDescricaoDoLoteDeProduto = new System.Windows.Forms.TextBox();
            this.lbId = new System.Windows.Forms.Label();
            this.tbDataReferencia = new IxsaVan.components.DateTextBox();
            this.lbRotuloId = new System.Windows.Forms.Label();
            this.lbLoteDeProduto = new System.Windows.Forms.Label();
            this.lbLocalDeOrigem = new System.Windows.Forms.Label();
            this.lbItemDeEstoque = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelProdutos = new System.Windows.Forms.Panel();
            this.lbExcluir = new System.Windows.Forms.Label();
            this.lbIncluir = new System.Windows.Forms.Label();
            this.lbQuantidadeTotalDeProduto = new System.Windows.Forms.Label();
            this.gridProdutos = new System.Windows.Forms.DataGridView();
            this.NomeDoItemDeEstoque = new System.Windows.Forms.DataGridViewLinkColumn();
            this.NomeDoLocalDeArmazenagem = new System.Windows.Forms.DataGridViewLinkColumn();
            this.NumeroDoLote = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Quantidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rendimento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.lbRendimentoTotalDeProduto = new System.Windows.Forms.Label();
            this.tbNomeDaMateriaPrima = new IxsaVan.components.LookupTextBox();
            this.tbNomeDoLocalDeArmazenagemDaMateriaPrima = new IxsaVan.components.LookupTextBox();
            this.panelExterno.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.panelDados.SuspendLayout();
            this.panelInterno.SuspendLayout();
            this.panelLoteDeProduto.SuspendLayout();
            this.panelProdutos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // lbQuantidade
            // 
            this.lbQuantidade.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbQuantidade.AutoSize = true;
            this.lbQuantidade.ForeColor = System.Drawing.Color.DimGray;
            this.lbQuantidade.Location = new System.Drawing.Point(3, 186);
            this.lbQuantidade.Name = "lbQuantidade";
            this.lbQuantidade.Size = new System.Drawing.Size(76, 13);
            this.lbQuantidade.TabIndex = 11;
            this.lbQuantidade.Text = "Quantidade: *";
            // 
            // tbQuantidadeDeMateriaPrima
            // 
            this.tbQuantidadeDeMateriaPrima.AllowedDecimalPlaces = 2;
            this.tbQuantidadeDeMateriaPrima.AllowGroupSeparator = true;
            this.tbQuantidadeDeMateriaPrima.AllowNegative = false;
            this.tbQuantidadeDeMateriaPrima.AllowSpace = false;
            this.tbQuantidadeDeMateriaPrima.CustomFormat = null;
            this.tbQuantidadeDeMateriaPrima.Location = new System.Drawing.Point(138, 182);
            this.tbQuantidadeDeMateriaPrima.Name = "tbQuantidadeDeMateriaPrima";
            this.tbQuantidadeDeMateriaPrima.Size = new System.Drawing.Size(91, 21);
            this.tbQuantidadeDeMateriaPrima.TabIndex = 12;
            this.tbQuantidadeDeMateriaPrima.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbQuantidadeDeMateriaPrima.Validating += new System.ComponentModel.CancelEventHandler(this.tbQuantidadeBeneficiada_Validating);
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancelar.AutoSize = true;
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancelar.Location = new System.Drawing.Point(659, 14);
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
            this.btSalvar.Location = new System.Drawing.Point(578, 14);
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
            this.lbDataReferencia.ForeColor = System.Drawing.Color.DimGray;
            this.lbDataReferencia.Location = new System.Drawing.Point(3, 34);
            this.lbDataReferencia.Name = "lbDataReferencia";
            this.lbDataReferencia.Size = new System.Drawing.Size(43, 13);
            this.lbDataReferencia.TabIndex = 2;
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
            this.panelExterno.Size = new System.Drawing.Size(754, 518);
            this.panelExterno.TabIndex = 0;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.Location = new System.Drawing.Point(10, 465);
            this.panelBotoes.Margin = new System.Windows.Forms.Padding(0);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(734, 43);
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
            this.panelDados.Size = new System.Drawing.Size(734, 455);
            this.panelDados.TabIndex = 0;
            // 
            // panelInterno
            // 
            this.panelInterno.AutoSize = true;
            this.panelInterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelInterno.ColumnCount = 2;
            this.panelInterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelInterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelInterno.Controls.Add(this.panelLoteDeProduto, 1, 5);
            this.panelInterno.Controls.Add(this.lbId, 1, 0);
            this.panelInterno.Controls.Add(this.tbDataReferencia, 1, 1);
            this.panelInterno.Controls.Add(this.lbDataReferencia, 0, 1);
            this.panelInterno.Controls.Add(this.lbRotuloId, 0, 0);
            this.panelInterno.Controls.Add(this.tbQuantidadeDeMateriaPrima, 1, 6);
            this.panelInterno.Controls.Add(this.lbQuantidade, 0, 6);
            this.panelInterno.Controls.Add(this.lbLoteDeProduto, 0, 5);
            this.panelInterno.Controls.Add(this.lbLocalDeOrigem, 0, 4);
            this.panelInterno.Controls.Add(this.lbItemDeEstoque, 0, 3);
            this.panelInterno.Controls.Add(this.label1, 0, 2);
            this.panelInterno.Controls.Add(this.panelProdutos, 0, 7);
            this.panelInterno.Controls.Add(this.tbNomeDaMateriaPrima, 1, 3);
            this.panelInterno.Controls.Add(this.tbNomeDoLocalDeArmazenagemDaMateriaPrima, 1, 4);
            this.panelInterno.Location = new System.Drawing.Point(20, 30);
            this.panelInterno.Margin = new System.Windows.Forms.Padding(0);
            this.panelInterno.Name = "panelInterno";
            this.panelInterno.RowCount = 8;
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.Size = new System.Drawing.Size(692, 393);
            this.panelInterno.TabIndex = 0;
            // 
            // panelLoteDeProduto
            // 
            this.panelLoteDeProduto.AutoSize = true;
            this.panelLoteDeProduto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLoteDeProduto.Controls.Add(this.btSelecionarLoteDeProduto);
            this.panelLoteDeProduto.Controls.Add(this.tbDescricaoDoLoteDeProduto);
            this.panelLoteDeProduto.Location = new System.Drawing.Point(135, 152);
            this.panelLoteDeProduto.Margin = new System.Windows.Forms.Padding(0);
            this.panelLoteDeProduto.Name = "panelLoteDeProduto";
            this.panelLoteDeProduto.Size = new System.Drawing.Size(486, 27);
            this.panelLoteDeProduto.TabIndex = 10;
            // 
            // btSelecionarLoteDeProduto
            // 
            this.btSelecionarLoteDeProduto.AutoSize = true;
            this.btSelecionarLoteDeProduto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btSelecionarLoteDeProduto.Location = new System.Drawing.Point(455, 2);
            this.btSelecionarLoteDeProduto.Margin = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.btSelecionarLoteDeProduto.Name = "btSelecionarLoteDeProduto";
            this.btSelecionarLoteDeProduto.Size = new System.Drawing.Size(29, 23);
            this.btSelecionarLoteDeProduto.TabIndex = 39;
            this.btSelecionarLoteDeProduto.Text = "...";
            this.btSelecionarLoteDeProduto.UseVisualStyleBackColor = true;
            this.btSelecionarLoteDeProduto.Click += new System.EventHandler(this.btSelecionarLoteDeMateriaPrima_Click);
            // 
            // tbDescricaoDoLoteDeProduto
            // 
            this.tbDescricaoDoLoteDeProduto.Enabled = false;
            this.tbDescricaoDoLoteDeProduto.Location = new System.Drawing.Point(3, 3);
            this.tbDescricaoDoLoteDeProduto.Name = "tbDescricaoDoLoteDeProduto";
            this.tbDescricaoDoLoteDeProduto.Size = new System.Drawing.Size(449, 21);
            this.tbDescricaoDoLoteDeProduto.TabIndex = 2;
            this.tbDescricaoDoLoteDeProduto.TabStop = false;
            // 
            // lbId
            // 
            this.lbId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbId.AutoSize = true;
            this.lbId.ForeColor = System.Drawing.Color.Black;
            this.lbId.Location = new System.Drawing.Point(138, 7);
            this.lbId.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.lbId.Name = "lbId";
            this.lbId.Size = new System.Drawing.Size(25, 13);
            this.lbId.TabIndex = 1;
            this.lbId.Text = "lbId";
            this.lbId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbDataReferencia
            // 
            this.tbDataReferencia.Location = new System.Drawing.Point(138, 30);
            this.tbDataReferencia.Name = "tbDataReferencia";
            this.tbDataReferencia.Size = new System.Drawing.Size(104, 21);
            this.tbDataReferencia.TabIndex = 3;
            // 
            // lbRotuloId
            // 
            this.lbRotuloId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbRotuloId.AutoSize = true;
            this.lbRotuloId.ForeColor = System.Drawing.Color.DimGray;
            this.lbRotuloId.Location = new System.Drawing.Point(3, 7);
            this.lbRotuloId.Name = "lbRotuloId";
            this.lbRotuloId.Size = new System.Drawing.Size(48, 13);
            this.lbRotuloId.TabIndex = 0;
            this.lbRotuloId.Text = "Número:";
            this.lbRotuloId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbLoteDeProduto
            // 
            this.lbLoteDeProduto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbLoteDeProduto.AutoSize = true;
            this.lbLoteDeProduto.ForeColor = System.Drawing.Color.DimGray;
            this.lbLoteDeProduto.Location = new System.Drawing.Point(3, 159);
            this.lbLoteDeProduto.Name = "lbLoteDeProduto";
            this.lbLoteDeProduto.Size = new System.Drawing.Size(41, 13);
            this.lbLoteDeProduto.TabIndex = 9;
            this.lbLoteDeProduto.Text = "Lote: *";
            this.lbLoteDeProduto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbLocalDeOrigem
            // 
            this.lbLocalDeOrigem.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbLocalDeOrigem.AutoSize = true;
            this.lbLocalDeOrigem.ForeColor = System.Drawing.Color.DimGray;
            this.lbLocalDeOrigem.Location = new System.Drawing.Point(3, 132);
            this.lbLocalDeOrigem.Name = "lbLocalDeOrigem";
            this.lbLocalDeOrigem.Size = new System.Drawing.Size(129, 13);
            this.lbLocalDeOrigem.TabIndex = 7;
            this.lbLocalDeOrigem.Text = "Local de armazenagem: *";
            this.lbLocalDeOrigem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbItemDeEstoque
            // 
            this.lbItemDeEstoque.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbItemDeEstoque.AutoSize = true;
            this.lbItemDeEstoque.ForeColor = System.Drawing.Color.DimGray;
            this.lbItemDeEstoque.Location = new System.Drawing.Point(3, 105);
            this.lbItemDeEstoque.Name = "lbItemDeEstoque";
            this.lbItemDeEstoque.Size = new System.Drawing.Size(99, 13);
            this.lbItemDeEstoque.TabIndex = 5;
            this.lbItemDeEstoque.Text = "Item de estoque: *";
            this.lbItemDeEstoque.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelInterno.SetColumnSpan(this.label1, 2);
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 74);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 20, 0, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(689, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "Matéria-prima";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelProdutos
            // 
            this.panelProdutos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInterno.SetColumnSpan(this.panelProdutos, 2);
            this.panelProdutos.Controls.Add(this.lbExcluir);
            this.panelProdutos.Controls.Add(this.lbIncluir);
            this.panelProdutos.Controls.Add(this.lbQuantidadeTotalDeProduto);
            this.panelProdutos.Controls.Add(this.gridProdutos);
            this.panelProdutos.Controls.Add(this.label2);
            this.panelProdutos.Controls.Add(this.lbRendimentoTotalDeProduto);
            this.panelProdutos.Location = new System.Drawing.Point(0, 206);
            this.panelProdutos.Margin = new System.Windows.Forms.Padding(0);
            this.panelProdutos.Name = "panelProdutos";
            this.panelProdutos.Size = new System.Drawing.Size(692, 187);
            this.panelProdutos.TabIndex = 13;
            // 
            // lbExcluir
            // 
            this.lbExcluir.AutoSize = true;
            this.lbExcluir.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbExcluir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbExcluir.ForeColor = System.Drawing.Color.Blue;
            this.lbExcluir.Location = new System.Drawing.Point(649, 30);
            this.lbExcluir.Name = "lbExcluir";
            this.lbExcluir.Size = new System.Drawing.Size(38, 13);
            this.lbExcluir.TabIndex = 2;
            this.lbExcluir.Text = "Excluir";
            this.lbExcluir.Click += new System.EventHandler(this.lbExcluir_Click);
            // 
            // lbIncluir
            // 
            this.lbIncluir.AutoSize = true;
            this.lbIncluir.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbIncluir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbIncluir.ForeColor = System.Drawing.Color.Blue;
            this.lbIncluir.Location = new System.Drawing.Point(608, 30);
            this.lbIncluir.Name = "lbIncluir";
            this.lbIncluir.Size = new System.Drawing.Size(36, 13);
            this.lbIncluir.TabIndex = 1;
            this.lbIncluir.Text = "Incluir";
            this.lbIncluir.Click += new System.EventHandler(this.lbIncluir_Click);
            // 
            // lbQuantidadeTotalDeProduto
            // 
            this.lbQuantidadeTotalDeProduto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbQuantidadeTotalDeProduto.Location = new System.Drawing.Point(510, 163);
            this.lbQuantidadeTotalDeProduto.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbQuantidadeTotalDeProduto.Name = "lbQuantidadeTotalDeProduto";
            this.lbQuantidadeTotalDeProduto.Size = new System.Drawing.Size(98, 18);
            this.lbQuantidadeTotalDeProduto.TabIndex = 5;
            this.lbQuantidadeTotalDeProduto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gridProdutos
            // 
            this.gridProdutos.AllowUserToAddRows = false;
            this.gridProdutos.AllowUserToDeleteRows = false;
            this.gridProdutos.AllowUserToResizeColumns = false;
            this.gridProdutos.AllowUserToResizeRows = false;
            this.gridProdutos.AutoGenerateColumns = false;
            this.gridProdutos.BackgroundColor = System.Drawing.Color.White;
            this.gridProdutos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridProdutos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridProdutos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridProdutos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridProdutos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NomeDoItemDeEstoque,
            this.NomeDoLocalDeArmazenagem,
            this.NumeroDoLote,
            this.Quantidade,
            this.Rendimento});
            this.gridProdutos.DataSource = this.bindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridProdutos.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridProdutos.GridColor = System.Drawing.SystemColors.ControlLight;
            this.gridProdutos.Location = new System.Drawing.Point(0, 51);
            this.gridProdutos.Margin = new System.Windows.Forms.Padding(0);
            this.gridProdutos.MultiSelect = false;
            this.gridProdutos.Name = "gridProdutos";
            this.gridProdutos.RowHeadersVisible = false;
            this.gridProdutos.RowHeadersWidth = 16;
            this.gridProdutos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridProdutos.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridProdutos.RowTemplate.Height = 18;
            this.gridProdutos.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridProdutos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridProdutos.ShowCellToolTips = false;
            this.gridProdutos.ShowEditingIcon = false;
            this.gridProdutos.Size = new System.Drawing.Size(689, 110);
            this.gridProdutos.TabIndex = 3;
            this.gridProdutos.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProdutos_CellContentClick);
            this.gridProdutos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridProdutos_KeyDown);
            this.gridProdutos.Leave += new System.EventHandler(this.gridProdutos_Leave);
            // 
            // NomeDoItemDeEstoque
            // 
            this.NomeDoItemDeEstoque.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoItemDeEstoque.DataPropertyName = "NomeDoItemDeEstoque";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoItemDeEstoque.DefaultCellStyle = dataGridViewCellStyle3;
            this.NomeDoItemDeEstoque.HeaderText = "Item de Estoque";
            this.NomeDoItemDeEstoque.Name = "NomeDoItemDeEstoque";
            this.NomeDoItemDeEstoque.ReadOnly = true;
            this.NomeDoItemDeEstoque.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // NomeDoLocalDeArmazenagem
            // 
            this.NomeDoLocalDeArmazenagem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDoLocalDeArmazenagem.DataPropertyName = "NomeDoLocalDeArmazenagem";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoLocalDeArmazenagem.DefaultCellStyle = dataGridViewCellStyle4;
            this.NomeDoLocalDeArmazenagem.HeaderText = "Local de Armazenagem";
            this.NomeDoLocalDeArmazenagem.Name = "NomeDoLocalDeArmazenagem";
            this.NomeDoLocalDeArmazenagem.ReadOnly = true;
            this.NomeDoLocalDeArmazenagem.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NomeDoLocalDeArmazenagem.Width = 123;
            // 
            // NumeroDoLote
            // 
            this.NumeroDoLote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NumeroDoLote.DataPropertyName = "NumeroDoLote";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NumeroDoLote.DefaultCellStyle = dataGridViewCellStyle5;
            this.NumeroDoLote.HeaderText = "Lote";
            this.NumeroDoLote.Name = "NumeroDoLote";
            this.NumeroDoLote.ReadOnly = true;
            this.NumeroDoLote.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NumeroDoLote.Width = 34;
            // 
            // Quantidade
            // 
            this.Quantidade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Quantidade.DataPropertyName = "Quantidade";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "#,##0.00";
            this.Quantidade.DefaultCellStyle = dataGridViewCellStyle6;
            this.Quantidade.HeaderText = "Quantidade";
            this.Quantidade.Name = "Quantidade";
            this.Quantidade.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Rendimento
            // 
            this.Rendimento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Rendimento.DataPropertyName = "Rendimento";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "#,##0.00";
            this.Rendimento.DefaultCellStyle = dataGridViewCellStyle7;
            this.Rendimento.HeaderText = "Rendimento";
            this.Rendimento.Name = "Rendimento";
            this.Rendimento.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Rendimento.Width = 80;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(IxsaVan.estoques.ViewModels.BeneficiamentoViewModel.ProdutoVM);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(0, 27);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(689, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Produto(s)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRendimentoTotalDeProduto
            // 
            this.lbRendimentoTotalDeProduto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRendimentoTotalDeProduto.Location = new System.Drawing.Point(609, 163);
            this.lbRendimentoTotalDeProduto.Name = "lbRendimentoTotalDeProduto";
            this.lbRendimentoTotalDeProduto.Size = new System.Drawing.Size(80, 18);
            this.lbRendimentoTotalDeProduto.TabIndex = 6;
            this.lbRendimentoTotalDeProduto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbNomeDaMateriaPrima
            // 
            this.tbNomeDaMateriaPrima.DataSource = null;
            this.tbNomeDaMateriaPrima.IsIdVisible = false;
            this.tbNomeDaMateriaPrima.IsNullableId = false;
            this.tbNomeDaMateriaPrima.Location = new System.Drawing.Point(138, 101);
            this.tbNomeDaMateriaPrima.LookupHeight = 198;
            this.tbNomeDaMateriaPrima.Name = "tbNomeDaMateriaPrima";
            this.tbNomeDaMateriaPrima.NextControl = null;
            this.tbNomeDaMateriaPrima.SelectedId = ((System.Nullable<int>)(0));
            this.tbNomeDaMateriaPrima.Size = new System.Drawing.Size(551, 21);
            this.tbNomeDaMateriaPrima.TabIndex = 6;
            // 
            // tbNomeDoLocalDeArmazenagemDaMateriaPrima
            // 
            this.tbNomeDoLocalDeArmazenagemDaMateriaPrima.DataSource = null;
            this.tbNomeDoLocalDeArmazenagemDaMateriaPrima.IsIdVisible = false;
            this.tbNomeDoLocalDeArmazenagemDaMateriaPrima.IsNullableId = false;
            this.tbNomeDoLocalDeArmazenagemDaMateriaPrima.Location = new System.Drawing.Point(138, 128);
            this.tbNomeDoLocalDeArmazenagemDaMateriaPrima.LookupHeight = 198;
            this.tbNomeDoLocalDeArmazenagemDaMateriaPrima.Name = "tbNomeDoLocalDeArmazenagemDaMateriaPrima";
            this.tbNomeDoLocalDeArmazenagemDaMateriaPrima.NextControl = null;
            this.tbNomeDoLocalDeArmazenagemDaMateriaPrima.SelectedId = ((System.Nullable<int>)(0));
            this.tbNomeDoLocalDeArmazenagemDaMateriaPrima.Size = new System.Drawing.Size(551, 21);
            this.tbNomeDoLocalDeArmazenagemDaMateriaPrima.TabIndex = 8;
            // 
            // BeneficiamentoView
            // 
            this.AcceptButton = this.btSalvar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(755, 515);
            this.Controls.Add(this.panelExterno);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeneficiamentoView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "144 - Beneficiamento";
            this.Load += new System.EventHandler(this.view_Load);
            this.panelExterno.ResumeLayout(false);
            this.panelExterno.PerformLayout();
            this.panelBotoes.ResumeLayout(false);
            this.panelBotoes.PerformLayout();
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.panelInterno.ResumeLayout(false);
            this.panelInterno.PerformLayout();
            this.panelLoteDeProduto.ResumeLayout(false);
            this.panelLoteDeProduto.PerformLayout();
            this.panelProdutos.ResumeLayout(false);
            this.panelProdutos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbQuantidade;
        private IxsaVan.components.NumericTextBox tbQuantidadeDeMateriaPrima;
        private System.Windows.Forms.Button btCancelar;
        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.Label lbDataReferencia;
        private System.Windows.Forms.TableLayoutPanel panelExterno;
        private System.Windows.Forms.Panel panelBotoes;
        private System.Windows.Forms.Panel panelDados;
        private System.Windows.Forms.TableLayoutPanel panelInterno;
        private System.Windows.Forms.Label lbLocalDeOrigem;
        private System.Windows.Forms.Label lbItemDeEstoque;
        private System.Windows.Forms.Label lbLoteDeProduto;
        private IxsaVan.components.DateTextBox tbDataReferencia;
        private System.Windows.Forms.Label lbId;
        private System.Windows.Forms.Label lbRotuloId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.DataGridView gridProdutos;
        private System.Windows.Forms.Panel panelProdutos;
        private System.Windows.Forms.Label lbQuantidadeTotalDeProduto;
        private System.Windows.Forms.Label lbRendimentoTotalDeProduto;
        private System.Windows.Forms.Label lbExcluir;
        private System.Windows.Forms.Label lbIncluir;
        private IxsaVan.components.LookupTextBox tbNomeDaMateriaPrima;
        private IxsaVan.components.LookupTextBox tbNomeDoLocalDeArmazenagemDaMateriaPrima;
        private System.Windows.Forms.Panel panelLoteDeProduto;
        private System.Windows.Forms.Button btSelecionarLoteDeProduto;
        private System.Windows.Forms.TextBox tbDescricaoDoLoteDeProduto;
        private System.Windows.Forms.DataGridViewLinkColumn NomeDoItemDeEstoque;
        private System.Windows.Forms.DataGridViewLinkColumn NomeDoLocalDeArmazenagem;
        private System.Windows.Forms.DataGridViewLinkColumn NumeroDoLote;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantidade;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rendimento;
    }
}
