/*
 * Extends IView with a pick of several ItemDeEstoqueDTO from a given list, plus the same lot pick
 * and lot edit signatures as IAjusteDeEstoqueView.
 */
using DataTransfer.DTO;
using IxsaVan.generico;
using System.Collections.Generic;

namespace IxsaVan.estoques.Interfaces
{
    public interface IBeneficiamentoView : IView
    {
        List<ItemDeEstoqueDTO> SelecionaItensDeEstoque(List<ItemDeEstoqueDTO> itensDeEstoque);
        LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque);
        bool EditaLoteDeEstoque(LoteDeEstoqueDTO lote, bool isModoConsulta);
    }
}
