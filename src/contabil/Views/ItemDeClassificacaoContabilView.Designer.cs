namespace IxsaVan.contabil.Views
{
    partial class ItemDeClassificacaoContabilView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancelar = new System.Windows.Forms.Button();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CodigoENomeDaContaContabil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelExterno = new System.Windows.Forms.TableLayoutPanel();
            this.panelDados = new System.Windows.Forms.Panel();
            this.panelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tbValor = new IxsaVan.components.NumericTextBox();
            this.panelImovelRural = new System.Windows.Forms.Panel();
            this.btDesvincularImovelRural = new System.Windows.Forms.PictureBox();
            this.btSelecionarImovelRural = new System.Windows.Forms.Button();
            this.tbImovelRural = new System.Windows.Forms.TextBox();
            this.lbImovelRural = new System.Windows.Forms.Label();
            this.panelUnidadeDeNegocio = new System.Windows.Forms.Panel();
            this.btSelecionarUnidadeDeNegocio = new System.Windows.Forms.Button();
            this.tbUnidadeDeNegocio = new System.Windows.Forms.TextBox();
            this.panelCentroDeCustos = new System.Windows.Forms.Panel();
            this.btSelecionarCentroDeCustos = new System.Windows.Forms.Button();
            this.tbCentroDeCustos = new System.Windows.Forms.TextBox();
            this.lbContaContabil = new System.Windows.Forms.Label();
            this.panelContaDebito = new System.Windows.Forms.Panel();
            this.btSelecionarContaContabil = new System.Windows.Forms.Button();
            this.tbContaContabil = new System.Windows.Forms.TextBox();
            this.lbCentroDeCustos = new System.Windows.Forms.Label();
            this.lbUnidadeDeNegocio = new System.Windows.Forms.Label();
            this.lbValor = new System.Windows.Forms.Label();
            this.panelBotoes = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.panelExterno.SuspendLayout();
            this.panelDados.SuspendLayout();
            this.panelLayout.SuspendLayout();
            this.panelImovelRural.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btDesvincularImovelRural)).BeginInit();
            this.panelUnidadeDeNegocio.SuspendLayout();
            this.panelCentroDeCustos.SuspendLayout();
            this.panelContaDebito.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btOk.AutoSize = true;
            this.btOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btOk.Location = new System.Drawing.Point(501, 10);
            this.btOk.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 0;
            this.btOk.Text = "&Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btCancelar.AutoSize = true;
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancelar.Location = new System.Drawing.Point(579, 10);
            this.btCancelar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 2;
            this.btCancelar.TabStop = false;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(IxsaVan.contabil.ViewModels.DivisaoContabilViewModel.ItemVM);
            this.bindingSource.Filter = "";
            // 
            // CodigoENomeDaContaContabil
            // 
            this.CodigoENomeDaContaContabil.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CodigoENomeDaContaContabil.DataPropertyName = "CodigoENomeDaContaContabil";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.CodigoENomeDaContaContabil.DefaultCellStyle = dataGridViewCellStyle1;
            this.CodigoENomeDaContaContabil.HeaderText = "Conta";
            this.CodigoENomeDaContaContabil.Name = "CodigoENomeDaContaContabil";
            // 
            // panelExterno
            // 
            this.panelExterno.AutoSize = true;
            this.panelExterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelExterno.ColumnCount = 1;
            this.panelExterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelExterno.Controls.Add(this.panelDados, 0, 0);
            this.panelExterno.Controls.Add(this.panelBotoes, 0, 1);
            this.panelExterno.Location = new System.Drawing.Point(0, 0);
            this.panelExterno.Margin = new System.Windows.Forms.Padding(0);
            this.panelExterno.Name = "panelExterno";
            this.panelExterno.Padding = new System.Windows.Forms.Padding(4);
            this.panelExterno.RowCount = 2;
            this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelExterno.Size = new System.Drawing.Size(662, 218);
            this.panelExterno.TabIndex = 0;
            // 
            // panelDados
            // 
            this.panelDados.AutoSize = true;
            this.panelDados.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDados.BackColor = System.Drawing.Color.White;
            this.panelDados.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDados.Controls.Add(this.panelLayout);
            this.panelDados.Location = new System.Drawing.Point(4, 4);
            this.panelDados.Margin = new System.Windows.Forms.Padding(0);
            this.panelDados.Name = "panelDados";
            this.panelDados.Padding = new System.Windows.Forms.Padding(20);
            this.panelDados.Size = new System.Drawing.Size(654, 177);
            this.panelDados.TabIndex = 0;
            // 
            // panelLayout
            // 
            this.panelLayout.AutoSize = true;
            this.panelLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLayout.ColumnCount = 2;
            this.panelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayout.Controls.Add(this.tbValor, 1, 6);
            this.panelLayout.Controls.Add(this.panelImovelRural, 1, 5);
            this.panelLayout.Controls.Add(this.lbImovelRural, 0, 5);
            this.panelLayout.Controls.Add(this.panelUnidadeDeNegocio, 1, 4);
            this.panelLayout.Controls.Add(this.panelCentroDeCustos, 1, 3);
            this.panelLayout.Controls.Add(this.lbContaContabil, 0, 2);
            this.panelLayout.Controls.Add(this.panelContaDebito, 1, 2);
            this.panelLayout.Controls.Add(this.lbCentroDeCustos, 0, 3);
            this.panelLayout.Controls.Add(this.lbUnidadeDeNegocio, 0, 4);
            this.panelLayout.Controls.Add(this.lbValor, 0, 6);
            this.panelLayout.Location = new System.Drawing.Point(20, 20);
            this.panelLayout.Margin = new System.Windows.Forms.Padding(0);
            this.panelLayout.Name = "panelLayout";
            this.panelLayout.RowCount = 7;
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelLayout.Size = new System.Drawing.Size(612, 135);
            this.panelLayout.TabIndex = 0;
            // 
            // tbValor
            // 
            this.tbValor.AllowedDecimalPlaces = 4;
            this.tbValor.AllowGroupSeparator = false;
            this.tbValor.AllowNegative = false;
            this.tbValor.AllowSpace = false;
            this.tbValor.CustomFormat = null;
            this.tbValor.Location = new System.Drawing.Point(129, 111);
            this.tbValor.Name = "tbValor";
            this.tbValor.Size = new System.Drawing.Size(121, 21);
            this.tbValor.TabIndex = 9;
            this.tbValor.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // panelImovelRural
            // 
            this.panelImovelRural.Controls.Add(this.btDesvincularImovelRural);
            this.panelImovelRural.Controls.Add(this.btSelecionarImovelRural);
            this.panelImovelRural.Controls.Add(this.tbImovelRural);
            this.panelImovelRural.Location = new System.Drawing.Point(126, 81);
            this.panelImovelRural.Margin = new System.Windows.Forms.Padding(0);
            this.panelImovelRural.MinimumSize = new System.Drawing.Size(200, 20);
            this.panelImovelRural.Name = "panelImovelRural";
            this.panelImovelRural.Size = new System.Drawing.Size(486, 27);
            this.panelImovelRural.TabIndex = 7;
            // 
            // btDesvincularImovelRural
            // 
            this.btDesvincularImovelRural.BackColor = System.Drawing.SystemColors.Control;
            this.btDesvincularImovelRural.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDesvincularImovelRural.Image = global::IxsaVan.Properties.Resources.ic_clear_black_18dp_1x;
            this.btDesvincularImovelRural.Location = new System.Drawing.Point(433, 5);
            this.btDesvincularImovelRural.Margin = new System.Windows.Forms.Padding(0);
            this.btDesvincularImovelRural.Name = "btDesvincularImovelRural";
            this.btDesvincularImovelRural.Padding = new System.Windows.Forms.Padding(1);
            this.btDesvincularImovelRural.Size = new System.Drawing.Size(16, 16);
            this.btDesvincularImovelRural.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btDesvincularImovelRural.TabIndex = 3;
            this.btDesvincularImovelRural.TabStop = false;
            this.btDesvincularImovelRural.Click += new System.EventHandler(this.btDesvincularImovelRural_Click);
            // 
            // btSelecionarImovelRural
            // 
            this.btSelecionarImovelRural.AutoSize = true;
            this.btSelecionarImovelRural.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btSelecionarImovelRural.FlatAppearance.BorderSize = 0;
            this.btSelecionarImovelRural.Location = new System.Drawing.Point(455, 2);
            this.btSelecionarImovelRural.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.btSelecionarImovelRural.Name = "btSelecionarImovelRural";
            this.btSelecionarImovelRural.Size = new System.Drawing.Size(29, 23);
            this.btSelecionarImovelRural.TabIndex = 1;
            this.btSelecionarImovelRural.Text = "...";
            this.toolTip.SetToolTip(this.btSelecionarImovelRural, "Selecionar");
            this.btSelecionarImovelRural.UseVisualStyleBackColor = true;
            this.btSelecionarImovelRural.Click += new System.EventHandler(this.btSelecionarImovelRural_Click);
            // 
            // tbImovelRural
            // 
            this.tbImovelRural.Enabled = false;
            this.tbImovelRural.Location = new System.Drawing.Point(2, 3);
            this.tbImovelRural.Name = "tbImovelRural";
            this.tbImovelRural.Size = new System.Drawing.Size(451, 21);
            this.tbImovelRural.TabIndex = 0;
            this.tbImovelRural.TabStop = false;
            // 
            // lbImovelRural
            // 
            this.lbImovelRural.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbImovelRural.AutoSize = true;
            this.lbImovelRural.ForeColor = System.Drawing.Color.Black;
            this.lbImovelRural.Location = new System.Drawing.Point(3, 88);
            this.lbImovelRural.MinimumSize = new System.Drawing.Size(120, 0);
            this.lbImovelRural.Name = "lbImovelRural";
            this.lbImovelRural.Size = new System.Drawing.Size(120, 13);
            this.lbImovelRural.TabIndex = 6;
            this.lbImovelRural.Text = "Imóvel:";
            // 
            // panelUnidadeDeNegocio
            // 
            this.panelUnidadeDeNegocio.Controls.Add(this.btSelecionarUnidadeDeNegocio);
            this.panelUnidadeDeNegocio.Controls.Add(this.tbUnidadeDeNegocio);
            this.panelUnidadeDeNegocio.Location = new System.Drawing.Point(126, 54);
            this.panelUnidadeDeNegocio.Margin = new System.Windows.Forms.Padding(0);
            this.panelUnidadeDeNegocio.MinimumSize = new System.Drawing.Size(200, 20);
            this.panelUnidadeDeNegocio.Name = "panelUnidadeDeNegocio";
            this.panelUnidadeDeNegocio.Size = new System.Drawing.Size(486, 27);
            this.panelUnidadeDeNegocio.TabIndex = 5;
            // 
            // btSelecionarUnidadeDeNegocio
            // 
            this.btSelecionarUnidadeDeNegocio.FlatAppearance.BorderSize = 0;
            this.btSelecionarUnidadeDeNegocio.Location = new System.Drawing.Point(455, 2);
            this.btSelecionarUnidadeDeNegocio.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.btSelecionarUnidadeDeNegocio.Name = "btSelecionarUnidadeDeNegocio";
            this.btSelecionarUnidadeDeNegocio.Size = new System.Drawing.Size(29, 23);
            this.btSelecionarUnidadeDeNegocio.TabIndex = 1;
            this.btSelecionarUnidadeDeNegocio.Text = "...";
            this.toolTip.SetToolTip(this.btSelecionarUnidadeDeNegocio, "Selecionar unidade de negócio");
            this.btSelecionarUnidadeDeNegocio.UseVisualStyleBackColor = true;
            this.btSelecionarUnidadeDeNegocio.Click += new System.EventHandler(this.btSelecionarUnidadeDeNegocio_Click);
            // 
            // tbUnidadeDeNegocio
            // 
            this.tbUnidadeDeNegocio.Enabled = false;
            this.tbUnidadeDeNegocio.Location = new System.Drawing.Point(2, 3);
            this.tbUnidadeDeNegocio.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tbUnidadeDeNegocio.Name = "tbUnidadeDeNegocio";
            this.tbUnidadeDeNegocio.Size = new System.Drawing.Size(451, 21);
            this.tbUnidadeDeNegocio.TabIndex = 0;
            this.tbUnidadeDeNegocio.TabStop = false;
            // 
            // panelCentroDeCustos
            // 
            this.panelCentroDeCustos.Controls.Add(this.btSelecionarCentroDeCustos);
            this.panelCentroDeCustos.Controls.Add(this.tbCentroDeCustos);
            this.panelCentroDeCustos.Location = new System.Drawing.Point(126, 27);
            this.panelCentroDeCustos.Margin = new System.Windows.Forms.Padding(0);
            this.panelCentroDeCustos.MinimumSize = new System.Drawing.Size(200, 20);
            this.panelCentroDeCustos.Name = "panelCentroDeCustos";
            this.panelCentroDeCustos.Size = new System.Drawing.Size(486, 27);
            this.panelCentroDeCustos.TabIndex = 3;
            // 
            // btSelecionarCentroDeCustos
            // 
            this.btSelecionarCentroDeCustos.FlatAppearance.BorderSize = 0;
            this.btSelecionarCentroDeCustos.Location = new System.Drawing.Point(455, 2);
            this.btSelecionarCentroDeCustos.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.btSelecionarCentroDeCustos.Name = "btSelecionarCentroDeCustos";
            this.btSelecionarCentroDeCustos.Size = new System.Drawing.Size(29, 23);
            this.btSelecionarCentroDeCustos.TabIndex = 1;
            this.btSelecionarCentroDeCustos.Text = "...";
            this.toolTip.SetToolTip(this.btSelecionarCentroDeCustos, "Selecionar centro de custos");
            this.btSelecionarCentroDeCustos.UseVisualStyleBackColor = true;
            this.btSelecionarCentroDeCustos.Click += new System.EventHandler(this.btSelecionarCentroDeCustos_Click);
            // 
            // tbCentroDeCustos
            // 
            this.tbCentroDeCustos.Enabled = false;
            this.tbCentroDeCustos.Location = new System.Drawing.Point(2, 3);
            this.tbCentroDeCustos.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tbCentroDeCustos.Name = "tbCentroDeCustos";
            this.tbCentroDeCustos.Size = new System.Drawing.Size(451, 21);
            this.tbCentroDeCustos.TabIndex = 0;
            this.tbCentroDeCustos.TabStop = false;
            // 
            // lbContaContabil
            // 
            this.lbContaContabil.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbContaContabil.AutoSize = true;
            this.lbContaContabil.ForeColor = System.Drawing.Color.Black;
            this.lbContaContabil.Location = new System.Drawing.Point(3, 7);
            this.lbContaContabil.MinimumSize = new System.Drawing.Size(120, 0);
            this.lbContaContabil.Name = "lbContaContabil";
            this.lbContaContabil.Size = new System.Drawing.Size(120, 13);
            this.lbContaContabil.TabIndex = 0;
            this.lbContaContabil.Text = "Conta contábil: *";
            // 
            // panelContaDebito
            // 
            this.panelContaDebito.Controls.Add(this.btSelecionarContaContabil);
            this.panelContaDebito.Controls.Add(this.tbContaContabil);
            this.panelContaDebito.Location = new System.Drawing.Point(126, 0);
            this.panelContaDebito.Margin = new System.Windows.Forms.Padding(0);
            this.panelContaDebito.MinimumSize = new System.Drawing.Size(200, 20);
            this.panelContaDebito.Name = "panelContaDebito";
            this.panelContaDebito.Size = new System.Drawing.Size(486, 27);
            this.panelContaDebito.TabIndex = 1;
            // 
            // btSelecionarContaContabil
            // 
            this.btSelecionarContaContabil.FlatAppearance.BorderSize = 0;
            this.btSelecionarContaContabil.Location = new System.Drawing.Point(455, 2);
            this.btSelecionarContaContabil.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.btSelecionarContaContabil.Name = "btSelecionarContaContabil";
            this.btSelecionarContaContabil.Size = new System.Drawing.Size(29, 23);
            this.btSelecionarContaContabil.TabIndex = 1;
            this.btSelecionarContaContabil.Text = "...";
            this.toolTip.SetToolTip(this.btSelecionarContaContabil, "Selecionar conta");
            this.btSelecionarContaContabil.UseVisualStyleBackColor = true;
            this.btSelecionarContaContabil.Click += new System.EventHandler(this.btSelecionarContaContabil_Click);
            // 
            // tbContaContabil
            // 
            this.tbContaContabil.Enabled = false;
            this.tbContaContabil.Location = new System.Drawing.Point(2, 3);
            this.tbContaContabil.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tbContaContabil.Name = "tbContaContabil";
            this.tbContaContabil.Size = new System.Drawing.Size(451, 21);
            this.tbContaContabil.TabIndex = 0;
            this.tbContaContabil.TabStop = false;
            // 
            // lbCentroDeCustos
            // 
            this.lbCentroDeCustos.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCentroDeCustos.AutoSize = true;
            this.lbCentroDeCustos.ForeColor = System.Drawing.Color.Black;
            this.lbCentroDeCustos.Location = new System.Drawing.Point(3, 34);
            this.lbCentroDeCustos.MinimumSize = new System.Drawing.Size(120, 0);
            this.lbCentroDeCustos.Name = "lbCentroDeCustos";
            this.lbCentroDeCustos.Size = new System.Drawing.Size(120, 13);
            this.lbCentroDeCustos.TabIndex = 2;
            this.lbCentroDeCustos.Text = "Centro de custos: *";
            // 
            // lbUnidadeDeNegocio
            // 
            this.lbUnidadeDeNegocio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbUnidadeDeNegocio.AutoSize = true;
            this.lbUnidadeDeNegocio.ForeColor = System.Drawing.Color.Black;
            this.lbUnidadeDeNegocio.Location = new System.Drawing.Point(3, 61);
            this.lbUnidadeDeNegocio.MinimumSize = new System.Drawing.Size(120, 0);
            this.lbUnidadeDeNegocio.Name = "lbUnidadeDeNegocio";
            this.lbUnidadeDeNegocio.Size = new System.Drawing.Size(120, 13);
            this.lbUnidadeDeNegocio.TabIndex = 4;
            this.lbUnidadeDeNegocio.Text = "Unidade de negócio: *";
            // 
            // lbValor
            // 
            this.lbValor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbValor.AutoSize = true;
            this.lbValor.ForeColor = System.Drawing.Color.Black;
            this.lbValor.Location = new System.Drawing.Point(3, 115);
            this.lbValor.MinimumSize = new System.Drawing.Size(120, 0);
            this.lbValor.Name = "lbValor";
            this.lbValor.Size = new System.Drawing.Size(120, 13);
            this.lbValor.TabIndex = 8;
            this.lbValor.Text = "Valor: *";
            // 
            // panelBotoes
            // 
            this.panelBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btOk);
            this.panelBotoes.Location = new System.Drawing.Point(4, 181);
            this.panelBotoes.Margin = new System.Windows.Forms.Padding(0);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(654, 33);
            this.panelBotoes.TabIndex = 1;
            // 
            // ItemDeClassificacaoContabilView
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(662, 219);
            this.Controls.Add(this.panelExterno);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemDeClassificacaoContabilView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Classificação contábil";
            this.Load += new System.EventHandler(this.view_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.panelExterno.ResumeLayout(false);
            this.panelExterno.PerformLayout();
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.panelLayout.ResumeLayout(false);
            this.panelLayout.PerformLayout();
            this.panelImovelRural.ResumeLayout(false);
            this.panelImovelRural.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btDesvincularImovelRural)).EndInit();
            this.panelUnidadeDeNegocio.ResumeLayout(false);
            this.panelUnidadeDeNegocio.PerformLayout();
            this.panelCentroDeCustos.ResumeLayout(false);
            this.panelCentroDeCustos.PerformLayout();
            this.panelContaDebito.ResumeLayout(false);
            this.panelContaDebito.PerformLayout();
            this.panelBotoes.ResumeLayout(false);
            this.panelBotoes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
        private components.NumericTextBox tbValor;
        private System.Windows.Forms.Label lbImovelRural;
        private System.Windows.Forms.Panel panelImovelRural;
        private System.Windows.Forms.PictureBox btDesvincularImovelRural;
        private System.Windows.Forms.Button btSelecionarImovelRural;
        private System.Windows.Forms.TextBox tbImovelRural;
    }
}
