/*
 * Lets a view show and edit an invoice's discounts, with a way to undo the edits. The constructor
 * places the invoice in a view model and keeps a snapshot of its discounts. ApresentaDescontos
 * sets up the view, and DesfazAlteracoes copies the snapshot values back onto the live discounts.
 */
using System.Collections.Generic;
using DataTransfer.DTO;
using IxsaVan.generico;
using IxsaVan.faturamento.ViewModels;

namespace IxsaVan.faturamento.Presenters
{
    public class DescontosEmFaturaPresenter : PresenterBase
    {
        private readonly IView view;
        private readonly bool modoConsulta;
        /// <summary>
        /// Copies of the discounts as they were at construction, in the same order as
        /// FaturaDTO.Descontos.
        /// </summary>
        private List<FaturaDTO.Desconto> descontosClone;
        public DescontosEmFaturaViewModel ViewModel { get; }

        public DescontosEmFaturaPresenter(IView view, FaturaDTO faturaDTO, bool modoConsulta)
        {
            this.view = view;
            this.modoConsulta = modoConsulta;
            this.ViewModel = new DescontosEmFaturaViewModel();
            this.ViewModel.FaturaDTO = faturaDTO;
            // Must follow the FaturaDTO assignment, because the snapshot reads its Descontos.
            clonaDescontos();
        }

        public void ApresentaDescontos()
        {
            view.AtribuiDataSources();
            view.AtribuiDataBindings();
            // Read-only mode is applied only after data sources and bindings are in place.
            if (modoConsulta)
                view.AplicaModoConsulta();
        }

        public void DesfazAlteracoes()
        {
            // Items are matched by position, so the list must keep the count and order it had at
            // construction.
            for (int contador = 0; contador < ViewModel.FaturaDTO.Descontos.Count; contador++)
            {
                // Only Percentagem and Valor are restored, and other fields keep their edited
                // values.
                ViewModel.FaturaDTO.Descontos[contador].Percentagem = descontosClone[contador].Percentagem;
                ViewModel.FaturaDTO.Descontos[contador].Valor = descontosClone[contador].Valor;
            }
        }

        private void clonaDescontos()
        {
            descontosClone = new List<FaturaDTO.Desconto>();
            foreach (FaturaDTO.Desconto desconto in ViewModel.FaturaDTO.Descontos)
            {
                // Stores the object returned by Clona, not the live discount, so later edits leave
                // the snapshot as it was.
                descontosClone.Add(desconto.Clona());
            }
        }
    }
}
