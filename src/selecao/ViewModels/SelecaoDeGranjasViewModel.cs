/*
 * Keeps two bindable lists of GranjaDTO items for a pick-and-move selection screen. The
 * constructor fills ItensParaSelecao from CacheLocal.GranjasAtivasPermitidas, and the include and
 * remove methods move items between the two lists. TextoBusca runs a search on the available list
 * whenever it changes. IdsSelecionados is derived from ItensSelecionados on each read, so each
 * move has to raise that property's change notice itself. Atualiza reloads the available list and
 * keeps the current selection. Errors are shown through a view service rather than thrown to the
 * caller.
 */
using DataTransfer.DTO.GranjasDTO;
using Domain.demonstrativoDeBonificacao;
using Facilities;
using Facilities.Caches;
using IxsaVan.Interfaces;
using IxsaVan.viewModel;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace IxsaVan.selecao.ViewModels
{
    public class SelecaoDeGranjasViewModel : VmBase
    {
        private string textoBusca;
        private readonly IViewServices view = new ViewServices();

        public string TextoBusca
        {
            get => textoBusca;
            set
            {
                // The equality check skips both the change notice and a new search when the same
                // text is set again.
                if (String.Equals(textoBusca, value)) return;
                textoBusca = value;
                notify(nameof(TextoBusca));
                buscaItens();
            }
        }
        public ExtendedBindingList<GranjaDTO> ItensParaSelecao { get; } = new ExtendedBindingList<GranjaDTO>();
        public ExtendedBindingList<GranjaDTO> ItensSelecionados { get; } = new ExtendedBindingList<GranjaDTO>();
        /// <summary>
        /// Builds a new list on every read, so callers get a snapshot that later moves do not
        /// alter.
        /// </summary>
        public IEnumerable<int> IdsSelecionados { get => ItensSelecionados.Select(d => d.Id).ToList(); }
        

        public SelecaoDeGranjasViewModel()
        {
            carregaItens();
        }
        

        public void OrdenaItensParaSelecao(string nomeDaPropriedade)
        {
            ItensParaSelecao.Sort(nomeDaPropriedade);
        }

        public void OrdenaItensSelecionados(string nomeDaPropriedade)
        {
            ItensSelecionados.Sort(nomeDaPropriedade);
        }

        public void IncluiItensNaSelecao(IEnumerable<GranjaDTO> itensAMover)
        {
            try
            {
                // Change events are switched off while the loop moves items one at a time. The
                // ResetBindings calls below then refresh bound controls once instead of once per
                // item.
                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensAMover)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                // Only the receiving list is re-sorted by Nome. The source list keeps its previous
                // order, minus the moved items.
                ItensSelecionados.Sort(nameof(GranjaDTO.Nome), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();

                // IdsSelecionados has no field of its own, so its notice must be raised by hand
                // after each move.
                notify(nameof(IdsSelecionados));
            }
            catch (Exception erro)
            {
                view.ShowError(erro);
            }
        }

        public void RemoveItensDaSelecao(IEnumerable<GranjaDTO> itensARemover)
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

                // This mirrors the include path. Here the items return to the available list, so
                // that list is the one re-sorted by Nome.
                ItensParaSelecao.Sort(nameof(GranjaDTO.Nome), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();

                notify(nameof(IdsSelecionados));
            }
            catch (Exception erro)
            {
                view.ShowError(erro);
            }
            
        }

        /// <summary>
        /// An empty selection shows an error message before returning false.
        /// </summary>
        public bool AplicaSelecao() // Informa se tem algum item selecionado para determinar se pode fechar a janela com a seleção
        {

            if (ItensSelecionados.Any())
            {    
                return true;
            }

            view.ShowError("Nenhum item selecionado!");
            return false;
        }

        public void Atualiza()
        {
            // The cache entry is set to null before carregaItens reads that same entry again.
            CacheLocal.GranjasAtivasPermitidas = null;
            carregaItens();
        }

        private void carregaItens()
        {
            try
            {
                view.ShowWaitCursor();
                var listaDeGranjas = CacheLocal.GranjasAtivasPermitidas;
                // The sorted list is written back onto the cached object, so other readers of
                // CacheLocal.GranjasAtivasPermitidas also see it ordered by Nome.
                listaDeGranjas.Granjas = listaDeGranjas.Granjas.OrderBy(g => g.Nome).ToList();
                // Ids that are already selected are left out. For example, cached ids 1, 2 and 3
                // with 2 selected load only 1 and 3. The snapshot is taken once so the list is not
                // rebuilt for every item tested.
                var idsSelecionados = IdsSelecionados;
                ItensParaSelecao.Replace(listaDeGranjas.Granjas.Where(g => !idsSelecionados.Contains(g.Id)).ToList());

            }
            catch (Exception erro)
            {
                view.ShowError(erro);
            }
            finally
            {
                view.ShowDefaultCursor();
            }
        }

        private void buscaItens()
        {
            try
            {
                view.ShowWaitCursor();
                // The finally block restores the default cursor even when the search throws.
                ItensParaSelecao.Search(textoBusca);
            }
            catch (Exception erro)
            {
                view.ShowError(erro);
            }
            finally
            {
                view.ShowDefaultCursor();
            }
        }
    }
}
