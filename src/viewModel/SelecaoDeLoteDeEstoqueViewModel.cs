/*
 * Lists the stock batches of one item for selection and lets the user add, edit or delete batches
 * through the server and an editor opened by the view. The constructor fetches the batches once,
 * sorted by number, into the Lotes collection, and TextToSearch is passed on to Lotes.Search. The
 * view supplies the selected rows in LotesSelecionados, and every action works on the first of
 * them. Errors are shown through a ViewServices instance rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Presentation.Infra.Collections;
using WebserviceClients.Rest;
using IxsaVan.Interfaces;

namespace IxsaVan.viewModel
{
    public class SelecaoDeLoteDeEstoqueViewModel : VmBase, ISearchable
    {
        private readonly ISelecaoDeLoteDeEstoqueView view;
        private readonly ItemDeEstoqueDTO itemDeEstoque;

        public ExtendedObservableCollection<LoteDeEstoqueDTO> Lotes { get; } = new ExtendedObservableCollection<LoteDeEstoqueDTO>();

        private List<LoteDeEstoqueDTO> lotesSelecionados;
        public List<LoteDeEstoqueDTO> LotesSelecionados
        {
            get { return lotesSelecionados; }
            set
            {
                if (Equals(this.lotesSelecionados, value)) return;
                this.lotesSelecionados = value;
                Notify(()=>LoteSelecionado);
                Notify(()=>LotesSelecionados);
            }
        }

        /// <summary>
        /// This is null when the view has set no selection or an empty one.
        /// </summary>
        public LoteDeEstoqueDTO LoteSelecionado => LotesSelecionados?.FirstOrDefault();
        private readonly ViewServices viewServices = new ViewServices();

        public SelecaoDeLoteDeEstoqueViewModel(ISelecaoDeLoteDeEstoqueView view, ItemDeEstoqueDTO itemDeEstoque)
        {
            this.view = view;
            this.itemDeEstoque = itemDeEstoque;

            carregaLotes();
        }

        public bool AplicaSelecao()
        {
            try
            {
                // An empty selection is turned into an exception so the message goes through the
                // same error display as other failures.
                if (LoteSelecionado == null) throw new Exception("Nenhum lote selecionado!");
                return true;
            }
            catch (Exception error)
            {
                viewServices.ShowError(error);
                return false;
            }
        }

        public void IncluiLote()
        {
            try
            {
                // A new batch carries only the item's id and name; everything else is left for the
                // editor opened next.
                var lote = new LoteDeEstoqueDTO()
                {
                    IdItemDeEstoque = this.itemDeEstoque.Id,
                    NomeDoItemDeEstoque = this.itemDeEstoque.Nome
                };

                // A false result from the editor leaves Lotes unchanged; only a confirmed batch is
                // added to the list.
                if (view.EditaLote(lote, false) == false) return;
                Lotes.AddItem(lote);
            }
            catch (Exception error)
            {
                viewServices.ShowError(error);
            }
        }

        public void AlteraLote()
        {
            try
            {
                if (LoteSelecionado == null) throw new Exception("Nenhum lote selecionado!");

                viewServices.ShowWaitCursor();
                // The batch is reloaded from the server by the selected Id before editing, instead
                // of the list entry being edited directly.
                var lote = RestClient.Get<LoteDeEstoqueDTO>("EstoquesAPI/Lotes/Lote", LoteSelecionado.Id);
                viewServices.ShowDefaultCursor();

                if (lote == null) throw new Exception("Lote não encontrado!");
                if (view.EditaLote(lote, false) == false) return;

                // The list entry itself stays in place. Copia receives the edited batch and the
                // selected entry, and it is reached only when the editor returns true.
                LoteDeEstoqueDTO.Copia(lote, LoteSelecionado);
            }
            catch (Exception error)
            {
                viewServices.ShowError(error);
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        public void ExcluiLote()
        {
            try
            {
                if (LoteSelecionado == null) throw new Exception("Nenhum lote selecionado!");
                if (viewServices.Confirm("Confirma a exclusão?") == false) return;

                viewServices.ShowWaitCursor();
                RestClient.Post("EstoquesAPI/Lotes/ExcluiLote", LoteSelecionado.Id);
                // The row is removed locally only after the delete request returns without an
                // exception.
                Lotes.RemoveItem(LoteSelecionado);
            }
            catch (Exception error)
            {
                viewServices.ShowError(error);
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        private void carregaLotes()
        {
            // Loading is skipped when Lotes already holds items. The method has no catch, so a
            // failed request surfaces from the constructor.
            if (Lotes.Any()) return;
            viewServices.ShowWaitCursor();
            var lotes = RestClient.Get<List<LoteDeEstoqueDTO>>("EstoquesAPI/Lotes/LotesDoItem", itemDeEstoque.Id);
            viewServices.ShowDefaultCursor();
            Lotes.Replace(lotes.OrderBy(l => l.Numero)
                .ToList());
        }

        private string textToSearch;
        public string TextToSearch
        {
            get { return textToSearch; }
            set
            {
                if (string.Equals(textToSearch, value, StringComparison.Ordinal)) return;
                textToSearch = value;
                Notify(() => TextToSearch);

                try
                {
                    viewServices.ShowWaitCursor();
                    Lotes.Search(textToSearch);
                }
                catch(Exception error)
                {
                    viewServices.ShowError(error);
                }
                finally
                {
                    viewServices.ShowDefaultCursor();
                }
            }
        }
    }
}
