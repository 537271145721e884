/*
 * Extends IView with two bool-returning calls that each take one ContaContabilDTO.
 */
using DataTransfer.DTO;
using IxsaVan.generico;

namespace IxsaVan.selecao.Interfaces
{
    public interface ISelecaoDeContaContabilView : IView
    {
        bool EditaConta(ContaContabilDTO conta);
        bool VerMais(ContaContabilDTO conta);
    }
}
