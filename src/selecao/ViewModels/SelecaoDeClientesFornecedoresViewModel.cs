using DataTransfer.DTO;
using Facilities.classes;
using Facilities.Caches;
using IxsaVan.generico;
using IxsaVan.selecao.Interfaces;
using IxsaVan.viewModel;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

using static System.Windows.SystemParameters;
using Infra.TypeExtension;
using System.ComponentModel;
using Infra.Xaml;
using System.Windows.Controls;

namespace IxsaVan.selecao.ViewModels
{
    public class SelecaoDeClientesFornecedoresViewModel : VmBase
    {
        private readonly List<int> idsCategorias = new List<int>();

        private readonly ISelecaoDeClientesFornecedoresView view;

        // Clientes e fornecedores.
        private readonly List<ClienteFornecedorDTO> clientesFornecedores;

        private string textoBusca;
        public string TextoBusca
        {
            get => textoBusca;
            set
            {
                // Setting the same text again returns early, so no search runs and no change
                // notification is raised.
                if (string.Equals(textoBusca, value)) return;

                textoBusca = value;
                OnPropertyChanged(nameof(TextoBusca));

                // Each change of the text searches the available list right away.
                buscaItens();
            }
        }

        private string textoBusca1;
        public string TextoBusca1
        {
            get => textoBusca1;
            set
            {
                if (string.Equals(textoBusca1, value)) return;

                textoBusca1 = value;
                OnPropertyChanged(nameof(TextoBusca1));

                // This text searches only the chosen list, independently of TextoBusca.
                buscaItensSelecionados();
            }
        }

        /// <summary>
        /// The list is rebuilt from the chosen items on every read.
        /// </summary>
        public List<int> IdsSelecionados { get { return ItensSelecionados.Select(d => d.ClienteFornecedor.Id).ToList(); } }

        public List<CategoriaDeClienteFornecedorDTO> Categorias
        {
            get
            {
                // The list is read from the cache and sorted by name on every read, so each call
                // returns a new list.
                return CacheLocal.CategoriasDeClientesFornecedores
                    .OrderBy(c => c.Nome)
                    .ToList();
            }
        }

        /// <summary>
        /// Itens para seleção.
        /// </summary>
        public ExtendedBindingList<ItemVM> ItensParaSelecao { get; } = new ExtendedBindingList<ItemVM>();

        /// <summary>
        /// Itens selecionados.
        /// </summary>
        public ExtendedBindingList<ItemVM> ItensSelecionados { get; } = new ExtendedBindingList<ItemVM>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view"></param>
        public SelecaoDeClientesFornecedoresViewModel(ISelecaoDeClientesFornecedoresView view, List<ClienteFornecedorDTO> clientesFornecedores, List<int> idsSelecionados)
        {
            this.view = view;
            this.clientesFornecedores = clientesFornecedores;

            // The available list must be loaded before preselection, because preselection moves
            // items out of it. Ids absent from the input list, or filtered out, are ignored
            // without any error.
            carregaItensParaSelecao();

            // A null or empty id list leaves the chosen list empty.
            if (idsSelecionados != null && idsSelecionados.Any())
                carregaItensSelecionados(idsSelecionados);
        }

        /// <summary>
        /// Ordena os itens que podem ser selecionados.
        /// </summary>
        public void OrdenaItensParaSelecao(string nomeDaPropriedade)
        {
            ItensParaSelecao.Sort(nomeDaPropriedade);
        }

        /// <summary>
        /// Ordena os itens que foram selecionados.
        /// </summary>
        public void OrdenaItensSelecionados(string nomeDaPropriedade)
        {
            ItensSelecionados.Sort(nomeDaPropriedade);
        }

        /// <summary>
        /// Aplica o que foi selecionado
        /// </summary>
        public void AplicaSelecao()
        {
            try
            {
                // With nothing chosen yet, the entries highlighted in the available list become
                // the choice. The indexes refer to ItensParaSelecao as it is shown at this moment.
                if (ItensSelecionados.Any() == false)
                    IncluiItensNaSelecao(view.SelectedIndexes);

                valida();

                // Closing with a true result happens only after validation passes. Any exception
                // skips it, so the dialog stays open and the message is shown instead.
                view.Fecha(sucesso: true);
            }
            catch (Exception exc)
            {
                view.showMessage(exc);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Inclui os itens indicados pelos índices na lista de selecionados.
        /// Move os elementos selecionados da lista de itens para seleção para os itens selecionados.
        /// </summary>
        /// <param name="indices"></param>
        public void IncluiItensNaSelecao(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);

                // The items are picked by their current position and copied with ToList before any
                // of them moves. Removing items during the loop would shift the indexes and change
                // which items the filter picks.
                List<ItemVM> itensSelecionados = ItensParaSelecao.Where(d => indices.Contains(ItensParaSelecao.IndexOf(d))).ToList();

                // List change events are paused during the move so bound controls are not
                // refreshed once per item. The ResetBindings calls below send a single refresh for
                // each list.
                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (ItemVM item in itensSelecionados)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                // Only the destination list is sorted by name. The source list keeps its order,
                // with the moved items removed.
                ItensSelecionados.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
            }
            catch (Exception exc)
            {
                view.showMessage(exc);
            }
        }

        /// <summary>
        /// Inclui os itens indicados pelos índices na lista de selecionados.
        /// Move os elementos selecionados da lista de itens para seleção para os itens selecionados.
        /// </summary>
        public void IncluiItensNaSelecao()
        {
            try
            {
                // A snapshot is needed because items are removed from ItensParaSelecao while this
                // loop runs.
                List<ItemVM> itensParaSelecao = ItensParaSelecao.ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (ItemVM item in itensParaSelecao)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                // Every available item has moved, so only the chosen list needs sorting.
                ItensSelecionados.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
            }
            catch (Exception exc)
            {
                view.showMessage(exc);
            }
        }

        /// <summary>
        /// Remove os itens indicados pelos índices da lista de selecionados.
        /// Move os elementos removidos da lista de itens selecionados para a lista de itens para seleção.
        /// </summary>
        /// <param name="indices"></param>
        public void RemoveItensDaSelecao(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);

                // The positions are taken in ItensSelecionados before any item is moved, for the
                // same reason as when including items.
                List<ItemVM> itensParaRemover = ItensSelecionados.Where(d => indices.Contains(ItensSelecionados.IndexOf(d))).ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (ItemVM item in itensParaRemover)
                {
                    ItensParaSelecao.AddItem(item);
                    ItensSelecionados.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;

                // Returned items go back into the available list in name order, mixed with the
                // ones already there.
                ItensParaSelecao.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);

                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
            }
            catch (Exception exc)
            {
                view.showMessage(exc);
            }
        }

        /// <summary>
        /// Remove os itens indicados pelos índices da lista de selecionados.
        /// Move os elementos removidos da lista de itens selecionados para a lista de itens para seleção.
        /// </summary>
        public void RemoveItensDaSelecao()
        {
            try
            {
                // A snapshot lets the loop empty ItensSelecionados while iterating.
                List<ItemVM> itensParaRemover = ItensSelecionados.ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (ItemVM item in itensParaRemover)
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
            catch (Exception exc)
            {
                view.showMessage(exc);
            }
        }

        /// <summary>
        /// Adiciona uma categoria no filtro.
        /// </summary>
        /// <param name="idCategoria"></param>
        public void AdicionaCategoria(int idCategoria)
        {
            // Se a categoria já foi adicionada.
            if (idsCategorias.Contains(idCategoria)) return;

            // Adiciona a categoria.
            idsCategorias.Add(idCategoria);

            carregaItensParaSelecao();
        }

        /// <summary>
        /// Remove uma categoria do filtro.
        /// </summary>
        /// <param name="idCategoria"></param>
        public void RemoveCategoria(int idCategoria)
        {
            // Removing an id that is not in the filter changes nothing and skips the reload.
            if (idsCategorias.Contains(idCategoria) == false) return;

            // Remove a categoria.
            idsCategorias.Remove(idCategoria);

            carregaItensParaSelecao();
        }

        /// <summary>
        /// Carrega os itens que podem ser selecionados.
        /// </summary>
        private void carregaItensParaSelecao()
        {
            // The available list is rebuilt from the full input list each time, with new ItemVM
            // instances. Any sort previously applied to it is lost.
            ItensParaSelecao.RaiseListChangedEvents = false;
            ItensParaSelecao.ClearAll();

            foreach (ClienteFornecedorDTO clifor in clientesFornecedores)
            {
                // Se o item já está na lista de selecionados, não deve entrar na lista de itens para seleção.
                if (ItensSelecionados.FirstOrDefault(i => i.Id == clifor.Id) != null) continue;

                // Se existir algum filtro de categoria.
                // Se algum dos itens definidos no filtro está presente na lista de categorias do cliente/fornecedor.
                if (idsCategorias.Any() == false ||
                    idsCategorias.Intersect(clifor.IdsCategorias).Any())
                    ItensParaSelecao.AddItem(new ItemVM(clifor));
            }

            ItensParaSelecao.RaiseListChangedEvents = true;
            ItensParaSelecao.ResetBindings();

            // The current search is applied again to the rebuilt list. A null search text means no
            // search has been typed yet, so nothing is applied.
            if (textoBusca != null) buscaItens();
        }

        /// <summary>
        /// Carrega os itens selecionados.
        /// </summary>
        private void carregaItensSelecionados(List<int> idsSelecionados)
        {
            try
            {
                // Items are matched by id against the available list only. Duplicate ids select
                // the item once.
                List<ItemVM> itensSelecionados = ItensParaSelecao.Where(d => idsSelecionados.Contains(d.ClienteFornecedor.Id)).ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (ItemVM item in itensSelecionados)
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
            catch (Exception exc)
            {
                view.showMessage(exc);
            }
        }

        /// <summary>
        /// Realiza a validação do que foi selecionado.
        /// </summary>
        private void valida()
        {
            var sb = new StringBuilder();

            // The ids are computed from ItensSelecionados, so this fails only when the chosen list
            // is empty after the fallback above.
            if (IdsSelecionados.Any() == false)
                sb.AppendLine("Nenhum item selecionado!");

            // The messages are collected first and thrown as a single exception. AplicaSelecao
            // catches it and shows it.
            if (sb.Length > 0) throw new Exception(sb.ToString());
        }

        /// <summary>
        /// Busca itens para seleção.
        /// </summary>
        private void buscaItens()
        {
            try
            {
                // The wait cursor is shown during the search and always restored in finally, even
                // when the search throws.
                view.showWaitCursor();

                ItensParaSelecao.Search(textoBusca);
            }
            catch (Exception exc)
            {
                view.showMessage(exc);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Busca itens selecionados.
        /// </summary>
        private void buscaItensSelecionados()
        {
            try
            {
                view.showWaitCursor();

                ItensSelecionados.Search(textoBusca1);
            }
            catch (Exception exc)
            {
                view.showMessage(exc);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Representa os itens utilizados pelo componente.
        /// </summary>
        /// <remarks>
        /// O componente tem uma lista de itens para seleção e uma lista de itens que já foram selecionados.
        /// </remarks>
        public class ItemVM
        {
            public ClienteFornecedorDTO ClienteFornecedor { get; }

            public int Id { get { return ClienteFornecedor.Id; } }
            public string Nome { get { return ClienteFornecedor.Nome; } }
            public string NomeFantasia { get { return ClienteFornecedor.NomeFantasia; } }
            /// <summary>
            /// The document number is formatted on every read.
            /// </summary>
            public string CnpjCpf { get { return ClienteFornecedor.CpfCnpj.FormataCnpjCpf(); } }

            public ItemVM(ClienteFornecedorDTO clienteFornecedor)
            {
                ClienteFornecedor = clienteFornecedor;
            }
        }
    }
}
