/*
 * Binds a registration form for clients, suppliers and employees to one ClienteFornecedorDTO, held
 * in clifor. Every bindable property reads and writes that DTO directly, then raises change
 * notices so that visibility flags and derived descriptions refresh. Switching a role on fills in
 * default ledger accounts from caches or a REST lookup, and switching it off clears that role's
 * data. Pickers open dialogs through IClienteFornecedorView. Bank accounts are kept twice, in the
 * same order: once as DTOs in clifor.ContasCorrentes and once as DetalheContaCorrente wrappers.
 * Salva runs valida first and posts the DTO only if valida throws nothing.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Constants;
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.cadastro.Interfaces;
using IxsaVan.generico;
using IxsaVan.viewModel;
using Infra.Type;
using Infra.TypeExtension;
using WebserviceClients.Rest;
using Domain.entity;
using Constants.Constants;
using Constants.VO;
using Infra.Service;
using static Facilities.Caches.Cache;

#endregion

namespace IxsaVan.cadastro.ViewModels
{
  /// <summary>
  /// Most setters compare the incoming value with the current one and return early, so an unchanged
  /// value raises no notice. Visibility flags are computed on every read from system parameters,
  /// permissions and clifor, so they change only when a notice makes the view read them again.
  /// </summary>
  public class ClienteFornecedorViewModel : VmBase
  {
    /// <summary>
    /// Used for wait cursors, selection dialogs, confirmations, messages and closing the form.
    /// </summary>
    private readonly IClienteFornecedorView view;
    /// <summary>
    /// Holds wrappers that stay index-aligned with clifor.ContasCorrentes, because the methods that
    /// take an index use it for both lists.
    /// </summary>
    private ExtendedBindingList<DetalheContaCorrente> detalhesContasCorrentes;
    /// <summary>
    /// Stays empty until Paises is first read; an empty list means the countries have not been
    /// loaded yet.
    /// </summary>
    private readonly ExtendedBindingList<PaisDTO> paises = new ExtendedBindingList<PaisDTO>();
    /// <summary>
    /// The DTO that every property edits and that Salva posts; valida checks it rather than the
    /// view-model properties.
    /// </summary>
    private readonly ClienteFornecedorDTO clifor;

    /// <summary>
    /// modoConsulta is only stored here. The detail list is built from the DTO's existing accounts,
    /// so clifor.ContasCorrentes must already be set.
    /// </summary>
    public ClienteFornecedorViewModel(IClienteFornecedorView view, ClienteFornecedorDTO clifor, bool modoConsulta)
    {
      this.view = view;
      this.clifor = clifor;
      IsModoConsulta = modoConsulta;
      inicializaDetalhesContasCorrentes();
    }

    public bool IsModoConsulta { get; }
    /// <summary>
    /// RG belongs to individuals, so it is shown only when the record is not a legal entity.
    /// </summary>
    public bool IsRgVisivel => !Juridica;

    /// <summary>
    /// Rebates need the purchasing customization parameter and the supplier role; the parameter is
    /// read from the cache on every get.
    /// </summary>
    public bool IsRebateVisivel =>
      ParametroDeSistemaCache.ValorDeParametroAsBool("DORNEVO_CUSTOMIZACAO_COMPRAS")
      && IsFornecedor;

    /// <summary>
    /// Percentages appear only for the Desconto and Faturamento forms; any other form, such as
    /// NaoSeAplica, hides them.
    /// </summary>
    public bool IsPercentagensDeRebateVisiveis =>
      IsRebateVisivel
      && (FormaDeLancamentoDosRebates == Constants.Constants.FormasDeLancamentoDeRebates.Desconto
        || FormaDeLancamentoDosRebates == Constants.Constants.FormasDeLancamentoDeRebates.Faturamento);

    public bool IsContabilizacaoVisivel => IsCliente || IsFornecedor || IsFuncionario;
    public bool IsContaContabilClienteVisivel => IsCliente;
    public bool IsContaContabilFornecedorVisivel => IsFornecedor;
    public bool IsContaContabilFuncionarioVisivel => IsFuncionario;
    /// <summary>
    /// Bank accounts can be edited only for suppliers and employees; valida also requires an
    /// account for deposit billing in these roles.
    /// </summary>
    public bool IsContasCorrentesVisiveis => IsFornecedor || IsFuncionario;

    /// <summary>
    /// Uses the same system parameter as the rebate flag, but applies to the client role.
    /// </summary>
    public bool IsTaxaDeAdministracaoVisivel =>
      ParametroDeSistemaCache.ValorDeParametroAsBool("DORNEVO_CUSTOMIZACAO_COMPRAS")
      && IsCliente;

    /// <summary>
    /// Reads the roles straight from clifor, which gives the same answer as IsFornecedor ||
    /// IsFuncionario.
    /// </summary>
    public bool IsFormaDeCobrancaVisivel => clifor.IsFornecedor || clifor.IsFuncionario;
   

    public bool IsContaDeReceitaVisivel =>
      ParametroDeSistemaCache.ValorDeParametroAsBool("DORNEVO_CUSTOMIZACAO_COMPRAS")
      && IsCliente;

    public bool IsUnidadeDeNegocioVisivel =>
      ParametroDeSistemaCache.ValorDeParametroAsBool("DORNEVO_CUSTOMIZACAO_COMPRAS")
      && IsCliente;

    public bool IsEmailNotificacaoPagamentosVisivel => IsFornecedor;
    public bool IsEmailNFeVisivel => IsCliente;
    /// <summary>
    /// Each permission check calls Login.PodeAcessar again on every read. valida uses these flags
    /// to let a user save without a field that is otherwise required.
    /// </summary>
    public bool IsPodeOmitirCnpjCpfDeFornecedor => Login.PodeAcessar(868);
    public bool IsPodeOmitirCnpjCpfDeCliente => Login.PodeAcessar(874);
    public bool IsPodeOmitirTelefoneDeFornecedor => Login.PodeAcessar(869);
    public bool IsPodeOmitirTelefoneDeCliente => Login.PodeAcessar(875);
    public bool IsPodeOmitirEnderecoDeFornecedor => Login.PodeAcessar(870);
    public bool IsPodeOmitirEnderecoDeCliente => Login.PodeAcessar(876);
    public bool IsPodeOmitirEmailDeFornecedor => Login.PodeAcessar(871);
    public bool IsPodeOmitirEmailDeCliente => Login.PodeAcessar(877);
    public bool IsPodeOmitirEmailDeNotificacaoDePagamento => Login.PodeAcessar(872);
    public bool IsPodeOmitirContaParaDeposito => Login.PodeAcessar(873);
    public bool IsPodeOmitirFormaDeCobranca => Login.PodeAcessar(878);
    /// <summary>
    /// When this flag is on, valida also makes the country code mandatory.
    /// </summary>
    public bool IsPaisVisivel => ParametroDeSistemaCache.ValorDeParametroAsBool("IS_PAIS_VISIVEL");

    /// <summary>
    /// Protest options apply only to clients, and only while the IS_PROTESTAR_VISIVEL parameter is
    /// on.
    /// </summary>
    public bool IsProtestarVisivel =>
      (ParametroDeSistemaCache.ValorDeParametroAsBool("IS_PROTESTAR_VISIVEL")
        && clifor.IsCliente);

    /// <summary>
    /// The days field appears only once protest is both available and turned on.
    /// </summary>
    public bool IsDiasProtestoVisivel => IsProtestarVisivel && clifor.IsProtestar;

    public bool IsEnvioAutomaticoNFSeVisivel =>
      ParametroDeSistemaCache.IsVerticalServicos
      && clifor.IsCliente;

    /// <summary>
    /// Government options need a client that is a legal entity; the Juridica and IsCliente setters
    /// clear IsGoverno when either condition is lost.
    /// </summary>
    public bool IsGovernoVisivel => clifor.IsCliente && clifor.IsPessoaJuridica;
    public bool IsTpEnteGovVisivel => clifor.IsGoverno; 

    /// <summary>
    /// Default number of days, copied into DiasProtesto whenever IsProtestar is switched on.
    /// </summary>
    public int PadraoDiasProtesto => ParametroDeSistemaCache.ValorDeParametroAsInt("DIAS_PROTESTO");

    public List<string> FormasDeLancamentoDeRebates => Constants.Constants.FormasDeLancamentoDeRebates.Formas;

    public List<string> FormasDeCobranca => Constants.Constants.FormasDeCobranca.Opcoes;

    /// <summary>
    /// Builds a new selectable list on each read. Categories are sorted by name, and the current
    /// clifor.IdsCategorias are passed in with them for marking.
    /// </summary>
    public ExtendedSelectableList OpcoesDeCategorias
    {
      get
      {
        var categorias =
          CategoriaDeClienteFornecedorCache.Categorias.OrderBy(c => c.Nome)
            .ToList();
        return new ExtendedSelectableListFactory().Create(categorias, clifor.IdsCategorias);
      }
    }

    public List<string> OpcoesEnvioAutomaticoNFSe => SimNao.Opcoes;

    /// <summary>
    /// Builds a new name-sorted copy of the cached banks on each read.
    /// </summary>
    public List<Banco> Bancos => CacheLocal.Bancos
      .OrderBy(b => b.Nome)
      .ToList();

    public List<TipoDeChavePixVO> TiposDeChavesPix => TipoDeChavePixVO.Tipos();

    public List<TipoDeEnteGovernamentalVO> TiposDeEntesGovernamentais => TipoDeEnteGovernamentalVO.Tipos;

    public bool Ativo
    {
      get { return clifor.Ativo; }
      set
      {
        if (Ativo == value)
          return;
        clifor.Ativo = value;
        notificaPropriedade(() => Ativo);
      }
    }

    public bool IsCliente
    {
      get { return clifor.IsCliente; }
      // Switching the role on assigns a default account, and switching it off wipes every
      // client-only field, so no stale client data is saved with a non-client.
      set
      {
        if (IsCliente == value)
          return;
        clifor.IsCliente = value;
        if (clifor.IsCliente)
        {   
          // An account already chosen is kept; the default is looked up only when none is set.
          if (clifor.IdContaCliente == null)
          {
            // The parameter holds an account code, not an id. If no account has that code, ?.
            // leaves IdContaCliente null, and valida reports the missing account.
            var codigoDaContaClientes = ParametroDeSistemaCache.Consulta("CONTA_CONTABIL_CLIENTES").ValorAsInt;
            clifor.ContaContabilCliente = ContaContabilCache.ConsultaContaPorCodigo(codigoDaContaClientes);
            clifor.IdContaCliente = clifor.ContaContabilCliente?.Id;
          }

        }
        else
        {
          // Clears the client, revenue, business-unit, protest and government data together,
          // because all of them are shown only for clients.
          clifor.IdContaCliente = null;
          clifor.ContaContabilCliente = null;
          clifor.IdContaDeReceita = null;
          clifor.ContaContabilDeReceita = null;
          clifor.IdUnidadeDeNegocio = null;
          clifor.UnidadeDeNegocio = null;
          clifor.IsProtestar = false;
          clifor.DiasProtesto = 0;
          clifor.IsGoverno = false;
          clifor.TpEnteGov = null;
        }
        // Each dependent flag is raised both by name and by expression, and the description
        // refreshes because the account may have changed above.
        notify("DescricaoDaContaContabilCliente");
        notify("IsContaContabilClienteVisivel");
        notify("IsContabilizacaoVisivel");
        notify("IsTaxaDeAdministracaoVisivel");
        notify("IsContaDeReceitaVisivel");
        notify("IsUnidadeDeNegocioVisivel");
        notify("IsProtestarVisivel");
        notify("IsDiasProtestoVisivel");
        notify("IsEnvioAutomaticoNFSeVisivel");
        notify("IsGovernoVisivel");
        notify("IsTpEnteGovVisivel");
        notificaPropriedade(() => IsContabilizacaoVisivel);
        notificaPropriedade(() => IsContaContabilClienteVisivel);
        notificaPropriedade(() => IsTaxaDeAdministracaoVisivel);
        notificaPropriedade(() => IsContaDeReceitaVisivel);
        notificaPropriedade(() => IsUnidadeDeNegocioVisivel);
        notificaPropriedade(() => IsEmailNFeVisivel);
        notificaPropriedade(() => IsCliente);
      }
    }

    public bool IsFornecedor
    {
      get { return clifor.IsFornecedor; }
      // Mirrors IsCliente: assigns a default account taken from CONTA_CONTABIL_FORNECEDORES when
      // switched on, and clears the account when switched off.
      set
      {
        if (IsFornecedor == value)
          return;
        clifor.IsFornecedor = value;
        if (clifor.IsFornecedor)
        {
          if (clifor.IdContaFornecedor == null)
          {
            var codigoDaContaFornecedores = ParametroDeSistemaCache.Consulta("CONTA_CONTABIL_FORNECEDORES").ValorAsInt;
            clifor.ContaContabilFornecedor = ContaContabilCache.ConsultaContaPorCodigo(codigoDaContaFornecedores);
            clifor.IdContaFornecedor = clifor.ContaContabilFornecedor?.Id;
          }
        }
        else
        {
          clifor.IdContaFornecedor = null;
          clifor.ContaContabilFornecedor = null;
          // Goes through the property setter, so the rebate field in the view is notified as well.
          PercentagemDeRebateMateriais = 0;
        }
        notify("DescricaoDaContaContabilFornecedor");
        notify("IsContaContabilFornecedorVisivel");
        notify("IsContasCorrentesVisiveis");
        notify("IsContabilizacaoVisivel");
        notify("IsRebateVisivel");
        notify("IsPercentagensDeRebateVisiveis");
        notify("IsFormaDeCobrancaVisivel");
        notify("IsEmailNotificacaoPagamentosVisivel");
        notificaPropriedade(() => IsRebateVisivel);
        notificaPropriedade(() => IsPercentagensDeRebateVisiveis);
        notificaPropriedade(() => IsContabilizacaoVisivel);
        notificaPropriedade(() => IsContaContabilFornecedorVisivel);
        notificaPropriedade(() => IsContasCorrentesVisiveis);
        notificaPropriedade(() => IsEmailNotificacaoPagamentosVisivel);
        notificaPropriedade(() => IsFornecedor);
      }
    }

    public bool IsFuncionario
    {
      get { return clifor.IsFuncionario; }
      // The default account comes from a remote lookup of the payroll event with code "SALARIO".
      // The funcionário account becomes the account whose id is the event's
      // IdContaCreditoLiquidoAPagar.
      set
      {
        if (IsFuncionario == value)
          return;
        clifor.IsFuncionario = value;
        if (clifor.IsFuncionario)
        {
          if (clifor.IdContaFuncionario == null)
          {
            view.showWaitCursor();
            var eventoFolha = RestClient.Get<EventoDeFolhaDePagamentoDTO>(
              "FinanceiroAPI/EventosDeFolhaDePagamento/ConsultaPeloCodigo", "SALARIO");
            view.showDefaultCursor();
            // If the lookup returns no event, no account is set, and valida will report the
            // missing employee account.
            if (eventoFolha != null)
            {
              clifor.ContaContabilFuncionario = ContaContabilCache.ConsultaContaPorId(eventoFolha.IdContaCreditoLiquidoAPagar);
              clifor.IdContaFuncionario = clifor.ContaContabilFuncionario?.Id;
            }
          }
        }
        else
        {
          clifor.IdContaFuncionario = null;
          clifor.ContaContabilFuncionario = null;
        }
        notify("DescricaoDaContaContabilFuncionario");
        notify("IsContaContabilFuncionarioVisivel");
        notify("IsContasCorrentesVisiveis");
        notify("IsContabilizacaoVisivel");
        notify("IsFormaDeCobrancaVisivel");
        notificaPropriedade(() => IsContabilizacaoVisivel);
        notificaPropriedade(() => IsContaContabilFuncionarioVisivel);
        notificaPropriedade(() => IsContasCorrentesVisiveis);
        notificaPropriedade(() => IsFuncionario);
      }
    }

    public string Nome
    {
      get { return clifor.Nome; }
      set
      {
        // The comparison uses the raw input, but the stored value is trimmed; whitespace-only
        // input becomes an empty string.
        if (string.Equals(Nome, value, StringComparison.Ordinal))
          return;
        clifor.Nome = string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        // A blank trade name is copied from the name. For example, typing " Padaria Central "
        // stores "Padaria Central" in both fields. Once the trade name is non-empty, later name
        // edits leave it alone.
        if (string.IsNullOrEmpty(clifor.NomeFantasia))
        {
          clifor.NomeFantasia = clifor.Nome;
          notify("NomeFantasia");
        }
        notificaPropriedade(() => Nome);
      }
    }

    public string NomeFantasia
    {
      get { return clifor.NomeFantasia; }
      set
      {
        if (string.Equals(NomeFantasia, value, StringComparison.Ordinal))
          return;
        clifor.NomeFantasia = string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        notificaPropriedade(() => NomeFantasia);
      }
    }

    public bool Juridica
    {
      get { return clifor.Juridica; }
      // Switching the person type clears the documents of the other type. A legal entity loses CPF
      // and RG. An individual loses CNPJ and the government data, because IsGovernoVisivel
      // requires a legal entity.
      set
      {
        if (Juridica == value)
          return;
        clifor.Juridica = value;
        if (clifor.Juridica)
        {
          clifor.Cpf = string.Empty;
          clifor.Rg = string.Empty;
        }
        else
        {
          clifor.Cnpj = string.Empty;
          clifor.IsGoverno = false;
          clifor.TpEnteGov = null;
        }
        notify("RotuloCpfCnpj");
        notify("MascaraCpfCnpj");
        notify("RotuloCpfCnpj");
        notify("CpfCnpj");
        notify("Rg");
        notify("IsRgVisivel");
        notify("IsGovernoVisivel");
        notify("IsTpEnteGovVisivel");
        notificaPropriedade(() => IsRgVisivel);
        notificaPropriedade(() => Juridica);
      }
    }

    /// <summary>
    /// Label and input mask follow Juridica, so both are re-raised by the Juridica setter.
    /// </summary>
    public string RotuloCpfCnpj => !clifor.Juridica ? "CPF: *" : "CNPJ: *";
    public string MascaraCpfCnpj => !clifor.Juridica ? "000,000,000-00" : ">AA,AAA,AAA/AAAA-00";

    public string CpfCnpj
    {
      // One bindable field maps onto either Cpf or Cnpj, depending on Juridica; the setter writes
      // only the active one.
      get { return !clifor.Juridica ? clifor.Cpf : clifor.Cnpj; }
      set
      {
        if (string.Equals(CpfCnpj, value, StringComparison.Ordinal))
          return;
        if (clifor.Juridica)
          clifor.Cnpj = value;
        else
          clifor.Cpf = value;
        notificaPropriedade(() => CpfCnpj);
      }
    }

    public string Rg
    {
      get { return clifor.Rg; }
      set
      {
        if (string.Equals(Rg, value, StringComparison.Ordinal))
          return;
        clifor.Rg = value;
        notificaPropriedade(() => Rg);
      }
    }

    public string InscricaoEstadual
    {
      get { return clifor.InscricaoEstadual; }
      set
      {
        if (string.Equals(InscricaoEstadual, value, StringComparison.Ordinal))
          return;
        clifor.InscricaoEstadual = value;
        notificaPropriedade(() => InscricaoEstadual);
      }
    }

    public string InscricaoMunicipal
    {
      get { return clifor.InscricaoMunicipal; }
      set
      {
        if (string.Equals(InscricaoMunicipal, value, StringComparison.Ordinal))
          return;
        clifor.InscricaoMunicipal = value;
        notificaPropriedade(() => InscricaoMunicipal);
      }
    }

    public string InscricaoSuframa
    {
      get { return clifor.InscricaoSuframa; }
      set
      {
        if (string.Equals(InscricaoSuframa, value, StringComparison.Ordinal))
          return;
        clifor.InscricaoSuframa = value;
        notificaPropriedade(() => InscricaoSuframa);
      }
    }

    public string Email
    {
      get { return clifor.Email; }
      set
      {
        if (string.Equals(Email, value, StringComparison.Ordinal))
          return;
        // Trimming turns a whitespace-only e-mail into an empty string, which valida treats as not
        // informed.
        clifor.Email = string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        notificaPropriedade(() => Email);
      }
    }
    
    public string EmailNFe
    {
      get { return clifor.EmailNFe; }
      set
      {
        if (string.Equals(EmailNFe, value, StringComparison.Ordinal))
          return;
        clifor.EmailNFe = string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        notificaPropriedade(() => EmailNFe);
      }
    }

    /// <summary>
    /// Maps the flag onto the "Sim"/"Não" options. Any other value, including null, stores false.
    /// There is no equality check, so a notice is raised on every set.
    /// </summary>
    public string EnvioAutomaticoNFSe
    {
      get { return clifor.IsEnvioAutomaticoNFSe ? "Sim" : "Não"; }
      set
      {
        clifor.IsEnvioAutomaticoNFSe = (value == "Sim");
        notificaPropriedade(() => EnvioAutomaticoNFSe);
      }
    }

    public string EmailNotificacaoPagamentos
    {
      get { return clifor.EmailNotificacaoPagamentos; }
      set
      {
        if (string.Equals(EmailNotificacaoPagamentos, value, StringComparison.Ordinal))
          return;
        clifor.EmailNotificacaoPagamentos = string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        notificaPropriedade(() => EmailNotificacaoPagamentos);
      }
    }

    public string Logradouro
    {
      get { return clifor.Logradouro; }
      set
      {
        if (string.Equals(Logradouro, value, StringComparison.Ordinal))
          return;
        clifor.Logradouro = string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        notificaPropriedade(() => Logradouro);
      }
    }

    public string Numero
    {
      get { return clifor.Numero; }
      set
      {
        if (string.Equals(Numero, value, StringComparison.Ordinal))
          return;
        clifor.Numero = string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        notificaPropriedade(() => Numero);
      }
    }

    public string Complemento
    {
      get { return clifor.Complemento; }
      set
      {
        if (string.Equals(Complemento, value, StringComparison.Ordinal))
          return;
        clifor.Complemento = string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        notificaPropriedade(() => Complemento);
      }
    }

    public string Bairro
    {
      get { return clifor.Bairro; }
      set
      {
        if (string.Equals(Bairro, value, StringComparison.Ordinal))
          return;
        clifor.Bairro = string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        notificaPropriedade(() => Bairro);
      }
    }

    /// <summary>
    /// Null when no municipality has been chosen.
    /// </summary>
    public string NomeDoMunicipio => clifor.Municipio?.NomeESiglaDoEstado;


    /// <summary>
    /// Reads and writes through clifor.Pais, so the DTO must carry a non-null Pais object.
    /// </summary>
    public string CodigoIsoDoPais
    {
      get => clifor.Pais.CodigoIso;
      set
      {
        if (string.Equals(CodigoIsoDoPais, value, StringComparison.Ordinal))
          return;
        clifor.Pais.CodigoIso = value;
        notificaPropriedade(() => CodigoIsoDoPais);
      }
    }

    public string Cep
    {
      get { return clifor.Cep; }
      set
      {
        if (string.Equals(Cep, value, StringComparison.Ordinal))
          return;
        // The CEP is stored as typed; valida checks its digits with ValidadorDeCep.
        clifor.Cep = value;
        notificaPropriedade(() => Cep);
      }
    }

    public string Telefone
    {
      get { return clifor.Telefone; }
      set
      {
        if (string.Equals(Telefone, value, StringComparison.Ordinal))
          return;
        clifor.Telefone = value;
        notificaPropriedade(() => Telefone);
      }
    }

    public string Telefone1
    {
      get { return clifor.Telefone1; }
      set
      {
        if (string.Equals(Telefone1, value, StringComparison.Ordinal))
          return;
        clifor.Telefone1 = value;
        notificaPropriedade(() => Telefone1);
      }
    }

    public string Telefone2
    {
      get { return clifor.Telefone2; }
      set
      {
        if (string.Equals(Telefone2, value, StringComparison.Ordinal))
          return;
        clifor.Telefone2 = value;
        notificaPropriedade(() => Telefone2);
      }
    }

    public string Fax
    {
      get { return clifor.Fax; }
      set
      {
        if (string.Equals(Fax, value, StringComparison.Ordinal))
          return;
        clifor.Fax = value;
        notificaPropriedade(() => Fax);
      }
    }

    /// <summary>
    /// Account descriptions take the form "Classificacao - Nome". They are null when no account is
    /// set, except for the employee account, which gives an empty string.
    /// </summary>
    public string DescricaoDaContaContabilCliente => clifor.ContaContabilCliente != null
      ? $"{clifor.ContaContabilCliente.Classificacao} - {clifor.ContaContabilCliente.Nome}"
      : null;

    public string DescricaoDaContaContabilFornecedor => clifor.ContaContabilFornecedor != null
      ? $"{clifor.ContaContabilFornecedor.Classificacao} - {clifor.ContaContabilFornecedor.Nome}"
      : null;

    public string DescricaoDaContaContabilFuncionario => clifor.ContaContabilFuncionario != null
      ? $"{clifor.ContaContabilFuncionario.Classificacao} - {clifor.ContaContabilFuncionario.Nome}"
      : string.Empty;

    public string DescricaoDaContaContabilDeReceita => clifor.ContaContabilDeReceita != null
      ? $"{clifor.ContaContabilDeReceita.Classificacao} - {clifor.ContaContabilDeReceita.Nome}"
      : null;

    /// <summary>
    /// The business unit is described by its Id, not by a classification.
    /// </summary>
    public string DescricaoDaUnidadeDeNegocio => clifor.UnidadeDeNegocio != null
      ? $"{clifor.UnidadeDeNegocio.Id} - {clifor.UnidadeDeNegocio.Nome}"
      : null;

    public string FormaDeLancamentoDosRebates
    {
      get => clifor.FormaDeLancamentoDosRebates;
      set
      {
        if (string.Equals(FormaDeLancamentoDosRebates, value, StringComparison.Ordinal))
          return;
        clifor.FormaDeLancamentoDosRebates = value;
        // Choosing NaoSeAplica zeroes both percentages through their setters, so the view is
        // notified of the new values.
        if (FormaDeLancamentoDosRebates == Constants.Constants.FormasDeLancamentoDeRebates.NaoSeAplica)
        {
          PercentagemDeRebateMateriais = 0;
          PercentagemDeRebateServicos = 0;
        }
        notify("IsPercentagensDeRebateVisiveis");
        notificaPropriedade(() => IsPercentagensDeRebateVisiveis);
        notificaPropriedade(() => FormaDeLancamentoDosRebates);
      }
    }

    /// <summary>
    /// No range is enforced while typing; valida rejects values above 100.
    /// </summary>
    public decimal PercentagemDeRebateMateriais
    {
      get => clifor.PercentagemDeRebateMateriais;
      set
      {
        if (decimal.Equals(PercentagemDeRebateMateriais, value))
          return;
        clifor.PercentagemDeRebateMateriais = value;
        notificaPropriedade(() => PercentagemDeRebateMateriais);
      }
    }

    public decimal PercentagemDeRebateServicos
    {
      get => clifor.PercentagemDeRebateServicos;
      set
      {
        if (decimal.Equals(PercentagemDeRebateServicos, value))
          return;
        clifor.PercentagemDeRebateServicos = value;
        notificaPropriedade(() => PercentagemDeRebateServicos);
      }
    }

    public decimal TaxaDeAdministracao
    {
      get => clifor.TaxaDeAdministracao;
      set
      {
        if (decimal.Equals(TaxaDeAdministracao, value))
          return;
        clifor.TaxaDeAdministracao = value;
        notificaPropriedade(() => TaxaDeAdministracao);
      }
    }

    /// <summary>
    /// The value matters to valida: "Depósito" requires a bank account, and "Não especificado"
    /// counts as missing for suppliers.
    /// </summary>
    public string FormaDeCobranca
    {
      get => clifor.FormaDeCobranca;
      set
      {
        if (string.Equals(FormaDeCobranca, value, StringComparison.Ordinal))
          return;
        clifor.FormaDeCobranca = value;
        notify("IsContasCorrentesVisiveis");
        notificaPropriedade(() => FormaDeCobranca);
      }
    }

    public bool IsProtestar
    {
      get => clifor.IsProtestar;
      set
      {
        if (IsProtestar == value)
          return;
        clifor.IsProtestar = value;
        // Switching protest on overwrites any earlier days with the parameter default, for example
        // 30 if DIAS_PROTESTO is 30. Switching it off resets the days to 0. valida accepts only 5
        // to 120 days while protest is on.
        clifor.DiasProtesto = clifor.IsProtestar ? PadraoDiasProtesto : 0;
        notify("IsDiasProtestoVisivel");
        notify("DiasProtesto");
        notificaPropriedade(() => IsProtestar);
      }
    }

    public int DiasProtesto
    {
      get => clifor.DiasProtesto;
      set
      {
        if (DiasProtesto == value)
          return;
        clifor.DiasProtesto = value;
        notificaPropriedade(() => DiasProtesto);
      }
    }

    /// <summary>
    /// Null when there are no categories. Otherwise each id is looked up in the category cache and
    /// the names are joined with ToSeparatedString.
    /// </summary>
    public string Categorias => clifor.IdsCategorias == null || !clifor.IdsCategorias.Any()
      ? null
      : clifor.IdsCategorias
        .Select(id => CategoriaDeClienteFornecedorCache.Consulta(id).Nome).ToList().ToSeparatedString();

    /// <summary>
    /// The Pix properties go through clifor.DadosPix, which must be non-null.
    /// </summary>
    public string ChavePix
    {
      get => clifor.DadosPix.Chave;
      set
      {
        if (string.Equals(ChavePix, value, StringComparison.Ordinal))
          return;
        clifor.DadosPix.Chave = value;
        notificaPropriedade(() => ChavePix);
      }
    }

    public string TipoDeChavePix
    {
      get => clifor.DadosPix.TipoDeChave;
      set
      {
        if (string.Equals(TipoDeChavePix, value, StringComparison.Ordinal))
          return;
        clifor.DadosPix.TipoDeChave = value;
        notificaPropriedade(() => TipoDeChavePix);
      }
    }

    public string NomeDoFavorecidoPix
    {
      get => clifor.DadosPix.NomeDoFavorecido;
      set
      {
        if (string.Equals(NomeDoFavorecidoPix, value, StringComparison.Ordinal))
          return;
        clifor.DadosPix.NomeDoFavorecido = value;
        notificaPropriedade(() => NomeDoFavorecidoPix);
      }
    }

    public int? IdBancoPix
    {
      get => clifor.DadosPix.IdBanco;
      set
      {
        if (Nullable.Equals(IdBancoPix, value))
          return;
        clifor.DadosPix.IdBanco = value;
        // A null bank id clears the bank code and name. An id that is missing from
        // CacheLocal.Bancos also leaves both null, through ?..
        if (!clifor.DadosPix.IdBanco.HasValue)
        {
          clifor.DadosPix.CodigoDoBanco = null;
          clifor.DadosPix.NomeDoBanco = null;
        }
        else
        {
          var banco = CacheLocal.Bancos
            .FirstOrDefault(b => b.Id == clifor.DadosPix.IdBanco.Value);
          clifor.DadosPix.CodigoDoBanco = banco?.Codigo;
          clifor.DadosPix.NomeDoBanco = banco?.Nome;
        }
        notificaPropriedade(() => IdBancoPix);
      }
    }

    public string DataDaUltimaRevisao
    {
      // The date is exposed as dd/MM/yyyy text, or as empty text when absent. The setter compares
      // against that text and parses with MyDate.ParseNull.
      get => clifor.DataDaUltimaRevisao.HasValue
        ? clifor.DataDaUltimaRevisao.Value.ToString("dd/MM/yyyy") 
        : string.Empty;
      set
      {
        if (string.Equals(DataDaUltimaRevisao, value, StringComparison.Ordinal))
          return;
        clifor.DataDaUltimaRevisao = MyDate.ParseNull(value);
        notificaPropriedade(() => DataDaUltimaRevisao);
      }
    }

    public bool IsGoverno
    {
      get => clifor.IsGoverno;
      set
      {
        if (IsGoverno == value)
          return;
        clifor.IsGoverno = value;
        // Switching government off drops the entity type; switching it on keeps any type already
        // stored.
        clifor.TpEnteGov = !clifor.IsGoverno ? null : clifor.TpEnteGov;
        notify("IsTpEnteGovVisivel");
        notify("TpEnteGov");
        notificaPropriedade(() => IsGoverno);
      }
    }
    
    public int? TpEnteGov
    {
      get => clifor.TpEnteGov;
      set
      {
        if (Nullable.Equals(TpEnteGov, value))
          return;
        clifor.TpEnteGov = value;
        notificaPropriedade(() => TpEnteGov);
      }
    }

    public ExtendedBindingList<DetalheContaCorrente> DetalhesContasCorrentes
    {
      get => detalhesContasCorrentes;
      // Private, so only inicializaDetalhesContasCorrentes replaces the list; the other methods
      // change its items in place.
      private set
      {
        if (Equals(detalhesContasCorrentes, value))
          return;
        detalhesContasCorrentes = value;
        notificaPropriedade(() => DetalhesContasCorrentes);
      }
    }

    public ExtendedBindingList<PaisDTO> Paises
    {
      get
      {
        // After the first load, later reads return the cached list. An empty result from the API
        // leaves the list empty, so the next read fetches again.
        if (paises.Any())
          return paises;
        view.showWaitCursor();
        var paisesBuscados = RestClient.Get<List<PaisDTO>>("FinanceiroAPI/Paises");
        view.showDefaultCursor();
        paises.Replace(paisesBuscados.OrderBy(p => p.CodigoISO));
        return paises;
      }
    }

    public void SelecionaContaContabilCliente()
    {
      // The dialog returns null on cancel, which leaves the current account untouched.
      var conta = view.SelecionaContaContabil(false);
      if (conta == null)
        return;
      clifor.ContaContabilCliente = conta;
      clifor.IdContaCliente = conta.Id;
      notify("DescricaoDaContaContabilCliente");
    }

    public void SelecionaContaContabilFornecedor()
    {
      try
      {
        var conta = view.SelecionaContaContabil(false);
        if (conta == null)
          return;
        clifor.ContaContabilFornecedor = conta;
        clifor.IdContaFornecedor = conta.Id;
        notify("DescricaoDaContaContabilFornecedor");
      }
      catch (Exception ex)
      {
        view.showMessage(ex);
      }
    }

    public void SelecionaContaContabilFuncionario()
    {
      try
      {
        var conta = view.SelecionaContaContabil(false);
        if (conta == null)
          return;
        clifor.ContaContabilFuncionario = conta;
        clifor.IdContaFuncionario = conta.Id;
        notify("DescricaoDaContaContabilFuncionario");
      }
      catch (Exception ex)
      {
        view.showMessage(ex);
      }
    }

    public void SelecionaContaContabilDeReceita()
    {
      var conta = view.SelecionaContaContabil(false);
      if (conta == null)
        return;
      clifor.ContaContabilDeReceita = conta;
      clifor.IdContaDeReceita = conta.Id;
      notify("DescricaoDaContaContabilDeReceita");
    }

    public void SelecionaUnidadeDeNegocio()
    {
      // Only active child units are offered. The chosen item's Id is looked up again in the cache
      // to get the full unit entity.
      var unidades = Cache.UnidadeDeNegocioCache.UnidadesFilhasAtivas;
      var lista = new ExtendedSelectableListFactory().Create(unidades);
      var selecionado = view.SelecionaItem("Selecione a unidade de negócio", lista);
      if (selecionado == null)
        return;
      var unidade = Cache.UnidadeDeNegocioCache.Consulta(selecionado.Id);
      clifor.UnidadeDeNegocio = unidade;
      clifor.IdUnidadeDeNegocio = unidade.Id;
      notify("DescricaoDaUnidadeDeNegocio");
    }

    public void RemoveUnidadeDeNegocio()
    {
      clifor.UnidadeDeNegocio = null;
      clifor.IdUnidadeDeNegocio = null;
      notify("DescricaoDaUnidadeDeNegocio");
    }

    public void DesvinculaBancoPix()
    {
      // Clears through the setters, so each field raises its own notice. The IdBancoPix setter
      // also clears the bank code and name; the payee name is left as it is.
      IdBancoPix = null;
      TipoDeChavePix = null;
      ChavePix = null;
    }

    public void SelecionaMunicipio()
    {
      try
      {
        var municipioSelecionado = view.SelecionaMunicipio();
        if (municipioSelecionado == null)
          return;
        clifor.Municipio = municipioSelecionado;
        // Both the entity and its id are set; valida counts a municipality as informed only when
        // IdMunicipio > 0.
        clifor.IdMunicipio = municipioSelecionado.Id;
        notify("NomeDoMunicipio");
      }
      catch (Exception ex)
      {
        view.showMessage(ex);
      }
    }

    public void SelecionaPais()
    {
      try
      {
        var paisSelecionado = view.SelecionaPais();
        if (paisSelecionado == null)
          return;
        // Only the ISO code is written into the existing Pais object.
        clifor.Pais.CodigoIso = paisSelecionado.CodigoISO;
        notify("CodigoIsoDoPais");
      }
      catch (Exception ex)
      {
        view.showMessage(ex);
      }
    }

    public void SelecionaCategorias()
    {
      try
      {
        var categoriasMarcadas = view.SelecionaMultiplosItens("Selecione as categorias", OpcoesDeCategorias);
        if (categoriasMarcadas == null)
          return;
        // Null means cancel. Otherwise the returned ids replace the whole category list.
        clifor.IdsCategorias = categoriasMarcadas;
        notify("Categorias");
      }
      catch (Exception ex)
      {
        view.showMessage(ex);
      }
    }

    public void IncluiContaCorrente()
    {
      try
      {
        // Uses the same name-sorted bank list that the Bancos property builds.
        var listaDeBancos = CacheLocal.Bancos
          .OrderBy(b => b.Nome)
          .ToList();
        var banco = view.SelecionaBanco(listaDeBancos);
        if (banco == null)
          return;
        // A new account starts as type "Corrente" with no agency or number, so valida flags it
        // until those are filled in.
        var contaCorrente = new ClienteFornecedorDTO.ContaCorrenteDTO
          {IdBanco = banco.Id, CodigoDoBanco = banco.Codigo, NomeDoBanco = banco.Nome, TipoDeConta = "Corrente"};
        // Both lists are appended at the end, so their indexes stay aligned.
        clifor.ContasCorrentes.Add(contaCorrente);
        DetalhesContasCorrentes.AddItem(new DetalheContaCorrente(contaCorrente));
      }
      catch (Exception ex)
      {
        view.showMessage(ex);
      }
    }

    public void AlteraBancoDaContaCorrente(int indice)
    {
      try
      {
        // An invalid index, such as -1 when no row is selected, throws
        // ArgumentOutOfRangeException; the catch turns it into an info message.
        var contaCorrente = DetalhesContasCorrentes.ElementAt(indice).ContaCorrente;
        var listaDeBancos = CacheLocal.Bancos
          .OrderBy(b => b.Nome)
          .ToList();
        var banco = view.SelecionaBanco(listaDeBancos);
        if (banco == null)
          return;
        contaCorrente.IdBanco = banco.Id;
        contaCorrente.CodigoDoBanco = banco.Codigo;
        contaCorrente.NomeDoBanco = banco.Nome;
        // The bank is written to the DTO. ResetItem makes the row re-read CodigoENomeDoBanco,
        // which is built from the DTO.
        DetalhesContasCorrentes.ResetItem(indice);
      }
      catch (Exception ex)
      {
        if (ex is ArgumentOutOfRangeException)
          view.showInfo("Nenhuma conta corrente selecionada!");
        else
          view.showMessage(ex);
      }
    }

    public void ExcluiContaCorrente(int indice)
    {
      try
      {
        // The row is read before the confirmation, so a bad index fails without asking the user.
        var detalhe = DetalhesContasCorrentes[indice];
        if (!view.Confirma("Confirma exclusão?"))
          return;
        // Removes the same index from the DTO list, which relies on the two lists being in the
        // same order.
        clifor.ContasCorrentes.RemoveAt(indice);
        DetalhesContasCorrentes.RemoveItem(detalhe);
      }
      catch (Exception ex)
      {
        if (ex is ArgumentOutOfRangeException)
          view.showInfo("Nenhuma conta corrente selecionada!");
        else
          view.showMessage(ex);
      }
    }

    public void Salva()
    {
      try
      {
        // valida throws on the first call if any rule fails. The catch then shows every message,
        // and the form stays open.
        valida();
        view.showWaitCursor();
        var identificador = RestClient.Post<IdentificadorDTO>("FinanceiroAPI/ClientesFornecedores/SalvaClienteFornecedor",
          clifor);
        // The server's id and timestamp are copied back into the DTO before the form closes with
        // true.
        clifor.Id = identificador.Id;
        clifor.TimeStamp = identificador.TimeStamp;
        view.Fecha(true);
      }
      catch (Exception ex)
      {
        view.showMessage(ex);
      }
      finally
      {
        // Restores the cursor on both success and failure.
        view.showDefaultCursor();
      }
    }

    /// <summary>
    /// Collects every failing rule as one line and throws a single Exception holding all of them;
    /// the lines appear in the order of the checks. It may also stop to ask the user about a
    /// duplicate CPF.
    /// </summary>
    private void valida()
    {
      var msgErro = new StringBuilder();
      if (!clifor.IsCliente && !clifor.IsFornecedor && !clifor.IsFuncionario)
        msgErro.AppendLine("Tipo não informado!");
      if (string.IsNullOrEmpty(clifor.Nome))
        msgErro.AppendLine("Razão social não informada!");
      if (string.IsNullOrEmpty(clifor.NomeFantasia))
        msgErro.AppendLine("Nome fantasia não informado!");
      // Strips dots, slashes and hyphens, so "11.222.333/0001-44" becomes the 14-digit
      // "11222333000144"; an empty result means no document.
      var cpfCnpj = clifor.CpfCnpj.Replace(".", "").Replace("/", "").Replace("-", "");
      var informouCpfCnpj = cpfCnpj.Length > 0;
      if (!informouCpfCnpj)
        msgErro.AppendLine("CNPJ/CPF não informado!");
      if (informouCpfCnpj && clifor.IsPessoaJuridica)
      {
        if (!ValidadorDeCnpj.Valida(cpfCnpj))
          msgErro.AppendLine("CNPJ incorreto!");
        // An all-zero CNPJ is accepted only with the role's omission permission or for a foreign
        // record. A record that is both supplier and client can get the message twice, once per
        // role.
        if (cpfCnpj == "00000000000000")
        {
          if (clifor.IsFornecedor)
          {
            if (!IsPodeOmitirCnpjCpfDeFornecedor)
            {
              if (!clifor.IsEstrangeiro)
                msgErro.AppendLine("CNPJ não informado!");
            }
          }
          if (clifor.IsCliente)
          {
            if (!IsPodeOmitirCnpjCpfDeCliente)
            {
              if (!clifor.IsEstrangeiro)
                msgErro.AppendLine("CNPJ não informado!");
            }
          }
        }
      }
      if (informouCpfCnpj && clifor.IsPessoaFisica)
      {
        if (!ValidadorDeCpf.Valida(clifor.CpfCnpj))
          msgErro.AppendLine("CPF incorreto!");
        // For an all-zero CPF, else-if checks the supplier rule first, and at most one message is
        // added.
        if (cpfCnpj == "00000000000")
        {
          if (clifor.IsFornecedor && !IsPodeOmitirCnpjCpfDeFornecedor && !clifor.IsEstrangeiro)
            msgErro.AppendLine("CPF não informado!");
          else if (clifor.IsCliente && !IsPodeOmitirCnpjCpfDeCliente && !clifor.IsEstrangeiro)
            msgErro.AppendLine("CPF não informado!");
        }
        // Looks for other cached records whose Cpf equals the stripped number. Both records
        // lacking an inscrição estadual, or both having the same digits-only inscrição, counts as
        // a duplicate. The record's own Id is excluded.
        var cadastrosComMesmoCpf = Cache.ClienteFornecedorCache.ClientesFornecedores.Where(c => c.Cpf == cpfCnpj);
        if ((clifor.InscricaoEstadual == null && cadastrosComMesmoCpf.Any(c => c.InscricaoEstadual == null && c.Id != clifor.Id)) ||
            cadastrosComMesmoCpf.Any(c =>
              c.InscricaoEstadual.RemoveNonNumericChars() == clifor.InscricaoEstadual.RemoveNonNumericChars() &&
              c.Id != clifor.Id))
          if (!view.Confirma("Cpf e inscrição estadual já cadastrados. Continuar assim mesmo?"))
            msgErro.AppendLine("Cpf e inscrição estadual já cadastrados!");
      }
      if (clifor.FormaDeCobranca == "Não especificado" && clifor.IsFornecedor && !IsPodeOmitirFormaDeCobranca)
        msgErro.AppendLine("Forma de cobrança não informada!");
      if (IsPaisVisivel && string.IsNullOrWhiteSpace(clifor.Pais.CodigoIso))
        msgErro.AppendLine("País não informado!");
      // If-else keeps the e-mail requirement to one message when a record is both supplier and
      // client.
      var informouEmail = !string.IsNullOrEmpty(clifor.Email);
      if (!informouEmail && clifor.IsFornecedor && !IsPodeOmitirEmailDeFornecedor)
        msgErro.AppendLine("E-mail não informado!");
      else if (!informouEmail && clifor.IsCliente && !IsPodeOmitirEmailDeCliente)
        msgErro.AppendLine("E-mail não informado!");
      if (informouEmail && !ValidadorDeEmail.Valida(clifor.Email))
        msgErro.AppendLine("E-mail inválido!");
      if (!string.IsNullOrEmpty(clifor.EmailNFe) && !ValidadorDeEmail.Valida(clifor.EmailNFe))
        msgErro.AppendLine("E-mail para envio de NF-e inválido!");
      var informouEmailNotPagamento = !string.IsNullOrEmpty(clifor.EmailNotificacaoPagamentos);
      if (!informouEmailNotPagamento && clifor.IsFornecedor && !IsPodeOmitirEmailDeNotificacaoDePagamento)
        msgErro.AppendLine("E-mail de notificação de pagamentos não informado!");
      if (informouEmailNotPagamento && !ValidadorDeEmail.Valida(clifor.EmailNotificacaoPagamentos))
        msgErro.AppendLine("E-mail para notificação de pagamentos inválido!");
      // Each active role needs its ledger account, whether it came from the defaults in the role
      // setters or from a picker.
      if (clifor.IsCliente && clifor.IdContaCliente == null)
        msgErro.AppendLine("Conta contábil de cliente não informada!");
      if (clifor.IsFornecedor && clifor.IdContaFornecedor == null)
        msgErro.AppendLine("Conta contábil de fornecedor não informada!");
      if (clifor.IsFuncionario && clifor.IdContaFuncionario == null)
        msgErro.AppendLine("Conta contábil de funcionário não informada!");
      // An empty form is allowed, but a non-empty one must be one of the listed options.
      if (!string.IsNullOrEmpty(clifor.FormaDeLancamentoDosRebates) &&
          !Constants.Constants.FormasDeLancamentoDeRebates.Formas.Contains(clifor.FormaDeLancamentoDosRebates))
        msgErro.AppendLine("Forma de lançamento dos rebates inválida!");
      if (clifor.PercentagemDeRebateMateriais > 100)
        msgErro.AppendLine("Percentagem de rebate sobre compras de materiais superior ao limite máximo de 100%!");
      if (clifor.PercentagemDeRebateServicos > 100)
        msgErro.AppendLine("Percentagem de rebate sobre serviços superior ao limite máximo de 100%!");
      if (clifor.TaxaDeAdministracao > 100)
        msgErro.AppendLine("Taxa de administração superior ao limite máximo de 100%!");
      if (clifor.IsProtestar && clifor.DiasProtesto < 5)
        msgErro.AppendLine("O número mínimo de dias para protesto é 5!");
      if (clifor.IsProtestar && clifor.DiasProtesto > 120)
        msgErro.AppendLine("O número máximo de dias para protesto é 120!");
      var informouLogradouro = !string.IsNullOrEmpty(clifor.Logradouro);
      var informouNumero = !string.IsNullOrEmpty(clifor.Numero);
      var informouBairro = !string.IsNullOrEmpty(clifor.Bairro);
      // The address is complete only when all five parts are present. Suppliers and employees
      // share the supplier omission permission.
      var informouMunicipio = clifor.IdMunicipio > 0;
      var informouCep = !string.IsNullOrEmpty(clifor.Cep);
      var endereçoCompleto = informouLogradouro && informouNumero && informouBairro && informouMunicipio
                                && informouCep;
      if (!endereçoCompleto && (clifor.IsFornecedor || clifor.IsFuncionario) && !IsPodeOmitirEnderecoDeFornecedor)
        msgErro.AppendLine("Endereço incompleto ou não informado!");
      else if (!endereçoCompleto && clifor.IsCliente && !IsPodeOmitirEnderecoDeCliente)
        msgErro.AppendLine("Endereço incompleto ou não informado!");
      // This runs whether or not the address is required.
      if (!ValidadorDeCep.Valida(clifor.Cep))
        msgErro.AppendLine("CEP precisa ter 8 dígitos!");
      var informouTelefone = !string.IsNullOrEmpty(clifor.Telefone);
      var informouTelefone1 = !string.IsNullOrEmpty(clifor.Telefone1);
      var informouTelefone2 = !string.IsNullOrEmpty(clifor.Telefone2);
      // The phone requirement is met by the main phone, or by Telefone1 and Telefone2 together.
      // For example, Telefone1 alone does not count.
      var informouTelefones = informouTelefone || (informouTelefone1 && informouTelefone2);
      if (!informouTelefones && (clifor.IsFornecedor || clifor.IsFuncionario) && !IsPodeOmitirTelefoneDeFornecedor)
        msgErro.AppendLine("Telefone não informado!");
      else if (!informouTelefones && clifor.IsCliente && !IsPodeOmitirTelefoneDeCliente)
        msgErro.AppendLine("Telefone não informado!");
      // Suppliers and employees billed by "Depósito" need at least one account, unless the user
      // may omit it.
      if (!clifor.ContasCorrentes.Any() && (clifor.IsFornecedor || clifor.IsFuncionario))
        if (clifor.FormaDeCobranca == "Depósito" && !IsPodeOmitirContaParaDeposito)
          msgErro.AppendLine("Conta para depósito não informada!");
      if (clifor.ContasCorrentes.Any())
      {
        if (clifor.ContasCorrentes.Count(c => c.CodigoDaAgencia == null) > 0)
          msgErro.AppendLine("Código da agência não informado!");
        if (clifor.ContasCorrentes.Count(c => c.NumeroDaConta == null) > 0)
          msgErro.AppendLine("Número da conta não informado!");
        // Only digits are counted, so "12345-6" has 6 digits and passes, while 12 digits fail.
        if (clifor.ContasCorrentes.Any(c => !string.IsNullOrWhiteSpace(c.NumeroDaConta) 
                                            && c.NumeroDaConta.Count(char.IsDigit) > 11))
          msgErro.AppendLine("Número da conta não pode ser maior que 11!");
      }
      // A revision date may not be later than today.
      if (clifor.DataDaUltimaRevisao > DateTime.MinValue 
          && clifor.DataDaUltimaRevisao > DateTime.Today)
        msgErro.AppendLine("Data de revisão inválida!");
      if (clifor.IsGoverno && clifor.TpEnteGov == null)
        msgErro.AppendLine("Tipo de ente governamental não informado!");
      // Any collected line makes the whole save fail.
      if (msgErro.Length > 0)
        throw new Exception(msgErro.ToString());
    }

    /// <summary>
    /// Builds one wrapper per DTO, in the same order as clifor.ContasCorrentes.
    /// </summary>
    private void inicializaDetalhesContasCorrentes()
    {
      DetalhesContasCorrentes = new ExtendedBindingList<DetalheContaCorrente>();
      foreach (var cc in clifor.ContasCorrentes) DetalhesContasCorrentes.AddItem(new DetalheContaCorrente(cc));
    }

    /// <summary>
    /// Wraps one ContaCorrenteDTO for a grid row, and most of its properties write straight through
    /// to the DTO. CodigoDoBanco and NomeDoBanco are kept in the wrapper's own fields, while
    /// CodigoENomeDoBanco reads the DTO.
    /// </summary>
    public class DetalheContaCorrente : VmBase
    {
      private string codigoDoBanco;
      private string nomeDoBanco;

      public DetalheContaCorrente(ClienteFornecedorDTO.ContaCorrenteDTO contaCorrente)
      {
        ContaCorrente = contaCorrente;
      }

      public ClienteFornecedorDTO.ContaCorrenteDTO ContaCorrente { get; }

      public string CodigoDoBanco
      {
        get => codigoDoBanco;
        set
        {
          if (string.Equals(codigoDoBanco, value, StringComparison.Ordinal))
            return;
          codigoDoBanco = value;
          notificaPropriedade(() => CodigoDoBanco);
        }
      }

      public string NomeDoBanco
      {
        get => nomeDoBanco;
        set
        {
          if (string.Equals(nomeDoBanco, value, StringComparison.Ordinal))
            return;
          nomeDoBanco = value;
          notificaPropriedade(() => NomeDoBanco);
        }
      }

      public string TipoDeConta
      {
        get => ContaCorrente.TipoDeConta;
        set
        {
          if (string.Equals(TipoDeConta, value, StringComparison.Ordinal))
            return;
          ContaCorrente.TipoDeConta = value;
          notificaPropriedade(() => TipoDeConta);
        }
      }

      /// <summary>
      /// Built from the DTO, so AlteraBancoDaContaCorrente's ResetItem shows the new bank.
      /// </summary>
      public string CodigoENomeDoBanco => ContaCorrente.CodigoDoBanco + " - " + ContaCorrente.NomeDoBanco;

      public string CodigoDaAgencia
      {
        get => ContaCorrente.CodigoDaAgencia;
        set
        {
          if (string.Equals(CodigoDaAgencia, value, StringComparison.Ordinal))
            return;
          ContaCorrente.CodigoDaAgencia = value;
          notificaPropriedade(() => CodigoDaAgencia);
        }
      }

      public string NomeDoFavorecido
      {
        get => ContaCorrente.NomeDoFavorecido;
        set
        {
          if (string.Equals(NomeDoFavorecido, value, StringComparison.Ordinal))
            return;
          ContaCorrente.NomeDoFavorecido = value;
          notificaPropriedade(() => NomeDoFavorecido);
        }
      }

      public string NumeroDaConta
      {
        get => ContaCorrente.NumeroDaConta;
        set
        {
          if (string.Equals(NumeroDaConta, value, StringComparison.Ordinal))
            return;
          ContaCorrente.NumeroDaConta = value;
          notificaPropriedade(() => NumeroDaConta);
        }
      }

      public string Operacao
      {
        get => ContaCorrente.Operacao;
        set
        {
          if (string.Equals(Operacao, value, StringComparison.Ordinal))
            return;
          ContaCorrente.Operacao = value;
          notificaPropriedade(() => Operacao);
        }
      }

      public string Variacao
      {
        get => ContaCorrente.Variacao;
        set
        {
          if (string.Equals(Variacao, value, StringComparison.Ordinal))
            return;
          ContaCorrente.Variacao = value;
          notificaPropriedade(() => Variacao);
        }
      }
    }
  }
}
