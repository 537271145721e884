/*
 * Drives a two-list picker for stock items: each item loaded through ItensDeEstoque lands either
 * in the available list or in the selected list, and the include and remove methods move ItemVM
 * objects between them. Selected ids may be given before or after the item list, because the item
 * setter rebuilds the available list and then reapplies the stored ids. Each list has its own
 * search text, and IdsSelecionados and NomesSelecionados are derived from the selected list on
 * every read.
 */
using DataTransfer.DTO;
using static Facilities.Caches.Cache;
using IxsaVan.generico;
using IxsaVan.Interfaces;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace IxsaVan.viewModel
{
    public class SelecaoDeItensDeEstoqueViewModel : VmBase
    {
        /// <summary>
        /// Wraps one stock item so the lists can sort and search by Id, Nome and Grupo; Grupo reads
        /// the group's name, so an item with a null group throws when Grupo is read.
        /// </summary>
        public class ItemVM
        {
            public ItemDeEstoqueDTO ItemDeEstoque { get; }
            public int Id => ItemDeEstoque.Id;
            public string Nome => ItemDeEstoque.Nome;
            public string Grupo => ItemDeEstoque.Grupo.Nome;

            public ItemVM(ItemDeEstoqueDTO itemDeEstoque)
            {
                ItemDeEstoque = itemDeEstoque;
            }
        }

        private readonly IViewServices view;
        private List<ItemDeEstoqueDTO> itensDeEstoque;
        /// <summary>
        /// Ids requested by the caller, kept so they can be applied again when the item list
        /// arrives later.
        /// </summary>
        private IEnumerable<int> idsItensDeEstoqueSelecionados;

        public ExtendedBindingList<ItemVM> ItensParaSelecao { get; } = new ExtendedBindingList<ItemVM>();
        public ExtendedBindingList<ItemVM> ItensSelecionados { get; } = new ExtendedBindingList<ItemVM>();

        private string textoBusca;
        public string TextoBusca
        {
            get { return textoBusca; }
            set
            {
                if (string.Equals(textoBusca, value, StringComparison.Ordinal)) return;
                textoBusca = value;
                Notify(nameof(TextoBusca));
                buscaItens();
            }
        }
        /// <summary>
        /// Second search text, which filters the selected list instead of the available one.
        /// </summary>
        private string textoBusca1;
        public string TextoBusca1
        {
            get { return textoBusca1; }
            set
            {
                if (string.Equals(textoBusca1, value, StringComparison.Ordinal)) return;
                textoBusca1 = value;
                Notify(nameof(TextoBusca1));
                buscaItensSelecionados();
            }
        }

        public List<ItemDeEstoqueDTO> ItensDeEstoque
        {
            get { return itensDeEstoque; }
            set
            {
                if (Equals(itensDeEstoque, value)) return;
                itensDeEstoque = value;
                Notify(nameof(ItensDeEstoque));
                // Setting null stops here, leaving both lists as they were.
                if (itensDeEstoque == null) return;
                // Available items are rebuilt first, skipping ids already selected, and only then
                // are the stored ids moved across.
                carregaItensParaSelecao();
                carregaItensSelecionados();
            }
        }

        public IEnumerable<int> IdsSelecionados
        {
            // Built from the selected list on each read, so it reflects include and remove moves
            // rather than the ids originally given.
            get { return ItensSelecionados.Select(d => d.ItemDeEstoque.Id).ToList(); }
            set
            {
                if (Equals(IdsSelecionados, value)) return;
                idsItensDeEstoqueSelecionados = value;
                carregaItensSelecionados();
                Notify(nameof(IdsSelecionados));
            }
        }

        public string NomesSelecionados
        {
            get
            {
                List<string> nomesSelecionados = ItensSelecionados.OrderBy(c => c.Nome).Select(c => c.Nome).ToList();
                if (!nomesSelecionados.Any()) return "Qualquer";
                // E.g. 3 selected with 7 still available gives "3 de 10"; none selected gives
                // "Qualquer", and exactly one gives that item's name.
                if (nomesSelecionados.Count != 1) return $"{nomesSelecionados.Count} de {ItensParaSelecao.Count + ItensSelecionados.Count }";
                return nomesSelecionados.First();
            }
        }

        public SelecaoDeItensDeEstoqueViewModel(IViewServices view)
        {
            this.view = view;
        }

        public void OrdenaItensParaSelecao(string nomeDaPropriedade)
        {
            ItensParaSelecao.Sort(nomeDaPropriedade);
        }

        public void OrdenaItensSelecionados(string nomeDaPropriedade)
        {
            ItensSelecionados.Sort(nomeDaPropriedade);
        }

        public void IncluiItensNaSelecao(IEnumerable<ItemVM> itensAMover)
        {
            try
            {
                // List events are suspended while items move, and one ResetBindings per list
                // follows, so bound views refresh once instead of once per item.
                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;
                foreach (ItemVM item in itensAMover)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }
                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;
                // Only the list receiving items is re-sorted by name; the list losing items keeps
                // its order.
                ItensSelecionados.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);
                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
                // These properties are computed, so they are raised by name for bindings to read
                // them again.
                notify(nameof(IdsSelecionados));
                notify(nameof(NomesSelecionados));
            }
            catch (Exception ex)
            {
                view.ShowError(ex);
            }
        }

        public void RemoveItensDaSelecao(IEnumerable<ItemVM> itensARemover)
        {
            try
            {
                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensARemover)
                {
                    ItensParaSelecao.AddItem(item);
                    ItensSelecionados.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                // Returned items are sorted back into the available list by name.
                ItensParaSelecao.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();

                notify(nameof(IdsSelecionados));
                notify(nameof(NomesSelecionados));
            }
            catch (Exception ex)
            {
                view.ShowError(ex);
            }
        }

        private void carregaItensParaSelecao()
        {
            ItensParaSelecao.RaiseListChangedEvents = false;

            ItensParaSelecao.ClearAll();
            foreach (var itemDeEstoque in itensDeEstoque)
            {
                // Items already selected are left out, so the same id never appears in both lists.
                if (ItensSelecionados.FirstOrDefault(i => i.Id == itemDeEstoque.Id) != null) continue;
                ItensParaSelecao.AddItem(new ItemVM(itemDeEstoque));
            }

            ItensParaSelecao.RaiseListChangedEvents = true;
            ItensParaSelecao.ResetBindings();
            // Reapplies the current search so a reload does not show unfiltered items while a
            // search text is active.
            if (textoBusca != null) buscaItens();
        }

        private void carregaItensSelecionados()
        {
            try
            {
                // Without requested ids nothing moves, and items already selected stay where they
                // are.
                if (idsItensDeEstoqueSelecionados == null) return;
                // Ids are matched only against available items, so ids set before ItensDeEstoque
                // move nothing until the item list is set. Matches are copied to a list first
                // because the loop below removes them from ItensParaSelecao.
                var itensSelecionados = ItensParaSelecao.Where(d => idsItensDeEstoqueSelecionados.Contains(d.ItemDeEstoque.Id)).ToList();
                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var itemDeEstoque in itensSelecionados)
                {
                    ItensSelecionados.AddItem(itemDeEstoque);
                    ItensParaSelecao.RemoveItem(itemDeEstoque);
                }
                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;
                ItensSelecionados.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);
                ItensSelecionados.ResetBindings();
                ItensParaSelecao.ResetBindings();
            }
            catch (Exception ex)
            {
                view.ShowError(ex);
            }

        }

        /// <summary>
        /// Filtering is delegated to the list's Search behind a wait cursor; errors are shown and
        /// the cursor is restored either way.
        /// </summary>
        private void buscaItens()
        {
            try
            {
                view.ShowWaitCursor();
                ItensParaSelecao.Search(textoBusca);
            }
            catch (Exception ex)
            {
                view.ShowError(ex);
            }
            finally
            {
                view.ShowDefaultCursor();
            }
        }

        private void buscaItensSelecionados()
        {
            try
            {
                view.ShowWaitCursor();
                ItensSelecionados.Search(textoBusca1);
            }
            catch (Exception ex)
            {
                view.ShowError(ex);
            }
            finally
            {
                view.ShowDefaultCursor();
            }
        }
    }
}
