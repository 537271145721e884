/*
 * Backs a two-list picker for cost centres. The service result for the current filter fills an
 * available list, and items move between it and a chosen list, either by index or all at once. The
 * filter is read lazily from a saved user preference. It is written back whenever one of its four
 * flags changes, which also reloads the centres and rebuilds the available list while keeping
 * chosen items out of it. Every move suppresses list-change events, works from a snapshot,
 * re-sorts the receiving list by Nome and resets both bindings once.
 */
using DataTransfer.DTO;
using Facilities.classes;
using Infra.Type;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WebserviceClients.Services;

namespace IxsaVan.selecao.ViewModels
{
    public class SelecaoDeCentrosDeCustosViewModel : viewModel.VmBase
    {
        #region Privates Fields

        /// <summary>
        /// Used for cursors, error messages and closing; every public action and the constructor
        /// call into it, so it must not be null.
        /// </summary>
        private readonly generico.IView view;
        /// <summary>
        /// Starts empty so that, if the first service call fails, the list rebuild and valida still
        /// see an empty sequence instead of null.
        /// </summary>
        private IEnumerable<CentroDeCustoDTO> centrosDeCustos = Enumerable.Empty<CentroDeCustoDTO>();
        /// <summary>
        /// Cached by the Filtro getter; stays null until the first read.
        /// </summary>
        private FiltroSelecaoDeCentrosDeCustosDTO filtro;
        private string textoBusca;

        #endregion

        #region Properties

        public string TextoBusca
        {
            get => textoBusca;
            set
            {
                // Ordinal comparison, so only a real text change notifies and re-runs the search;
                // a change only in letter case still counts as a change.
                if (string.Equals(textoBusca, value, StringComparison.Ordinal)) return;

                textoBusca = value;

                Notify(nameof(TextoBusca));

                // The result of Search is discarded, so the setter returns without waiting for it.
                _ = ItensParaSelecao.Search(textoBusca);
            }
        }

        /// <summary>
        /// Recomputed from ItensSelecionados on every read, so callers that read it repeatedly,
        /// such as valida, build a new list each time.
        /// </summary>
        public List<int> IdsSelecionados => ItensSelecionados.Select(i => i.CentroDeCusto.Id).ToList();

        public List<CentroDeCustoDTO> CentrosSelecionados => ItensSelecionados.Select(i => i.CentroDeCusto).ToList();

        public FiltroSelecaoDeCentrosDeCustosDTO Filtro
        {
            get
            {
                if (filtro != null) return filtro;

                // The same preference key is written by the four flag setters below; a null value
                // means nothing was saved, and the defaults are used.
                var filtroSerializado = Login.GetPreferencia("FiltroSelecaoDeCentrosDeCustos", null);

                // Example: with no saved preference, the filter includes active and non-productive
                // centres.
                filtro = filtroSerializado != null ?
                    JsonConvert.DeserializeObject<FiltroSelecaoDeCentrosDeCustosDTO>(filtroSerializado) :
                    new FiltroSelecaoDeCentrosDeCustosDTO { IsIncluirAtivos = true, IsIncluirNaoProdutivos = true };

                return filtro;
            }
        }

        public bool IsIncluirAtivos
        {
            get => Filtro.IsIncluirAtivos;
            set
            {
                // Returning early when the value is unchanged skips saving and reloading when a
                // binding re-sends the same value.
                if (IsIncluirAtivos == value) return;

                Filtro.IsIncluirAtivos = value;

                // The whole filter is serialized, so all four flags persist together; the save
                // result is discarded.
                _ = Login.SetPreferencia("FiltroSelecaoDeCentrosDeCustos", JsonConvert.SerializeObject(Filtro));

                // Order matters: the centres must be reloaded before the list is rebuilt from
                // them. Chosen items remain in ItensSelecionados and are excluded from the rebuilt
                // list by Id.
                recuperaCentrosDeCustos();
                carregaItensParaSelecao();

                // Notification comes last, after both lists already reflect the new filter.
                Notify(nameof(IsIncluirAtivos));
            }
        }

        public bool IsIncluirInativos
        {
            get => Filtro.IsIncluirInativos;
            set
            {
                // Same sequence as IsIncluirAtivos: store, persist, reload, rebuild, then notify.
                if (IsIncluirInativos == value) return;

                Filtro.IsIncluirInativos = value;

                _ = Login.SetPreferencia("FiltroSelecaoDeCentrosDeCustos", JsonConvert.SerializeObject(Filtro));

                recuperaCentrosDeCustos();
                carregaItensParaSelecao();

                Notify(nameof(IsIncluirInativos));
            }
        }

        public bool IsIncluirProdutivos
        {
            get => Filtro.IsIncluirProdutivos;
            set
            {
                if (IsIncluirProdutivos == value) return;

                Filtro.IsIncluirProdutivos = value;

                _ = Login.SetPreferencia("FiltroSelecaoDeCentrosDeCustos", JsonConvert.SerializeObject(Filtro));

                recuperaCentrosDeCustos();
                carregaItensParaSelecao();

                Notify(nameof(IsIncluirProdutivos));
            }
        }

        public bool IsIncluirNaoProdutivos
        {
            get => Filtro.IsIncluirNaoProdutivos;
            set
            {
                if (IsIncluirNaoProdutivos == value) return;

                Filtro.IsIncluirNaoProdutivos = value;

                _ = Login.SetPreferencia("FiltroSelecaoDeCentrosDeCustos", JsonConvert.SerializeObject(Filtro));

                recuperaCentrosDeCustos();
                carregaItensParaSelecao();

                Notify(nameof(IsIncluirNaoProdutivos));
            }
        }

        /// <summary>
        /// Loaded centres that are not chosen. ItemVM objects move between this list and
        /// ItensSelecionados; they are not recreated.
        /// </summary>
        public ExtendedBindingList<ItemVM> ItensParaSelecao { get; } = new ExtendedBindingList<ItemVM>();

        public ExtendedBindingList<ItemVM> ItensSelecionados { get; } = new ExtendedBindingList<ItemVM>();

        #endregion

        #region Constructors 

        public SelecaoDeCentrosDeCustosViewModel(generico.IView view, List<int> idsSelecionados)
        {
            this.view = view;

            // Nothing is chosen yet, so the rebuilt list holds every loaded centre; only after
            // that can the preselected ones be moved across.
            recuperaCentrosDeCustos();
            carregaItensParaSelecao();

            if (idsSelecionados != null && idsSelecionados.Any()) carregaItensSelecionados(idsSelecionados);
        }

        #endregion

        #region Metodos Publicos

        public void OrdenaItensParaSelecao(string nomeDaPropriedade) => ItensParaSelecao.Sort(nomeDaPropriedade);

        public void OrdenaItensSelecionados(string nomeDaPropriedade) => ItensSelecionados.Sort(nomeDaPropriedade);

        public void AplicaSelecao()
        {
            try
            {
                valida();

                // Reached only when valida threw nothing.
                view.Fecha(true);
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                // Restores the default cursor whether validation passed or failed.
                view.showDefaultCursor();
            }
        }

        #region Campo Para Seleção

        public void IncluiItensNaSelecao(IEnumerable<int> indices)
        {
            try
            {
                // Indices are checked before use; if this throws, the message is shown and nothing
                // moves.
                ValidadorDeIndices.Valida(indices);

                // Items are matched by their current position and copied out first, because
                // removing from the list while enumerating it would fail. Example: indices {0, 2}
                // on [A, B, C] pick A and C.
                var itensSelecionados = ItensParaSelecao.Where(d =>
                            indices.Contains(ItensParaSelecao.IndexOf(d))).ToList();

                // Events are off during the loop so bound controls don't refresh per item;
                // ResetBindings below issues a single refresh for each list.
                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensSelecionados)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                // Only the receiving list is re-sorted; the source keeps its order minus the moved
                // items.
                ItensSelecionados.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        public void IncluiItensNaSelecao()
        {
            try
            {
                // Snapshot of every available item; no index validation applies, and an empty list
                // simply moves nothing.
                var itensAMover = ItensParaSelecao.ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensAMover)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                ItensSelecionados.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        #endregion

        #region Campos Selecionados

        public void RemoveItensDaSelecao(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);

                // Same snapshot-by-position as on the available side, taken before any removal.
                var itensSelecionados = ItensSelecionados.Where(d =>
                    indices.Contains(ItensSelecionados.IndexOf(d))).ToList();


                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensSelecionados)
                {
                    ItensParaSelecao.AddItem(item);
                    ItensSelecionados.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                // Returned items are merged back in name order.
                ItensParaSelecao.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        public void RemoveItensDaSelecao()
        {
            try
            {
                // Copies the list first because the loop empties ItensSelecionados.
                var itensSelecionados = ItensSelecionados.ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensSelecionados)
                {
                    ItensParaSelecao.AddItem(item);
                    ItensSelecionados.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                ItensParaSelecao.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        #endregion

        #endregion

        #region Metodos Privados

        private void recuperaCentrosDeCustos()
        {
            try
            {
                view.showWaitCursor();

                // On failure the assignment is skipped, so centrosDeCustos keeps the previously
                // loaded centres, and the lists are rebuilt from those.
                centrosDeCustos = ContabilidadeGerencial.ListaCentrosDeCustosUsandoFiltro(Login.SessionId, Filtro);
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Rebuilds the available list from the last loaded centres, leaving out those already
        /// chosen. If the service call failed on first load, centrosDeCustos is still empty.
        /// </summary>
        private void carregaItensParaSelecao()
        {
            ItensParaSelecao.RaiseListChangedEvents = false;

            ItensParaSelecao.ClearAll();

            // Read once before the loop, so the filter checks against one list instead of
            // rebuilding it for each centre.
            var idsJaSelecionados = IdsSelecionados;

            foreach (var centroDeCusto in centrosDeCustos.Where(c => !idsJaSelecionados.Contains(c.Id))) ItensParaSelecao.AddItem(new ItemVM(centroDeCusto));

            ItensParaSelecao.RaiseListChangedEvents = true;

            ItensParaSelecao.ResetBindings();
        }

        private void carregaItensSelecionados(List<int> idsSelecionados)
        {
            try
            {
                // Ids with no matching loaded centre are ignored. Example: ids [3, 7] with centres
                // 1 to 5 loaded move only centre 3.
                var itensSelecionados = ItensParaSelecao.Where(d => idsSelecionados.Contains(d.CentroDeCusto.Id)).ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensSelecionados)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                ItensSelecionados.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);

                ItensSelecionados.ResetBindings();
                ItensParaSelecao.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        private void valida()
        {
            var erro = new System.Text.StringBuilder();

            // Both checks run, so one exception can carry both messages, one per line.
            if (!IdsSelecionados.Any()) erro.AppendLine("Nenhum item selecionado!");

            // Selecting everything loaded is allowed past the limit. Example: with 150 centres
            // loaded, choosing all 150 passes but choosing 120 fails; 100 or fewer always passes
            // this check.
            if (IdsSelecionados.Count > 100 && IdsSelecionados.Count < centrosDeCustos.Count())
                erro.AppendLine("Seleção ultrapassou o limite de 100 itens!");

            // The combined text reaches the user through AplicaSelecao, which catches and shows
            // it.
            if (erro.Length > 0) throw new Exception(erro.ToString());
        }

        #endregion

        /// <summary>
        /// Row wrapper whose flat properties let the lists bind and sort by property name; it keeps
        /// a reference to the DTO rather than copying its fields.
        /// </summary>
        public class ItemVM
        {
            public CentroDeCustoDTO CentroDeCusto { get; }

            public int Id => CentroDeCusto.Id;

            public string Nome => CentroDeCusto.Nome;

            public string NomeDaUnidadeDeNegocio => CentroDeCusto.NomeDaUnidade;

            /// <summary>
            /// Derived from Ativo: false gives "Inativo", true gives "Ativo".
            /// </summary>
            public string Situacao => !CentroDeCusto.Ativo ? "Inativo" : "Ativo";

            public ItemVM(CentroDeCustoDTO centroDeCusto) => CentroDeCusto = centroDeCusto;
        }
    }
}
