/*
 * Lets the user pick a stock group from a searchable, sortable list. The constructor copies the
 * groups, shows them sorted by "Nome", and then each change to TextoBusca passes the text to the
 * list's search. Setting GrupoSelecionado updates PodeConfirmar. AplicaSelecao confirms only when
 * a group is selected and otherwise shows a message.
 */
namespace IxsaVan.selecao.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using DataTransfer.DTO;
    using IxsaVan.Interfaces;
    using IxsaVan.viewModel;
    using Infra.Type;

    public class SelecaoDeGrupoDeEstoqueViewModel : VmBase
    {
        private readonly IViewServices view;
        /// <summary>
        /// A copy of the input taken at construction, so later changes to the caller's sequence are
        /// not seen.
        /// </summary>
        private readonly List<GrupoDeEstoqueDTO> origem;

        private string textoBusca = default!;
        private GrupoDeEstoqueDTO grupoSelecionado = default!;

        public string TextoBusca
        {
            get => textoBusca;
            set
            {
                if (string.Equals(textoBusca, value, StringComparison.Ordinal))
                    return;
                textoBusca = value;
                notify(nameof(TextoBusca));
                // Runs after the notice and only when the text really changed under an ordinal
                // comparison.
                buscaItens();
            }
        }
        public GrupoDeEstoqueDTO GrupoSelecionado
        {
            get => grupoSelecionado;
            set
            {
                if (object.Equals(grupoSelecionado, value))
                    return;
                grupoSelecionado = value;
                // PodeConfirmar depends on the selection, so bound controls re-read it here.
                notify(nameof(PodeConfirmar));
                notify(nameof(GrupoSelecionado));
                notify(nameof(PodeConfirmar));
            }
        }
        public bool PodeConfirmar => GrupoSelecionado != null;
        public ExtendedBindingList<GrupoDeEstoqueDTO> GruposParaSelecao { get; } = new();

        public SelecaoDeGrupoDeEstoqueViewModel(IViewServices view, IEnumerable<GrupoDeEstoqueDTO> grupos)
        {
            this.view = view ?? throw new ArgumentNullException(nameof(view));
            // A null group sequence is treated as empty; a null view throws.
            origem = (grupos ?? Enumerable.Empty<GrupoDeEstoqueDTO>()).ToList();
            GruposParaSelecao.Replace(origem);
            Ordena("Nome");
        }

        public void Ordena(string propriedade, ListSortDirection direcao = ListSortDirection.Ascending)
        {
            // The direction is ascending unless given otherwise.
            GruposParaSelecao.Sort(propriedade, direcao);
        }
        public bool AplicaSelecao()
        {
            if (GrupoSelecionado != null)
                return true;
            // With nothing selected the user gets a message and the caller receives false.
            view.ShowError("Selecione um grupo de estoque.");
            return false;
        }
        private void buscaItens()
        {
            try
            {
                view.ShowWaitCursor();
                // Search errors are shown to the user, and the cursor is restored in finally.
                GruposParaSelecao.Search(textoBusca);
            }
            catch (Exception ex) { view.ShowError(ex); }
            finally { view.ShowDefaultCursor(); }
        }
    }
}
