/*
 * Holds a list of state registrations and the one selected in it. The selection is first set from
 * an id given to the constructor. IdInscricaoSelecionada and IndiceInicial are derived from the
 * selection and notified whenever it changes.
 */
namespace IxsaVan.selecao.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using DataTransfer.DTO;
    using IxsaVan.viewModel;
    using Infra.Type;

    public class SelecaoDeInscricaoEstadualViewModel : VmBase
    {
        private InscricaoEstadualDTO inscricaoSelecionada = default!;
        public InscricaoEstadualDTO InscricaoSelecionada
        {
            get => inscricaoSelecionada;
            set
            {
                if (object.Equals(inscricaoSelecionada, value))
                    return;
                inscricaoSelecionada = value;
                notify(nameof(IdInscricaoSelecionada));
                notify(nameof(IndiceInicial));
                notify(nameof(InscricaoSelecionada));
            }
        }
        /// <summary>
        /// Reads 0 when nothing is selected.
        /// </summary>
        public int IdInscricaoSelecionada => InscricaoSelecionada?.Id ?? 0;
        /// <summary>
        /// The list position to preselect, or -1 when the list is empty, nothing is selected, or
        /// the selection is not in the list.
        /// </summary>
        public int IndiceInicial
        {
            get
            {
                if (!Inscricoes.Any())
                    return -1;
                if (InscricaoSelecionada == null)
                    return -1;
                return Inscricoes.IndexOf(InscricaoSelecionada);
            }
        }
        public ExtendedBindingList<InscricaoEstadualDTO> Inscricoes { get; } = new();

        public SelecaoDeInscricaoEstadualViewModel(List<InscricaoEstadualDTO> inscricoes, int idInscricao)
        {
            Inscricoes.Replace(inscricoes);
            // An id that matches no item leaves the selection null, so IdInscricaoSelecionada
            // reads 0 and IndiceInicial reads -1.
            InscricaoSelecionada = inscricoes.FirstOrDefault(e => e.Id == idInscricao);
        }
    }
}
