/*
 * Extends IView with only the lot pick for a given ItemDeEstoqueDTO.
 */
using DataTransfer.DTO;
using IxsaVan.generico;

namespace IxsaVan.estoques.Interfaces
{
    public interface ITransferenciaDeEstoqueView : IView
    {
        LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque);
    }
}
