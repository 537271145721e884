/*
 * Extends IView with two parameterless void calls, LimpaSelecaoDosItensParaSelecao and
 * LimpaSelecaoDosItensSelecionados.
 */
using Constants.VO;
using DataTransfer.DTO;
using DataTransfer.DTO.GranjasDTO;
using IxsaVan.generico;

namespace IxsaVan.selecao.Interfaces
{
    public interface ISelecaoDeInsumosDoEstoqueView : IView
    {
        void LimpaSelecaoDosItensParaSelecao();
        void LimpaSelecaoDosItensSelecionados();
    }
}
