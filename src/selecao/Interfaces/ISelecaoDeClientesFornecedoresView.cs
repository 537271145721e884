/*
 * Extends IView with one read-only property exposing the SelectedIndexes sequence.
 */
using DataTransfer.DTO;
using IxsaVan.generico;
using System.Collections.Generic;

namespace IxsaVan.selecao.Interfaces
{
    public interface ISelecaoDeClientesFornecedoresView : IView
    {
        IEnumerable<int> SelectedIndexes { get; }
    }
}
