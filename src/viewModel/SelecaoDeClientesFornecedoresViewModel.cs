/*
 * Runs a picker of clients/suppliers with two lists: entries still available and entries already
 * selected. Items move between the two lists. Assigning ClientesFornecedores rebuilds the
 * available list, filtered by the chosen categories, and then moves over the entries whose ids
 * came through IdsSelecionados. Each of those two setters reruns that move, so they can be
 * assigned in either order. Bulk moves switch off list-change events and reset bindings once at
 * the end.
 */
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.Interfaces;
using Infra;
using Infra.Type;
using Infra.TypeExtension;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace IxsaVan.viewModel
{
    public class SelecaoDeClientesFornecedoresViewModel : VmBase
    {
        private readonly IViewServices view;

        public SelecaoDeClientesFornecedoresViewModel(IViewServices view)
        {
            this.view = view;
        }

        /// <summary>
        /// Row wrapper that exposes the DTO's fields as bindable properties. CnpjCpf is the stored
        /// document number passed through FormataCnpjCpf for display.
        /// </summary>
        public class ItemVM
        {
            public ClienteFornecedorDTO ClienteFornecedor { get; }

            public int Id => ClienteFornecedor.Id;
            public string Nome => ClienteFornecedor.Nome;
            public string NomeFantasia => ClienteFornecedor.NomeFantasia;
            public string CnpjCpf => ClienteFornecedor.CpfCnpj.FormataCnpjCpf();

            public ItemVM(ClienteFornecedorDTO clienteFornecedor)
            {
                ClienteFornecedor = clienteFornecedor;
            }
        }

        private List<ClienteFornecedorDTO> clientesFornecedores;
        /// <summary>
        /// Ids assigned through IdsSelecionados, kept so carregaItensSelecionados can apply them
        /// again after the available list is rebuilt.
        /// </summary>
        private IEnumerable<int> idsClientesFornecedoresSelecionados;
        private string textoBusca;
        /// <summary>
        /// Search text for the selected list, separate from textoBusca, which searches the
        /// available list.
        /// </summary>
        private string textoBusca1;

        public string TextoBusca
        {
            get => textoBusca;
            set
            {
                // Ordinal comparison makes an unchanged value a no-op, so the search is not rerun
                // and no notification is raised.
                if (string.Equals(textoBusca, value, StringComparison.Ordinal))
                {
                    return;
                }

                textoBusca = value;
                notify(nameof(TextoBusca));
                buscaItens();
            }
        }
        public string TextoBusca1
        {
            get => textoBusca1;
            set
            {
                if (string.Equals(textoBusca1, value, StringComparison.Ordinal))
                {
                    return;
                }

                textoBusca1 = value;
                notify(nameof(TextoBusca1));
                buscaItensSelecionados();
            }
        }
        
        public List<ClienteFornecedorDTO> ClientesFornecedores
        {
            get => clientesFornecedores;
            set
            {
                if (Equals(clientesFornecedores, value)) return;

                clientesFornecedores = value;
                notify(nameof(ClientesFornecedores));
                // A null list only clears the reference: both item lists keep their contents,
                // because the reload steps need a list to iterate.
                if (clientesFornecedores == null)
                {
                    return;
                }
                carregaItensParaSelecao();
                carregaItensSelecionados();
            }
        }

        /// <summary>
        /// Read from the selected list each time, so it reflects moves made through
        /// IncluiItensNaSelecao and RemoveItensDaSelecao, not only the last assigned value.
        /// </summary>
        public IEnumerable<int> IdsSelecionados
        {
            get => ItensSelecionados.Select(d => d.ClienteFornecedor.Id).ToList();
            set
            {
                if (Equals(IdsSelecionados, value)) return;

                // Only ids of entries currently in the available list get moved, so ids excluded
                // by the category filter stay unselected.
                idsClientesFornecedoresSelecionados = value;
                carregaItensSelecionados();
                notify(nameof(IdsSelecionados));
            }
        }

        /// <summary>
        /// Returns "Qualquer" when nothing is selected and the name when one entry is. Otherwise it
        /// returns a count over available plus selected, e.g. 3 selected with 7 still available
        /// gives "3 de 10".
        /// </summary>
        public string NomesSelecionados
        {
            get
            {
                var nomes = ItensSelecionados.OrderBy(c => c.Nome).Select(c => c.Nome).ToList();
                if (!nomes.Any())
                {
                    return "Qualquer";
                }

                return nomes.Count == 1? nomes.First() : $"{nomes.Count} de {ItensParaSelecao.Count + ItensSelecionados.Count}";
            }
        }

        public List<CategoriaDeClienteFornecedorDTO> Categorias =>
            CacheLocal.CategoriasDeClientesFornecedores.OrderBy(c => c.Nome).ToList();

        /// <summary>
        /// Category filter for the available list; when it is empty, no category filtering is
        /// applied.
        /// </summary>
        private readonly List<int> idsCategorias = new List<int>();

        public ExtendedBindingList<ItemVM> ItensParaSelecao { get; } = new ExtendedBindingList<ItemVM>();
        public ExtendedBindingList<ItemVM> ItensSelecionados { get; } = new ExtendedBindingList<ItemVM>();

        public void OrdenaItensParaSelecao(string nomeDaPropriedade)
        {
            ItensParaSelecao.Sort(nomeDaPropriedade);
        }

        public void OrdenaItensSelecionados(string nomeDaPropriedade)
        {
            ItensSelecionados.Sort(nomeDaPropriedade);
        }

        /// <summary>
        /// Switches events off so the bound grid is not refreshed once per item. Afterwards it
        /// sorts the selected list by Nome and resets both lists once. It then announces
        /// IdsSelecionados and NomesSelecionados, which read from the selected list.
        /// </summary>
        public void IncluiItensNaSelecao(IEnumerable<ItemVM> itensAMover)
        {
            try
            {
                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var itemVm in itensAMover)
                {
                    ItensSelecionados.AddItem(itemVm);
                    ItensParaSelecao.RemoveItem(itemVm);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;
                ItensSelecionados.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);
                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
                notify(nameof(IdsSelecionados));
                notify(nameof(NomesSelecionados));
            }
            catch (Exception e)
            {
                view.ShowError(e);
            }
        }

        /// <summary>
        /// Mirror of IncluiItensNaSelecao that returns items to the available list and sorts that
        /// list by Nome instead.
        /// </summary>
        public void RemoveItensDaSelecao(IEnumerable<ItemVM> itensARemover)
        {
            try
            {
                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var itemVm in itensARemover)
                {
                    ItensParaSelecao.AddItem(itemVm);
                    ItensSelecionados.RemoveItem(itemVm);
                }
                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;
                ItensParaSelecao.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);
                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
                notify(nameof(IdsSelecionados));
                notify(nameof(NomesSelecionados));
            }
            catch (Exception e)
            {
                view.ShowError(e);
            }
        }

        /// <summary>
        /// A duplicate id is ignored. Otherwise the available list is rebuilt, and entries in the
        /// added category now pass the filter.
        /// </summary>
        public void AdicionaCategoria(int idCategoria)
        {
            if (idsCategorias.Contains(idCategoria)) return;

            idsCategorias.Add(idCategoria);
            carregaItensParaSelecao();
        }

        public void RemoveCategoria(int idCategoria)
        {
            if (!idsCategorias.Contains(idCategoria)) return;

            idsCategorias.Remove(idCategoria);
            carregaItensParaSelecao();
        }

        /// <summary>
        /// Rebuilds the available list from ClientesFornecedores, which must already be assigned,
        /// and skips entries already selected, matched by Id. With categories set, an entry stays
        /// only if it shares one of them: with filter {2, 5}, an entry in {5, 9} is kept and one in
        /// {1} is dropped. The current search text is then applied to the new contents.
        /// </summary>
        private void carregaItensParaSelecao()
        {
            ItensParaSelecao.RaiseListChangedEvents = false;
            ItensParaSelecao.ClearAll();
            foreach (var clifor in clientesFornecedores)
            {
                if (ItensSelecionados.FirstOrDefault(i => i.Id == clifor.Id) != null)
                {
                    continue;
                }
                if (idsCategorias.Any() && !idsCategorias.Intersect(clifor.IdsCategorias).Any())
                {
                    continue;
                }
                ItensParaSelecao.AddItem(new ItemVM(clifor));
            }
            ItensParaSelecao.RaiseListChangedEvents = true;
            ItensParaSelecao.ResetBindings();
            if (textoBusca != null)
            {
                buscaItens();
            }
        }

        private void carregaItensSelecionados()
        {
            try
            {
                if (idsClientesFornecedoresSelecionados == null) return;

                // Materialized with ToList first because the loop removes from ItensParaSelecao,
                // which this query reads.
                var itensSelecionados = ItensParaSelecao.Where(d => idsClientesFornecedoresSelecionados.Contains(d.ClienteFornecedor.Id)).ToList();
                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var itemVm in itensSelecionados)
                {
                    ItensSelecionados.AddItem(itemVm);
                    ItensParaSelecao.RemoveItem(itemVm);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;
                ItensSelecionados.Sort(nameof(ItemVM.Nome), ListSortDirection.Ascending);
                ItensSelecionados.ResetBindings();
                ItensParaSelecao.ResetBindings();
            }
            catch (Exception e)
            {
                view.ShowError(e);
            }
        }

        /// <summary>
        /// Searches the available list through ExtendedBindingList.Search; the finally block
        /// restores the cursor even when the search throws.
        /// </summary>
        private void buscaItens()
        {
            try
            {
                view.ShowWaitCursor();
                ItensParaSelecao.Search(textoBusca);
            }
            catch (Exception e)
            {
                view.ShowError(e);
            }
            finally
            {
                view.ShowDefaultCursor();
            }
        }

        /// <summary>
        /// Same as buscaItens, applied to the selected list with TextoBusca1.
        /// </summary>
        private void buscaItensSelecionados()
        {
            try
            {
                view.ShowWaitCursor();
                ItensSelecionados.Search(textoBusca1);
            }
            catch (Exception e)
            {
                view.ShowError(e);
            }
            finally
            {
                view.ShowDefaultCursor();
            }
        }
    }
}
