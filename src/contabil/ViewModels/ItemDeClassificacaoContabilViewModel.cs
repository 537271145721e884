/*
 * Edits one accounting classification line by writing the account, cost centre, business unit,
 * client/supplier, rural property and value straight into the wrapped
 * ClassificacaoContabilDTO.Item. Each id setter drops its cached object, so the lazy lookup
 * properties reload it from the caches on the next read and the description strings follow. The
 * chosen account decides which dependent fields apply: its setter clears a cost centre or business
 * unit the account does not call for, and a chosen cost centre in turn sets the business unit. The
 * Seleciona methods open pickers through the view, Valida and Finaliza check the required fields,
 * and Notifica refreshes every bound property after the item changes from outside.
 */
#region using

using System;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using Domain.entity;
using Domain.selectable;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.generico;
using IxsaVan.viewModel;

#endregion

namespace IxsaVan.contabil.ViewModels
{
    public class ItemDeClassificacaoContabilViewModel : VmBase
    {
        #region Fields

        private readonly IView view;
        /// <summary>
        /// The line being edited; every Id and Valor setter writes straight into it, so changes
        /// reach the caller's object with no separate save step.
        /// </summary>
        private readonly ClassificacaoContabilDTO.Item item;
        /// <summary>
        /// Used only when asking the web service for the rural properties enabled for postings.
        /// </summary>
        private readonly int idEmpresa;

        /// <summary>
        /// Lazy lookups keyed by the ids in item; null means not loaded yet, and each id setter
        /// nulls its field so the next read queries the cache again.
        /// </summary>
        private ContaContabilDTO contaContabil;
        private CentroDeCusto centroDeCusto;
        private UnidadeDeNegocioDTO unidadeDeNegocio;
        private ClienteFornecedorDTO clienteFornecedor;
        private ImoveisRuraisDTO.Item imovelRural;

        #endregion

        #region Funções das Propriedades

        public int? IdContaContabil
        {
            get => item.IdContaContabil;
            set
            {
                // Returning early on an equal value stops the cascade below from running again,
                // which also ends the chain when another setter assigns this one.
                if (IdContaContabil == value)
                    return;

                // Must be cleared before the checks below, otherwise ContaContabil would still
                // return the previous account.
                contaContabil = null;

                item.IdContaContabil = value;

                notify(nameof(NomeDaContaContabil));
                notify(nameof(DescricaoDaContaContabil));
                notify(nameof(IsCentroDeCustosVisivel));
                notify(nameof(IsUnidadeDeNegocioVisivel));

                // An account that does not require a cost centre, or an id that finds no account,
                // leaves no cost centre behind.
                if (ContaContabil is not { ExigeCentroDeCustos: true })
                    IdCentroDeCustos = null;

                // The business unit is kept only when the account requires it and does not require
                // a cost centre; an account with both flags true keeps its cost centre but has the
                // unit cleared here.
                if (ContaContabil is not { ExigeUnidadeDeNegocios: true } || ContaContabil.ExigeCentroDeCustos)
                    IdUnidadeDeNegocio = null;

                notificaPropriedade(() => ContaContabil);
                notificaPropriedade(() => NomeDaContaContabil);
                notificaPropriedade(() => DescricaoDaContaContabil);
                notificaPropriedade(() => IsCentroDeCustosVisivel);
                notificaPropriedade(() => IsUnidadeDeNegocioVisivel);
                notificaPropriedade(() => IdContaContabil);
            }
        }
        public int? IdCentroDeCustos
        {
            get => item.IdCentroDeCustos;
            set
            {
                if (IdCentroDeCustos == value)
                    return;

                centroDeCusto = null;

                item.IdCentroDeCustos = value;

                // The business unit follows the chosen cost centre: one whose IdUnidade is 2 sets
                // IdUnidadeDeNegocio to 2. Clearing the cost centre makes the lookup compare
                // against 0, so the unit becomes that match's IdUnidade or null.
                IdUnidadeDeNegocio = CentroDeCusto?.IdUnidade;

                notify(nameof(DescricaoDoCentroDeCustos));
                notify(nameof(DescricaoDaUnidadeDeNegocio));

                notificaPropriedade(() => CentroDeCusto);
                notificaPropriedade(() => DescricaoDoCentroDeCustos);
                notificaPropriedade(() => IdCentroDeCustos);
            }
        }
        public int? IdUnidadeDeNegocio
        {
            get => item.IdUnidadeDeNegocio;
            set
            {
                if (IdUnidadeDeNegocio == value)
                    return;

                unidadeDeNegocio = null;

                item.IdUnidadeDeNegocio = value;

                notify(nameof(DescricaoDaUnidadeDeNegocio));

                notificaPropriedade(() => UnidadeDeNegocio);
                notificaPropriedade(() => DescricaoDaUnidadeDeNegocio);
                notificaPropriedade(() => IdUnidadeDeNegocio);
            }
        }
        public int? IdClienteFornecedor
        {
            get => item.IdClienteFornecedor;
            set
            {
                if (IdClienteFornecedor == value)
                    return;

                clienteFornecedor = null;

                item.IdClienteFornecedor = value;

                notify(nameof(DescricaoDoClienteFornecedor));

                notificaPropriedade(() => ClienteFornecedor);
                notificaPropriedade(() => DescricaoDoClienteFornecedor);
                notificaPropriedade(() => IdClienteFornecedor);
            }
        }
        public int? IdImovelRural
        {
            get => item.IdImovelRural;
            set
            {
                if (IdImovelRural == value)
                    return;

                imovelRural = null;

                item.IdImovelRural = value;

                notify(nameof(DescricaoDoImovelRural));

                notificaPropriedade(() => ImovelRural);
                notificaPropriedade(() => DescricaoDoImovelRural);
                notificaPropriedade(() => IdImovelRural);
            }
        }
        public string NomeDaContaContabil
        {
            get
            {
                if (ContaContabil == null)
                    return default;

                // Builds "Classificacao - Nome (CodigoReduzido)", so "1.1", "Caixa" and 10 give
                // "1.1 - Caixa (10)"; with no account found the result is null.
                return $"{ContaContabil.Classificacao} - {ContaContabil.Nome} ({ContaContabil.CodigoReduzido})";
            }
        }
        public string DescricaoDaContaContabil
        {
            get
            {
                if (ContaContabil == null)
                    return default;

                // Same text as NomeDaContaContabil; both are notified whenever the account
                // changes.
                return $"{ContaContabil.Classificacao} - {ContaContabil.Nome} ({ContaContabil.CodigoReduzido})";
            }
        }
        public string DescricaoDoCentroDeCustos
        {
            get
            {
                if (CentroDeCusto == null)
                    return default;

                // Gives "Id - Nome", so 7 and "Administrativo" become "7 - Administrativo"; the
                // three descriptions below use the same pattern.
                return $"{CentroDeCusto.Id} - {CentroDeCusto.Nome}";
            }
        }
        public string DescricaoDaUnidadeDeNegocio
        {
            get
            {
                if (UnidadeDeNegocio == null)
                    return default;

                return $"{UnidadeDeNegocio.Id} - {UnidadeDeNegocio.Nome}";
            }
        }
        public string DescricaoDoClienteFornecedor
        {
            get
            {
                if (ClienteFornecedor == null)
                    return default;

                return $"{ClienteFornecedor.Id} - {ClienteFornecedor.Nome}";
            }
        }
        public string DescricaoDoImovelRural
        {
            get
            {
                if (ImovelRural == null)
                    return default;

                return $"{ImovelRural.Id} - {ImovelRural.Nome}";
            }
        }               
        public decimal Valor
        {
            get => item.Valor;
            set
            {
                if (Valor == value)
                    return;

                // Valor has no dependent properties, so only its own notification is raised.
                item.Valor = value;

                notificaPropriedade(() => Valor);
            }
        }
        public ContaContabilDTO ContaContabil
        {
            get
            {
                // A failed lookup leaves the field null, so it is retried on every read until an
                // account is found.
                if (contaContabil != null)
                    return contaContabil;

                contaContabil = Cache.ContaContabilCache.ConsultaContaPorId(IdContaContabil);

                return contaContabil;
            }
        }
        public CentroDeCusto CentroDeCusto
        {
            get
            {
                if (centroDeCusto != null)
                    return centroDeCusto;

                // Searched in CacheLocal rather than Cache; with no id, GetValueOrDefault makes
                // the search compare against 0.
                centroDeCusto = CacheLocal.CentrosDeCustos.FirstOrDefault(c => c.Id == IdCentroDeCustos.GetValueOrDefault());

                return centroDeCusto;
            }
        }
        public UnidadeDeNegocioDTO UnidadeDeNegocio
        {
            get
            {
                if (unidadeDeNegocio != null)
                    return unidadeDeNegocio;

                // Same lazy pattern as ContaContabil, with a null id passed straight to the cache
                // query.
                unidadeDeNegocio = Cache.UnidadeDeNegocioCache.Consulta(IdUnidadeDeNegocio);

                return unidadeDeNegocio;
            }
        }
        public ClienteFornecedorDTO ClienteFornecedor
        {
            get
            {
                if (clienteFornecedor != null)
                    return clienteFornecedor;

                clienteFornecedor = Cache.ClienteFornecedorCache.Consulta(IdClienteFornecedor);

                return clienteFornecedor;
            }
        }
        public ImoveisRuraisDTO.Item ImovelRural
        {
            get
            {
                if (imovelRural != null)
                    return imovelRural;

                // Looked up among the locally cached property items, not in the list that
                // SelecionaImovelRural fetches from the web service.
                imovelRural = CacheLocal.ImoveisRurais.Itens.FirstOrDefault(c => c.Id == IdImovelRural.GetValueOrDefault());

                return imovelRural;
            }
        }
        /// <summary>
        /// Both flags need an account id; with none set they are false, so Valida then reports only
        /// the missing account.
        /// </summary>
        public bool IsCentroDeCustosVisivel => IdContaContabil.HasValue && ContaContabil is { ExigeCentroDeCustos: true };
        /// <summary>
        /// Shown only when the account requires a business unit but not a cost centre, the same
        /// rule the IdContaContabil setter uses when clearing the unit.
        /// </summary>
        public bool IsUnidadeDeNegocioVisivel => IdContaContabil.HasValue && ContaContabil is { ExigeUnidadeDeNegocios: true } && !ContaContabil.ExigeCentroDeCustos;
        /// <summary>
        /// Read from the system parameter on every access rather than cached here.
        /// </summary>
        public bool IsImovelRuralVisivel => Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IRPF_ATIVADO");

        #endregion

        #region Construtor

        public ItemDeClassificacaoContabilViewModel(IView view, ClassificacaoContabilDTO.Item item, int idEmpresa)
        {
            this.view = view;
            this.item = item;
            this.idEmpresa = idEmpresa;
        }

        #endregion

        #region Funções

        /// <summary>
        /// Picks an account, then at once prompts for a cost centre or business unit if the new
        /// account requires one that is still empty; at most one prompt runs, because the two
        /// visibility flags cannot both be true.
        /// </summary>
        public void SelecionaContaContabil()
        {
            try
            {
                view.showWaitCursor();

                var novaConta = view.SelecionaContaContabil(false);

                // A cancelled picker returns null and keeps the current account; the finally block
                // still restores the cursor.
                if (novaConta == null)
                    return;

                IdContaContabil = novaConta.Id;

                if (IsCentroDeCustosVisivel && !IdCentroDeCustos.HasValue)
                    SelecionaCentroDeCustos();
                if (IsUnidadeDeNegocioVisivel && !IdUnidadeDeNegocio.HasValue)
                    SelecionaUnidadeDeNegocio();
            }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        /// <summary>
        /// Unlike the account picker, a null result here clears the cost centre, which through its
        /// setter also resets the business unit.
        /// </summary>
        public void SelecionaCentroDeCustos()
        {
            try
            {
                view.showWaitCursor();

                var novoCentroDeCusto = view.SelecionaCentroDeCusto();

                IdCentroDeCustos = novoCentroDeCusto?.Id;
            }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        public void SelecionaUnidadeDeNegocio()
        {
            try
            {
                view.showWaitCursor();

                // Offers only the cache's UnidadesFilhasAtivas; a null result clears the unit.
                var novaUnidadeDeNegocio = view.SelecionaUnidadeDeNegocio(Cache.UnidadeDeNegocioCache.UnidadesFilhasAtivas);

                IdUnidadeDeNegocio = novaUnidadeDeNegocio?.Id;
            }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        public void SelecionaImovelRural()
        {
            try
            {
                view.showWaitCursor();
                
                // The list is fetched from the web service on each call, using the session id and
                // the company passed to the constructor.
                var imoveisRurais = WebserviceClients.Services.Imobilizado.ListaImoveisHabilitadosParaLancamentos(Login.SessionId, idEmpresa);
                var imoveisRuraisSelecionaveis = new ExtendedSelectableListFactory().Create(imoveisRurais.Itens, null);
                var novoImovelRural = view.SelecionaItem("Selecione o imóvel", imoveisRuraisSelecionaveis);

                if (novoImovelRural == null)
                    return;

                // Only the id is stored; ImovelRural then resolves it from CacheLocal on the next
                // read.
                IdImovelRural = novoImovelRural.Id;
            }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        /// <summary>
        /// Clears the link to the rural property; the setter drops the cached ImovelRural and
        /// refreshes its description.
        /// </summary>
        public void DesvinculaImovelRural()
        {
            try
            {
                IdImovelRural = null;
            }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        /// <summary>
        /// Closes the view with true only when valida throws nothing; otherwise the collected
        /// messages are shown and the view stays open.
        /// </summary>
        public void Finaliza()
        {
            try
            {
                valida();

                view.Fecha(true);
            }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }
        }
        /// <summary>
        /// Collects every failed rule before throwing one Exception with a line per problem.
        /// Example: an account set with ExigeCentroDeCustos true and no cost centre yields only
        /// "Centro de custos não informado!".
        /// </summary>
        public void Valida()
        {
            var mensagem = new StringBuilder();

            if (!IdContaContabil.HasValue)
                mensagem.AppendLine("Conta contábil não informada!");
            if (IsCentroDeCustosVisivel && !IdCentroDeCustos.HasValue)
                mensagem.AppendLine("Centro de custos não informado!");
            if (IsUnidadeDeNegocioVisivel && !IdUnidadeDeNegocio.HasValue)
                mensagem.AppendLine("Unidade de negócio não informada!");

            if (mensagem.Length > 0)
                throw new Exception(mensagem.ToString());
        }
        /// <summary>
        /// Drops every cached lookup and raises a notification for each bound property, so the view
        /// re-reads everything after the item has been changed without going through the setters.
        /// </summary>
        public void Notifica()
        {
            contaContabil = null;
            centroDeCusto = null;
            unidadeDeNegocio = null;
            clienteFornecedor = null;
            imovelRural = null;

            notify(nameof(IdContaContabil));
            notify(nameof(IdCentroDeCustos));
            notify(nameof(IdUnidadeDeNegocio));
            notify(nameof(IdClienteFornecedor));
            notify(nameof(IdImovelRural));
            notify(nameof(NomeDaContaContabil));
            notify(nameof(DescricaoDaContaContabil));
            notify(nameof(DescricaoDoCentroDeCustos));
            notify(nameof(DescricaoDaUnidadeDeNegocio));
            notify(nameof(DescricaoDoClienteFornecedor));
            notify(nameof(DescricaoDoImovelRural));
            notify(nameof(IsCentroDeCustosVisivel));
            notify(nameof(IsUnidadeDeNegocioVisivel));
            notify(nameof(IsImovelRuralVisivel));
            notify(nameof(Valor));
        }
        /// <summary>
        /// Same rules as Valida, but the messages name the account through NomeDaContaContabil;
        /// Finaliza calls this one.
        /// </summary>
        private void valida()
        {
            var mensagem = new StringBuilder();

            if (!IdContaContabil.HasValue)
                mensagem.AppendLine("Conta contábil não informada!");
            if (IsCentroDeCustosVisivel && !IdCentroDeCustos.HasValue)
                mensagem.AppendLine($"Centro de custos não informado para a conta {NomeDaContaContabil}!");
            if (IsUnidadeDeNegocioVisivel && !IdUnidadeDeNegocio.HasValue)
                mensagem.AppendLine($"Unidade de negócio não informada para a conta {NomeDaContaContabil}!");

            if (mensagem.Length > 0)
                throw new Exception(mensagem.ToString());
        }

        #endregion
    }
}
