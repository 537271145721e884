/*
 * Loads the list of countries once, sorted by name, and lets the user pick one, with TextToSearch
 * passed on to Paises.Search. The view sets PaisesSelecionados, PaisSelecionado is its first
 * entry, and AplicaSelecao refuses to proceed without one. Load and search errors are shown
 * through a ViewServices instance instead of thrown, so a failed request does not make the
 * constructor fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infra.Type;
using DataTransfer.DTO;
using WebserviceClients.Rest;
using IxsaVan.Interfaces;

namespace IxsaVan.viewModel
{
    public class SelecaoDePaisViewModel : VmBase, ISearchable
    {
        private readonly ViewServices view = new ViewServices();
        
        public ExtendedBindingList<PaisDTO> Paises { get; } = new ExtendedBindingList<PaisDTO>();

        private List<PaisDTO> paisesSelecionados;
        public List<PaisDTO> PaisesSelecionados
        {
            get { return paisesSelecionados; }
            set
            {
                if (Equals(this.paisesSelecionados, value))
                    return;
                this.paisesSelecionados = value;
                Notify(() => PaisSelecionado);
                Notify(() => PaisesSelecionados);
            }
        }

        /// <summary>
        /// This is null when nothing, or an empty list, is selected, which makes AplicaSelecao show
        /// "Nenhum país selecionado!" and return false.
        /// </summary>
        public PaisDTO PaisSelecionado => PaisesSelecionados?.FirstOrDefault();

        public SelecaoDePaisViewModel()
        {
            carregaPaises();
        }

        public bool AplicaSelecao()
        {
            try
            {
                if (PaisSelecionado == null) throw new Exception("Nenhum país selecionado!");
                return true;
            }
            catch (Exception ex)
            {
                view.ShowError(ex);
                return false;
            }
        }

        private void carregaPaises()
        {
            // The request is skipped when the list already has entries.
            if (Paises.Any())
                return;
            try
            {
                view.ShowWaitCursor();
                // A failed call or a null response is reported through the view.
                var paises = RestClient.Get<List<PaisDTO>>("FinanceiroAPI/Paises");
                Paises.Replace(paises.OrderBy(p => p.Nome));
            }
            catch (Exception error)
            {
                view.ShowError(error);
            }
            finally
            {
                // The cursor is restored whether the load succeeded or not.
                view.ShowDefaultCursor();
            }
        }

        private string textToSearch;
        public string TextToSearch
        {
            get { return textToSearch; }
            set
            {
                // Setting the same text again returns early, so no search runs for an unchanged
                // value.
                if (string.Equals(textToSearch, value, StringComparison.Ordinal)) return;
                textToSearch = value;
                Notify(() => TextToSearch);

                try
                {
                    view.ShowWaitCursor();
                    Paises.Search(textToSearch);
                }
                catch (Exception error)
                {
                    view.ShowError(error);
                }
                finally
                {
                    view.ShowDefaultCursor();
                }
            }
        }
    }
}
