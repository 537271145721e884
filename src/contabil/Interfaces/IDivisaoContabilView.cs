/*
 * Extends IView with one bool-returning edit of a ClassificacaoContabilDTO.Item for idEmpresa.
 */
using DataTransfer.DTO;
using IxsaVan.generico;

namespace IxsaVan.contabil.Interfaces
{   
    public interface IDivisaoContabilView : IView
    {
        bool EditaItem(ClassificacaoContabilDTO.Item item, int idEmpresa);
    }
}
