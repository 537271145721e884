/*
 * Presents the items of an accounting classification DTO for editing in a view, keeping a parallel
 * list of item view models whose positions match `classificacao.Itens` one to one. Adding,
 * changing and removing items act on both lists at the same index and then announce `ValorTotal`.
 * All editing is refused in query mode. `Finaliza` validates every item and checks that the
 * classification total equals the reference value passed at construction, then closes the view
 * only if no error text was gathered.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using Infra.Type;
using DataTransfer.DTO;
using IxsaVan.contabil.Interfaces;
using IxsaVan.viewModel;
using Domain.entity;
using Facilities.Caches;

namespace IxsaVan.contabil.ViewModels
{
    public class DivisaoContabilViewModel : VmBase
    {
        /// <summary>
        /// View used both for editing single items and for showing exceptions, the default cursor
        /// and closing.
        /// </summary>
        readonly IDivisaoContabilView view;
        readonly ClassificacaoContabilDTO classificacao;
        /// <summary>
        /// Amount the classification total must equal exactly for `valida` to succeed.
        /// </summary>
        readonly decimal valorDeReferencia;

        public bool IsModoConsulta { get; }
        /// <summary>
        /// Read from the system parameter cache on every get, so it follows the current parameter
        /// value rather than one captured at construction.
        /// </summary>
        public bool IsImovelRuralVisivel
        {
            get
            {
                return Facilities.Caches.Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IRPF_ATIVADO");
            }
        }

        public decimal ValorTotal { get { return classificacao.ValorTotal; } }
        public ExtendedBindingList<ItemVM> ItensVM { get; } = new ExtendedBindingList<ItemVM>();

        public DivisaoContabilViewModel(IDivisaoContabilView view, bool isModoConsulta, ClassificacaoContabilDTO classificacao, decimal valorDeReferencia)
        {
            this.view = view;
            this.classificacao = classificacao;
            this.valorDeReferencia = valorDeReferencia;
            this.IsModoConsulta = isModoConsulta;
            // Fills `ItensVM` before the view binds, so the view model list starts in the same
            // order as `classificacao.Itens`.
            carregaItens();
        }

        /// <summary>
        /// Returns false when in query mode, when the user cancels the edit, or on an error that
        /// the view has already shown; the item is added to both lists only after a confirmed edit.
        /// </summary>
        public bool IncluiItem()
        {
            try
            {
                if (IsModoConsulta) return false;

                var item = new ClassificacaoContabilDTO.Item();
                if (!view.EditaItem(item, this.classificacao.IdEmpresa))
                {
                    return false;
                }
                classificacao.Itens.Add(item);
                ItensVM.AddItem(new ItemVM(item));
                notify(nameof(ValorTotal));
                return true;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Edits a clone so that cancelling leaves the stored item untouched; only a confirmed edit
        /// is copied back into the existing item instance.
        /// </summary>
        public void AlteraItem(int indice)
        {
            try
            {
                if (IsModoConsulta) return;

                var itemVM = ItensVM[indice];
                var item = itemVM.Item.Clona();
                if (!view.EditaItem(item, this.classificacao.IdEmpresa))
                {
                    return;
                }
                ClassificacaoContabilDTO.Item.Copia(item, itemVM.Item);
                // `Copia` writes the item directly and bypasses the `ItemVM` setters, so no
                // notifications fire; they are raised here, and the list is reset so bound grids
                // redraw the row.
                itemVM.NotifyAll();
                this.ItensVM.ResetBindings();
                notify(nameof(ValorTotal));
            }
            catch (IndexOutOfRangeException) { }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        /// <summary>
        /// Removes the item at the same index from the view model list and from the DTO list, which
        /// keeps the two lists aligned.
        /// </summary>
        public bool ExcluiItem(int indice)
        {
            try
            {
                if (IsModoConsulta) return false;

                // The view model list is changed first, so if this call throws, the DTO list is
                // left unchanged.
                ItensVM.RemoveAt(indice);
                classificacao.Itens.RemoveAt(indice);
                notify(nameof(ValorTotal));
                return true;
            }
            catch (IndexOutOfRangeException)
            {
                return false;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// `valida` throws when any item or the total is invalid, so `Fecha(true)` runs only on
        /// success; on failure the message is shown and the view stays open.
        /// </summary>
        public void Finaliza()
        {
            try
            {
                valida();
                this.view.Fecha(true);
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        void carregaItens()
        {
            try
            {
                // List change events are switched off during the bulk add and followed by a single
                // reset, so bound controls refresh once instead of once per item.
                ItensVM.ClearAll();
                ItensVM.RaiseListChangedEvents = false;
                foreach (var item in classificacao.Itens)
                {
                    ItensVM.AddItem(new ItemVM(item));
                }
                ItensVM.RaiseListChangedEvents = true;
                ItensVM.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                // Runs whether or not loading failed, so the cursor is restored either way.
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Gathers every problem before throwing, so the user sees all of them in a single message.
        /// </summary>
        void valida()
        {
            StringBuilder sb = new StringBuilder();
            var errosDetalhados = new List<string>();
            foreach (var item in ItensVM)
            {
                try
                {
                    item.Valida();
                }
                catch (Exception e)
                {
                    // Each item packs its errors one per line, so splitting on '\n' and dropping
                    // empty pieces turns them back into single messages.
                    var erros = e.Message.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    errosDetalhados.AddRange(erros);
                }
            }
            // Removes repeats across items: if two items both lack an account, "Conta contábil não
            // informada!" appears once.
            errosDetalhados = errosDetalhados.Distinct().ToList();
            foreach (var erro in errosDetalhados)
            {
                sb.Append(erro);
            }

            // Exact decimal comparison: a total of 99.99 against a reference of 100.00 adds this
            // line.
            if (this.ValorTotal != this.valorDeReferencia)
            {
                sb.AppendLine("Valor total informado não corresponde ao valor da operação!");
            }

            if (sb.Length > 0)
                throw new Exception(sb.ToString());
        }

        /// <summary>
        /// Wraps a single DTO item for binding. Each setter writes through to the item and then
        /// raises change notifications for the derived descriptions and flags that depend on it.
        /// </summary>
        public class ItemVM : VmBase
        {
            public ClassificacaoContabilDTO.Item Item { get; }

            public int? IdContaContabil
            {
                get { return Item.IdContaContabil; }
                set
                {
                    // Setting the current value again returns early, so no notifications are
                    // raised.
                    if (Object.Equals(IdContaContabil, value)) return;
                    Item.IdContaContabil = value;
                    // Changing the account changes which fields the account requires, so the name,
                    // description and both visibility flags are announced along with the id.
                    notificaPropriedade(() => NomeDaContaContabil);
                    notificaPropriedade(() => DescricaoDaContaContabil);
                    notificaPropriedade(() => IsCentroDeCustosVisivel);
                    notificaPropriedade(() => IsUnidadeDeNegocioVisivel);
                    notificaPropriedade(() => IdContaContabil);
                }
            }
            public int? IdCentroDeCustos
            {
                get { return Item.IdCentroDeCustos; }
                set
                {
                    if (Object.Equals(IdCentroDeCustos, value)) return;
                    Item.IdCentroDeCustos = value;
                    notificaPropriedade(() => DescricaoDoCentroDeCustos);
                    // `DescricaoDoObjeto` depends on this id, so it is announced along with it.
                    notificaPropriedade(() => DescricaoDoObjeto);
                    notificaPropriedade(() => IdCentroDeCustos);
                }
            }
            public int? IdUnidadeDeNegocio
            {
                get { return Item.IdUnidadeDeNegocio; }
                set
                {
                    if (Object.Equals(IdUnidadeDeNegocio, value)) return;
                    Item.IdUnidadeDeNegocio = value;
                    notificaPropriedade(() => DescricaoDaUnidadeDeNegocio);
                    notificaPropriedade(() => DescricaoDoObjeto);
                    notificaPropriedade(() => IdUnidadeDeNegocio);
                }
            }
            public int? IdImovelRural
            {
                get { return Item.IdImovelRural; }
                set
                {
                    if (Object.Equals(IdImovelRural, value)) return;
                    Item.IdImovelRural = value;
                    notificaPropriedade(() => IdImovelRural);
                }
            }
            public int? IdClienteFornecedor
            {
                get { return Item.IdClienteFornecedor; }
                set
                {
                    if (Object.Equals(IdClienteFornecedor, value)) return;
                    Item.IdClienteFornecedor = value;
                    notificaPropriedade(() => DescricaoDoClienteFornecedor);
                    notificaPropriedade(() => DescricaoDoObjeto);
                    notificaPropriedade(() => IdClienteFornecedor);
                }
            }

            public string NomeDaContaContabil
            {
                get
                {
                    var conta = Cache.ContaContabilCache.ConsultaContaPorId(IdContaContabil);
                    return (conta == null ? null : conta.Nome);
                }
            }
            public string DescricaoDaContaContabil
            {
                get
                {
                    var conta = Cache.ContaContabilCache.ConsultaContaPorId(IdContaContabil);
                    return (conta == null ? null : string.Format("{0} - {1} ({2})", conta.Classificacao, conta.Nome, conta.CodigoReduzido));
                }
            }
            public string DescricaoDoCentroDeCustos
            {
                get
                {
                    // Returns an empty string when no id is set, but null when an id is set and
                    // not found in the local cache.
                    if (!IdCentroDeCustos.HasValue) return string.Empty;
                    var centroDeCusto = CacheLocal.CentrosDeCustos.FirstOrDefault(c => c.Id == IdCentroDeCustos.Value);
                    return centroDeCusto == null ? null : string.Format("{0} - {1}", centroDeCusto.Id, centroDeCusto.Nome);
                }
            }
            public string DescricaoDaUnidadeDeNegocio
            {
                get
                {
                    var unidade = Cache.UnidadeDeNegocioCache.Consulta(IdUnidadeDeNegocio);
                    return unidade == null ? null : string.Format("{0} - {1}", unidade.Id, unidade.Nome);
                }
            }
            public string DescricaoDoImovelRural
            {
                get
                {
                    var imovelRural = !Item.IdImovelRural.HasValue ?
                        null :
                        Facilities.Caches.CacheLocal.ImoveisRurais.Itens
                                    .FirstOrDefault(c => c.Id == Item.IdImovelRural.Value);
                    return imovelRural == null ? null : string.Format("{0} - {1}", imovelRural.Id, imovelRural.Nome);
                }
            }
            public string DescricaoDoClienteFornecedor
            {
                get
                {
                    var clienteFornecedor = Cache.ClienteFornecedorCache.Consulta(IdClienteFornecedor);
                    return clienteFornecedor == null ? null : string.Format("{0} - {1}", clienteFornecedor.Id, clienteFornecedor.Nome);
                }
            }
            /// <summary>
            /// Uses the first non-empty description in fixed priority: cost center, then business
            /// unit, then client or supplier. For example, if both a cost center and a client are
            /// set, the cost center is shown.
            /// </summary>
            public string DescricaoDoObjeto
            {
                get
                {
                    if (!string.IsNullOrEmpty(DescricaoDoCentroDeCustos)) return DescricaoDoCentroDeCustos;
                    if (!string.IsNullOrEmpty(DescricaoDaUnidadeDeNegocio)) return DescricaoDaUnidadeDeNegocio;
                    if (!string.IsNullOrEmpty(DescricaoDoClienteFornecedor)) return DescricaoDoClienteFornecedor;

                    return string.Empty;
                }
            }
            public bool IsCentroDeCustosVisivel
            {
                get
                {
                    if (!IdContaContabil.HasValue) return false;
                    var conta = Cache.ContaContabilCache.ConsultaContaPorId(IdContaContabil);
                    return conta != null && conta.ExigeCentroDeCustos;
                }
            }
            /// <summary>
            /// The two flags exclude each other: if the account requires both a cost center and a
            /// business unit, only the cost center is shown and required.
            /// </summary>
            public bool IsUnidadeDeNegocioVisivel
            {
                get
                {
                    if (!IdContaContabil.HasValue) return false;
                    var conta = Cache.ContaContabilCache.ConsultaContaPorId(IdContaContabil);
                    return conta != null && conta.ExigeUnidadeDeNegocios && !conta.ExigeCentroDeCustos;
                }
            }

            public decimal Valor
            {
                get { return Item.Valor; }
                set
                {
                    if (Object.Equals(Valor, value)) return;
                    this.Item.Valor = value;
                    notificaPropriedade(() => Valor);
                }
            }

            public ItemVM(ClassificacaoContabilDTO.Item item)
            {
                this.Item = item;
            }

            /// <summary>
            /// Throws one exception that lists every missing field, one per line, which the parent
            /// `valida` splits apart again. For example, an account that requires a cost center but
            /// has none yields a single line naming that account.
            /// </summary>
            public void Valida()
            {
                StringBuilder sb = new StringBuilder();

                if (!IdContaContabil.HasValue)
                {
                    sb.AppendLine("Conta contábil não informada!");
                }
                // A cost center is required only when the chosen account asks for one; with no
                // account set, this flag is false and only the missing-account line is added.
                if (IsCentroDeCustosVisivel)
                {
                    if (!IdCentroDeCustos.HasValue)
                    {
                        sb.AppendLine($"Centro de custos não informado para a conta {NomeDaContaContabil}!");
                    }
                }
                if (IsUnidadeDeNegocioVisivel)
                {
                    if (!IdUnidadeDeNegocio.HasValue)
                    {
                        sb.AppendLine($"Unidade de negócio não informada para a conta {NomeDaContaContabil}!");
                    }
                }

                if (sb.Length > 0)
                    throw new Exception(sb.ToString());
            }
        }
    }
}
