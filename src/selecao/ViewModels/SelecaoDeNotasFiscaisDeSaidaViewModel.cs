/*
 * Backs a two-list picker for outgoing invoices (notas fiscais de saída): every note from the DTO
 * starts in ItensParaSelecao, and items are moved between that list and ItensSelecionados by row
 * index or all at once. Each move turns off list-change events on both lists, moves the items,
 * re-sorts the receiving list and resets bindings on both so bound grids refresh once. On
 * confirmation, valida checks the selection before the view is closed. Errors in public operations
 * are reported through the view rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using Facilities.classes;
using Infra.Type;
using Infra.TypeExtension;
using System.Windows.Documents;
using IxsaVan.generico;
using IxsaVan.viewModel;
using System.Windows;
using System.Windows.Controls;

namespace IxsaVan.selecao.ViewModels
{
    public class SelecaoDeNotasFiscaisDeSaidaViewModel: VmBase
    {
        #region Propriedades...

        public ExtendedBindingList<ItemVM> ItensParaSelecao { get; } = new ExtendedBindingList<ItemVM>();
        public ExtendedBindingList<ItemVM> ItensSelecionados { get; } = new ExtendedBindingList<ItemVM>();

        private readonly IView view;
        private readonly NotasFiscaisDeSaidaDTO notas;

        /// <summary>
        /// Filtro de busca para os itens
        /// </summary>
        private string textoBusca;
        public string TextoBusca
        {
            get { return textoBusca; }
            set
            {
                // Skips the notification and the re-search when the text has not changed.
                if (System.String.Equals(textoBusca, value)) return;
                textoBusca = value;
                OnPropertyChanged(nameof(TextoBusca));
                // Filters the available list only; ItensSelecionados is never filtered by this
                // text.
                ItensParaSelecao.Search(textoBusca);
            }
        }

        /// <summary>
        /// Retornar uma lista com os Id dos itens selecionados
        /// </summary>
        public List<int> IdsSelecionados
        {
            get { return ItensSelecionados.Select(i => i.Id).ToList(); }
        }

        public List<NotasFiscaisDeSaidaDTO.Nota> NotasSelecionadas
        {
            get { return ItensSelecionados.Select(i => i.Nota).ToList(); }
        }

        #endregion /Propriedades

        #region Construtores...

        /// <summary>
        /// A null or empty idsSelecionados list leaves every note in the available list, the same
        /// result as the two-argument constructor.
        /// </summary>
        public SelecaoDeNotasFiscaisDeSaidaViewModel(IView view, NotasFiscaisDeSaidaDTO notas, List<int> idsSelecionados)
        {
            this.view = view;
            this.notas = notas;
            this.carregaItensParaSelecao();
            // Must run after carregaItensParaSelecao, because preselected items are taken out of
            // the list that call fills.
            if ((idsSelecionados != null) && idsSelecionados.Any()) this.carregaItensSelecionados(idsSelecionados);
        }

        public SelecaoDeNotasFiscaisDeSaidaViewModel(IView view, NotasFiscaisDeSaidaDTO notas)
        {
            this.view = view;
            this.notas = notas;
            this.carregaItensParaSelecao();
        }

        #endregion /Construtores

        #region Métodos públicos...

        public void OrdenaItensParaSelecao(String nomeDaPropriedade)
        {
            ItensParaSelecao.Sort(nomeDaPropriedade);
        }

        public void OrdenaItensSelecionados(String nomeDaPropriedade)
        {
            ItensSelecionados.Sort(nomeDaPropriedade);
        }

        /// <summary>
        /// If valida throws, the message is shown and the view stays open; the finally block
        /// restores the default cursor whether or not validation passed.
        /// </summary>
        public void AplicaSelecao()
        {
            try
            {
                this.valida();
                view.Fecha(sucesso: true);
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
            finally
            {
                this.view.showDefaultCursor();
            }
        }

        /// <summary>
        /// The indices are row positions in ItensParaSelecao as it stands before the move; for
        /// example, {0, 2} on [A, B, C] moves A and C and leaves B.
        /// </summary>
        public void IncluiItensNaSelecao(IEnumerable<Int32> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);
                // ToList takes a snapshot of the items before any removal; without it, IndexOf
                // would be evaluated against a list that shrinks while it is being read, which
                // shifts the positions.
                var itensParaMover = this.ItensParaSelecao.Where(d => indices.Contains(ItensParaSelecao.IndexOf(d))).ToList();
                // Events stay off during the loop so each single add or remove does not refresh
                // the bound views.
                this.ItensParaSelecao.RaiseListChangedEvents = false;
                this.ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var item in itensParaMover)
                {
                    this.ItensSelecionados.AddItem(item);
                    this.ItensParaSelecao.RemoveItem(item);
                }
                this.ItensParaSelecao.RaiseListChangedEvents = true;
                this.ItensSelecionados.RaiseListChangedEvents = true;
                // Only the receiving list is re-sorted; the source list keeps its order with the
                // moved items taken out.
                this.ItensSelecionados.Sort("Numero", ListSortDirection.Ascending);
                this.ItensParaSelecao.ResetBindings();
                this.ItensSelecionados.ResetBindings();
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
        }

        /// <summary>
        /// Moves every item currently in the available list into the selection.
        /// </summary>
        public void IncluiItensNaSelecao()
        {
            try
            {
                var itensParaMover = this.ItensParaSelecao.ToList();
                this.ItensParaSelecao.RaiseListChangedEvents = false;
                this.ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var item in itensParaMover)
                {
                    this.ItensSelecionados.AddItem(item);
                    this.ItensParaSelecao.RemoveItem(item);
                }
                this.ItensParaSelecao.RaiseListChangedEvents = true;
                this.ItensSelecionados.RaiseListChangedEvents = true;
                this.ItensSelecionados.Sort("Numero", ListSortDirection.Ascending);
                this.ItensParaSelecao.ResetBindings();
                this.ItensSelecionados.ResetBindings();
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
        }

        /// <summary>
        /// Mirror of the indexed include: the indices are positions in ItensSelecionados, and the
        /// items go back to the available list, which is then sorted by Numero.
        /// </summary>
        public void RemoveItensDaSelecao(IEnumerable<Int32> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);
                var itensParaMover = this.ItensSelecionados.Where(d => indices.Contains(ItensSelecionados.IndexOf(d))).ToList();
                this.ItensParaSelecao.RaiseListChangedEvents = false;
                this.ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var item in itensParaMover)
                {
                    this.ItensParaSelecao.AddItem(item);
                    this.ItensSelecionados.RemoveItem(item);
                }
                this.ItensParaSelecao.RaiseListChangedEvents = true;
                this.ItensSelecionados.RaiseListChangedEvents = true;
                this.ItensParaSelecao.Sort("Numero", ListSortDirection.Ascending);
                this.ItensParaSelecao.ResetBindings();
                this.ItensSelecionados.ResetBindings();
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
        }

        /// <summary>
        /// Returns every selected item to the available list.
        /// </summary>
        public void RemoveItensDaSelecao()
        {
            try
            {
                var itensParaMover = this.ItensSelecionados.ToList();
                this.ItensParaSelecao.RaiseListChangedEvents = false;
                this.ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var item in itensParaMover)
                {
                    this.ItensParaSelecao.AddItem(item);
                    this.ItensSelecionados.RemoveItem(item);
                }
                this.ItensParaSelecao.RaiseListChangedEvents = true;
                this.ItensSelecionados.RaiseListChangedEvents = true;
                this.ItensParaSelecao.Sort("Numero", ListSortDirection.Ascending);
                this.ItensParaSelecao.ResetBindings();
                this.ItensSelecionados.ResetBindings();
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
        }

        #endregion /Métodos públicos

        #region Métodos privados...

        /// <summary>
        /// Clears the available list and rebuilds it from notas.Notas, ordered by NumeroNotaFiscal
        /// converted with ToInt, so that "9" comes before "10", unlike plain text order.
        /// </summary>
        private void carregaItensParaSelecao()
        {
            this.ItensParaSelecao.RaiseListChangedEvents = false;
            // Items in ItensSelecionados are not cleared here; the constructors call this before
            // anything has been selected.
            this.ItensParaSelecao.ClearAll();
            foreach (var n in notas.Notas.OrderBy(n => n.NumeroNotaFiscal.ToInt()))
            {
                this.ItensParaSelecao.AddItem(new ItemVM(n));
            }
            this.ItensParaSelecao.RaiseListChangedEvents = true;
            this.ItensParaSelecao.ResetBindings();
        }

        /// <summary>
        /// Matches on Nota.Id, not on row position. Ids with no matching note are ignored.
        /// </summary>
        private void carregaItensSelecionados(List<int> idsSelecionados)
        {
            try
            {
                var itensParaMover = this.ItensParaSelecao.Where(d => idsSelecionados.Contains(d.Nota.Id)).ToList();
                this.ItensParaSelecao.RaiseListChangedEvents = false;
                this.ItensSelecionados.RaiseListChangedEvents = false;
                foreach (var item in itensParaMover)
                {
                    this.ItensSelecionados.AddItem(item);
                    this.ItensParaSelecao.RemoveItem(item);
                }
                this.ItensParaSelecao.RaiseListChangedEvents = true;
                this.ItensSelecionados.RaiseListChangedEvents = true;
                // Preselected items are ordered by DataDeSaida, while interactive moves order the
                // selection by Numero.
                this.ItensSelecionados.Sort("DataDeSaida", ListSortDirection.Ascending);
                this.ItensSelecionados.ResetBindings();
                this.ItensParaSelecao.ResetBindings();
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
        }

        /// <summary>
        /// Collects every failed rule into one message and throws a single Exception, which
        /// AplicaSelecao shows.
        /// </summary>
        private void valida()
        {
            var erros = new StringBuilder();
            if (!this.IdsSelecionados.Any())
            {
                erros.AppendLine("Nenhum item selecionado!");
            }
            // More than 100 selected items is allowed only when every note is selected: 150 of 200
            // fails, 150 of 150 passes, and exactly 100 always passes this check.
            if ((IdsSelecionados.Count > 100) && (IdsSelecionados.Count < notas.Notas.Count))
            {
                erros.AppendLine("Seleção ultrapassou o limite de 100 itens!");
            }
            if (erros.Length > 0)
            {
                throw new Exception(erros.ToString());
            }
        }

        #endregion Métodos privados...

        #region ItemVM
        /// <summary>
        /// Read-only row wrapper over a Nota; apart from NomesDosProdutos, each display property
        /// returns the note's value unchanged.
        /// </summary>
        public class ItemVM
        {
            public NotasFiscaisDeSaidaDTO.Nota Nota { get; }
            public Int32 Id { get { return Nota.Id; } }
            public DateTime DataDeSaida { get { return Nota.DataDeSaida; } }
            public String Numero { get { return Nota.NumeroNotaFiscal; } }
            public String NomeDoCliente { get { return this.Nota.NomeDoCliente; } }
            public String NomeDoMunicipioDoCliente { get { return this.Nota.NomeDoMunicipioDoCliente; } }
            /// <summary>
            /// Text up to 30 characters is returned as is; longer text is cut with Truncate(30) and
            /// followed by "...".
            /// </summary>
            public String NomesDosProdutos { get { return this.Nota.NomesDosProdutos.Length <= 30 ? this.Nota.NomesDosProdutos : this.Nota.NomesDosProdutos.Truncate(30) + "..."; } }
            public Decimal ValorLiquido { get { return this.Nota.ValorLiquido; } }
            public ItemVM(NotasFiscaisDeSaidaDTO.Nota nota)
            {
                this.Nota = nota;
            }
        } 
        #endregion
    }
}
