namespace IxsaVan.cadastro.Views {
  partial class ClienteFornecedorView {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
      this.btSalvar = new System.Windows.Forms.Button();
      this.ckAtivo = new System.Windows.Forms.CheckBox();
      this.tbNomeMunicipio = new System.Windows.Forms.TextBox();
      this.btSelecionarMunicipio = new System.Windows.Forms.Button();
      this.lbNomeMunicipio = new System.Windows.Forms.Label();
      this.tbNumero = new System.Windows.Forms.TextBox();
      this.lbNumero = new System.Windows.Forms.Label();
      this.tbLogradouro = new System.Windows.Forms.TextBox();
      this.lbLogradouro = new System.Windows.Forms.Label();
      this.lbComplemento = new System.Windows.Forms.Label();
      this.lbBairro = new System.Windows.Forms.Label();
      this.lbCep = new System.Windows.Forms.Label();
      this.tbComplemento = new System.Windows.Forms.TextBox();
      this.tbCep = new System.Windows.Forms.MaskedTextBox();
      this.tbBairro = new System.Windows.Forms.TextBox();
      this.tbTelefone = new System.Windows.Forms.TextBox();
      this.lbTelefones = new System.Windows.Forms.Label();
      this.lbFax = new System.Windows.Forms.Label();
      this.tbTelefone1 = new System.Windows.Forms.TextBox();
      this.tbFax = new System.Windows.Forms.TextBox();
      this.tbTelefone2 = new System.Windows.Forms.TextBox();
      this.btSelecionaContaFornecedor = new System.Windows.Forms.Button();
      this.btSelecionaContaCliente = new System.Windows.Forms.Button();
      this.tbContaCliente = new System.Windows.Forms.TextBox();
      this.lbContaFornecedor = new System.Windows.Forms.Label();
      this.tbContaFornecedor = new System.Windows.Forms.TextBox();
      this.lbContaCliente = new System.Windows.Forms.Label();
      this.lbAlterarBanco = new System.Windows.Forms.Label();
      this.lbExcluirConta = new System.Windows.Forms.Label();
      this.lbIncluirConta = new System.Windows.Forms.Label();
      this.gridContasCorrentes = new System.Windows.Forms.DataGridView();
      this.CodigoENomeDoBanco = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CodigoDaAgencia = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.NumeroDaConta = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Operacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Variacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.NomeDoFavorecido = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.TipoDeConta = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.contasCorrentesBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.lbTipo = new System.Windows.Forms.Label();
      this.lbNomeFantasia = new System.Windows.Forms.Label();
      this.tbNomeFantasia = new System.Windows.Forms.TextBox();
      this.ckFornecedor = new System.Windows.Forms.CheckBox();
      this.ckCliente = new System.Windows.Forms.CheckBox();
      this.tbCnpjCpf = new System.Windows.Forms.MaskedTextBox();
      this.tbEmail = new System.Windows.Forms.TextBox();
      this.rbFisica = new System.Windows.Forms.RadioButton();
      this.rbJuridica = new System.Windows.Forms.RadioButton();
      this.tbInscricaoMunicipal = new System.Windows.Forms.TextBox();
      this.tbInscricaoEstadual = new System.Windows.Forms.TextBox();
      this.tbRg = new System.Windows.Forms.TextBox();
      this.lbEmail = new System.Windows.Forms.Label();
      this.lbInscricaoMunicipal = new System.Windows.Forms.Label();
      this.lbInscricaoEstadual = new System.Windows.Forms.Label();
      this.lbNome = new System.Windows.Forms.Label();
      this.lbRg = new System.Windows.Forms.Label();
      this.tbNome = new System.Windows.Forms.TextBox();
      this.lbCnpjCpf = new System.Windows.Forms.Label();
      this.btCancelar = new System.Windows.Forms.Button();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.btSelecionarCategorias = new System.Windows.Forms.Button();
      this.btSelecionarUnidadeDeNegocio = new System.Windows.Forms.Button();
      this.btRemoverUnidadeDeNegócio = new System.Windows.Forms.Button();
      this.btDesvinculaBanco = new System.Windows.Forms.PictureBox();
      this.tbInscricaoSuframa = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.panelExterno = new System.Windows.Forms.TableLayoutPanel();
      this.panelBotoes = new System.Windows.Forms.Panel();
      this.panelPrincipal = new System.Windows.Forms.Panel();
      this.panelDados = new System.Windows.Forms.TableLayoutPanel();
      this.cbEnvioAutomaticoNFSe = new System.Windows.Forms.ComboBox();
      this.panelContaFuncionario = new System.Windows.Forms.Panel();
      this.tbContaFuncionario = new System.Windows.Forms.TextBox();
      this.btSelecionaContaFuncionario = new System.Windows.Forms.Button();
      this.lbContaFuncionario = new System.Windows.Forms.Label();
      this.cbFormaDeCobranca = new System.Windows.Forms.ComboBox();
      this.lbProtesto = new System.Windows.Forms.Label();
      this.tbEmailNFe = new System.Windows.Forms.TextBox();
      this.tbEmailNotificacaoPagamentos = new System.Windows.Forms.TextBox();
      this.lbEmailNotificacaoPagamentos = new System.Windows.Forms.Label();
      this.panelCategorias = new System.Windows.Forms.Panel();
      this.tbCategorias = new System.Windows.Forms.TextBox();
      this.lbCategorias = new System.Windows.Forms.Label();
      this.panelUnidadeDeNegocio = new System.Windows.Forms.Panel();
      this.tbUnidadeDeNegocio = new System.Windows.Forms.TextBox();
      this.panelContaDeReceita = new System.Windows.Forms.Panel();
      this.tbContaDeReceita = new System.Windows.Forms.TextBox();
      this.btSelecionarContaDeReceita = new System.Windows.Forms.Button();
      this.lbUnidadeDeNegocio = new System.Windows.Forms.Label();
      this.lbContaDeReceita = new System.Windows.Forms.Label();
      this.lbFormaDeCobranca = new System.Windows.Forms.Label();
      this.panelRebate = new System.Windows.Forms.Panel();
      this.label3 = new System.Windows.Forms.Label();
      this.cbFormaDeLancamentoDosRebates = new System.Windows.Forms.ComboBox();
      this.lbPercentagemDeRebateServicos = new System.Windows.Forms.Label();
      this.lbPercentagemDeRebateMateriais = new System.Windows.Forms.Label();
      this.tbPercentagemDeRebateServicos = new IxsaVan.components.NumericTextBox();
      this.tbPercentagemDeRebateMateriais = new IxsaVan.components.NumericTextBox();
      this.lbTaxaDeAdministracao = new System.Windows.Forms.Label();
      this.tbTaxaDeAdministracao = new IxsaVan.components.NumericTextBox();
      this.panelContaFornecedor = new System.Windows.Forms.Panel();
      this.panelContasCorrentes = new System.Windows.Forms.Panel();
      this.tbNomeDoFavorecidoPix = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.lbBancoPix = new System.Windows.Forms.Label();
      this.cbBancoPix = new System.Windows.Forms.ComboBox();
      this.lbTipoDeChave = new System.Windows.Forms.Label();
      this.cbTipoDeChavePix = new System.Windows.Forms.ComboBox();
      this.lbDadosPix = new System.Windows.Forms.Label();
      this.tbChavePix = new System.Windows.Forms.TextBox();
      this.lbChavePix = new System.Windows.Forms.Label();
      this.lbContasCorrentes = new System.Windows.Forms.Label();
      this.lbContabilizacao = new System.Windows.Forms.Label();
      this.panelContaCliente = new System.Windows.Forms.Panel();
      this.lbRebate = new System.Windows.Forms.Label();
      this.panelTelefones = new System.Windows.Forms.Panel();
      this.panelMunicipio = new System.Windows.Forms.Panel();
      this.tbCodigoPais = new System.Windows.Forms.TextBox();
      this.btSelecionarPais = new System.Windows.Forms.Button();
      this.lbPais = new System.Windows.Forms.Label();
      this.panelComplemento = new System.Windows.Forms.Panel();
      this.panelLogradouro = new System.Windows.Forms.Panel();
      this.lbEndereco = new System.Windows.Forms.Label();
      this.panelTipo = new System.Windows.Forms.Panel();
      this.lbUltimaRevisao = new System.Windows.Forms.Label();
      this.tbUltimaRevisao = new IxsaVan.components.DateTextBox();
      this.ckFuncionario = new System.Windows.Forms.CheckBox();
      this.lbNatureza = new System.Windows.Forms.Label();
      this.panelProtesto = new System.Windows.Forms.FlowLayoutPanel();
      this.ckProtestar = new System.Windows.Forms.CheckBox();
      this.lbDiasProtesto1 = new System.Windows.Forms.Label();
      this.tbDiasProtesto = new IxsaVan.components.NumericTextBox();
      this.lbDiasProtesto2 = new System.Windows.Forms.Label();
      this.lbEmailNFe = new System.Windows.Forms.Label();
      this.lbEnvioAutomaticoNFSe = new System.Windows.Forms.Label();
      this.panelInscricoes = new System.Windows.Forms.FlowLayoutPanel();
      this.panelNatureza = new System.Windows.Forms.FlowLayoutPanel();
      this.ckIsGoverno = new System.Windows.Forms.CheckBox();
      this.lbTpEnteGov = new System.Windows.Forms.Label();
      this.cbTpEnteGov = new System.Windows.Forms.ComboBox();
      ((System.ComponentModel.ISupportInitialize)(this.gridContasCorrentes)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.contasCorrentesBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btDesvinculaBanco)).BeginInit();
      this.panelExterno.SuspendLayout();
      this.panelBotoes.SuspendLayout();
      this.panelPrincipal.SuspendLayout();
      this.panelDados.SuspendLayout();
      this.panelContaFuncionario.SuspendLayout();
      this.panelCategorias.SuspendLayout();
      this.panelUnidadeDeNegocio.SuspendLayout();
      this.panelContaDeReceita.SuspendLayout();
      this.panelRebate.SuspendLayout();
      this.panelContaFornecedor.SuspendLayout();
      this.panelContasCorrentes.SuspendLayout();
      this.panelContaCliente.SuspendLayout();
      this.panelTelefones.SuspendLayout();
      this.panelMunicipio.SuspendLayout();
      this.panelComplemento.SuspendLayout();
      this.panelLogradouro.SuspendLayout();
      this.panelTipo.SuspendLayout();
      this.panelProtesto.SuspendLayout();
      this.panelInscricoes.SuspendLayout();
      this.panelNatureza.SuspendLayout();
      this.SuspendLayout();
      // 
      // btSalvar
      // 
      this.btSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btSalvar.Location = new System.Drawing.Point(584, 10);
      this.btSalvar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
      this.btSalvar.Name = "btSalvar";
      this.btSalvar.Size = new System.Drawing.Size(75, 23);
      this.btSalvar.TabIndex = 0;
      this.btSalvar.Text = "Salvar";
      this.btSalvar.UseVisualStyleBackColor = true;
      this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
      // 
      // ckAtivo
      // 
      this.ckAtivo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ckAtivo.AutoSize = true;
      this.ckAtivo.Location = new System.Drawing.Point(664, 3);
      this.ckAtivo.Name = "ckAtivo";
      this.ckAtivo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.ckAtivo.Size = new System.Drawing.Size(51, 17);
      this.ckAtivo.TabIndex = 0;
      this.ckAtivo.TabStop = false;
      this.ckAtivo.Text = "Ativo";
      this.ckAtivo.UseVisualStyleBackColor = true;
      // 
      // tbNomeMunicipio
      // 
      this.tbNomeMunicipio.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbNomeMunicipio.Location = new System.Drawing.Point(3, 1);
      this.tbNomeMunicipio.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbNomeMunicipio.MaxLength = 40;
      this.tbNomeMunicipio.Name = "tbNomeMunicipio";
      this.tbNomeMunicipio.ReadOnly = true;
      this.tbNomeMunicipio.Size = new System.Drawing.Size(324, 21);
      this.tbNomeMunicipio.TabIndex = 0;
      this.tbNomeMunicipio.TabStop = false;
      // 
      // btSelecionarMunicipio
      // 
      this.btSelecionarMunicipio.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.btSelecionarMunicipio.FlatAppearance.BorderSize = 0;
      this.btSelecionarMunicipio.Location = new System.Drawing.Point(328, 1);
      this.btSelecionarMunicipio.Margin = new System.Windows.Forms.Padding(0);
      this.btSelecionarMunicipio.Name = "btSelecionarMunicipio";
      this.btSelecionarMunicipio.Size = new System.Drawing.Size(27, 21);
      this.btSelecionarMunicipio.TabIndex = 1;
      this.btSelecionarMunicipio.Text = "...";
      this.btSelecionarMunicipio.UseVisualStyleBackColor = true;
      this.btSelecionarMunicipio.Click += new System.EventHandler(this.btSelecionarMunicipio_Click);
      // 
      // lbNomeMunicipio
      // 
      this.lbNomeMunicipio.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbNomeMunicipio.AutoSize = true;
      this.lbNomeMunicipio.Location = new System.Drawing.Point(3, 365);
      this.lbNomeMunicipio.Name = "lbNomeMunicipio";
      this.lbNomeMunicipio.Size = new System.Drawing.Size(63, 13);
      this.lbNomeMunicipio.TabIndex = 34;
      this.lbNomeMunicipio.Text = "Município: *";
      // 
      // tbNumero
      // 
      this.tbNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbNumero.Location = new System.Drawing.Point(467, 1);
      this.tbNumero.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbNumero.MaxLength = 10;
      this.tbNumero.Name = "tbNumero";
      this.tbNumero.Size = new System.Drawing.Size(116, 21);
      this.tbNumero.TabIndex = 2;
      this.tbNumero.Validated += new System.EventHandler(this.tbNome_Validated);
      // 
      // lbNumero
      // 
      this.lbNumero.AutoSize = true;
      this.lbNumero.Location = new System.Drawing.Point(415, 5);
      this.lbNumero.Name = "lbNumero";
      this.lbNumero.Size = new System.Drawing.Size(48, 13);
      this.lbNumero.TabIndex = 1;
      this.lbNumero.Text = "Número:";
      // 
      // tbLogradouro
      // 
      this.tbLogradouro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbLogradouro.Location = new System.Drawing.Point(3, 1);
      this.tbLogradouro.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbLogradouro.MaxLength = 60;
      this.tbLogradouro.Name = "tbLogradouro";
      this.tbLogradouro.Size = new System.Drawing.Size(388, 21);
      this.tbLogradouro.TabIndex = 0;
      this.tbLogradouro.Validated += new System.EventHandler(this.tbNome_Validated);
      // 
      // lbLogradouro
      // 
      this.lbLogradouro.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbLogradouro.AutoSize = true;
      this.lbLogradouro.Location = new System.Drawing.Point(3, 319);
      this.lbLogradouro.Name = "lbLogradouro";
      this.lbLogradouro.Size = new System.Drawing.Size(66, 13);
      this.lbLogradouro.TabIndex = 30;
      this.lbLogradouro.Text = "Logradouro:";
      // 
      // lbComplemento
      // 
      this.lbComplemento.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbComplemento.AutoSize = true;
      this.lbComplemento.Location = new System.Drawing.Point(3, 342);
      this.lbComplemento.Name = "lbComplemento";
      this.lbComplemento.Size = new System.Drawing.Size(76, 13);
      this.lbComplemento.TabIndex = 32;
      this.lbComplemento.Text = "Complemento:";
      // 
      // lbBairro
      // 
      this.lbBairro.AutoSize = true;
      this.lbBairro.Location = new System.Drawing.Point(361, 5);
      this.lbBairro.Name = "lbBairro";
      this.lbBairro.Size = new System.Drawing.Size(39, 13);
      this.lbBairro.TabIndex = 1;
      this.lbBairro.Text = "Bairro:";
      // 
      // lbCep
      // 
      this.lbCep.AutoSize = true;
      this.lbCep.Location = new System.Drawing.Point(487, 5);
      this.lbCep.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.lbCep.Name = "lbCep";
      this.lbCep.Size = new System.Drawing.Size(30, 13);
      this.lbCep.TabIndex = 4;
      this.lbCep.Text = "CEP:";
      // 
      // tbComplemento
      // 
      this.tbComplemento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbComplemento.Location = new System.Drawing.Point(3, 1);
      this.tbComplemento.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbComplemento.MaxLength = 40;
      this.tbComplemento.Name = "tbComplemento";
      this.tbComplemento.Size = new System.Drawing.Size(324, 21);
      this.tbComplemento.TabIndex = 0;
      this.tbComplemento.Validated += new System.EventHandler(this.tbNome_Validated);
      // 
      // tbCep
      // 
      this.tbCep.Location = new System.Drawing.Point(520, 1);
      this.tbCep.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
      this.tbCep.Mask = "00000-000";
      this.tbCep.Name = "tbCep";
      this.tbCep.PromptChar = ' ';
      this.tbCep.Size = new System.Drawing.Size(63, 21);
      this.tbCep.TabIndex = 5;
      // 
      // tbBairro
      // 
      this.tbBairro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbBairro.Location = new System.Drawing.Point(403, 1);
      this.tbBairro.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbBairro.MaxLength = 40;
      this.tbBairro.Name = "tbBairro";
      this.tbBairro.Size = new System.Drawing.Size(180, 21);
      this.tbBairro.TabIndex = 2;
      this.tbBairro.Validated += new System.EventHandler(this.tbNome_Validated);
      // 
      // tbTelefone
      // 
      this.tbTelefone.Location = new System.Drawing.Point(3, 1);
      this.tbTelefone.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbTelefone.MaxLength = 15;
      this.tbTelefone.Name = "tbTelefone";
      this.tbTelefone.Size = new System.Drawing.Size(104, 21);
      this.tbTelefone.TabIndex = 0;
      this.tbTelefone.TextChanged += new System.EventHandler(this.tbTelefone_Leave);
      // 
      // lbTelefones
      // 
      this.lbTelefones.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbTelefones.AutoSize = true;
      this.lbTelefones.Location = new System.Drawing.Point(3, 388);
      this.lbTelefones.Name = "lbTelefones";
      this.lbTelefones.Size = new System.Drawing.Size(58, 13);
      this.lbTelefones.TabIndex = 36;
      this.lbTelefones.Tag = "";
      this.lbTelefones.Text = "Telefones:";
      // 
      // lbFax
      // 
      this.lbFax.AutoSize = true;
      this.lbFax.Location = new System.Drawing.Point(444, 5);
      this.lbFax.Name = "lbFax";
      this.lbFax.Size = new System.Drawing.Size(29, 13);
      this.lbFax.TabIndex = 3;
      this.lbFax.Text = "Fax:";
      // 
      // tbTelefone1
      // 
      this.tbTelefone1.Location = new System.Drawing.Point(113, 1);
      this.tbTelefone1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbTelefone1.MaxLength = 15;
      this.tbTelefone1.Name = "tbTelefone1";
      this.tbTelefone1.Size = new System.Drawing.Size(104, 21);
      this.tbTelefone1.TabIndex = 1;
      this.tbTelefone1.TextChanged += new System.EventHandler(this.tbTelefone1_Leave);
      // 
      // tbFax
      // 
      this.tbFax.Location = new System.Drawing.Point(479, 1);
      this.tbFax.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbFax.MaxLength = 15;
      this.tbFax.Name = "tbFax";
      this.tbFax.Size = new System.Drawing.Size(104, 21);
      this.tbFax.TabIndex = 4;
      this.tbFax.TextChanged += new System.EventHandler(this.tbFax_Leave);
      // 
      // tbTelefone2
      // 
      this.tbTelefone2.Location = new System.Drawing.Point(223, 1);
      this.tbTelefone2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbTelefone2.MaxLength = 15;
      this.tbTelefone2.Name = "tbTelefone2";
      this.tbTelefone2.Size = new System.Drawing.Size(104, 21);
      this.tbTelefone2.TabIndex = 2;
      this.tbTelefone2.TextChanged += new System.EventHandler(this.tbTelefone2_Leave);
      // 
      // btSelecionaContaFornecedor
      // 
      this.btSelecionaContaFornecedor.FlatAppearance.BorderSize = 0;
      this.btSelecionaContaFornecedor.Location = new System.Drawing.Point(554, 1);
      this.btSelecionaContaFornecedor.Margin = new System.Windows.Forms.Padding(1);
      this.btSelecionaContaFornecedor.Name = "btSelecionaContaFornecedor";
      this.btSelecionaContaFornecedor.Size = new System.Drawing.Size(28, 21);
      this.btSelecionaContaFornecedor.TabIndex = 1;
      this.btSelecionaContaFornecedor.Text = "...";
      this.btSelecionaContaFornecedor.UseVisualStyleBackColor = true;
      this.btSelecionaContaFornecedor.Click += new System.EventHandler(this.btSelecionaContaFornecedor_Click);
      // 
      // btSelecionaContaCliente
      // 
      this.btSelecionaContaCliente.FlatAppearance.BorderSize = 0;
      this.btSelecionaContaCliente.Location = new System.Drawing.Point(554, 2);
      this.btSelecionaContaCliente.Margin = new System.Windows.Forms.Padding(1);
      this.btSelecionaContaCliente.Name = "btSelecionaContaCliente";
      this.btSelecionaContaCliente.Size = new System.Drawing.Size(28, 21);
      this.btSelecionaContaCliente.TabIndex = 1;
      this.btSelecionaContaCliente.Text = "...";
      this.btSelecionaContaCliente.UseVisualStyleBackColor = true;
      this.btSelecionaContaCliente.Click += new System.EventHandler(this.btSelecionaContaCliente_Click);
      // 
      // tbContaCliente
      // 
      this.tbContaCliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbContaCliente.Enabled = false;
      this.tbContaCliente.Location = new System.Drawing.Point(3, 2);
      this.tbContaCliente.Margin = new System.Windows.Forms.Padding(3, 1, 0, 1);
      this.tbContaCliente.MaxLength = 40;
      this.tbContaCliente.Name = "tbContaCliente";
      this.tbContaCliente.ReadOnly = true;
      this.tbContaCliente.Size = new System.Drawing.Size(550, 21);
      this.tbContaCliente.TabIndex = 0;
      this.tbContaCliente.Text = " ";
      // 
      // lbContaFornecedor
      // 
      this.lbContaFornecedor.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbContaFornecedor.AutoSize = true;
      this.lbContaFornecedor.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lbContaFornecedor.Location = new System.Drawing.Point(3, 554);
      this.lbContaFornecedor.Name = "lbContaFornecedor";
      this.lbContaFornecedor.Size = new System.Drawing.Size(94, 13);
      this.lbContaFornecedor.TabIndex = 45;
      this.lbContaFornecedor.Text = "Contas a pagar: *";
      // 
      // tbContaFornecedor
      // 
      this.tbContaFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbContaFornecedor.Enabled = false;
      this.tbContaFornecedor.Location = new System.Drawing.Point(3, 1);
      this.tbContaFornecedor.Margin = new System.Windows.Forms.Padding(3, 1, 0, 1);
      this.tbContaFornecedor.MaxLength = 40;
      this.tbContaFornecedor.Name = "tbContaFornecedor";
      this.tbContaFornecedor.ReadOnly = true;
      this.tbContaFornecedor.Size = new System.Drawing.Size(550, 21);
      this.tbContaFornecedor.TabIndex = 0;
      this.tbContaFornecedor.Text = " ";
      // 
      // lbContaCliente
      // 
      this.lbContaCliente.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbContaCliente.AutoSize = true;
      this.lbContaCliente.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lbContaCliente.Location = new System.Drawing.Point(3, 531);
      this.lbContaCliente.Name = "lbContaCliente";
      this.lbContaCliente.Size = new System.Drawing.Size(103, 13);
      this.lbContaCliente.TabIndex = 43;
      this.lbContaCliente.Text = "Contas a receber: *";
      // 
      // lbAlterarBanco
      // 
      this.lbAlterarBanco.AutoSize = true;
      this.lbAlterarBanco.BackColor = System.Drawing.Color.WhiteSmoke;
      this.lbAlterarBanco.Cursor = System.Windows.Forms.Cursors.Hand;
      this.lbAlterarBanco.ForeColor = System.Drawing.Color.Blue;
      this.lbAlterarBanco.Location = new System.Drawing.Point(597, 28);
      this.lbAlterarBanco.Name = "lbAlterarBanco";
      this.lbAlterarBanco.Size = new System.Drawing.Size(72, 13);
      this.lbAlterarBanco.TabIndex = 2;
      this.lbAlterarBanco.Text = "Alterar Banco";
      this.toolTip.SetToolTip(this.lbAlterarBanco, "Alterar o banco da conta corrente selecionada (F5)");
      this.lbAlterarBanco.Click += new System.EventHandler(this.lbAlterarBanco_Click);
      // 
      // lbExcluirConta
      // 
      this.lbExcluirConta.AutoSize = true;
      this.lbExcluirConta.BackColor = System.Drawing.Color.WhiteSmoke;
      this.lbExcluirConta.Cursor = System.Windows.Forms.Cursors.Hand;
      this.lbExcluirConta.ForeColor = System.Drawing.Color.Blue;
      this.lbExcluirConta.Location = new System.Drawing.Point(674, 28);
      this.lbExcluirConta.Name = "lbExcluirConta";
      this.lbExcluirConta.Size = new System.Drawing.Size(38, 13);
      this.lbExcluirConta.TabIndex = 3;
      this.lbExcluirConta.Text = "Excluir";
      this.toolTip.SetToolTip(this.lbExcluirConta, "Excluir a conta corrente selecionada (Del)");
      this.lbExcluirConta.Click += new System.EventHandler(this.lbExcluirConta_Click);
      // 
      // lbIncluirConta
      // 
      this.lbIncluirConta.AutoSize = true;
      this.lbIncluirConta.BackColor = System.Drawing.Color.WhiteSmoke;
      this.lbIncluirConta.Cursor = System.Windows.Forms.Cursors.Hand;
      this.lbIncluirConta.ForeColor = System.Drawing.Color.Blue;
      this.lbIncluirConta.Location = new System.Drawing.Point(549, 28);
      this.lbIncluirConta.Name = "lbIncluirConta";
      this.lbIncluirConta.Size = new System.Drawing.Size(36, 13);
      this.lbIncluirConta.TabIndex = 1;
      this.lbIncluirConta.Text = "Incluir";
      this.toolTip.SetToolTip(this.lbIncluirConta, "Incluir nova conta corrente (Ins)");
      this.lbIncluirConta.Click += new System.EventHandler(this.lbIncluirConta_Click);
      // 
      // gridContasCorrentes
      // 
      this.gridContasCorrentes.AllowUserToAddRows = false;
      this.gridContasCorrentes.AllowUserToDeleteRows = false;
      this.gridContasCorrentes.AllowUserToResizeRows = false;
      this.gridContasCorrentes.AutoGenerateColumns = false;
      this.gridContasCorrentes.BackgroundColor = System.Drawing.Color.White;
      this.gridContasCorrentes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.gridContasCorrentes.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.gridContasCorrentes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.gridContasCorrentes.ColumnHeadersHeight = 29;
      this.gridContasCorrentes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.gridContasCorrentes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CodigoENomeDoBanco,
            this.CodigoDaAgencia,
            this.NumeroDaConta,
            this.Operacao,
            this.Variacao,
            this.NomeDoFavorecido,
            this.TipoDeConta});
      this.gridContasCorrentes.DataSource = this.contasCorrentesBindingSource;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.gridContasCorrentes.DefaultCellStyle = dataGridViewCellStyle2;
      this.gridContasCorrentes.GridColor = System.Drawing.SystemColors.ControlLight;
      this.gridContasCorrentes.Location = new System.Drawing.Point(5, 49);
      this.gridContasCorrentes.Margin = new System.Windows.Forms.Padding(0);
      this.gridContasCorrentes.MultiSelect = false;
      this.gridContasCorrentes.Name = "gridContasCorrentes";
      this.gridContasCorrentes.RowHeadersVisible = false;
      this.gridContasCorrentes.RowHeadersWidth = 51;
      this.gridContasCorrentes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.gridContasCorrentes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.gridContasCorrentes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.gridContasCorrentes.ShowEditingIcon = false;
      this.gridContasCorrentes.ShowRowErrors = false;
      this.gridContasCorrentes.Size = new System.Drawing.Size(710, 52);
      this.gridContasCorrentes.TabIndex = 4;
      this.gridContasCorrentes.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridContasCorrentes_DataError);
      this.gridContasCorrentes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridContasCorrentes_KeyUp);
      // 
      // CodigoENomeDoBanco
      // 
      this.CodigoENomeDoBanco.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.CodigoENomeDoBanco.DataPropertyName = "CodigoENomeDoBanco";
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.CodigoENomeDoBanco.DefaultCellStyle = dataGridViewCellStyle3;
      this.CodigoENomeDoBanco.HeaderText = "Banco";
      this.CodigoENomeDoBanco.MinimumWidth = 6;
      this.CodigoENomeDoBanco.Name = "CodigoENomeDoBanco";
      this.CodigoENomeDoBanco.ReadOnly = true;
      this.CodigoENomeDoBanco.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // CodigoDaAgencia
      // 
      this.CodigoDaAgencia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.CodigoDaAgencia.DataPropertyName = "CodigoDaAgencia";
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.CodigoDaAgencia.DefaultCellStyle = dataGridViewCellStyle4;
      this.CodigoDaAgencia.HeaderText = "Agência";
      this.CodigoDaAgencia.MinimumWidth = 6;
      this.CodigoDaAgencia.Name = "CodigoDaAgencia";
      this.CodigoDaAgencia.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.CodigoDaAgencia.Width = 51;
      // 
      // NumeroDaConta
      // 
      this.NumeroDaConta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.NumeroDaConta.DataPropertyName = "NumeroDaConta";
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.NumeroDaConta.DefaultCellStyle = dataGridViewCellStyle5;
      this.NumeroDaConta.HeaderText = "Numero da Conta";
      this.NumeroDaConta.MinimumWidth = 120;
      this.NumeroDaConta.Name = "NumeroDaConta";
      this.NumeroDaConta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.NumeroDaConta.Width = 120;
      // 
      // Operacao
      // 
      this.Operacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.Operacao.DataPropertyName = "Operacao";
      dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Operacao.DefaultCellStyle = dataGridViewCellStyle6;
      this.Operacao.HeaderText = "Operação";
      this.Operacao.MinimumWidth = 6;
      this.Operacao.Name = "Operacao";
      this.Operacao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Operacao.Width = 60;
      // 
      // Variacao
      // 
      this.Variacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.Variacao.DataPropertyName = "Variacao";
      dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Variacao.DefaultCellStyle = dataGridViewCellStyle7;
      this.Variacao.HeaderText = "Variação";
      this.Variacao.MinimumWidth = 6;
      this.Variacao.Name = "Variacao";
      this.Variacao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Variacao.Width = 54;
      // 
      // NomeDoFavorecido
      // 
      this.NomeDoFavorecido.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.NomeDoFavorecido.DataPropertyName = "NomeDoFavorecido";
      dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.NomeDoFavorecido.DefaultCellStyle = dataGridViewCellStyle8;
      this.NomeDoFavorecido.HeaderText = "Favorecido";
      this.NomeDoFavorecido.MinimumWidth = 6;
      this.NomeDoFavorecido.Name = "NomeDoFavorecido";
      this.NomeDoFavorecido.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.NomeDoFavorecido.Width = 66;
      // 
      // TipoDeConta
      // 
      this.TipoDeConta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.TipoDeConta.DataPropertyName = "TipoDeConta";
      dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.TipoDeConta.DefaultCellStyle = dataGridViewCellStyle9;
      this.TipoDeConta.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
      this.TipoDeConta.HeaderText = "Tipo de Conta";
      this.TipoDeConta.Items.AddRange(new object[] {
            "Corrente",
            "Poupança",
            "Salário"});
      this.TipoDeConta.MinimumWidth = 6;
      this.TipoDeConta.Name = "TipoDeConta";
      this.TipoDeConta.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.TipoDeConta.Width = 80;
      // 
      // contasCorrentesBindingSource
      // 
      this.contasCorrentesBindingSource.DataSource = typeof(IxsaVan.cadastro.ViewModels.ClienteFornecedorViewModel.DetalheContaCorrente);
      // 
      // lbTipo
      // 
      this.lbTipo.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbTipo.AutoSize = true;
      this.lbTipo.Location = new System.Drawing.Point(3, 28);
      this.lbTipo.Name = "lbTipo";
      this.lbTipo.Size = new System.Drawing.Size(37, 13);
      this.lbTipo.TabIndex = 1;
      this.lbTipo.Text = "Tipo:*";
      // 
      // lbNomeFantasia
      // 
      this.lbNomeFantasia.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbNomeFantasia.AutoSize = true;
      this.lbNomeFantasia.Location = new System.Drawing.Point(3, 74);
      this.lbNomeFantasia.Name = "lbNomeFantasia";
      this.lbNomeFantasia.Size = new System.Drawing.Size(89, 13);
      this.lbNomeFantasia.TabIndex = 5;
      this.lbNomeFantasia.Text = "Nome fantasia: *";
      this.lbNomeFantasia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tbNomeFantasia
      // 
      this.tbNomeFantasia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbNomeFantasia.Location = new System.Drawing.Point(135, 70);
      this.tbNomeFantasia.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbNomeFantasia.MaxLength = 60;
      this.tbNomeFantasia.Name = "tbNomeFantasia";
      this.tbNomeFantasia.Size = new System.Drawing.Size(580, 21);
      this.tbNomeFantasia.TabIndex = 6;
      this.tbNomeFantasia.Validated += new System.EventHandler(this.tbNome_Validated);
      // 
      // ckFornecedor
      // 
      this.ckFornecedor.AutoSize = true;
      this.ckFornecedor.Location = new System.Drawing.Point(70, 4);
      this.ckFornecedor.Name = "ckFornecedor";
      this.ckFornecedor.Size = new System.Drawing.Size(81, 17);
      this.ckFornecedor.TabIndex = 0;
      this.ckFornecedor.Text = "Fornecedor";
      this.ckFornecedor.UseVisualStyleBackColor = true;
      // 
      // ckCliente
      // 
      this.ckCliente.AutoSize = true;
      this.ckCliente.Location = new System.Drawing.Point(3, 4);
      this.ckCliente.Name = "ckCliente";
      this.ckCliente.Size = new System.Drawing.Size(59, 17);
      this.ckCliente.TabIndex = 0;
      this.ckCliente.Text = "Cliente";
      this.ckCliente.UseVisualStyleBackColor = true;
      // 
      // tbCnpjCpf
      // 
      this.tbCnpjCpf.Location = new System.Drawing.Point(3, 1);
      this.tbCnpjCpf.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbCnpjCpf.Mask = ">AA,AAA,AAA/AAAA-AA";
      this.tbCnpjCpf.Name = "tbCnpjCpf";
      this.tbCnpjCpf.PromptChar = ' ';
      this.tbCnpjCpf.Size = new System.Drawing.Size(119, 21);
      this.tbCnpjCpf.TabIndex = 0;
      this.tbCnpjCpf.Enter += new System.EventHandler(this.tbCpfCnpj_Enter);
      // 
      // tbEmail
      // 
      this.tbEmail.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
      this.tbEmail.Location = new System.Drawing.Point(135, 407);
      this.tbEmail.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbEmail.MaxLength = 255;
      this.tbEmail.Name = "tbEmail";
      this.tbEmail.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.tbEmail.Size = new System.Drawing.Size(580, 21);
      this.tbEmail.TabIndex = 39;
      // 
      // rbFisica
      // 
      this.rbFisica.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.rbFisica.AutoSize = true;
      this.rbFisica.Checked = true;
      this.rbFisica.Location = new System.Drawing.Point(3, 3);
      this.rbFisica.Name = "rbFisica";
      this.rbFisica.Size = new System.Drawing.Size(51, 17);
      this.rbFisica.TabIndex = 0;
      this.rbFisica.TabStop = true;
      this.rbFisica.Text = "Física";
      this.rbFisica.UseVisualStyleBackColor = true;
      this.rbFisica.Click += new System.EventHandler(this.rbFisica_Click);
      // 
      // rbJuridica
      // 
      this.rbJuridica.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.rbJuridica.AutoSize = true;
      this.rbJuridica.Location = new System.Drawing.Point(60, 3);
      this.rbJuridica.Name = "rbJuridica";
      this.rbJuridica.Size = new System.Drawing.Size(61, 17);
      this.rbJuridica.TabIndex = 1;
      this.rbJuridica.Text = "Jurídica";
      this.rbJuridica.UseVisualStyleBackColor = true;
      this.rbJuridica.Click += new System.EventHandler(this.rbJuridica_Click);
      // 
      // tbInscricaoMunicipal
      // 
      this.tbInscricaoMunicipal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbInscricaoMunicipal.Location = new System.Drawing.Point(261, 1);
      this.tbInscricaoMunicipal.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
      this.tbInscricaoMunicipal.MaxLength = 20;
      this.tbInscricaoMunicipal.Name = "tbInscricaoMunicipal";
      this.tbInscricaoMunicipal.Size = new System.Drawing.Size(93, 21);
      this.tbInscricaoMunicipal.TabIndex = 4;
      this.tbInscricaoMunicipal.Text = "12 34 5678901-2";
      // 
      // tbInscricaoEstadual
      // 
      this.tbInscricaoEstadual.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbInscricaoEstadual.Location = new System.Drawing.Point(149, 1);
      this.tbInscricaoEstadual.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
      this.tbInscricaoEstadual.MaxLength = 20;
      this.tbInscricaoEstadual.Name = "tbInscricaoEstadual";
      this.tbInscricaoEstadual.Size = new System.Drawing.Size(83, 21);
      this.tbInscricaoEstadual.TabIndex = 2;
      // 
      // tbRg
      // 
      this.tbRg.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbRg.Location = new System.Drawing.Point(505, 1);
      this.tbRg.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
      this.tbRg.MaxLength = 20;
      this.tbRg.Name = "tbRg";
      this.tbRg.Size = new System.Drawing.Size(74, 21);
      this.tbRg.TabIndex = 8;
      this.tbRg.Text = "1.234.567-8";
      // 
      // lbEmail
      // 
      this.lbEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbEmail.AutoSize = true;
      this.lbEmail.Location = new System.Drawing.Point(3, 411);
      this.lbEmail.Name = "lbEmail";
      this.lbEmail.Size = new System.Drawing.Size(39, 13);
      this.lbEmail.TabIndex = 38;
      this.lbEmail.Text = "E-mail:";
      // 
      // lbInscricaoMunicipal
      // 
      this.lbInscricaoMunicipal.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbInscricaoMunicipal.AutoSize = true;
      this.lbInscricaoMunicipal.Location = new System.Drawing.Point(238, 5);
      this.lbInscricaoMunicipal.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.lbInscricaoMunicipal.Name = "lbInscricaoMunicipal";
      this.lbInscricaoMunicipal.Size = new System.Drawing.Size(23, 13);
      this.lbInscricaoMunicipal.TabIndex = 3;
      this.lbInscricaoMunicipal.Text = "IM:";
      // 
      // lbInscricaoEstadual
      // 
      this.lbInscricaoEstadual.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbInscricaoEstadual.AutoSize = true;
      this.lbInscricaoEstadual.Location = new System.Drawing.Point(128, 5);
      this.lbInscricaoEstadual.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.lbInscricaoEstadual.Name = "lbInscricaoEstadual";
      this.lbInscricaoEstadual.Size = new System.Drawing.Size(21, 13);
      this.lbInscricaoEstadual.TabIndex = 1;
      this.lbInscricaoEstadual.Text = "IE:";
      this.toolTip.SetToolTip(this.lbInscricaoEstadual, "Inscrição estadual");
      // 
      // lbNome
      // 
      this.lbNome.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbNome.AutoSize = true;
      this.lbNome.Location = new System.Drawing.Point(3, 51);
      this.lbNome.Name = "lbNome";
      this.lbNome.Size = new System.Drawing.Size(76, 13);
      this.lbNome.TabIndex = 3;
      this.lbNome.Text = "Razão social:*";
      // 
      // lbRg
      // 
      this.lbRg.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbRg.AutoSize = true;
      this.lbRg.Location = new System.Drawing.Point(480, 5);
      this.lbRg.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.lbRg.Name = "lbRg";
      this.lbRg.Size = new System.Drawing.Size(25, 13);
      this.lbRg.TabIndex = 7;
      this.lbRg.Text = "RG:";
      // 
      // tbNome
      // 
      this.tbNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbNome.Location = new System.Drawing.Point(135, 47);
      this.tbNome.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbNome.MaxLength = 60;
      this.tbNome.Name = "tbNome";
      this.tbNome.Size = new System.Drawing.Size(580, 21);
      this.tbNome.TabIndex = 4;
      this.tbNome.Validated += new System.EventHandler(this.tbNome_Validated);
      // 
      // lbCnpjCpf
      // 
      this.lbCnpjCpf.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbCnpjCpf.AutoSize = true;
      this.lbCnpjCpf.Location = new System.Drawing.Point(3, 120);
      this.lbCnpjCpf.Name = "lbCnpjCpf";
      this.lbCnpjCpf.Size = new System.Drawing.Size(42, 13);
      this.lbCnpjCpf.TabIndex = 9;
      this.lbCnpjCpf.Text = "CNPJ:*";
      // 
      // btCancelar
      // 
      this.btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancelar.Location = new System.Drawing.Point(665, 10);
      this.btCancelar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
      this.btCancelar.Name = "btCancelar";
      this.btCancelar.Size = new System.Drawing.Size(75, 23);
      this.btCancelar.TabIndex = 1;
      this.btCancelar.Text = "Cancelar";
      this.btCancelar.UseVisualStyleBackColor = true;
      // 
      // btSelecionarCategorias
      // 
      this.btSelecionarCategorias.FlatAppearance.BorderSize = 0;
      this.btSelecionarCategorias.Location = new System.Drawing.Point(555, 1);
      this.btSelecionarCategorias.Margin = new System.Windows.Forms.Padding(0);
      this.btSelecionarCategorias.Name = "btSelecionarCategorias";
      this.btSelecionarCategorias.Size = new System.Drawing.Size(27, 21);
      this.btSelecionarCategorias.TabIndex = 1;
      this.btSelecionarCategorias.Text = "...";
      this.toolTip.SetToolTip(this.btSelecionarCategorias, "Selecionar usuários");
      this.btSelecionarCategorias.UseVisualStyleBackColor = true;
      this.btSelecionarCategorias.Click += new System.EventHandler(this.btSelecionarCategorias_Click);
      // 
      // btSelecionarUnidadeDeNegocio
      // 
      this.btSelecionarUnidadeDeNegocio.FlatAppearance.BorderSize = 0;
      this.btSelecionarUnidadeDeNegocio.Location = new System.Drawing.Point(526, 2);
      this.btSelecionarUnidadeDeNegocio.Margin = new System.Windows.Forms.Padding(1);
      this.btSelecionarUnidadeDeNegocio.Name = "btSelecionarUnidadeDeNegocio";
      this.btSelecionarUnidadeDeNegocio.Size = new System.Drawing.Size(28, 21);
      this.btSelecionarUnidadeDeNegocio.TabIndex = 1;
      this.btSelecionarUnidadeDeNegocio.Text = "...";
      this.toolTip.SetToolTip(this.btSelecionarUnidadeDeNegocio, "Selecionar unidade de negócio");
      this.btSelecionarUnidadeDeNegocio.UseVisualStyleBackColor = true;
      this.btSelecionarUnidadeDeNegocio.Click += new System.EventHandler(this.btSelecionarUnidadeDeNegocio_Click);
      // 
      // btRemoverUnidadeDeNegócio
      // 
      this.btRemoverUnidadeDeNegócio.FlatAppearance.BorderSize = 0;
      this.btRemoverUnidadeDeNegócio.Image = global::IxsaVan.Properties.Resources.ic_clear_black_18dp_1x;
      this.btRemoverUnidadeDeNegócio.Location = new System.Drawing.Point(554, 2);
      this.btRemoverUnidadeDeNegócio.Margin = new System.Windows.Forms.Padding(1);
      this.btRemoverUnidadeDeNegócio.Name = "btRemoverUnidadeDeNegócio";
      this.btRemoverUnidadeDeNegócio.Size = new System.Drawing.Size(28, 21);
      this.btRemoverUnidadeDeNegócio.TabIndex = 2;
      this.toolTip.SetToolTip(this.btRemoverUnidadeDeNegócio, "Remover unidade de negócio");
      this.btRemoverUnidadeDeNegócio.UseVisualStyleBackColor = true;
      this.btRemoverUnidadeDeNegócio.Click += new System.EventHandler(this.btRemoverUnidadeDeNegócio_Click);
      // 
      // btDesvinculaBanco
      // 
      this.btDesvinculaBanco.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.btDesvinculaBanco.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btDesvinculaBanco.Image = global::IxsaVan.Properties.Resources.edit_clear;
      this.btDesvinculaBanco.Location = new System.Drawing.Point(696, 163);
      this.btDesvinculaBanco.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
      this.btDesvinculaBanco.Name = "btDesvinculaBanco";
      this.btDesvinculaBanco.Size = new System.Drawing.Size(17, 17);
      this.btDesvinculaBanco.TabIndex = 12;
      this.btDesvinculaBanco.TabStop = false;
      this.toolTip.SetToolTip(this.btDesvinculaBanco, "Desvincular");
      this.btDesvinculaBanco.Click += new System.EventHandler(this.btDesvinculaBancoPix_Click);
      // 
      // tbInscricaoSuframa
      // 
      this.tbInscricaoSuframa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbInscricaoSuframa.Location = new System.Drawing.Point(411, 1);
      this.tbInscricaoSuframa.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
      this.tbInscricaoSuframa.MaxLength = 9;
      this.tbInscricaoSuframa.Name = "tbInscricaoSuframa";
      this.tbInscricaoSuframa.Size = new System.Drawing.Size(63, 21);
      this.tbInscricaoSuframa.TabIndex = 6;
      this.tbInscricaoSuframa.Text = "123456789";
      // 
      // label2
      // 
      this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(360, 5);
      this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(51, 13);
      this.label2.TabIndex = 5;
      this.label2.Text = "Suframa:";
      // 
      // panelExterno
      // 
      this.panelExterno.AutoSize = true;
      this.panelExterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.panelExterno.ColumnCount = 1;
      this.panelExterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.panelExterno.Controls.Add(this.panelBotoes, 0, 1);
      this.panelExterno.Controls.Add(this.panelPrincipal, 0, 0);
      this.panelExterno.Location = new System.Drawing.Point(0, 0);
      this.panelExterno.Margin = new System.Windows.Forms.Padding(0);
      this.panelExterno.Name = "panelExterno";
      this.panelExterno.Padding = new System.Windows.Forms.Padding(10);
      this.panelExterno.RowCount = 2;
      this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelExterno.Size = new System.Drawing.Size(760, 933);
      this.panelExterno.TabIndex = 0;
      // 
      // panelBotoes
      // 
      this.panelBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.panelBotoes.Controls.Add(this.btCancelar);
      this.panelBotoes.Controls.Add(this.btSalvar);
      this.panelBotoes.Location = new System.Drawing.Point(10, 890);
      this.panelBotoes.Margin = new System.Windows.Forms.Padding(0);
      this.panelBotoes.Name = "panelBotoes";
      this.panelBotoes.Size = new System.Drawing.Size(740, 33);
      this.panelBotoes.TabIndex = 1;
      // 
      // panelPrincipal
      // 
      this.panelPrincipal.AutoSize = true;
      this.panelPrincipal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.panelPrincipal.BackColor = System.Drawing.Color.White;
      this.panelPrincipal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelPrincipal.Controls.Add(this.panelDados);
      this.panelPrincipal.Location = new System.Drawing.Point(10, 10);
      this.panelPrincipal.Margin = new System.Windows.Forms.Padding(0);
      this.panelPrincipal.Name = "panelPrincipal";
      this.panelPrincipal.Padding = new System.Windows.Forms.Padding(10);
      this.panelPrincipal.Size = new System.Drawing.Size(740, 880);
      this.panelPrincipal.TabIndex = 0;
      // 
      // panelDados
      // 
      this.panelDados.AutoSize = true;
      this.panelDados.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.panelDados.ColumnCount = 2;
      this.panelDados.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.panelDados.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.panelDados.Controls.Add(this.cbEnvioAutomaticoNFSe, 1, 18);
      this.panelDados.Controls.Add(this.panelContaFuncionario, 1, 22);
      this.panelDados.Controls.Add(this.lbContaFuncionario, 0, 22);
      this.panelDados.Controls.Add(this.cbFormaDeCobranca, 1, 7);
      this.panelDados.Controls.Add(this.lbProtesto, 0, 10);
      this.panelDados.Controls.Add(this.tbEmailNFe, 1, 17);
      this.panelDados.Controls.Add(this.lbCnpjCpf, 0, 5);
      this.panelDados.Controls.Add(this.tbEmailNotificacaoPagamentos, 1, 8);
      this.panelDados.Controls.Add(this.lbEmailNotificacaoPagamentos, 0, 8);
      this.panelDados.Controls.Add(this.panelCategorias, 1, 6);
      this.panelDados.Controls.Add(this.lbCategorias, 0, 6);
      this.panelDados.Controls.Add(this.panelUnidadeDeNegocio, 1, 24);
      this.panelDados.Controls.Add(this.panelContaDeReceita, 1, 23);
      this.panelDados.Controls.Add(this.lbUnidadeDeNegocio, 0, 24);
      this.panelDados.Controls.Add(this.lbContaDeReceita, 0, 23);
      this.panelDados.Controls.Add(this.lbFormaDeCobranca, 0, 7);
      this.panelDados.Controls.Add(this.panelRebate, 1, 9);
      this.panelDados.Controls.Add(this.panelContaFornecedor, 1, 21);
      this.panelDados.Controls.Add(this.panelContasCorrentes, 0, 25);
      this.panelDados.Controls.Add(this.lbContabilizacao, 0, 19);
      this.panelDados.Controls.Add(this.panelContaCliente, 1, 20);
      this.panelDados.Controls.Add(this.lbRebate, 0, 9);
      this.panelDados.Controls.Add(this.panelTelefones, 1, 15);
      this.panelDados.Controls.Add(this.lbContaFornecedor, 0, 21);
      this.panelDados.Controls.Add(this.panelMunicipio, 1, 14);
      this.panelDados.Controls.Add(this.lbTelefones, 0, 15);
      this.panelDados.Controls.Add(this.lbContaCliente, 0, 20);
      this.panelDados.Controls.Add(this.panelComplemento, 1, 13);
      this.panelDados.Controls.Add(this.panelLogradouro, 1, 12);
      this.panelDados.Controls.Add(this.lbNomeMunicipio, 0, 14);
      this.panelDados.Controls.Add(this.lbEndereco, 0, 11);
      this.panelDados.Controls.Add(this.lbComplemento, 0, 13);
      this.panelDados.Controls.Add(this.ckAtivo, 1, 0);
      this.panelDados.Controls.Add(this.tbNomeFantasia, 1, 3);
      this.panelDados.Controls.Add(this.lbLogradouro, 0, 12);
      this.panelDados.Controls.Add(this.lbNomeFantasia, 0, 3);
      this.panelDados.Controls.Add(this.panelTipo, 1, 1);
      this.panelDados.Controls.Add(this.lbTipo, 0, 1);
      this.panelDados.Controls.Add(this.lbNome, 0, 2);
      this.panelDados.Controls.Add(this.tbNome, 1, 2);
      this.panelDados.Controls.Add(this.lbNatureza, 0, 4);
      this.panelDados.Controls.Add(this.lbEmail, 0, 16);
      this.panelDados.Controls.Add(this.tbEmail, 1, 16);
      this.panelDados.Controls.Add(this.panelProtesto, 1, 10);
      this.panelDados.Controls.Add(this.lbEmailNFe, 0, 17);
      this.panelDados.Controls.Add(this.lbEnvioAutomaticoNFSe, 0, 18);
      this.panelDados.Controls.Add(this.panelInscricoes, 1, 5);
      this.panelDados.Controls.Add(this.panelNatureza, 1, 4);
      this.panelDados.Location = new System.Drawing.Point(10, 10);
      this.panelDados.Margin = new System.Windows.Forms.Padding(0);
      this.panelDados.Name = "panelDados";
      this.panelDados.RowCount = 27;
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.panelDados.Size = new System.Drawing.Size(718, 858);
      this.panelDados.TabIndex = 0;
      // 
      // cbEnvioAutomaticoNFSe
      // 
      this.cbEnvioAutomaticoNFSe.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.cbEnvioAutomaticoNFSe.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cbEnvioAutomaticoNFSe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbEnvioAutomaticoNFSe.FormattingEnabled = true;
      this.cbEnvioAutomaticoNFSe.Location = new System.Drawing.Point(135, 455);
      this.cbEnvioAutomaticoNFSe.Name = "cbEnvioAutomaticoNFSe";
      this.cbEnvioAutomaticoNFSe.Size = new System.Drawing.Size(71, 21);
      this.cbEnvioAutomaticoNFSe.TabIndex = 41;
      // 
      // panelContaFuncionario
      // 
      this.panelContaFuncionario.Controls.Add(this.tbContaFuncionario);
      this.panelContaFuncionario.Controls.Add(this.btSelecionaContaFuncionario);
      this.panelContaFuncionario.Location = new System.Drawing.Point(132, 572);
      this.panelContaFuncionario.Margin = new System.Windows.Forms.Padding(0);
      this.panelContaFuncionario.Name = "panelContaFuncionario";
      this.panelContaFuncionario.Size = new System.Drawing.Size(583, 23);
      this.panelContaFuncionario.TabIndex = 48;
      // 
      // tbContaFuncionario
      // 
      this.tbContaFuncionario.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbContaFuncionario.Enabled = false;
      this.tbContaFuncionario.Location = new System.Drawing.Point(3, 1);
      this.tbContaFuncionario.Margin = new System.Windows.Forms.Padding(3, 1, 0, 1);
      this.tbContaFuncionario.MaxLength = 40;
      this.tbContaFuncionario.Name = "tbContaFuncionario";
      this.tbContaFuncionario.ReadOnly = true;
      this.tbContaFuncionario.Size = new System.Drawing.Size(550, 21);
      this.tbContaFuncionario.TabIndex = 0;
      this.tbContaFuncionario.Text = " ";
      // 
      // btSelecionaContaFuncionario
      // 
      this.btSelecionaContaFuncionario.FlatAppearance.BorderSize = 0;
      this.btSelecionaContaFuncionario.Location = new System.Drawing.Point(554, 1);
      this.btSelecionaContaFuncionario.Margin = new System.Windows.Forms.Padding(1);
      this.btSelecionaContaFuncionario.Name = "btSelecionaContaFuncionario";
      this.btSelecionaContaFuncionario.Size = new System.Drawing.Size(28, 21);
      this.btSelecionaContaFuncionario.TabIndex = 1;
      this.btSelecionaContaFuncionario.Text = "...";
      this.btSelecionaContaFuncionario.UseVisualStyleBackColor = true;
      this.btSelecionaContaFuncionario.Click += new System.EventHandler(this.btSelecionaContaFuncionario_Click);
      // 
      // lbContaFuncionario
      // 
      this.lbContaFuncionario.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbContaFuncionario.AutoSize = true;
      this.lbContaFuncionario.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lbContaFuncionario.Location = new System.Drawing.Point(3, 577);
      this.lbContaFuncionario.Name = "lbContaFuncionario";
      this.lbContaFuncionario.Size = new System.Drawing.Size(97, 13);
      this.lbContaFuncionario.TabIndex = 47;
      this.lbContaFuncionario.Text = "Salários a pagar: *";
      // 
      // cbFormaDeCobranca
      // 
      this.cbFormaDeCobranca.DisplayMember = "FormaDeCobranca";
      this.cbFormaDeCobranca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFormaDeCobranca.FormattingEnabled = true;
      this.cbFormaDeCobranca.Location = new System.Drawing.Point(135, 164);
      this.cbFormaDeCobranca.Name = "cbFormaDeCobranca";
      this.cbFormaDeCobranca.Size = new System.Drawing.Size(119, 21);
      this.cbFormaDeCobranca.TabIndex = 16;
      this.cbFormaDeCobranca.ValueMember = "FormaDeCobranca";
      this.cbFormaDeCobranca.SelectionChangeCommitted += new System.EventHandler(this.cbFormaDeCobranca_SelectionChangeCommitted);
      // 
      // lbProtesto
      // 
      this.lbProtesto.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbProtesto.AutoSize = true;
      this.lbProtesto.Location = new System.Drawing.Point(3, 254);
      this.lbProtesto.Name = "lbProtesto";
      this.lbProtesto.Size = new System.Drawing.Size(52, 13);
      this.lbProtesto.TabIndex = 23;
      this.lbProtesto.Text = "Protesto:";
      // 
      // tbEmailNFe
      // 
      this.tbEmailNFe.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
      this.tbEmailNFe.Location = new System.Drawing.Point(135, 430);
      this.tbEmailNFe.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbEmailNFe.MaxLength = 255;
      this.tbEmailNFe.Name = "tbEmailNFe";
      this.tbEmailNFe.Size = new System.Drawing.Size(580, 21);
      this.tbEmailNFe.TabIndex = 41;
      // 
      // tbEmailNotificacaoPagamentos
      // 
      this.tbEmailNotificacaoPagamentos.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
      this.tbEmailNotificacaoPagamentos.Location = new System.Drawing.Point(135, 189);
      this.tbEmailNotificacaoPagamentos.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbEmailNotificacaoPagamentos.MaxLength = 255;
      this.tbEmailNotificacaoPagamentos.Name = "tbEmailNotificacaoPagamentos";
      this.tbEmailNotificacaoPagamentos.Size = new System.Drawing.Size(580, 21);
      this.tbEmailNotificacaoPagamentos.TabIndex = 18;
      // 
      // lbEmailNotificacaoPagamentos
      // 
      this.lbEmailNotificacaoPagamentos.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbEmailNotificacaoPagamentos.AutoSize = true;
      this.lbEmailNotificacaoPagamentos.Location = new System.Drawing.Point(3, 193);
      this.lbEmailNotificacaoPagamentos.Name = "lbEmailNotificacaoPagamentos";
      this.lbEmailNotificacaoPagamentos.Size = new System.Drawing.Size(124, 13);
      this.lbEmailNotificacaoPagamentos.TabIndex = 17;
      this.lbEmailNotificacaoPagamentos.Text = "E-mail notificação pgtos:";
      // 
      // panelCategorias
      // 
      this.panelCategorias.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.panelCategorias.Controls.Add(this.btSelecionarCategorias);
      this.panelCategorias.Controls.Add(this.tbCategorias);
      this.panelCategorias.Location = new System.Drawing.Point(132, 138);
      this.panelCategorias.Margin = new System.Windows.Forms.Padding(0);
      this.panelCategorias.Name = "panelCategorias";
      this.panelCategorias.Size = new System.Drawing.Size(586, 23);
      this.panelCategorias.TabIndex = 14;
      // 
      // tbCategorias
      // 
      this.tbCategorias.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.tbCategorias.Enabled = false;
      this.tbCategorias.Location = new System.Drawing.Point(3, 1);
      this.tbCategorias.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
      this.tbCategorias.MaxLength = 60;
      this.tbCategorias.Name = "tbCategorias";
      this.tbCategorias.Size = new System.Drawing.Size(550, 21);
      this.tbCategorias.TabIndex = 0;
      this.tbCategorias.Text = " ";
      // 
      // lbCategorias
      // 
      this.lbCategorias.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbCategorias.AutoSize = true;
      this.lbCategorias.Location = new System.Drawing.Point(3, 143);
      this.lbCategorias.Name = "lbCategorias";
      this.lbCategorias.Size = new System.Drawing.Size(63, 13);
      this.lbCategorias.TabIndex = 13;
      this.lbCategorias.Text = "Categorias:";
      // 
      // panelUnidadeDeNegocio
      // 
      this.panelUnidadeDeNegocio.Controls.Add(this.btRemoverUnidadeDeNegócio);
      this.panelUnidadeDeNegocio.Controls.Add(this.tbUnidadeDeNegocio);
      this.panelUnidadeDeNegocio.Controls.Add(this.btSelecionarUnidadeDeNegocio);
      this.panelUnidadeDeNegocio.Location = new System.Drawing.Point(132, 618);
      this.panelUnidadeDeNegocio.Margin = new System.Windows.Forms.Padding(0);
      this.panelUnidadeDeNegocio.Name = "panelUnidadeDeNegocio";
      this.panelUnidadeDeNegocio.Size = new System.Drawing.Size(583, 23);
      this.panelUnidadeDeNegocio.TabIndex = 52;
      // 
      // tbUnidadeDeNegocio
      // 
      this.tbUnidadeDeNegocio.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbUnidadeDeNegocio.Enabled = false;
      this.tbUnidadeDeNegocio.Location = new System.Drawing.Point(3, 2);
      this.tbUnidadeDeNegocio.Margin = new System.Windows.Forms.Padding(3, 1, 0, 1);
      this.tbUnidadeDeNegocio.MaxLength = 40;
      this.tbUnidadeDeNegocio.Name = "tbUnidadeDeNegocio";
      this.tbUnidadeDeNegocio.ReadOnly = true;
      this.tbUnidadeDeNegocio.Size = new System.Drawing.Size(522, 21);
      this.tbUnidadeDeNegocio.TabIndex = 0;
      this.tbUnidadeDeNegocio.Text = " ";
      // 
      // panelContaDeReceita
      // 
      this.panelContaDeReceita.Controls.Add(this.tbContaDeReceita);
      this.panelContaDeReceita.Controls.Add(this.btSelecionarContaDeReceita);
      this.panelContaDeReceita.Location = new System.Drawing.Point(132, 595);
      this.panelContaDeReceita.Margin = new System.Windows.Forms.Padding(0);
      this.panelContaDeReceita.Name = "panelContaDeReceita";
      this.panelContaDeReceita.Size = new System.Drawing.Size(583, 23);
      this.panelContaDeReceita.TabIndex = 50;
      // 
      // tbContaDeReceita
      // 
      this.tbContaDeReceita.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbContaDeReceita.Enabled = false;
      this.tbContaDeReceita.Location = new System.Drawing.Point(3, 2);
      this.tbContaDeReceita.Margin = new System.Windows.Forms.Padding(3, 1, 0, 1);
      this.tbContaDeReceita.MaxLength = 40;
      this.tbContaDeReceita.Name = "tbContaDeReceita";
      this.tbContaDeReceita.ReadOnly = true;
      this.tbContaDeReceita.Size = new System.Drawing.Size(550, 21);
      this.tbContaDeReceita.TabIndex = 0;
      this.tbContaDeReceita.Text = " ";
      // 
      // btSelecionarContaDeReceita
      // 
      this.btSelecionarContaDeReceita.FlatAppearance.BorderSize = 0;
      this.btSelecionarContaDeReceita.Location = new System.Drawing.Point(554, 2);
      this.btSelecionarContaDeReceita.Margin = new System.Windows.Forms.Padding(1);
      this.btSelecionarContaDeReceita.Name = "btSelecionarContaDeReceita";
      this.btSelecionarContaDeReceita.Size = new System.Drawing.Size(28, 21);
      this.btSelecionarContaDeReceita.TabIndex = 1;
      this.btSelecionarContaDeReceita.Text = "...";
      this.btSelecionarContaDeReceita.UseVisualStyleBackColor = true;
      this.btSelecionarContaDeReceita.Click += new System.EventHandler(this.btSelecionarContaDeReceita_Click);
      // 
      // lbUnidadeDeNegocio
      // 
      this.lbUnidadeDeNegocio.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbUnidadeDeNegocio.AutoSize = true;
      this.lbUnidadeDeNegocio.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lbUnidadeDeNegocio.Location = new System.Drawing.Point(3, 623);
      this.lbUnidadeDeNegocio.Name = "lbUnidadeDeNegocio";
      this.lbUnidadeDeNegocio.Size = new System.Drawing.Size(105, 13);
      this.lbUnidadeDeNegocio.TabIndex = 51;
      this.lbUnidadeDeNegocio.Text = "Unidade de negócio:";
      // 
      // lbContaDeReceita
      // 
      this.lbContaDeReceita.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbContaDeReceita.AutoSize = true;
      this.lbContaDeReceita.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lbContaDeReceita.Location = new System.Drawing.Point(3, 600);
      this.lbContaDeReceita.Name = "lbContaDeReceita";
      this.lbContaDeReceita.Size = new System.Drawing.Size(52, 13);
      this.lbContaDeReceita.TabIndex = 49;
      this.lbContaDeReceita.Text = "Receitas:";
      // 
      // lbFormaDeCobranca
      // 
      this.lbFormaDeCobranca.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbFormaDeCobranca.AutoSize = true;
      this.lbFormaDeCobranca.Location = new System.Drawing.Point(3, 168);
      this.lbFormaDeCobranca.Name = "lbFormaDeCobranca";
      this.lbFormaDeCobranca.Size = new System.Drawing.Size(112, 13);
      this.lbFormaDeCobranca.TabIndex = 15;
      this.lbFormaDeCobranca.Text = "Forma de cobrança: *";
      // 
      // panelRebate
      // 
      this.panelRebate.Controls.Add(this.label3);
      this.panelRebate.Controls.Add(this.cbFormaDeLancamentoDosRebates);
      this.panelRebate.Controls.Add(this.lbPercentagemDeRebateServicos);
      this.panelRebate.Controls.Add(this.lbPercentagemDeRebateMateriais);
      this.panelRebate.Controls.Add(this.tbPercentagemDeRebateServicos);
      this.panelRebate.Controls.Add(this.tbPercentagemDeRebateMateriais);
      this.panelRebate.Controls.Add(this.lbTaxaDeAdministracao);
      this.panelRebate.Controls.Add(this.tbTaxaDeAdministracao);
      this.panelRebate.Location = new System.Drawing.Point(132, 211);
      this.panelRebate.Margin = new System.Windows.Forms.Padding(0);
      this.panelRebate.Name = "panelRebate";
      this.panelRebate.Size = new System.Drawing.Size(583, 38);
      this.panelRebate.TabIndex = 20;
      // 
      // label3
      // 
      this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label3.AutoSize = true;
      this.label3.BackColor = System.Drawing.Color.White;
      this.label3.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.Location = new System.Drawing.Point(1, 3);
      this.label3.Margin = new System.Windows.Forms.Padding(0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(95, 11);
      this.label3.TabIndex = 0;
      this.label3.Text = "Forma de lançamento";
      // 
      // cbFormaDeLancamentoDosRebates
      // 
      this.cbFormaDeLancamentoDosRebates.DisplayMember = "FormaDeLancamentoDosRebates";
      this.cbFormaDeLancamentoDosRebates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFormaDeLancamentoDosRebates.FormattingEnabled = true;
      this.cbFormaDeLancamentoDosRebates.Location = new System.Drawing.Point(3, 14);
      this.cbFormaDeLancamentoDosRebates.Name = "cbFormaDeLancamentoDosRebates";
      this.cbFormaDeLancamentoDosRebates.Size = new System.Drawing.Size(116, 21);
      this.cbFormaDeLancamentoDosRebates.TabIndex = 1;
      this.cbFormaDeLancamentoDosRebates.ValueMember = "FormaDeLancamentoDosRebates";
      this.cbFormaDeLancamentoDosRebates.SelectionChangeCommitted += new System.EventHandler(this.cbFormaDeLancamentoDosRebates_SelectionChangeCommitted);
      // 
      // lbPercentagemDeRebateServicos
      // 
      this.lbPercentagemDeRebateServicos.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbPercentagemDeRebateServicos.AutoSize = true;
      this.lbPercentagemDeRebateServicos.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbPercentagemDeRebateServicos.Location = new System.Drawing.Point(209, 3);
      this.lbPercentagemDeRebateServicos.Margin = new System.Windows.Forms.Padding(0);
      this.lbPercentagemDeRebateServicos.Name = "lbPercentagemDeRebateServicos";
      this.lbPercentagemDeRebateServicos.Size = new System.Drawing.Size(53, 11);
      this.lbPercentagemDeRebateServicos.TabIndex = 4;
      this.lbPercentagemDeRebateServicos.Text = "% Serviços";
      // 
      // lbPercentagemDeRebateMateriais
      // 
      this.lbPercentagemDeRebateMateriais.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbPercentagemDeRebateMateriais.AutoSize = true;
      this.lbPercentagemDeRebateMateriais.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbPercentagemDeRebateMateriais.Location = new System.Drawing.Point(132, 3);
      this.lbPercentagemDeRebateMateriais.Margin = new System.Windows.Forms.Padding(0);
      this.lbPercentagemDeRebateMateriais.Name = "lbPercentagemDeRebateMateriais";
      this.lbPercentagemDeRebateMateriais.Size = new System.Drawing.Size(55, 11);
      this.lbPercentagemDeRebateMateriais.TabIndex = 2;
      this.lbPercentagemDeRebateMateriais.Text = "% Materiais";
      // 
      // tbPercentagemDeRebateServicos
      // 
      this.tbPercentagemDeRebateServicos.AllowedDecimalPlaces = 4;
      this.tbPercentagemDeRebateServicos.AllowGroupSeparator = false;
      this.tbPercentagemDeRebateServicos.AllowNegative = false;
      this.tbPercentagemDeRebateServicos.AllowSpace = false;
      this.tbPercentagemDeRebateServicos.CustomFormat = null;
      this.tbPercentagemDeRebateServicos.Location = new System.Drawing.Point(203, 14);
      this.tbPercentagemDeRebateServicos.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbPercentagemDeRebateServicos.Name = "tbPercentagemDeRebateServicos";
      this.tbPercentagemDeRebateServicos.Size = new System.Drawing.Size(72, 21);
      this.tbPercentagemDeRebateServicos.TabIndex = 5;
      this.tbPercentagemDeRebateServicos.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tbPercentagemDeRebateServicos.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
      // 
      // tbPercentagemDeRebateMateriais
      // 
      this.tbPercentagemDeRebateMateriais.AllowedDecimalPlaces = 4;
      this.tbPercentagemDeRebateMateriais.AllowGroupSeparator = false;
      this.tbPercentagemDeRebateMateriais.AllowNegative = false;
      this.tbPercentagemDeRebateMateriais.AllowSpace = false;
      this.tbPercentagemDeRebateMateriais.CustomFormat = null;
      this.tbPercentagemDeRebateMateriais.Location = new System.Drawing.Point(125, 14);
      this.tbPercentagemDeRebateMateriais.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbPercentagemDeRebateMateriais.Name = "tbPercentagemDeRebateMateriais";
      this.tbPercentagemDeRebateMateriais.Size = new System.Drawing.Size(72, 21);
      this.tbPercentagemDeRebateMateriais.TabIndex = 3;
      this.tbPercentagemDeRebateMateriais.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tbPercentagemDeRebateMateriais.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
      // 
      // lbTaxaDeAdministracao
      // 
      this.lbTaxaDeAdministracao.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbTaxaDeAdministracao.AutoSize = true;
      this.lbTaxaDeAdministracao.Location = new System.Drawing.Point(381, 18);
      this.lbTaxaDeAdministracao.Name = "lbTaxaDeAdministracao";
      this.lbTaxaDeAdministracao.Size = new System.Drawing.Size(126, 13);
      this.lbTaxaDeAdministracao.TabIndex = 21;
      this.lbTaxaDeAdministracao.Text = "Taxa administração (%):";
      // 
      // tbTaxaDeAdministracao
      // 
      this.tbTaxaDeAdministracao.AllowedDecimalPlaces = 4;
      this.tbTaxaDeAdministracao.AllowGroupSeparator = false;
      this.tbTaxaDeAdministracao.AllowNegative = false;
      this.tbTaxaDeAdministracao.AllowSpace = false;
      this.tbTaxaDeAdministracao.CustomFormat = null;
      this.tbTaxaDeAdministracao.Location = new System.Drawing.Point(511, 14);
      this.tbTaxaDeAdministracao.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbTaxaDeAdministracao.Name = "tbTaxaDeAdministracao";
      this.tbTaxaDeAdministracao.Size = new System.Drawing.Size(72, 21);
      this.tbTaxaDeAdministracao.TabIndex = 22;
      this.tbTaxaDeAdministracao.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
      // 
      // panelContaFornecedor
      // 
      this.panelContaFornecedor.Controls.Add(this.tbContaFornecedor);
      this.panelContaFornecedor.Controls.Add(this.btSelecionaContaFornecedor);
      this.panelContaFornecedor.Location = new System.Drawing.Point(132, 549);
      this.panelContaFornecedor.Margin = new System.Windows.Forms.Padding(0);
      this.panelContaFornecedor.Name = "panelContaFornecedor";
      this.panelContaFornecedor.Size = new System.Drawing.Size(583, 23);
      this.panelContaFornecedor.TabIndex = 46;
      // 
      // panelContasCorrentes
      // 
      this.panelDados.SetColumnSpan(this.panelContasCorrentes, 2);
      this.panelContasCorrentes.Controls.Add(this.tbNomeDoFavorecidoPix);
      this.panelContasCorrentes.Controls.Add(this.label1);
      this.panelContasCorrentes.Controls.Add(this.btDesvinculaBanco);
      this.panelContasCorrentes.Controls.Add(this.lbBancoPix);
      this.panelContasCorrentes.Controls.Add(this.cbBancoPix);
      this.panelContasCorrentes.Controls.Add(this.lbTipoDeChave);
      this.panelContasCorrentes.Controls.Add(this.cbTipoDeChavePix);
      this.panelContasCorrentes.Controls.Add(this.lbDadosPix);
      this.panelContasCorrentes.Controls.Add(this.tbChavePix);
      this.panelContasCorrentes.Controls.Add(this.lbChavePix);
      this.panelContasCorrentes.Controls.Add(this.lbAlterarBanco);
      this.panelContasCorrentes.Controls.Add(this.lbExcluirConta);
      this.panelContasCorrentes.Controls.Add(this.lbIncluirConta);
      this.panelContasCorrentes.Controls.Add(this.lbContasCorrentes);
      this.panelContasCorrentes.Controls.Add(this.gridContasCorrentes);
      this.panelContasCorrentes.Location = new System.Drawing.Point(0, 641);
      this.panelContasCorrentes.Margin = new System.Windows.Forms.Padding(0);
      this.panelContasCorrentes.Name = "panelContasCorrentes";
      this.panelContasCorrentes.Size = new System.Drawing.Size(718, 217);
      this.panelContasCorrentes.TabIndex = 53;
      // 
      // tbNomeDoFavorecidoPix
      // 
      this.tbNomeDoFavorecidoPix.Location = new System.Drawing.Point(93, 188);
      this.tbNomeDoFavorecidoPix.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbNomeDoFavorecidoPix.MaxLength = 100;
      this.tbNomeDoFavorecidoPix.Name = "tbNomeDoFavorecidoPix";
      this.tbNomeDoFavorecidoPix.Size = new System.Drawing.Size(620, 21);
      this.tbNomeDoFavorecidoPix.TabIndex = 14;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(9, 192);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(64, 13);
      this.label1.TabIndex = 13;
      this.label1.Text = "Favorecido:";
      // 
      // lbBancoPix
      // 
      this.lbBancoPix.AutoSize = true;
      this.lbBancoPix.Location = new System.Drawing.Point(9, 165);
      this.lbBancoPix.Name = "lbBancoPix";
      this.lbBancoPix.Size = new System.Drawing.Size(40, 13);
      this.lbBancoPix.TabIndex = 10;
      this.lbBancoPix.Text = "Banco:";
      // 
      // cbBancoPix
      // 
      this.cbBancoPix.DisplayMember = "CodigoENome";
      this.cbBancoPix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbBancoPix.FormattingEnabled = true;
      this.cbBancoPix.Location = new System.Drawing.Point(93, 161);
      this.cbBancoPix.Name = "cbBancoPix";
      this.cbBancoPix.Size = new System.Drawing.Size(592, 21);
      this.cbBancoPix.TabIndex = 11;
      this.cbBancoPix.ValueMember = "Id";
      // 
      // lbTipoDeChave
      // 
      this.lbTipoDeChave.AutoSize = true;
      this.lbTipoDeChave.Location = new System.Drawing.Point(9, 138);
      this.lbTipoDeChave.Name = "lbTipoDeChave";
      this.lbTipoDeChave.Size = new System.Drawing.Size(78, 13);
      this.lbTipoDeChave.TabIndex = 6;
      this.lbTipoDeChave.Text = "Tipo de chave:";
      // 
      // cbTipoDeChavePix
      // 
      this.cbTipoDeChavePix.DisplayMember = "Nome";
      this.cbTipoDeChavePix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbTipoDeChavePix.FormattingEnabled = true;
      this.cbTipoDeChavePix.Location = new System.Drawing.Point(93, 134);
      this.cbTipoDeChavePix.Name = "cbTipoDeChavePix";
      this.cbTipoDeChavePix.Size = new System.Drawing.Size(161, 21);
      this.cbTipoDeChavePix.TabIndex = 7;
      this.cbTipoDeChavePix.ValueMember = "Codigo";
      // 
      // lbDadosPix
      // 
      this.lbDadosPix.BackColor = System.Drawing.Color.WhiteSmoke;
      this.lbDadosPix.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbDadosPix.Location = new System.Drawing.Point(6, 108);
      this.lbDadosPix.Margin = new System.Windows.Forms.Padding(3, 25, 3, 0);
      this.lbDadosPix.Name = "lbDadosPix";
      this.lbDadosPix.Size = new System.Drawing.Size(709, 18);
      this.lbDadosPix.TabIndex = 5;
      this.lbDadosPix.Text = "Dados para envio de Pix";
      this.lbDadosPix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbChavePix
      // 
      this.tbChavePix.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbChavePix.Location = new System.Drawing.Point(332, 134);
      this.tbChavePix.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbChavePix.MaxLength = 100;
      this.tbChavePix.Name = "tbChavePix";
      this.tbChavePix.Size = new System.Drawing.Size(382, 21);
      this.tbChavePix.TabIndex = 9;
      // 
      // lbChavePix
      // 
      this.lbChavePix.AutoSize = true;
      this.lbChavePix.Location = new System.Drawing.Point(284, 138);
      this.lbChavePix.Name = "lbChavePix";
      this.lbChavePix.Size = new System.Drawing.Size(42, 13);
      this.lbChavePix.TabIndex = 8;
      this.lbChavePix.Text = "Chave:";
      // 
      // lbContasCorrentes
      // 
      this.lbContasCorrentes.BackColor = System.Drawing.Color.WhiteSmoke;
      this.lbContasCorrentes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbContasCorrentes.Location = new System.Drawing.Point(6, 25);
      this.lbContasCorrentes.Margin = new System.Windows.Forms.Padding(3, 25, 3, 0);
      this.lbContasCorrentes.Name = "lbContasCorrentes";
      this.lbContasCorrentes.Size = new System.Drawing.Size(709, 18);
      this.lbContasCorrentes.TabIndex = 0;
      this.lbContasCorrentes.Text = "Conta(s) para depósito";
      this.lbContasCorrentes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lbContabilizacao
      // 
      this.lbContabilizacao.BackColor = System.Drawing.Color.WhiteSmoke;
      this.panelDados.SetColumnSpan(this.lbContabilizacao, 2);
      this.lbContabilizacao.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbContabilizacao.Location = new System.Drawing.Point(3, 504);
      this.lbContabilizacao.Margin = new System.Windows.Forms.Padding(3, 25, 3, 4);
      this.lbContabilizacao.Name = "lbContabilizacao";
      this.lbContabilizacao.Size = new System.Drawing.Size(712, 18);
      this.lbContabilizacao.TabIndex = 42;
      this.lbContabilizacao.Text = "Contabilização";
      this.lbContabilizacao.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelContaCliente
      // 
      this.panelContaCliente.Controls.Add(this.tbContaCliente);
      this.panelContaCliente.Controls.Add(this.btSelecionaContaCliente);
      this.panelContaCliente.Location = new System.Drawing.Point(132, 526);
      this.panelContaCliente.Margin = new System.Windows.Forms.Padding(0);
      this.panelContaCliente.Name = "panelContaCliente";
      this.panelContaCliente.Size = new System.Drawing.Size(583, 23);
      this.panelContaCliente.TabIndex = 44;
      // 
      // lbRebate
      // 
      this.lbRebate.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbRebate.AutoSize = true;
      this.lbRebate.Location = new System.Drawing.Point(3, 229);
      this.lbRebate.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
      this.lbRebate.Name = "lbRebate";
      this.lbRebate.Size = new System.Drawing.Size(68, 13);
      this.lbRebate.TabIndex = 19;
      this.lbRebate.Text = "Rebate (%):";
      // 
      // panelTelefones
      // 
      this.panelTelefones.Controls.Add(this.lbFax);
      this.panelTelefones.Controls.Add(this.tbTelefone);
      this.panelTelefones.Controls.Add(this.tbTelefone2);
      this.panelTelefones.Controls.Add(this.tbFax);
      this.panelTelefones.Controls.Add(this.tbTelefone1);
      this.panelTelefones.Location = new System.Drawing.Point(132, 383);
      this.panelTelefones.Margin = new System.Windows.Forms.Padding(0);
      this.panelTelefones.Name = "panelTelefones";
      this.panelTelefones.Size = new System.Drawing.Size(583, 23);
      this.panelTelefones.TabIndex = 37;
      // 
      // panelMunicipio
      // 
      this.panelMunicipio.Controls.Add(this.tbCodigoPais);
      this.panelMunicipio.Controls.Add(this.btSelecionarPais);
      this.panelMunicipio.Controls.Add(this.lbPais);
      this.panelMunicipio.Controls.Add(this.lbCep);
      this.panelMunicipio.Controls.Add(this.tbNomeMunicipio);
      this.panelMunicipio.Controls.Add(this.tbCep);
      this.panelMunicipio.Controls.Add(this.btSelecionarMunicipio);
      this.panelMunicipio.Location = new System.Drawing.Point(132, 360);
      this.panelMunicipio.Margin = new System.Windows.Forms.Padding(0);
      this.panelMunicipio.Name = "panelMunicipio";
      this.panelMunicipio.Size = new System.Drawing.Size(586, 23);
      this.panelMunicipio.TabIndex = 35;
      // 
      // tbCodigoPais
      // 
      this.tbCodigoPais.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbCodigoPais.Location = new System.Drawing.Point(403, 1);
      this.tbCodigoPais.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.tbCodigoPais.MaxLength = 40;
      this.tbCodigoPais.Name = "tbCodigoPais";
      this.tbCodigoPais.ReadOnly = true;
      this.tbCodigoPais.Size = new System.Drawing.Size(30, 21);
      this.tbCodigoPais.TabIndex = 8;
      this.tbCodigoPais.TabStop = false;
      // 
      // btSelecionarPais
      // 
      this.btSelecionarPais.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.btSelecionarPais.FlatAppearance.BorderSize = 0;
      this.btSelecionarPais.Location = new System.Drawing.Point(436, 1);
      this.btSelecionarPais.Margin = new System.Windows.Forms.Padding(0);
      this.btSelecionarPais.Name = "btSelecionarPais";
      this.btSelecionarPais.Size = new System.Drawing.Size(27, 21);
      this.btSelecionarPais.TabIndex = 7;
      this.btSelecionarPais.Text = "...";
      this.btSelecionarPais.UseVisualStyleBackColor = true;
      this.btSelecionarPais.Click += new System.EventHandler(this.btSelecionarPais_Click);
      // 
      // lbPais
      // 
      this.lbPais.AutoSize = true;
      this.lbPais.Location = new System.Drawing.Point(363, 5);
      this.lbPais.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.lbPais.Name = "lbPais";
      this.lbPais.Size = new System.Drawing.Size(36, 13);
      this.lbPais.TabIndex = 2;
      this.lbPais.Text = "País:*";
      // 
      // panelComplemento
      // 
      this.panelComplemento.Controls.Add(this.tbComplemento);
      this.panelComplemento.Controls.Add(this.lbBairro);
      this.panelComplemento.Controls.Add(this.tbBairro);
      this.panelComplemento.Location = new System.Drawing.Point(132, 337);
      this.panelComplemento.Margin = new System.Windows.Forms.Padding(0);
      this.panelComplemento.Name = "panelComplemento";
      this.panelComplemento.Size = new System.Drawing.Size(583, 23);
      this.panelComplemento.TabIndex = 33;
      // 
      // panelLogradouro
      // 
      this.panelLogradouro.Controls.Add(this.tbLogradouro);
      this.panelLogradouro.Controls.Add(this.tbNumero);
      this.panelLogradouro.Controls.Add(this.lbNumero);
      this.panelLogradouro.Location = new System.Drawing.Point(132, 314);
      this.panelLogradouro.Margin = new System.Windows.Forms.Padding(0);
      this.panelLogradouro.Name = "panelLogradouro";
      this.panelLogradouro.Size = new System.Drawing.Size(586, 23);
      this.panelLogradouro.TabIndex = 31;
      // 
      // lbEndereco
      // 
      this.lbEndereco.BackColor = System.Drawing.Color.WhiteSmoke;
      this.panelDados.SetColumnSpan(this.lbEndereco, 2);
      this.lbEndereco.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbEndereco.Location = new System.Drawing.Point(3, 292);
      this.lbEndereco.Margin = new System.Windows.Forms.Padding(3, 20, 3, 4);
      this.lbEndereco.Name = "lbEndereco";
      this.lbEndereco.Size = new System.Drawing.Size(712, 18);
      this.lbEndereco.TabIndex = 29;
      this.lbEndereco.Text = "Endereço";
      this.lbEndereco.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelTipo
      // 
      this.panelTipo.Controls.Add(this.lbUltimaRevisao);
      this.panelTipo.Controls.Add(this.tbUltimaRevisao);
      this.panelTipo.Controls.Add(this.ckFuncionario);
      this.panelTipo.Controls.Add(this.ckFornecedor);
      this.panelTipo.Controls.Add(this.ckCliente);
      this.panelTipo.Location = new System.Drawing.Point(132, 23);
      this.panelTipo.Margin = new System.Windows.Forms.Padding(0);
      this.panelTipo.Name = "panelTipo";
      this.panelTipo.Size = new System.Drawing.Size(586, 23);
      this.panelTipo.TabIndex = 2;
      // 
      // lbUltimaRevisao
      // 
      this.lbUltimaRevisao.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbUltimaRevisao.AutoSize = true;
      this.lbUltimaRevisao.Location = new System.Drawing.Point(397, 5);
      this.lbUltimaRevisao.Name = "lbUltimaRevisao";
      this.lbUltimaRevisao.Size = new System.Drawing.Size(78, 13);
      this.lbUltimaRevisao.TabIndex = 9;
      this.lbUltimaRevisao.Text = "Última revisão:";
      // 
      // tbUltimaRevisao
      // 
      this.tbUltimaRevisao.Location = new System.Drawing.Point(479, 2);
      this.tbUltimaRevisao.Margin = new System.Windows.Forms.Padding(4);
      this.tbUltimaRevisao.Name = "tbUltimaRevisao";
      this.tbUltimaRevisao.Size = new System.Drawing.Size(104, 21);
      this.tbUltimaRevisao.TabIndex = 8;
      this.tbUltimaRevisao.TabStop = false;
      // 
      // ckFuncionario
      // 
      this.ckFuncionario.AutoSize = true;
      this.ckFuncionario.Location = new System.Drawing.Point(159, 4);
      this.ckFuncionario.Name = "ckFuncionario";
      this.ckFuncionario.Size = new System.Drawing.Size(81, 17);
      this.ckFuncionario.TabIndex = 1;
      this.ckFuncionario.Text = "Funcionário";
      this.ckFuncionario.UseVisualStyleBackColor = true;
      // 
      // lbNatureza
      // 
      this.lbNatureza.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbNatureza.AutoSize = true;
      this.lbNatureza.Location = new System.Drawing.Point(3, 97);
      this.lbNatureza.Name = "lbNatureza";
      this.lbNatureza.Size = new System.Drawing.Size(64, 13);
      this.lbNatureza.TabIndex = 7;
      this.lbNatureza.Text = "Natureza: *";
      this.lbNatureza.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // panelProtesto
      // 
      this.panelProtesto.AutoSize = true;
      this.panelProtesto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.panelProtesto.Controls.Add(this.ckProtestar);
      this.panelProtesto.Controls.Add(this.lbDiasProtesto1);
      this.panelProtesto.Controls.Add(this.tbDiasProtesto);
      this.panelProtesto.Controls.Add(this.lbDiasProtesto2);
      this.panelProtesto.Location = new System.Drawing.Point(132, 249);
      this.panelProtesto.Margin = new System.Windows.Forms.Padding(0);
      this.panelProtesto.Name = "panelProtesto";
      this.panelProtesto.Size = new System.Drawing.Size(255, 23);
      this.panelProtesto.TabIndex = 28;
      // 
      // ckProtestar
      // 
      this.ckProtestar.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.ckProtestar.AutoSize = true;
      this.ckProtestar.Location = new System.Drawing.Point(3, 3);
      this.ckProtestar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.ckProtestar.Name = "ckProtestar";
      this.ckProtestar.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.ckProtestar.Size = new System.Drawing.Size(154, 17);
      this.ckProtestar.TabIndex = 1;
      this.ckProtestar.Text = "Protestar títulos em atraso";
      this.ckProtestar.UseVisualStyleBackColor = true;
      // 
      // lbDiasProtesto1
      // 
      this.lbDiasProtesto1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbDiasProtesto1.AutoSize = true;
      this.lbDiasProtesto1.Location = new System.Drawing.Point(157, 4);
      this.lbDiasProtesto1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
      this.lbDiasProtesto1.Name = "lbDiasProtesto1";
      this.lbDiasProtesto1.Size = new System.Drawing.Size(25, 13);
      this.lbDiasProtesto1.TabIndex = 2;
      this.lbDiasProtesto1.Text = "em:";
      // 
      // tbDiasProtesto
      // 
      this.tbDiasProtesto.AllowedDecimalPlaces = 0;
      this.tbDiasProtesto.AllowGroupSeparator = false;
      this.tbDiasProtesto.AllowNegative = false;
      this.tbDiasProtesto.AllowSpace = false;
      this.tbDiasProtesto.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.tbDiasProtesto.CustomFormat = null;
      this.tbDiasProtesto.Location = new System.Drawing.Point(185, 1);
      this.tbDiasProtesto.Margin = new System.Windows.Forms.Padding(3, 1, 0, 1);
      this.tbDiasProtesto.Name = "tbDiasProtesto";
      this.tbDiasProtesto.Size = new System.Drawing.Size(41, 21);
      this.tbDiasProtesto.TabIndex = 3;
      // 
      // lbDiasProtesto2
      // 
      this.lbDiasProtesto2.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbDiasProtesto2.AutoSize = true;
      this.lbDiasProtesto2.Location = new System.Drawing.Point(226, 4);
      this.lbDiasProtesto2.Margin = new System.Windows.Forms.Padding(0, 0, 3, 2);
      this.lbDiasProtesto2.Name = "lbDiasProtesto2";
      this.lbDiasProtesto2.Size = new System.Drawing.Size(26, 13);
      this.lbDiasProtesto2.TabIndex = 0;
      this.lbDiasProtesto2.Text = "dias";
      // 
      // lbEmailNFe
      // 
      this.lbEmailNFe.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbEmailNFe.AutoSize = true;
      this.lbEmailNFe.Location = new System.Drawing.Point(3, 434);
      this.lbEmailNFe.Name = "lbEmailNFe";
      this.lbEmailNFe.Size = new System.Drawing.Size(119, 13);
      this.lbEmailNFe.TabIndex = 40;
      this.lbEmailNFe.Text = "E-mail para envio NF-e:";
      // 
      // lbEnvioAutomaticoNFSe
      // 
      this.lbEnvioAutomaticoNFSe.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbEnvioAutomaticoNFSe.AutoSize = true;
      this.lbEnvioAutomaticoNFSe.Location = new System.Drawing.Point(3, 459);
      this.lbEnvioAutomaticoNFSe.Name = "lbEnvioAutomaticoNFSe";
      this.lbEnvioAutomaticoNFSe.Size = new System.Drawing.Size(125, 13);
      this.lbEnvioAutomaticoNFSe.TabIndex = 40;
      this.lbEnvioAutomaticoNFSe.Text = "Envio automático NFS-e:";
      // 
      // panelInscricoes
      // 
      this.panelInscricoes.Controls.Add(this.tbCnpjCpf);
      this.panelInscricoes.Controls.Add(this.lbInscricaoEstadual);
      this.panelInscricoes.Controls.Add(this.tbInscricaoEstadual);
      this.panelInscricoes.Controls.Add(this.lbInscricaoMunicipal);
      this.panelInscricoes.Controls.Add(this.tbInscricaoMunicipal);
      this.panelInscricoes.Controls.Add(this.label2);
      this.panelInscricoes.Controls.Add(this.tbInscricaoSuframa);
      this.panelInscricoes.Controls.Add(this.lbRg);
      this.panelInscricoes.Controls.Add(this.tbRg);
      this.panelInscricoes.Location = new System.Drawing.Point(132, 115);
      this.panelInscricoes.Margin = new System.Windows.Forms.Padding(0);
      this.panelInscricoes.Name = "panelInscricoes";
      this.panelInscricoes.Size = new System.Drawing.Size(583, 23);
      this.panelInscricoes.TabIndex = 54;
      // 
      // panelNatureza
      // 
      this.panelNatureza.Controls.Add(this.rbFisica);
      this.panelNatureza.Controls.Add(this.rbJuridica);
      this.panelNatureza.Controls.Add(this.ckIsGoverno);
      this.panelNatureza.Controls.Add(this.lbTpEnteGov);
      this.panelNatureza.Controls.Add(this.cbTpEnteGov);
      this.panelNatureza.Location = new System.Drawing.Point(132, 92);
      this.panelNatureza.Margin = new System.Windows.Forms.Padding(0);
      this.panelNatureza.Name = "panelNatureza";
      this.panelNatureza.Size = new System.Drawing.Size(583, 23);
      this.panelNatureza.TabIndex = 55;
      // 
      // ckIsGoverno
      // 
      this.ckIsGoverno.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.ckIsGoverno.AutoSize = true;
      this.ckIsGoverno.Location = new System.Drawing.Point(159, 4);
      this.ckIsGoverno.Margin = new System.Windows.Forms.Padding(35, 4, 0, 2);
      this.ckIsGoverno.Name = "ckIsGoverno";
      this.ckIsGoverno.Size = new System.Drawing.Size(67, 17);
      this.ckIsGoverno.TabIndex = 2;
      this.ckIsGoverno.Text = "Governo";
      this.ckIsGoverno.UseVisualStyleBackColor = true;
      // 
      // lbTpEnteGov
      // 
      this.lbTpEnteGov.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbTpEnteGov.AutoSize = true;
      this.lbTpEnteGov.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lbTpEnteGov.Location = new System.Drawing.Point(246, 5);
      this.lbTpEnteGov.Margin = new System.Windows.Forms.Padding(20, 3, 2, 3);
      this.lbTpEnteGov.Name = "lbTpEnteGov";
      this.lbTpEnteGov.Size = new System.Drawing.Size(89, 13);
      this.lbTpEnteGov.TabIndex = 3;
      this.lbTpEnteGov.Text = "Tipo de governo:";
      // 
      // cbTpEnteGov
      // 
      this.cbTpEnteGov.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.cbTpEnteGov.DisplayMember = "Nome";
      this.cbTpEnteGov.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbTpEnteGov.FormattingEnabled = true;
      this.cbTpEnteGov.Location = new System.Drawing.Point(340, 1);
      this.cbTpEnteGov.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.cbTpEnteGov.Name = "cbTpEnteGov";
      this.cbTpEnteGov.Size = new System.Drawing.Size(239, 21);
      this.cbTpEnteGov.TabIndex = 4;
      this.cbTpEnteGov.ValueMember = "Codigo";
      // 
      // ClienteFornecedorView
      // 
      this.AcceptButton = this.btSalvar;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.btCancelar;
      this.ClientSize = new System.Drawing.Size(779, 653);
      this.Controls.Add(this.panelExterno);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(795, 700);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(795, 47);
      this.Name = "ClienteFornecedorView";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "010 - Cadastro de clientes, fornecedores e funcionários";
      this.Load += new System.EventHandler(this.view_Load);
      ((System.ComponentModel.ISupportInitialize)(this.gridContasCorrentes)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.contasCorrentesBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btDesvinculaBanco)).EndInit();
      this.panelExterno.ResumeLayout(false);
      this.panelExterno.PerformLayout();
      this.panelBotoes.ResumeLayout(false);
      this.panelPrincipal.ResumeLayout(false);
      this.panelPrincipal.PerformLayout();
      this.panelDados.ResumeLayout(false);
      this.panelDados.PerformLayout();
      this.panelContaFuncionario.ResumeLayout(false);
      this.panelContaFuncionario.PerformLayout();
      this.panelCategorias.ResumeLayout(false);
      this.panelCategorias.PerformLayout();
      this.panelUnidadeDeNegocio.ResumeLayout(false);
      this.panelUnidadeDeNegocio.PerformLayout();
      this.panelContaDeReceita.ResumeLayout(false);
      this.panelContaDeReceita.PerformLayout();
      this.panelRebate.ResumeLayout(false);
      this.panelRebate.PerformLayout();
      this.panelContaFornecedor.ResumeLayout(false);
      this.panelContaFornecedor.PerformLayout();
      this.panelContasCorrentes.ResumeLayout(false);
      this.panelContasCorrentes.PerformLayout();
      this.panelContaCliente.ResumeLayout(false);
      this.panelContaCliente.PerformLayout();
      this.panelTelefones.ResumeLayout(false);
      this.panelTelefones.PerformLayout();
      this.panelMunicipio.ResumeLayout(false);
      this.panelMunicipio.PerformLayout();
      this.panelComplemento.ResumeLayout(false);
      this.panelComplemento.PerformLayout();
      this.panelLogradouro.ResumeLayout(false);
      this.panelLogradouro.PerformLayout();
      this.panelTipo.ResumeLayout(false);
      this.panelTipo.PerformLayout();
      this.panelProtesto.ResumeLayout(false);
      this.panelProtesto.PerformLayout();
      this.panelInscricoes.ResumeLayout(false);
      this.panelInscricoes.PerformLayout();
      this.panelNatureza.ResumeLayout(false);
      this.panelNatureza.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TextBox tbNome;
    private System.Windows.Forms.Label lbCnpjCpf;
    private System.Windows.Forms.RadioButton rbJuridica;
    private System.Windows.Forms.RadioButton rbFisica;
    private System.Windows.Forms.Button btSalvar;
    private System.Windows.Forms.Button btCancelar;
    private System.Windows.Forms.Label lbNome;
    private System.Windows.Forms.Label lbRg;
    private System.Windows.Forms.Label lbLogradouro;
    private System.Windows.Forms.Label lbInscricaoEstadual;
    private System.Windows.Forms.TextBox tbInscricaoEstadual;
    private System.Windows.Forms.TextBox tbRg;
    private System.Windows.Forms.Label lbEmail;
    private System.Windows.Forms.Label lbCep;
    private System.Windows.Forms.Label lbComplemento;
    private System.Windows.Forms.TextBox tbEmail;
    private System.Windows.Forms.TextBox tbLogradouro;
    private System.Windows.Forms.TextBox tbComplemento;
    private System.Windows.Forms.Label lbFax;
    private System.Windows.Forms.Label lbTelefones;
    private System.Windows.Forms.MaskedTextBox tbCnpjCpf;
    private System.Windows.Forms.MaskedTextBox tbCep;
    private System.Windows.Forms.TextBox tbTelefone;
    private System.Windows.Forms.TextBox tbTelefone2;
    private System.Windows.Forms.TextBox tbTelefone1;
    private System.Windows.Forms.TextBox tbFax;
    private System.Windows.Forms.CheckBox ckFornecedor;
    private System.Windows.Forms.CheckBox ckCliente;
    private System.Windows.Forms.Label lbNomeFantasia;
    private System.Windows.Forms.TextBox tbNomeFantasia;
    private System.Windows.Forms.Label lbContaFornecedor;
    private System.Windows.Forms.Label lbContaCliente;
    private System.Windows.Forms.TextBox tbContaFornecedor;
    private System.Windows.Forms.TextBox tbContaCliente;
    private System.Windows.Forms.TextBox tbBairro;
    private System.Windows.Forms.Label lbBairro;
    private System.Windows.Forms.TextBox tbInscricaoMunicipal;
    private System.Windows.Forms.Label lbInscricaoMunicipal;
    private System.Windows.Forms.Label lbTipo;
    private System.Windows.Forms.DataGridView gridContasCorrentes;
    private System.Windows.Forms.BindingSource contasCorrentesBindingSource;
    private System.Windows.Forms.TextBox tbNumero;
    private System.Windows.Forms.Label lbNumero;
    private System.Windows.Forms.Label lbNomeMunicipio;
    private System.Windows.Forms.TextBox tbNomeMunicipio;
    private System.Windows.Forms.Button btSelecionarMunicipio;
    private System.Windows.Forms.Button btSelecionaContaFornecedor;
    private System.Windows.Forms.Button btSelecionaContaCliente;
    private System.Windows.Forms.CheckBox ckAtivo;
    private System.Windows.Forms.Label lbAlterarBanco;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Label lbExcluirConta;
    private System.Windows.Forms.Label lbIncluirConta;
    private System.Windows.Forms.TableLayoutPanel panelExterno;
    private System.Windows.Forms.Panel panelBotoes;
    private System.Windows.Forms.Panel panelPrincipal;
    private System.Windows.Forms.TableLayoutPanel panelDados;
    private System.Windows.Forms.Panel panelTipo;
    private System.Windows.Forms.Label lbNatureza;
    private System.Windows.Forms.Label lbContabilizacao;
    private System.Windows.Forms.Label lbRebate;
    private System.Windows.Forms.Panel panelTelefones;
    private System.Windows.Forms.Panel panelMunicipio;
    private System.Windows.Forms.Panel panelComplemento;
    private System.Windows.Forms.Panel panelLogradouro;
    private System.Windows.Forms.Label lbEndereco;
    private System.Windows.Forms.Panel panelContaFornecedor;
    private System.Windows.Forms.Panel panelContaCliente;
    private System.Windows.Forms.Label lbContasCorrentes;
    private System.Windows.Forms.Panel panelContasCorrentes;
    private IxsaVan.components.NumericTextBox tbPercentagemDeRebateMateriais;
    private System.Windows.Forms.Panel panelRebate;
    private System.Windows.Forms.Label lbPercentagemDeRebateServicos;
    private System.Windows.Forms.Label lbPercentagemDeRebateMateriais;
    private IxsaVan.components.NumericTextBox tbPercentagemDeRebateServicos;
    private System.Windows.Forms.ComboBox cbFormaDeLancamentoDosRebates;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label lbTaxaDeAdministracao;
    private IxsaVan.components.NumericTextBox tbTaxaDeAdministracao;
    private System.Windows.Forms.Label lbFormaDeCobranca;
    private System.Windows.Forms.ComboBox cbFormaDeCobranca;
    private System.Windows.Forms.Panel panelContaDeReceita;
    private System.Windows.Forms.TextBox tbContaDeReceita;
    private System.Windows.Forms.Button btSelecionarContaDeReceita;
    private System.Windows.Forms.Label lbUnidadeDeNegocio;
    private System.Windows.Forms.Label lbContaDeReceita;
    private System.Windows.Forms.Panel panelUnidadeDeNegocio;
    private System.Windows.Forms.TextBox tbUnidadeDeNegocio;
    private System.Windows.Forms.Button btSelecionarUnidadeDeNegocio;
    private System.Windows.Forms.Label lbCategorias;
    private System.Windows.Forms.Panel panelCategorias;
    private System.Windows.Forms.Button btSelecionarCategorias;
    private System.Windows.Forms.TextBox tbCategorias;
    private System.Windows.Forms.TextBox tbEmailNotificacaoPagamentos;
    private System.Windows.Forms.Label lbEmailNotificacaoPagamentos;
    private System.Windows.Forms.TextBox tbEmailNFe;
    private System.Windows.Forms.Label lbEmailNFe;
    private System.Windows.Forms.DataGridViewTextBoxColumn CodigoENomeDoBanco;
    private System.Windows.Forms.DataGridViewTextBoxColumn CodigoDaAgencia;
    private System.Windows.Forms.DataGridViewTextBoxColumn NumeroDaConta;
    private System.Windows.Forms.DataGridViewTextBoxColumn Operacao;
    private System.Windows.Forms.DataGridViewTextBoxColumn Variacao;
    private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoFavorecido;
    private System.Windows.Forms.DataGridViewComboBoxColumn TipoDeConta;
    private System.Windows.Forms.Label lbPais;
    private System.Windows.Forms.FlowLayoutPanel panelProtesto;
    private System.Windows.Forms.CheckBox ckProtestar;
    private System.Windows.Forms.Label lbDiasProtesto1;
    private IxsaVan.components.NumericTextBox tbDiasProtesto;
    private System.Windows.Forms.Label lbDiasProtesto2;
    private System.Windows.Forms.Label lbProtesto;
    private System.Windows.Forms.TextBox tbChavePix;
    private System.Windows.Forms.Label lbChavePix;
    private System.Windows.Forms.CheckBox ckFuncionario;
    private System.Windows.Forms.Panel panelContaFuncionario;
    private System.Windows.Forms.TextBox tbContaFuncionario;
    private System.Windows.Forms.Button btSelecionaContaFuncionario;
    private System.Windows.Forms.Label lbContaFuncionario;
    private System.Windows.Forms.Label lbEnvioAutomaticoNFSe;
    private System.Windows.Forms.ComboBox cbEnvioAutomaticoNFSe;
    private System.Windows.Forms.Button btRemoverUnidadeDeNegócio;
    private System.Windows.Forms.TextBox tbInscricaoSuframa;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label lbDadosPix;
    private System.Windows.Forms.Label lbBancoPix;
    private System.Windows.Forms.ComboBox cbBancoPix;
    private System.Windows.Forms.Label lbTipoDeChave;
    private System.Windows.Forms.ComboBox cbTipoDeChavePix;
    private System.Windows.Forms.PictureBox btDesvinculaBanco;
    private System.Windows.Forms.Label lbUltimaRevisao;
    private IxsaVan.components.DateTextBox tbUltimaRevisao;
    private System.Windows.Forms.Button btSelecionarPais;
    private System.Windows.Forms.TextBox tbCodigoPais;
    private System.Windows.Forms.Label lbTpEnteGov;
    private System.Windows.Forms.CheckBox ckIsGoverno;
    private System.Windows.Forms.ComboBox cbTpEnteGov;
    private System.Windows.Forms.FlowLayoutPanel panelInscricoes;
    private System.Windows.Forms.FlowLayoutPanel panelNatureza;
    private System.Windows.Forms.TextBox tbNomeDoFavorecidoPix;
    private System.Windows.Forms.Label label1;
  }
}
