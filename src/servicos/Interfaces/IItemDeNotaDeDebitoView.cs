/*
 * Extends IView with one parameterless call that returns a string.
 */
using DataTransfer.DTO;
using IxsaVan.generico;

namespace IxsaVan.servicos.Interfaces
{
    public interface IItemDeNotaDeDebitoView: IView
    {
        string SelecionaDescricao();
    }
}
