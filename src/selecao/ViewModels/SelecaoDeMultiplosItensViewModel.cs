/*
 * Drives a two-list picker over an ExtendedSelectableList. Every item is wrapped as ItemVM in
 * ItensParaSelecao, and the ids passed to the constructor are then moved into ItensSelecionados.
 * The public methods move rows between the lists, either by row index or all at once. Each move
 * turns off list change events, moves the rows, re-sorts the receiving list by Descricao and
 * resets bindings once. AplicaSelecao runs valida, which gathers every broken rule into one
 * exception message, shows that message, and reports whether the selection may be accepted.
 */
using Domain.selectable;
using Facilities.classes;
using IxsaVan.generico;
using IxsaVan.viewModel;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace IxsaVan.selecao.ViewModels
{
    public class SelecaoDeMultiplosItensViewModel : VmBase
    {
        /// <summary>
        /// Wraps a SelectableItem for binding and shows its Caption as Descricao. It raises no
        /// change notices of its own.
        /// </summary>
        public class ItemVM
        {
            public SelectableItem Item { get; }
            public int Id { get => Item.Id; }
            public string Descricao { get => Item.Caption; }
            
            public ItemVM(SelectableItem item) => Item = item;
        }


        private readonly IView view;
        /// <summary>
        /// When true, an empty selection fails valida.
        /// </summary>
        private readonly bool selecaoObrigatoria;
        /// <summary>
        /// Kept after loading because valida compares the selection size with itens.Count.
        /// </summary>
        private readonly ExtendedSelectableList itens;
        private string textoBusca;
        private string titulo;

        public string Titulo
        {
            get => titulo;
            set
            {
                if (String.Equals(titulo, value)) return;
                titulo = value;
                notify(nameof(Titulo));
            }
        }

        public string TextoBusca
        {
            get => textoBusca;
            set
            {
                if (String.Equals(textoBusca, value)) return;
                textoBusca = value;
                notify(nameof(TextoBusca));
                // The search runs directly from the setter, without the wait cursor used
                // elsewhere.
                ItensParaSelecao.Search(textoBusca);
            }
        }

        public ExtendedBindingList<ItemVM> ItensParaSelecao { get; } = new ExtendedBindingList<ItemVM>();
        public ExtendedBindingList<ItemVM> ItensSelecionados { get; } = new ExtendedBindingList<ItemVM>();
        /// <summary>
        /// A new list is built on every read, and valida reads it twice.
        /// </summary>
        public List<int> IdsSelecionados { get => ItensSelecionados.Select(i => i.Id).ToList(); }

        public SelecaoDeMultiplosItensViewModel(IView view, string titulo, ExtendedSelectableList itens, List<int> idsSelecionados, bool selecaoObrigatoria)
        {
            this.view = view;
            this.itens = itens;
            this.selecaoObrigatoria = selecaoObrigatoria;
            // Set through the property so the title change notice is raised.
            Titulo = titulo;

            carregaItensParaSelecao();

            // A null or empty id list leaves every item in the available list.
            if (idsSelecionados != null && idsSelecionados.Any())
            {
                carregaItensSelecionados(idsSelecionados);
            }
        }

        public void OrdenaItensParaSelecao(string nomeDaPropriedade)
        {
            ItensParaSelecao.Sort(nomeDaPropriedade);
        }

        public void OrdenaItensSelecionados(string nomeDaPropriedade)
        {
            ItensSelecionados.Sort(nomeDaPropriedade);
        }

        public bool AplicaSelecao() // Informa se tem algum item selecionado para determinar se pode fechar a janela com a seleção
        {

            try
            {
                valida();
                return true;
            }
            catch (Exception erro)
            {
                view.showMessage(erro);
                return false;
            }
            finally
            {
                // The default cursor is restored whether or not validation passes.
                view.showDefaultCursor();
            }
            
        }

        public void IncluiItensNaSelecao(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);
                // Rows are picked by their current position. For example, indices {0, 2} over [A,
                // B, C] move A and C and leave B. The ToList copy is needed because the loop then
                // removes rows from the list being scanned, which would shift later positions.
                var itensAMover = ItensParaSelecao.Where(d => indices.Contains(ItensParaSelecao.IndexOf(d))).ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensAMover)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                // Only the receiving list is re-sorted by Descricao. The source list keeps its
                // order, minus the moved rows.
                ItensSelecionados.Sort(nameof(ItemVM.Descricao), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();

            }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }

        }

        public void IncluiItensNaSelecao()
        {
            try
            {
                // The copy comes first because removing items while enumerating ItensParaSelecao
                // itself would break the loop.
                var itensAMover = ItensParaSelecao.ToList(); // para replicar a coleção de itens para selecao

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensAMover)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                ItensSelecionados.Sort(nameof(ItemVM.Descricao), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();

            }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }

        }

        public void RemoveItensDaSelecao(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);
                // Uses the same index rule as inclusion, but here the positions refer to
                // ItensSelecionados.
                var itensARemover = ItensSelecionados.Where(d => indices.Contains(ItensSelecionados.IndexOf(d))).ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensARemover)
                {
                    ItensParaSelecao.AddItem(item);
                    ItensSelecionados.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                // Returned rows go back into the available list, which is re-sorted by Descricao.
                ItensParaSelecao.Sort(nameof(ItemVM.Descricao), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();

            }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }

        }

        public void RemoveItensDaSelecao()
        {
            try
            {
                var itensARemover = ItensSelecionados.ToList(); // para replicar a coleção de itens selecionados

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensARemover)
                {
                    ItensParaSelecao.AddItem(item);
                    ItensSelecionados.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                ItensParaSelecao.Sort(nameof(ItemVM.Descricao), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();

            }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }

        }

        private void carregaItensParaSelecao()
        {
            ItensParaSelecao.RaiseListChangedEvents = false;
            ItensParaSelecao.ClearAll();
            // The wrappers are created only here, so the same ItemVM instances later move back and
            // forth between both lists.
            foreach (var item in itens)
            {
                ItensParaSelecao.AddItem(new ItemVM(item));
            }
            ItensParaSelecao.RaiseListChangedEvents = true;
            ItensParaSelecao.ResetBindings();

        }

        private void carregaItensSelecionados(List<int> idsSelecionados)
        {
            try
            {
                // Ids with no matching item are ignored without any message.
                var itensAMover = ItensParaSelecao.Where(i => idsSelecionados.Contains(i.Id)).ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensAMover)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                ItensSelecionados.Sort(nameof(ItemVM.Descricao), ListSortDirection.Ascending);

                ItensSelecionados.ResetBindings();
                ItensParaSelecao.ResetBindings();

            }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }

        }

        private void valida()
        {
            var sb = new StringBuilder();
            
            // Messages are collected so that all broken rules are reported together in one
            // exception.
            if (selecaoObrigatoria && !ItensSelecionados.Any())
            {
                sb.AppendLine("Nenhum item selecionado!");
            }

            // More than 1000 ids is refused unless every item is selected. With 1500 items,
            // selecting 1200 fails and selecting all 1500 passes. Exactly 1000 passes because the
            // check is strictly greater.
            if (IdsSelecionados.Count > 1000 && IdsSelecionados.Count < itens.Count)
            {
                sb.AppendLine("Seleção ultrapassou o limite de 1000 itens!");
            }

            if (sb.Length > 0)
            {
                // The exception goes to AplicaSelecao, which shows its text and returns false.
                throw new Exception(sb.ToString());
            }
        }
    }
}
