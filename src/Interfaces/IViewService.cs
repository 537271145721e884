/*
 * Declares three small contracts: a searchable text property, a service for messages,
 * confirmations and cursor changes, and one lot editor.
 */
using System;
using System.Windows;

namespace IxsaVan.Interfaces
{
    public interface ISearchable
    {
        string TextToSearch { get; set; }
    }

    public interface IViewServices
    {
        void ShowInfo(string message);
        void ShowError(string message);
        void ShowError(Exception exception);
        bool Confirm(string message);
        /// <summary>
        /// Returns the WPF MessageBoxResult rather than bool, so a third, cancel answer stays
        /// distinct.
        /// </summary>
        MessageBoxResult ConfirmCancel(string message);
        void ShowWaitCursor();
        void ShowDefaultCursor();
    }

    public interface ISelecaoDeLoteDeEstoqueView
    {
        /// <summary>
        /// The DTO type is fully qualified because the file imports no DataTransfer namespace.
        /// </summary>
        bool EditaLote(DataTransfer.DTO.LoteDeEstoqueDTO lote, bool isModoConsulta);
    }
}
