/*
 * Extends IView with one bool-returning EditaConta for a ContaIRPFDTO.
 */
using DataTransfer.DTO;
using IxsaVan.generico;

namespace IxsaVan.selecao.Interfaces
{
    public interface ISelecaoDeContaIRPFView : IView
    {
        bool EditaConta(ContaIRPFDTO conta);
    }
}
