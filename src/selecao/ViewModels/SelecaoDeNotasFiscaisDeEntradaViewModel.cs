/*
 * Lets the user move incoming invoices between an available list and a selected list, then confirm
 * the choice. Both constructors fill ItensParaSelecao from the DTO, ordered by invoice number. The
 * three-argument constructor then moves the notes whose Id appears in the given list into
 * ItensSelecionados. Every move method follows the same steps: take a snapshot of the items,
 * switch off list-change events on both lists, move the items one by one, turn events back on,
 * sort the receiving list and reset bindings on both lists. AplicaSelecao validates the selection
 * and closes the view with true; errors go to the same IView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using Facilities.classes;
using Infra.Type;
using IxsaVan.generico;
using IxsaVan.viewModel;

namespace IxsaVan.selecao.ViewModels
{
    public class SelecaoDeNotasFiscaisDeEntradaViewModel : VmBase
    {
        /// <summary>
        /// Used to show errors, restore the cursor and close the dialog.
        /// </summary>
        private readonly IView view;
        /// <summary>
        /// Kept so that valida can compare the selection size against the total number of notes.
        /// </summary>
        private readonly NotasFiscaisDeEntradaDTO notas;

        private string textoBusca;
        /// <summary>
        /// Only a different value (compared ordinally, so a change of case counts) raises the
        /// notification and calls Search on the available list; the selected list is not filtered.
        /// </summary>
        public string TextoBusca
        {
            get { return textoBusca; }
            set
            {
                if (String.Equals(textoBusca, value, StringComparison.Ordinal)) return;
                textoBusca = value;
                OnPropertyChanged();
                ItensParaSelecao.Search(textoBusca);
            }
        }
        
        public ExtendedBindingList<ItemVM> ItensParaSelecao { get; } = new ExtendedBindingList<ItemVM>();
        public ExtendedBindingList<ItemVM> ItensSelecionados { get; } = new ExtendedBindingList<ItemVM>();

        /// <summary>
        /// Rebuilt from ItensSelecionados on every read, in list order, so each access sees the
        /// current selection.
        /// </summary>
        public List<int> IdsSelecionados 
        { 
            get
            {
                return ItensSelecionados.Select(i => i.Id).ToList();
            } 
        }

        public List<NotasFiscaisDeEntradaDTO.Nota> NotasSelecionadas
        {
            get
            {
                return ItensSelecionados.Select(i => i.Nota).ToList();
            }
        }

        /// <summary>
        /// Construtor da view model
        /// </summary>
        /// <param name="view">View para apresentar avisos, erros, ...</param>
        /// <param name="notas">Conjunto de dados que serão apresentados</param>
        /// <param name="idsSelecionados">Conjunto de dados que deverão aparecer na lista de itens selecionados</param>
        public SelecaoDeNotasFiscaisDeEntradaViewModel(IView view, NotasFiscaisDeEntradaDTO notas, List<int> idsSelecionados)
        {
            this.view = view;
            this.notas = notas;

            // Must run before carregaItensSelecionados, which moves items out of ItensParaSelecao.
            carregaItensParaSelecao();
            // A null or empty list leaves everything in the available list, the same as the
            // two-argument constructor.
            if (idsSelecionados != null && idsSelecionados.Any()) carregaItensSelecionados(idsSelecionados);
        }

        /// <summary>
        /// Construtor da view model
        /// </summary>
        /// <param name="view">View para apresentar avisos, erros, entre outros</param>
        /// <param name="notas">Conjunto de dados que serão apresentados</param>
        public SelecaoDeNotasFiscaisDeEntradaViewModel(IView view, NotasFiscaisDeEntradaDTO notas)
        {
            this.view = view;
            this.notas = notas;

            carregaItensParaSelecao();
        }

        /// <summary>
        /// The name is passed straight to Sort, so it should match an ItemVM property such as
        /// Numero.
        /// </summary>
        public void OrdenaItensParaSelecao(string nomeDaPropriedade)
        {
            ItensParaSelecao.Sort(nomeDaPropriedade);
        }

        public void OrdenaItensSelecionados(string nomeDaPropriedade)
        {
            ItensSelecionados.Sort(nomeDaPropriedade);
        }

        /// <summary>
        /// A validation failure shows the message and keeps the dialog open; the default cursor is
        /// restored on both paths.
        /// </summary>
        public void AplicaSelecao()
        {
            try
            {
                valida();
                view.Fecha(true);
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
        /// The indices are positions in ItensParaSelecao at the moment of the call.
        /// </summary>
        public void IncluiItensNaSelecao(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);

                // The items are gathered before any removal so positions do not shift mid-move;
                // for example, indices {0,2} on [A,B,C] pick A and C and leave [B].
                var itensParaMover = ItensParaSelecao.Where(d => indices.Contains(ItensParaSelecao.IndexOf(d))).ToList();

                // Events stay off while items are added and removed one by one; they are turned
                // back on before the single ResetBindings refresh at the end.
                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensParaMover)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;
                // Only the receiving list is re-sorted; Numero is a string property of ItemVM.
                ItensSelecionados.Sort("Numero", ListSortDirection.Ascending);
                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        /// <summary>
        /// Moves every item currently in ItensParaSelecao; ToList takes a snapshot so that removing
        /// items does not disturb the enumeration.
        /// </summary>
        public void IncluiItensNaSelecao()
        {
            try
            {
                var itensParaMover = ItensParaSelecao.ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensParaMover)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;
                ItensSelecionados.Sort("Numero", ListSortDirection.Ascending);
                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }


        /// <summary>
        /// Mirror of the indexed include; here the indices are positions in ItensSelecionados.
        /// </summary>
        public void RemoveItensDaSelecao(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);

                var itensParaMover = ItensSelecionados.Where(d =>indices.Contains(ItensSelecionados.IndexOf(d))).ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensParaMover)
                {
                    ItensParaSelecao.AddItem(item);
                    ItensSelecionados.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;
                // Returned items are merged back into the available list, which is then re-sorted
                // by Numero.
                ItensParaSelecao.Sort("Numero", ListSortDirection.Ascending);
                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        /// <summary>
        /// Moves every selected item back to the available list, using the same
        /// snapshot-and-suspend steps.
        /// </summary>
        public void RemoveItensDaSelecao()
        {
            try
            {
                var itensParaMover = ItensSelecionados.ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensParaMover)
                {
                    ItensParaSelecao.AddItem(item);
                    ItensSelecionados.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;
                ItensParaSelecao.Sort("Numero", ListSortDirection.Ascending);
                ItensParaSelecao.ResetBindings();
                ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        /// <summary>
        /// ClearAll empties the list first, so calling this again rebuilds it instead of appending
        /// duplicates.
        /// </summary>
        private void carregaItensParaSelecao()
        {
            ItensParaSelecao.RaiseListChangedEvents = false;
            ItensParaSelecao.ClearAll();

            // Orders by the numeric NumeroNotaFiscal, so the first load is in numeric invoice
            // order.
            foreach (var nota in notas.Notas.OrderBy(n => n.NumeroNotaFiscal))
            {
                ItensParaSelecao.AddItem(new ItemVM(nota));
            }

            ItensParaSelecao.RaiseListChangedEvents = true;
            ItensParaSelecao.ResetBindings();
        }

        private void carregaItensSelecionados(List<int> idsSelecionados)
        {
            try
            {
                // Each available item is tested once, so ids with no matching note are ignored and
                // repeated ids do not duplicate items.
                var itensParaMover = ItensParaSelecao.Where(d => idsSelecionados.Contains(d.Nota.Id)).ToList();

                ItensParaSelecao.RaiseListChangedEvents = false;
                ItensSelecionados.RaiseListChangedEvents = false;

                foreach (var item in itensParaMover)
                {
                    ItensSelecionados.AddItem(item);
                    ItensParaSelecao.RemoveItem(item);
                }

                ItensParaSelecao.RaiseListChangedEvents = true;
                ItensSelecionados.RaiseListChangedEvents = true;
                // The initial selection is sorted by DataDeSaida, while moves made by the user
                // later sort by Numero.
                ItensSelecionados.Sort("DataDeSaida", ListSortDirection.Ascending);
                ItensSelecionados.ResetBindings();
                ItensParaSelecao.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        /// <summary>
        /// Collects every failed rule into one builder and throws a single Exception whose message
        /// has one rule per line.
        /// </summary>
        private void valida()
        {
            StringBuilder erros = new StringBuilder();

            if (!IdsSelecionados.Any()) erros.AppendLine("Nenhum item selecionado!");
            // More than 100 is rejected unless every note is selected; for example, 150 of 200
            // fails, while 150 of 150 passes because the count is not below the total.
            if (IdsSelecionados.Count > 100 && IdsSelecionados.Count < notas.Notas.Count) erros.AppendLine("Seleção ultrapassou o limite de 100 itens!");

            if (erros.Length > 0) throw new Exception(erros.ToString());
        }

        /// <summary>
        /// Row wrapper; each property reads through to Nota on every access, so values follow the
        /// underlying DTO. DataDeSaida returns Nota.DataDeEntrada.
        /// </summary>
        public class ItemVM
        {
            public NotasFiscaisDeEntradaDTO.Nota Nota { get; }
            public int Id { get { return Nota.Id; } }
            public DateTime DataDeSaida { get { return Nota.DataDeEntrada; } }
            public string Numero { get { return Nota.NumeroNotaFiscal.ToString(); } }
            public string NomeDoFornecedor { get { return Nota.Fornecedor.Nome; } }
            public string NomeDoMunicipioDoFornecedor { get { return Nota.MunicipioDoFornecedor.Nome; } }
            public decimal ValorLiquido { get { return Nota.ValorLiquido; } }

            public ItemVM(NotasFiscaisDeEntradaDTO.Nota nota)
            {
                Nota = nota;
            }
        }
    }
}
