/*
 * Edits one client, supplier or employee record in a Windows Forms dialog and leaves all data and
 * decisions to a ClienteFornecedorViewModel, which it creates and passes itself to. Loading runs
 * in a fixed order. Lists are attached as data sources first. Then every control is bound to a
 * view model property, for both values and Visible flags. Consult-only mode is applied last.
 * Button clicks and grid keys forward to view model methods, while the form keeps a few visual
 * jobs: phone formatting, caret placement in the CPF/CNPJ box, turning blank numeric fields into
 * 0, and pushing combo selections. The public Seleciona* methods open modal pickers and return the
 * chosen item, or null when the picker is not confirmed.
 */
using IxsaVan.cadastro.Interfaces;
using IxsaVan.cadastro.ViewModels;
using IxsaVan.components;
using IxsaVan.generico;
using IxsaVan.Infrastructure;
using IxsaVan.selecao;
using IxsaVan.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static IxsaVan.cadastro.ViewModels.ClienteFornecedorViewModel;
using static IxsaVan.Infrastructure.MessagesHelper;

namespace IxsaVan.cadastro.Views {
  public partial class ClienteFornecedorView : GenericFormModal, IClienteFornecedorView {
    /// <summary>
    /// Single view model for the form's lifetime; every binding and event handler below reads it or
    /// calls into it.
    /// </summary>
    private readonly ClienteFornecedorViewModel viewModel;

    /// <summary>
    /// InitializeComponent runs first so the controls exist before the view model, which receives
    /// this form as its view, is created; nothing is bound until the Load event.
    /// </summary>
    public ClienteFornecedorView(DataTransfer.DTO.ClienteFornecedorDTO clifor, bool modoConsulta) {
      InitializeComponent();
      viewModel = new ClienteFornecedorViewModel(this, clifor, modoConsulta);
    }

    /// <summary>
    /// Lists are filled before AtribuiDataBindings runs, because SelectedItem and SelectedValue
    /// bindings can only pick an entry that is already in the list. The grid's source set here
    /// replaces the typed binding source assigned in the designer.
    /// </summary>
    public override void AtribuiDataSources() {
      cbFormaDeCobranca.DataSource = viewModel.FormasDeCobranca;
      cbFormaDeLancamentoDosRebates.DataSource = viewModel.FormasDeLancamentoDeRebates;
      gridContasCorrentes.DataSource = viewModel.DetalhesContasCorrentes;
      // The NFS-e options are added as plain items rather than as a data source. The Text binding
      // on this DropDownList combo then selects the item whose text equals the view model's value.
      cbEnvioAutomaticoNFSe.Items.AddRange(viewModel.OpcoesEnvioAutomaticoNFSe.ToArray());
      cbBancoPix.DataSource = viewModel.Bancos;
      cbTipoDeChavePix.DataSource = viewModel.TiposDeChavesPix;
      cbTpEnteGov.DataSource = viewModel.TiposDeEntesGovernamentais;
    }

    /// <summary>
    /// Every binding has formatting enabled. OnPropertyChanged pushes each keystroke or click to
    /// the view model at once. OnValidation, used for name, trade name, address, Pix key and Pix
    /// payee, pushes only when the control validates, normally on leaving it.
    /// </summary>
    public override void AtribuiDataBindings() {
      ckAtivo.DataBindings.Add("Checked", viewModel, nameof(ClienteFornecedorViewModel.Ativo), true, DataSourceUpdateMode.OnPropertyChanged);
      ckCliente.DataBindings.Add("Checked", viewModel, nameof(ClienteFornecedorViewModel.IsCliente), true, DataSourceUpdateMode.OnPropertyChanged);
      ckFornecedor.DataBindings.Add("Checked", viewModel, nameof(ClienteFornecedorViewModel.IsFornecedor), true, DataSourceUpdateMode.OnPropertyChanged);
      ckFuncionario.DataBindings.Add("Checked", viewModel, nameof(ClienteFornecedorViewModel.IsFuncionario), true, DataSourceUpdateMode.OnPropertyChanged);
      // The date control is bound through its inner TextBox with a dd/MM/yyyy format, so it shows
      // two-digit day and month and a four-digit year.
      tbUltimaRevisao.TextBox.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.DataDaUltimaRevisao), true, DataSourceUpdateMode.OnPropertyChanged, null, "dd/MM/yyyy");
      tbNome.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Nome), true, DataSourceUpdateMode.OnValidation);
      tbNomeFantasia.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.NomeFantasia), true, DataSourceUpdateMode.OnValidation);
      // Only the Jurídica radio is bound; the click handlers keep Física as its opposite.
      rbJuridica.DataBindings.Add("Checked", viewModel, nameof(ClienteFornecedorViewModel.Juridica), true, DataSourceUpdateMode.OnPropertyChanged);
      lbCnpjCpf.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.RotuloCpfCnpj));
      // Both Text and Mask come from the view model, so the CNPJ mask set in the designer is
      // replaced by MascaraCpfCnpj, just as the label above takes RotuloCpfCnpj.
      tbCnpjCpf.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.CpfCnpj), true, DataSourceUpdateMode.OnPropertyChanged);
      tbCnpjCpf.DataBindings.Add("Mask", viewModel, nameof(ClienteFornecedorViewModel.MascaraCpfCnpj), true, DataSourceUpdateMode.OnPropertyChanged);
      tbRg.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Rg), true, DataSourceUpdateMode.OnPropertyChanged);
      tbEmailNotificacaoPagamentos.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.EmailNotificacaoPagamentos), true, DataSourceUpdateMode.OnPropertyChanged);
      tbInscricaoEstadual.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.InscricaoEstadual), true, DataSourceUpdateMode.OnPropertyChanged);
      tbInscricaoMunicipal.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.InscricaoMunicipal), true, DataSourceUpdateMode.OnPropertyChanged);
      tbInscricaoSuframa.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.InscricaoSuframa), true, DataSourceUpdateMode.OnPropertyChanged);
      tbEmail.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Email), true, DataSourceUpdateMode.OnPropertyChanged);
      tbEmailNFe.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.EmailNFe), true, DataSourceUpdateMode.OnPropertyChanged);
      tbLogradouro.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Logradouro), true, DataSourceUpdateMode.OnValidation);
      tbNumero.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Numero), true, DataSourceUpdateMode.OnValidation);
      tbComplemento.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Complemento), true, DataSourceUpdateMode.OnValidation);
      tbBairro.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Bairro), true, DataSourceUpdateMode.OnValidation);
      tbNomeMunicipio.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.NomeDoMunicipio), true, DataSourceUpdateMode.OnPropertyChanged);
      tbCodigoPais.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.CodigoIsoDoPais), true, DataSourceUpdateMode.OnPropertyChanged);
      tbCep.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Cep), true, DataSourceUpdateMode.OnPropertyChanged);
      tbTelefone.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Telefone), true, DataSourceUpdateMode.OnPropertyChanged);
      tbTelefone1.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Telefone1), true, DataSourceUpdateMode.OnPropertyChanged);
      tbTelefone2.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Telefone2), true, DataSourceUpdateMode.OnPropertyChanged);
      tbFax.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Fax), true, DataSourceUpdateMode.OnPropertyChanged);
      tbContaCliente.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.DescricaoDaContaContabilCliente), true, DataSourceUpdateMode.OnPropertyChanged);
      tbContaFornecedor.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.DescricaoDaContaContabilFornecedor), true, DataSourceUpdateMode.OnPropertyChanged);
      tbContaFuncionario.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.DescricaoDaContaContabilFuncionario), true, DataSourceUpdateMode.OnPropertyChanged);
      tbContaDeReceita.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.DescricaoDaContaContabilDeReceita), true, DataSourceUpdateMode.OnPropertyChanged);
      tbUnidadeDeNegocio.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.DescricaoDaUnidadeDeNegocio), true, DataSourceUpdateMode.OnPropertyChanged);
      cbFormaDeCobranca.DataBindings.Add("SelectedItem", viewModel, nameof(ClienteFornecedorViewModel.FormaDeCobranca), true, DataSourceUpdateMode.OnPropertyChanged);
      cbFormaDeLancamentoDosRebates.DataBindings.Add("SelectedItem", viewModel, nameof(ClienteFornecedorViewModel.FormaDeLancamentoDosRebates), true, DataSourceUpdateMode.OnPropertyChanged);
      // "##0.00" always shows two decimals and at least one integer digit: 5 shows as 5.00 and 0.5
      // as 0.50, with the current culture's decimal separator. The box itself accepts up to four
      // decimals.
      tbPercentagemDeRebateMateriais.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.PercentagemDeRebateMateriais), true, DataSourceUpdateMode.OnPropertyChanged, "##0.00");
      tbPercentagemDeRebateServicos.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.PercentagemDeRebateServicos), true, DataSourceUpdateMode.OnPropertyChanged, "##0.00");
      tbTaxaDeAdministracao.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.TaxaDeAdministracao), true, DataSourceUpdateMode.OnPropertyChanged, "##0.00");
      ckProtestar.DataBindings.Add("Checked", viewModel, nameof(ClienteFornecedorViewModel.IsProtestar), true, DataSourceUpdateMode.OnPropertyChanged);
      // "##0" shows whole days, so 30 displays as 30 and 0 as 0.
      tbDiasProtesto.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.DiasProtesto), true, DataSourceUpdateMode.OnPropertyChanged, "##0");
      tbCategorias.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.Categorias), true, DataSourceUpdateMode.OnPropertyChanged);
      cbEnvioAutomaticoNFSe.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.EnvioAutomaticoNFSe), true, DataSourceUpdateMode.OnPropertyChanged);
      // SelectedValue bindings depend on the ValueMember set in the designer: Codigo for the
      // key-type and government-type combos, and Id for the bank combo.
      cbTipoDeChavePix.DataBindings.Add("SelectedValue", viewModel, nameof(ClienteFornecedorViewModel.TipoDeChavePix), true, DataSourceUpdateMode.OnPropertyChanged);
      tbChavePix.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.ChavePix), true, DataSourceUpdateMode.OnValidation);
      tbNomeDoFavorecidoPix.DataBindings.Add("Text", viewModel, nameof(ClienteFornecedorViewModel.NomeDoFavorecidoPix), true, DataSourceUpdateMode.OnValidation);
      cbBancoPix.DataBindings.Add("SelectedValue", viewModel, nameof(ClienteFornecedorViewModel.IdBancoPix), true, DataSourceUpdateMode.OnPropertyChanged);
      ckIsGoverno.DataBindings.Add("Checked", viewModel, nameof(ClienteFornecedorViewModel.IsGoverno), true, DataSourceUpdateMode.OnPropertyChanged);
      cbTpEnteGov.DataBindings.Add("SelectedValue", viewModel, nameof(ClienteFornecedorViewModel.TpEnteGov), true, DataSourceUpdateMode.OnPropertyChanged);

      // Each label and its control, or the panel holding them, follow the same view model flag, so
      // one flag change shows or hides the whole row.
      lbRg.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsRgVisivel));
      tbRg.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsRgVisivel));
      lbPais.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsPaisVisivel));
      tbCodigoPais.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsPaisVisivel));
      lbRebate.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsRebateVisivel));
      panelRebate.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsRebateVisivel));
      lbPercentagemDeRebateMateriais.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsPercentagensDeRebateVisiveis));
      lbPercentagemDeRebateServicos.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsPercentagensDeRebateVisiveis));
      tbPercentagemDeRebateMateriais.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsPercentagensDeRebateVisiveis));
      tbPercentagemDeRebateServicos.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsPercentagensDeRebateVisiveis));
      lbTaxaDeAdministracao.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsTaxaDeAdministracaoVisivel));
      tbTaxaDeAdministracao.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsTaxaDeAdministracaoVisivel));
      lbProtesto.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsProtestarVisivel));
      panelProtesto.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsProtestarVisivel));
      lbDiasProtesto1.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsDiasProtestoVisivel));
      lbDiasProtesto2.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsDiasProtestoVisivel));
      tbDiasProtesto.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsDiasProtestoVisivel));
      lbContaCliente.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsContaContabilClienteVisivel));
      panelContaCliente.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsContaContabilClienteVisivel));
      lbFormaDeCobranca.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsFormaDeCobrancaVisivel));
      cbFormaDeCobranca.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsFormaDeCobrancaVisivel));
      lbContaFornecedor.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsContaContabilFornecedorVisivel));
      lbContaFuncionario.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsContaContabilFuncionarioVisivel));
      lbContabilizacao.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsContabilizacaoVisivel));
      panelContaFornecedor.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsContaContabilFornecedorVisivel));
      panelContaFuncionario.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsContaContabilFuncionarioVisivel));
      panelContasCorrentes.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsContasCorrentesVisiveis));
      lbContaDeReceita.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsContaDeReceitaVisivel));
      panelContaDeReceita.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsContaDeReceitaVisivel));
      lbUnidadeDeNegocio.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsUnidadeDeNegocioVisivel));
      panelUnidadeDeNegocio.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsUnidadeDeNegocioVisivel));
      lbEmailNFe.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsEmailNFeVisivel));
      tbEmailNFe.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsEmailNFeVisivel));
      lbEmailNotificacaoPagamentos.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsEmailNotificacaoPagamentosVisivel));
      tbEmailNotificacaoPagamentos.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsEmailNotificacaoPagamentosVisivel));
      lbEnvioAutomaticoNFSe.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsEnvioAutomaticoNFSeVisivel));
      cbEnvioAutomaticoNFSe.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsEnvioAutomaticoNFSeVisivel));
      ckIsGoverno.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsGovernoVisivel));
      lbTpEnteGov.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsTpEnteGovVisivel));
      cbTpEnteGov.DataBindings.Add("Visible", viewModel, nameof(ClienteFornecedorViewModel.IsTpEnteGovVisivel));
    }

    /// <summary>
    /// Only the buttons change in this mode; fields are not disabled here. Cancelar keeps
    /// DialogResult.Cancel and stays the form's CancelButton, so "Fechar" and Esc still close the
    /// form.
    /// </summary>
    public override void AplicaModoConsulta() {
      btSalvar.Visible = false;
      btCancelar.Text = "Fechar";
    }
    /// <summary>
    /// The municipality picker is a WPF window, and WindowInteropHelper makes this form its owner.
    /// Its DialogResult is a nullable bool, so anything but true, including null when the window is
    /// just closed, returns null.
    /// </summary>
    public DataTransfer.DTO.MunicipioDTO SelecionaMunicipio() {
      var view = new SelecaoDeMunicipioView();
      new System.Windows.Interop.WindowInteropHelper(view).Owner = Handle;
      view.ShowDialog();
      if (view.DialogResult != true)
        return (null);
      return (view.MunicipioSelecionado);
    }
    /// <summary>
    /// Same pattern for the country picker: null unless the window is confirmed.
    /// </summary>
    public DataTransfer.DTO.PaisDTO SelecionaPais() {
      var view = new SelecaoDePaisView();
      new System.Windows.Interop.WindowInteropHelper(view).Owner = Handle;
      view.ShowDialog();
      if (view.DialogResult != true)
        return (null);
      return (view.PaisSelecionado);
    }
    /// <summary>
    /// Exibe uma view com a combo preenchida e retorna o banco selecionado
    /// </summary>
    /// <param name="bancos">Lista de bancos</param>
    /// <returns>retorna o banco selecionado</returns>
    public Domain.entity.Banco SelecionaBanco(List<Domain.entity.Banco> bancos) {
      // The list is wrapped in a BindingList for the picker's combo; the result is null unless the
      // dialog closes with OK.
      FSelecionaBanco view = new FSelecionaBanco(new BindingList<Domain.entity.Banco>(bancos));
      view.ShowDialog();
      if (view.DialogResult == DialogResult.OK)
        return view.BancoSelecionado;
      else
        return null;
    }

    /// <summary>
    /// Este método tenta inteligentemente aplicar o estilo de telefone à campo de telefone (pode ser celular ou telefone fixo)
    /// aonde o número de caracteres para decidir se é:
    /// (NN) NNNN-NNNN decimal(14,0)
    /// (NN) NNNNN-NNNN decimal(15,0)
    /// </summary>
    /// <param name="campoDoForm"></param>
    private void aplicaMascaraTelefone(TextBox campoDoForm) {
      // The caret moves to the end first, so typing continues after the text.
      campoDoForm.Select(campoDoForm.Text.Length, 0);
      // Only digits are kept, and input with more than 10 digits is cut to its first 11. For
      // example, "(11) 98765-43210" has 12 digits and becomes 11987654321.
      string digitos = Regex.Replace(campoDoForm.Text, "[^\\d]", "");
      if (digitos.Length > 10)
        digitos = digitos.Substring(0, 11);
      // 10 digits use the landline pattern and 11 the mobile one: 1133334444 gives (11) 3333-4444
      // and 11987654321 gives (11) 98765-4321. From 1 to 9 digits the landline pattern is used,
      // and its # slots fill from the right, so 12345 gives () 1-2345. The digits pass through a
      // decimal, so leading zeros are dropped.
      switch (digitos.Length) {
        case 0:
          // Empty input gets a fixed placeholder with no digits, so formatting it again lands in
          // this same branch.
          campoDoForm.Text = "( ) -";
          break;
        case 10:
          campoDoForm.Text = Convert.ToDecimal(digitos).ToString(@"(##) ####-####");
          break;
        case 11:
          campoDoForm.Text = Convert.ToDecimal(digitos).ToString(@"(##) #####-####");
          break;
        default:
          campoDoForm.Text = Convert.ToDecimal(digitos).ToString(@"(##) ####-####");
          break;
      }
    }

    #region Eventos da View

    /// <summary>
    /// Data sources come before bindings (see AtribuiDataSources), and consult mode comes last so
    /// it adjusts the buttons after setup.
    /// </summary>
    private void view_Load(object sender, EventArgs e) {
      AtribuiDataSources();
      AtribuiDataBindings();
      if (viewModel.IsModoConsulta)
        AplicaModoConsulta();
    }

    /// <summary>
    /// All save logic lives in the view model; this button has no DialogResult, so the form does
    /// not close from this handler.
    /// </summary>
    private void btSalvar_Click(object sender, EventArgs e) {
      viewModel.Salva();
    }

    /// <summary>
    /// Both radios are set explicitly so the pair stays exclusive even though only rbJuridica is
    /// bound.
    /// </summary>
    private void rbJuridica_Click(object sender, EventArgs e) {
      rbJuridica.Checked = true;
      rbFisica.Checked = false;
    }

    private void rbFisica_Click(object sender, EventArgs e) {
      rbJuridica.Checked = false;
      rbFisica.Checked = true;
    }

    private void btSelecionaContaCliente_Click(object sender, EventArgs e) {
      viewModel.SelecionaContaContabilCliente();
    }

    private void btSelecionaContaFornecedor_Click(object sender, EventArgs e) {
      viewModel.SelecionaContaContabilFornecedor();
    }

    private void btSelecionaContaFuncionario_Click(object sender, EventArgs e) {
      viewModel.SelecionaContaContabilFuncionario();
    }

    private void btSelecionarContaDeReceita_Click(object sender, EventArgs e) {
      viewModel.SelecionaContaContabilDeReceita();
    }

    private void btSelecionarUnidadeDeNegocio_Click(object sender, EventArgs e) {
      viewModel.SelecionaUnidadeDeNegocio();
    }

    private void btRemoverUnidadeDeNegócio_Click(object sender, EventArgs e) {
      viewModel.RemoveUnidadeDeNegocio();
    }

    private void btDesvinculaBancoPix_Click(object sender, EventArgs e) {
      viewModel.DesvinculaBancoPix();
    }

    /// <summary>
    /// A cell value that cannot be applied to its bound property shows a message. Setting
    /// ThrowException to false stops the grid from raising the exception afterwards.
    /// </summary>
    private void gridContasCorrentes_DataError(object sender, DataGridViewDataErrorEventArgs e) {
      showMessage("Preenchimento incorreto");
      e.ThrowException = false;
    }

    /// <summary>
    /// Keyboard versions of the link labels, acting on the row of the current cell: Ins adds an
    /// account, F5 changes its bank, Del removes it. Del is ignored while the cell is in edit mode,
    /// so the key deletes characters instead of the account.
    /// </summary>
    private void gridContasCorrentes_KeyUp(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Insert)
        viewModel.IncluiContaCorrente();
      else if (e.KeyCode == Keys.F5) {
        // With no current cell, for example an empty grid, F5 does nothing.
        if (gridContasCorrentes.CurrentCell != null)
          viewModel.AlteraBancoDaContaCorrente(gridContasCorrentes.CurrentCell.RowIndex);
      }
      else if (e.KeyCode == Keys.Delete && gridContasCorrentes.CurrentCell != null && !gridContasCorrentes.CurrentCell.IsInEditMode)
        viewModel.ExcluiContaCorrente(gridContasCorrentes.CurrentCell.RowIndex);
    }

    private void btSelecionarMunicipio_Click(object sender, EventArgs e) {
      viewModel.SelecionaMunicipio();
    }
    private void btSelecionarPais_Click(object sender, EventArgs e) {
      viewModel.SelecionaPais();
    }

    /// <summary>
    /// The designer wires this and the three handlers below to TextChanged, so formatting runs on
    /// every edit, not only when focus leaves the field.
    /// </summary>
    private void tbTelefone_Leave(object sender, EventArgs e) {
      aplicaMascaraTelefone(tbTelefone);
    }

    private void tbTelefone1_Leave(object sender, EventArgs e) {
      aplicaMascaraTelefone(tbTelefone1);
    }
    private void tbTelefone2_Leave(object sender, EventArgs e) {
      aplicaMascaraTelefone(tbTelefone2);
    }
    private void tbFax_Leave(object sender, EventArgs e) {
      aplicaMascaraTelefone(tbFax);
    }
    /// <summary>
    /// When the box holds only separators and prompt spaces, the caret is sent to the start so
    /// typing fills the mask from its first slot. BeginInvoke defers the Select until focus
    /// handling, such as a mouse click placing the caret, has finished and would no longer override
    /// it.
    /// </summary>
    private void tbCpfCnpj_Enter(object sender, EventArgs e) {
      if (tbCnpjCpf.Text.Replace(".", string.Empty).Replace("/", string.Empty).Replace("-", string.Empty).Trim().Length <= 0)
        BeginInvoke((MethodInvoker)delegate { tbCnpjCpf.Select(0, 0); });
    }
    /// <summary>
    /// Same action as the Ins key in the grid.
    /// </summary>
    private void lbIncluirConta_Click(object sender, EventArgs e) {
      viewModel.IncluiContaCorrente();
    }

    /// <summary>
    /// Same as F5 in the grid; it needs a current cell to know the row.
    /// </summary>
    private void lbAlterarBanco_Click(object sender, EventArgs e) {
      if (gridContasCorrentes.CurrentCell != null)
        viewModel.AlteraBancoDaContaCorrente(gridContasCorrentes.CurrentCell.RowIndex);
    }

    /// <summary>
    /// Same as Del in the grid, except that the edit-mode check is not made here.
    /// </summary>
    private void lbExcluirConta_Click(object sender, EventArgs e) {
      if (gridContasCorrentes.CurrentCell != null)
        viewModel.ExcluiContaCorrente(gridContasCorrentes.CurrentCell.RowIndex);
    }

    /// <summary>
    /// Shared Validating handler for the rebate percentage and administration fee boxes. Blank or
    /// whitespace text becomes "0", which the OnPropertyChanged binding then pushes, so the view
    /// model receives 0 instead of empty text. Validation is never cancelled.
    /// </summary>
    private void numericTextBox_Validating(object sender, CancelEventArgs e) {
      var campo = (sender as NumericTextBox);
      if ((campo.Text == null)
        || (campo.Text.Trim().Length == 0))
        campo.Text = "0";
    }

    /// <summary>
    /// ComboBox raises no change event for SelectedItem, so a bound SelectedItem is not pushed when
    /// the user picks an entry. WriteValue sends the choice right away; SelectionChangeCommitted
    /// fires only for user changes, not when the binding sets the item.
    /// </summary>
    private void cbFormaDeLancamentoDosRebates_SelectionChangeCommitted(object sender, EventArgs e) {
      cbFormaDeLancamentoDosRebates.DataBindings["Selecteditem"].WriteValue();
    }

    private void btSelecionarCategorias_Click(object sender, EventArgs e) {
      viewModel.SelecionaCategorias();
    }

    /// <summary>
    /// Same explicit push for the billing method combo.
    /// </summary>
    private void cbFormaDeCobranca_SelectionChangeCommitted(object sender, EventArgs e) {
      cbFormaDeCobranca.DataBindings["SelectedItem"].WriteValue();
    }

    /// <summary>
    /// Shared Validated handler for the name, trade name and address boxes, whose bindings write on
    /// validation. ReadValue then reloads the property so the box shows what the view model kept
    /// after the write; the null check skips a box with no Text binding.
    /// </summary>
    private void tbNome_Validated(object sender, EventArgs e) {
      (sender as TextBox).DataBindings["Text"]?.ReadValue();
    }

    #endregion
  }
}
