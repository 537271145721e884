/*
 * Keeps a binding list of the active cost centres from CacheLocal, limited to the types the two
 * flags allow and ordered by name. The constructor loads the list at once. Setting either flag to
 * a new value notifies and then reloads. AtualizaCentrosDeCustos clears the cached list before
 * reloading. AplicaSelecao turns a row index of the shown list into CentroDeCustoSelecionado and
 * asks the view to close. The wait cursor shows while the list loads, and errors go to the view as
 * messages.
 */
using DataTransfer.DTO;
using Facilities.Caches;
using Infra.Type;
using IxsaVan.generico;
using IxsaVan.viewModel;
using System;
using System.Linq;

namespace IxsaVan.selecao.ViewModels
{
    /// <summary>
    /// Pick list of one active cost centre, from the local cache, filtered by productive and
    /// non-productive type.
    /// </summary>
    public class SelecaoDeCentroDeCustoViewModel : VmBase
    {
        /// <summary>
        /// Tipo is compared with ==. A centre of any type other than these two is never listed,
        /// whatever the flags say.
        /// </summary>
        private const string TipoProdutivo = "P";
        private const string TipoNaoProdutivo = "N";

        private readonly IView view;
        /// <summary>
        /// Both flags start true, so the first load lists both types.
        /// </summary>
        private bool isListarCentrosProdutivos = true;
        private bool isListarCentrosNaoProdutivos = true;

        /// <summary>
        /// One instance for the object's whole life; each load calls Replace on it, so anything
        /// bound to it stays bound.
        /// </summary>
        public ExtendedBindingList<CentroDeCustoDTO> CentrosDeCustos { get; } = new ExtendedBindingList<CentroDeCustoDTO>();

        public CentroDeCustoDTO CentroDeCustoSelecionado { get; private set; }

        public bool IsListarCentrosProdutivos
        {
            get => isListarCentrosProdutivos;
            set
            {
                // Setting the same value does nothing and causes no reload.
                if (isListarCentrosProdutivos == value) return;
                isListarCentrosProdutivos = value;
                notify(nameof(IsListarCentrosProdutivos));
                // Notifies before reloading. With both flags false the list becomes empty.
                carregaCentrosDeCustos();
            }
        }

        public bool IsListarCentrosNaoProdutivos
        {
            get => isListarCentrosNaoProdutivos;
            set
            {
                if (isListarCentrosNaoProdutivos == value) return;
                isListarCentrosNaoProdutivos = value;
                notify(nameof(IsListarCentrosNaoProdutivos));
                carregaCentrosDeCustos();
            }
        }

        public SelecaoDeCentroDeCustoViewModel(IView view)
        {
            this.view = view;
            // The view must already work here, since the load calls showWaitCursor and showMessage
            // on it.
            carregaCentrosDeCustos();
        }

        /// <summary>
        /// indice is the row of the shown list; with no row there is nothing to choose and the
        /// dialog stays open.
        /// </summary>
        public void AplicaSelecao(int indice)
        {
            // For example, -1 when no row is selected, or an index at or past Count.
            if (indice < 0 || indice >= CentrosDeCustos.Count)
            {
                view.showMessage("Selecione um centro de custo!");
                return;
            }
            CentroDeCustoSelecionado = CentrosDeCustos[indice];
            // The selection is stored before the view closes, so the caller finds it after the
            // dialog returns.
            view.Fecha(true);
        }

        /// <summary>
        /// Drops the cached centres, so they are read again from the server.
        /// </summary>
        public void AtualizaCentrosDeCustos()
        {
            CacheLocal.CentrosDeCustosDTO = null;
            // Reloads straight away so the list shows what is read after the cache was cleared.
            carregaCentrosDeCustos();
        }

        public void Ordena(string nomeDaPropriedade)
        {
            // Sort receives the column's DataPropertyName; this class keeps no order of its own.
            CentrosDeCustos.Sort(nomeDaPropriedade);
        }

        private void carregaCentrosDeCustos()
        {
            try
            {
                view.showWaitCursor();
                // For example, with only IsListarCentrosProdutivos true, only Tipo "P" is kept,
                // and the rows are then ordered by Nome.
                CentrosDeCustos.Replace(CacheLocal.CentrosDeCustosAtivos
                    .Where(c => (IsListarCentrosProdutivos && c.Tipo == TipoProdutivo) || (IsListarCentrosNaoProdutivos && c.Tipo == TipoNaoProdutivo))
                    .OrderBy(c => c.Nome));
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                // Runs on failure too, so the cursor always returns to normal.
                view.showDefaultCursor();
            }
        }
    }
}
