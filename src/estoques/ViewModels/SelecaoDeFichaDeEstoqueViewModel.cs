/*
 * Shows a list of stock records, lets the view reorder it by a property name, and stores the one
 * picked at a given index before asking the view to close. The view supplies the cursor, message
 * and close calls. FichaSelecionada holds the result once Submete has succeeded.
 */
using DataTransfer.Proxy;
using IxsaVan.generico;
using IxsaVan.viewModel;
using Infra.Type;
using System;
using System.Collections.Generic;

namespace IxsaVan.estoques.ViewModels
{
    public class SelecaoDeFichaDeEstoqueViewModel : VmBase
    {
        /// <summary>
        /// Supplies the cursor changes, error messages and closing used by both commands.
        /// </summary>
        private readonly IView view;

        public ExtendedBindingList<FichaDeEstoqueProxy> Fichas { get; }

        private FichaDeEstoqueProxy fichaSelecionada;
        public FichaDeEstoqueProxy FichaSelecionada
        {
            get => fichaSelecionada;
            set
            {
                // Assigning the same record again raises no change notification.
                if (Equals(fichaSelecionada, value))
                    return;

                fichaSelecionada = value;
                NotifyPropertyChanged(nameof(FichaSelecionada));
            }
        }

        public SelecaoDeFichaDeEstoqueViewModel(IView view, List<FichaDeEstoqueProxy> fichas)
        {
            this.view = view;
            Fichas = new ExtendedBindingList<FichaDeEstoqueProxy>(fichas);
        }

        #region Commands

        public void Ordena(string nomeDaPropriedade)
        {
            try
            {
                // The wait cursor is set before sorting, and the finally block puts the default
                // cursor back even when Sort throws.
                view.showWaitCursor();
                Fichas.Sort(nomeDaPropriedade);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void Submete(int indice)
        {
            try
            {
                // An index outside the list, such as -1 when nothing is highlighted, raises
                // ArgumentOutOfRangeException and is reported as no selection. In that case
                // FichaSelecionada stays unchanged and the view stays open.
                FichaSelecionada = Fichas[indice];
                view.Fecha(true);
            }
            catch (ArgumentOutOfRangeException)
            {
                view.showMessage("Nenhuma ficha selecionada!");
            }
            catch (Exception exception)
            {
                view.showMessage(exception);
            }
        }

        #endregion
    }
}
