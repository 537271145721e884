/*
 * Manages a two-list picker for accounting accounts. Each account is wrapped in a Detalhe and
 * starts in ContasParaSelecao, and the move methods shift those same Detalhe objects between that
 * list and ContasSelecionadas. The constructors fill the available list, either from the cache or
 * from a list the caller passes in, and then move either the pre-selected ids or every account
 * into the selected list. Each move pauses list-change events on both lists, moves the items,
 * sorts the receiving list by Classificacao, then turns events back on and resets bindings so the
 * view redraws once. AplicaSelecao validates the selection and closes the view with true, and
 * every failure is reported through view.showMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.generico;
using IxsaVan.presenter.Generico;
using IxsaVan.selecao.Interfaces;
using IxsaVan.viewModel;
using Infra.Type;

namespace IxsaVan.selecao.ViewModels
{
    public class SelecaoDeContasContabeisViewModel : VmBase
    {
        /// <summary>
        /// Read-only wrapper used for binding and sorting. It keeps no data of its own; every
        /// property reads through Conta, so Conta must not be null when a property is read.
        /// </summary>
        public class Detalhe
        {
            public ContaContabilDTO Conta { get; }
            public int CodigoReduzido { get { return Conta.CodigoReduzido; } }
            public string Classificacao { get { return Conta.Classificacao; } }
            public string Nome { get { return Conta.Nome; } }

            public Detalhe(ContaContabilDTO conta)
            {
                this.Conta = conta;
            }
        }

        private readonly ISelecaoDeContasContabeisView view;

        /// <summary>
        /// The move methods transfer the same Detalhe instances between these two lists rather than
        /// creating new ones.
        /// </summary>
        public ExtendedBindingList<Detalhe> ContasParaSelecao { get; } = new ExtendedBindingList<Detalhe>();
        public ExtendedBindingList<Detalhe> ContasSelecionadas { get; } = new ExtendedBindingList<Detalhe>();

        private string textoBusca;
        public string TextoBusca
        {
            get { return textoBusca; }
            set
            {
                // An ordinal comparison returns early when the text has not changed, so neither
                // the notification nor the search runs again; a null value replacing null also
                // returns here.
                if (string.Equals(textoBusca, value, StringComparison.Ordinal))
                    return;
                textoBusca = value;
                NotifyOfPropertyChange(nameof(TextoBusca));
                // Only the available list is searched; the selected list is never filtered by this
                // text.
                ContasParaSelecao.Search(textoBusca);
            }
        }

        private bool mostrarContasInativas;
        public bool MostrarContasInativas
        {
            get { return mostrarContasInativas; }
            private set

            {
                if (mostrarContasInativas == value)
                    return;
                mostrarContasInativas = value;
                NotifyOfPropertyChange(nameof(MostrarContasInativas));
            }
        }

        /// <summary>
        /// A new list is built from ContasSelecionadas on every read, so each access in valida
        /// enumerates the selected list again.
        /// </summary>
        public List<int> IdsContasSelecionadas => ContasSelecionadas.Select(d => d.Conta.Id).ToList();

        /// <summary>
        /// A null or empty id list puts every loaded account in the selected list. For example, ids
        /// {5, 9} select only the accounts whose Id is 5 or 9, and any id that matches no loaded
        /// account is ignored.
        /// </summary>
        public SelecaoDeContasContabeisViewModel(ISelecaoDeContasContabeisView view, List<int> idsContasPreSelecionadas)
        {
            this.view = view;

            carregaContas(Cache.ContaContabilCache.ContasAnaliticas);

            if (idsContasPreSelecionadas != null && idsContasPreSelecionadas.Any())
                IncluiContasPreSelecionadasNaSelecao(idsContasPreSelecionadas);
            else
                IncluiTodasAsContasNaSelecao();
        }

        /// <summary>
        /// Works like the other constructor but loads the accounts it is given; carregaContas
        /// enumerates contasContabeis, so it cannot be null.
        /// </summary>
        public SelecaoDeContasContabeisViewModel(ISelecaoDeContasContabeisView view, List<ContaContabilDTO> contasContabeis, List<int> idsContasPreSelecionadas)
        {
            this.view = view;

            carregaContas(contasContabeis);

            if (idsContasPreSelecionadas != null && idsContasPreSelecionadas.Any())
                IncluiContasPreSelecionadasNaSelecao(idsContasPreSelecionadas);
            else
                IncluiTodasAsContasNaSelecao();
        }

        /// <summary>
        /// Clears the local chart-grade cache and restarts the account cache before
        /// ContasAnaliticas is read again. The finally block restores the cursor whether or not the
        /// reload fails.
        /// </summary>
        public void Atualiza()
        {
            try
            {
                view.showWaitCursor();
                CacheLocal.GrausDoPlanoDeContas = null;
                Cache.ContaContabilCache.Reinicia();
                // Reloading replaces only the available list. ContasSelecionadas keeps its Detalhe
                // objects from before the reload, so accounts already selected are left out of the
                // available list.
                var idsSelecionados = IdsContasSelecionadas;
                carregaContas(Cache.ContaContabilCache.ContasAnaliticas.Where(c => !idsSelecionados.Contains(c.Id)).ToList());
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
        /// Fecha(true) runs only when valida throws nothing; on a validation error the message is
        /// shown and the view stays open.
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

        public void IncluiContasPreSelecionadasNaSelecao(List<int> idsContasPreSelecionadas)
        {
            try
            {
                // Matches by account Id, and the matches are collected with ToList before the
                // loop, because the loop removes items from the list this query reads.
                var contasParaSelecao = ContasParaSelecao.Where(d => idsContasPreSelecionadas.Contains(d.Conta.Id)).ToList();

                // With events paused, each AddItem and RemoveItem does not redraw the grid; the
                // ResetBindings calls below produce a single refresh.
                ContasParaSelecao.RaiseListChangedEvents = false;
                ContasSelecionadas.RaiseListChangedEvents = false;

                foreach (var conta in contasParaSelecao)
                {
                    ContasSelecionadas.AddItem(conta);
                    ContasParaSelecao.RemoveItem(conta);
                }

                ContasParaSelecao.RaiseListChangedEvents = true;
                ContasSelecionadas.RaiseListChangedEvents = true;

                ContasSelecionadas.Sort(nameof(Detalhe.Classificacao), ListSortDirection.Ascending);

                ContasParaSelecao.ResetBindings();
                ContasSelecionadas.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        public void IncluiContasNaSelecao(IEnumerable<int> indices)
        {
            try
            {
                // The indices are positions in ContasParaSelecao. Each item's IndexOf is checked
                // before anything is removed, and ToList fixes the set of matches so the later
                // removals cannot shift positions mid-query. For example, indices {0, 2} over [A,
                // B, C] select A and C.
                ValidadorDeIndices.Valida(indices);

                var contasParaSelecao = ContasParaSelecao.Where(d => indices.Contains(ContasParaSelecao.IndexOf(d))).ToList();

                ContasParaSelecao.RaiseListChangedEvents = false;
                ContasSelecionadas.RaiseListChangedEvents = false;

                foreach (var conta in contasParaSelecao)
                {
                    ContasSelecionadas.AddItem(conta);
                    ContasParaSelecao.RemoveItem(conta);
                }

                ContasParaSelecao.RaiseListChangedEvents = true;
                ContasSelecionadas.RaiseListChangedEvents = true;

                ContasSelecionadas.Sort(nameof(Detalhe.Classificacao), ListSortDirection.Ascending);

                ContasParaSelecao.ResetBindings();
                ContasSelecionadas.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        public void IncluiTodasAsContasNaSelecao()
        {
            try
            {
                // ToList copies the items so the loop can remove them from ContasParaSelecao while
                // it iterates over the copy.
                var contasParaSelecao = ContasParaSelecao.ToList();

                ContasParaSelecao.RaiseListChangedEvents = false;
                ContasSelecionadas.RaiseListChangedEvents = false;

                foreach (var conta in contasParaSelecao)
                {
                    ContasSelecionadas.AddItem(conta);
                    ContasParaSelecao.RemoveItem(conta);
                }

                ContasParaSelecao.RaiseListChangedEvents = true;
                ContasSelecionadas.RaiseListChangedEvents = true;

                ContasSelecionadas.Sort(nameof(Detalhe.Classificacao), ListSortDirection.Ascending);

                ContasParaSelecao.ResetBindings();
                ContasSelecionadas.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        public void ExcluiContasDaSelecao(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);

                // Mirrors IncluiContasNaSelecao in the other direction: positions refer to
                // ContasSelecionadas, and the available list is the one sorted afterwards.
                var contasSelecionadas = ContasSelecionadas.Where(d => indices.Contains(ContasSelecionadas.IndexOf(d))).ToList();

                ContasParaSelecao.RaiseListChangedEvents = false;
                ContasSelecionadas.RaiseListChangedEvents = false;

                foreach (var conta in contasSelecionadas)
                {
                    ContasParaSelecao.AddItem(conta);
                    ContasSelecionadas.RemoveItem(conta);
                }

                ContasParaSelecao.RaiseListChangedEvents = true;
                ContasSelecionadas.RaiseListChangedEvents = true;

                ContasParaSelecao.Sort(nameof(Detalhe.Classificacao), ListSortDirection.Ascending);

                ContasParaSelecao.ResetBindings();
                ContasSelecionadas.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        public void ExcluiTodasAsContasDaSelecao()
        {
            try
            {
                // Copied first for the same reason as in IncluiTodasAsContasNaSelecao, because the
                // loop empties ContasSelecionadas.
                var contasSelecionadas = ContasSelecionadas.ToList();

                ContasParaSelecao.RaiseListChangedEvents = false;
                ContasSelecionadas.RaiseListChangedEvents = false;

                foreach (var conta in contasSelecionadas)
                {
                    ContasParaSelecao.AddItem(conta);
                    ContasSelecionadas.RemoveItem(conta);
                }

                ContasParaSelecao.RaiseListChangedEvents = true;
                ContasSelecionadas.RaiseListChangedEvents = true;

                ContasParaSelecao.Sort(nameof(Detalhe.Classificacao), ListSortDirection.Ascending);

                ContasParaSelecao.ResetBindings();
                ContasSelecionadas.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }
        
        /// <summary>
        /// Replaces the whole available list with new Detalhe objects and leaves ContasSelecionadas
        /// untouched, which is why the constructors call the move methods afterwards to fill the
        /// selection.
        /// </summary>
        private void carregaContas(List<ContaContabilDTO> contas)
        {
            ContasParaSelecao.RaiseListChangedEvents = false;

            ContasParaSelecao.ClearAll();

            foreach (var conta in contas)
                ContasParaSelecao.AddItem(new Detalhe(conta));

            ContasParaSelecao.RaiseListChangedEvents = true;

            ContasParaSelecao.ResetBindings();
        }

        private void valida()
        {
            var erros = new StringBuilder();
            if (!IdsContasSelecionadas.Any())
                erros.AppendLine("Nenhuma conta selecionada!");

            // More than 1000 selected accounts fail unless the count reaches the number of
            // analytic accounts in the cache, so selecting everything is allowed. For example,
            // 1500 of 3000 fails, 3000 of 3000 passes, and exactly 1000 passes. The count is
            // compared with the cache even when the second constructor loaded a different list.
            if (IdsContasSelecionadas.Count > 1000 && IdsContasSelecionadas.Count < Cache.ContaContabilCache.ContasAnaliticas.Count)
                erros.AppendLine("Seleção ultrapassou o limite de 1000 contas!");

            // The collected messages are thrown as a single Exception, which AplicaSelecao catches
            // and passes to view.showMessage.
            if (erros.Length > 0)
                throw new Exception(erros.ToString());
        }
    }
}
