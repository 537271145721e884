/*
 * Backs a dialog where supplier invoices move between an available list and a selected list, and
 * the dialog closes only once the selection passes validation. The constructor wraps every note in
 * an ItemVM, loads them into ItensParaSelecao sorted by invoice number, then moves those whose Id
 * was preselected. The include and remove methods move the same ItemVM instances between the two
 * lists, so one item sits in only one list at a time. AplicaSelecao runs valida and closes the
 * view with true only when no error was raised; otherwise the view shows the error.
 */
using DataTransfer.Proxy;
using Facilities.classes;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using IxsaVan.generico;
using IxsaVan.viewModel;

namespace IxsaVan.selecao.ViewModels
{
    /// <summary>
    /// The caller reads IdsSelecionados after the view closes with true to get the chosen note Ids.
    /// </summary>
    public class SelecaoDeNotasFiscaisDeFornecedoresViewModel : VmBase
    {
        private readonly IView view;
        private readonly List<NotaFiscalDeFornecedorProxy> notas;
        private readonly bool isSelecaoObrigatoria;

        public ExtendedBindingList<ItemVM> ItensParaSelecao { get; } = new ExtendedBindingList<ItemVM>();

        public ExtendedBindingList<ItemVM> ItensSelecionados { get; } = new ExtendedBindingList<ItemVM>();

        private string textoBusca;
        public string TextoBusca
        {
            get { return this.textoBusca; }
            set
            {
                // Setting the same text again returns early, so no notification or search is
                // repeated.
                if (string.Equals(this.textoBusca, value, StringComparison.Ordinal)) return;
                this.textoBusca = value;
                this.notificaPropriedade(() => this.TextoBusca);
                this.ItensParaSelecao.Search(this.textoBusca);
            }
        }

        /// <summary>
        /// Rebuilt from ItensSelecionados on every read, so each access returns a new list.
        /// </summary>
        public List<int> IdsSelecionados { get => this.ItensSelecionados.Select(i => i.Id).ToList(); }

        public SelecaoDeNotasFiscaisDeFornecedoresViewModel(IView view, List<NotaFiscalDeFornecedorProxy> notas, List<int> idsSelecionados, bool isSelecaoObrigatoria)
        {
            this.view = view;
            this.notas = notas;
            this.isSelecaoObrigatoria = isSelecaoObrigatoria;
            // The available list must be filled first, because carregaItensSelecionados picks its
            // items out of ItensParaSelecao.
            this.carregaItensParaSelecao();
            // A null or empty list of preselected Ids leaves every note in the available list.
            if (idsSelecionados != null && idsSelecionados.Any())
            {
                this.carregaItensSelecionados(idsSelecionados);
            }
        }

        public void OrdenaItensParaSelecao(string nomeDaPropriedade)
        {
            this.ItensParaSelecao.Sort(nomeDaPropriedade);
        }

        public void OrdenaItensSelecionados(string nomeDaPropriedade)
        {
            this.ItensSelecionados.Sort(nomeDaPropriedade);
        }

        public void AplicaSelecao()
        {
            try
            {
                // A validation error skips Fecha, so the dialog stays open and shows the message
                // instead.
                this.valida();
                this.view.Fecha(true);
            }
            catch (Exception ex)
            {
                this.view.showMessage(ex);
            }
            finally
            {
                // Runs whether validation passed or failed.
                this.view.showDefaultCursor();
            }
        }

        public void IncluiItensNaSelecao(IEnumerable<int> indices)
        {
            try
            {
                // The indices are positions in ItensParaSelecao as currently bound.
                ValidadorDeIndices.Valida(indices);
                // Items are gathered before anything is removed, so the indices keep pointing at
                // the positions the user saw. Duplicate or out-of-range indices match nothing
                // extra.
                var objetos = this.ItensParaSelecao.Where(d => indices.Contains(this.ItensParaSelecao.IndexOf(d))).ToList();
                // Change events are switched off during the move so the bound views don't react to
                // each add and remove; the ResetBindings calls below refresh them once.
                this.ItensParaSelecao.RaiseListChangedEvents = false;
                this.ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var objeto in objetos)
                {
                    this.ItensSelecionados.AddItem(objeto);
                    this.ItensParaSelecao.RemoveItem(objeto);
                }
                this.ItensParaSelecao.RaiseListChangedEvents = true;
                this.ItensSelecionados.RaiseListChangedEvents = true;
                // Only the list that received items is re-sorted; the source list keeps its order
                // minus the moved items.
                this.ItensSelecionados.Sort("Numero", ListSortDirection.Ascending);
                this.ItensParaSelecao.ResetBindings();
                this.ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                this.view.showMessage(ex);
            }
        }

        public void IncluiItensNaSelecao()
        {
            try
            {
                // Copied to a list first because the loop removes from ItensParaSelecao while
                // walking these items.
                var objetos = this.ItensParaSelecao.ToList();
                this.ItensParaSelecao.RaiseListChangedEvents = false;
                this.ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var objeto in objetos)
                {
                    this.ItensSelecionados.AddItem(objeto);
                    this.ItensParaSelecao.RemoveItem(objeto);
                }
                this.ItensParaSelecao.RaiseListChangedEvents = true;
                this.ItensSelecionados.RaiseListChangedEvents = true;
                this.ItensSelecionados.Sort("Numero", ListSortDirection.Ascending);
                this.ItensParaSelecao.ResetBindings();
                this.ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                this.view.showMessage(ex);
            }
        }

        public void RemoveItensDaSelecao(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);
                // Same approach as the inclusion by index, but positions here refer to
                // ItensSelecionados.
                var objetos = this.ItensSelecionados.Where(d => indices.Contains(this.ItensSelecionados.IndexOf(d))).ToList();
                this.ItensParaSelecao.RaiseListChangedEvents = false;
                this.ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var objeto in objetos)
                {
                    this.ItensParaSelecao.AddItem(objeto);
                    this.ItensSelecionados.RemoveItem(objeto);
                }
                this.ItensParaSelecao.RaiseListChangedEvents = true;
                this.ItensSelecionados.RaiseListChangedEvents = true;
                // Returned items are put back into number order in the available list.
                this.ItensParaSelecao.Sort("Numero", ListSortDirection.Ascending);
                this.ItensParaSelecao.ResetBindings();
                this.ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                this.view.showMessage(ex);
            }
        }

        public void RemoveItensDaSelecao()
        {
            try
            {
                // Copied first because the loop empties ItensSelecionados while walking these
                // items.
                var objetos = this.ItensSelecionados.ToList();
                this.ItensParaSelecao.RaiseListChangedEvents = false;
                this.ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var objeto in objetos)
                {
                    this.ItensParaSelecao.AddItem(objeto);
                    this.ItensSelecionados.RemoveItem(objeto);
                }
                this.ItensParaSelecao.RaiseListChangedEvents = true;
                this.ItensSelecionados.RaiseListChangedEvents = true;
                this.ItensParaSelecao.Sort("Numero", ListSortDirection.Ascending);
                this.ItensParaSelecao.ResetBindings();
                this.ItensSelecionados.ResetBindings();
            }
            catch (Exception ex)
            {
                this.view.showMessage(ex);
            }
        }

        private void carregaItensParaSelecao()
        {
            this.ItensParaSelecao.RaiseListChangedEvents = false;
            this.ItensParaSelecao.ClearAll();
            // The initial order comes from NumeroNotaFiscal on the notes themselves, not from a
            // Sort call on the list.
            foreach (NotaFiscalDeFornecedorProxy nota in notas.OrderBy(n => n.NumeroNotaFiscal))
            {
                this.ItensParaSelecao.AddItem(new ItemVM(nota));
            }
            this.ItensParaSelecao.RaiseListChangedEvents = true;
            this.ItensParaSelecao.ResetBindings();
        }

        private void carregaItensSelecionados(List<int> idsSelecionados)
        {
            try
            {
                // Preselected Ids with no matching note are ignored. Each note appears once, so
                // repeated Ids do not duplicate items.
                var objetos = ItensParaSelecao.Where(d => idsSelecionados.Contains(d.Nota.Id)).ToList();
                this.ItensParaSelecao.RaiseListChangedEvents = false;
                this.ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var objeto in objetos)
                {
                    this.ItensSelecionados.AddItem(objeto);
                    this.ItensParaSelecao.RemoveItem(objeto);
                }
                this.ItensParaSelecao.RaiseListChangedEvents = true;
                this.ItensSelecionados.RaiseListChangedEvents = true;
                this.ItensSelecionados.Sort("Numero", ListSortDirection.Ascending);
                this.ItensSelecionados.ResetBindings();
                this.ItensParaSelecao.ResetBindings();
            }
            catch (Exception ex)
            {
                this.view.showMessage(ex);
            }
        }

        private void valida()
        {
            StringBuilder erros = new StringBuilder();
            // An empty selection is an error only when the dialog was opened with
            // isSelecaoObrigatoria set.
            if (isSelecaoObrigatoria && !IdsSelecionados.Any())
            {
                erros.AppendLine("Nenhum item selecionado!");
            }
            // The 100-item cap applies only when the selection is smaller than the full note list.
            // For example, 101 of 150 notes fails, but 150 of 150 passes.
            if (IdsSelecionados.Count > 100 && IdsSelecionados.Count < notas.Count)
            {
                erros.AppendLine("Seleção ultrapassou o limite de 100 itens!");
            }
            // Both messages can be collected and thrown together as one exception, which
            // AplicaSelecao catches and shows.
            if (erros.Length > 0)
            {
                throw new Exception(erros.ToString());
            }
        }

        /// <summary>
        /// Read-only wrapper exposing note fields as bindable columns. Its Numero property is the
        /// name passed to the Sort calls above.
        /// </summary>
        public class ItemVM
        {
            public NotaFiscalDeFornecedorProxy Nota { get; }

            public int Id { get => this.Nota.Id; }

            public DateTime DataDeEntrada { get => this.Nota.DataDeEntrada; }

            /// <summary>
            /// Exposed as text, built from the note's number.
            /// </summary>
            public string Numero { get => this.Nota.NumeroNotaFiscal.ToString(); }

            public string NomeDoFornecedor { get => this.Nota.NomeDoFornecedor; }

            /// <summary>
            /// Always returns null, so this column shows nothing.
            /// </summary>
            public string NomesDosProdutos { get => null; }

            public decimal ValorLiquido { get => this.Nota.ValorLiquido; }

            public ItemVM(NotaFiscalDeFornecedorProxy nota)
            {
                this.Nota = nota;
            }
        }
    }
}
