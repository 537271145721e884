using System;

namespace IxsaVan.presenter.Generico
{
    /// <summary>
    /// What SelecaoDeContasContabeisViewModel calls on its view.
    /// </summary>
    public interface ISelecaoDeContasContabeisView
    {
        void showWaitCursor();
        void showDefaultCursor();
        void showMessage(Exception exception);
        void Fecha(bool sucesso);
    }
}
