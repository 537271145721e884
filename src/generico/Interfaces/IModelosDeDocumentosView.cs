/*
 * Extends IView with a bool-returning EditaModelo and a void VinculaClientes, both taking
 * ModeloDeDocumentoDTO and modoConsulta.
 */
using DataTransfer.DTO;
using IxsaVan.generico;

namespace IxsaVan.generico.Interfaces
{
    public interface IModelosDeDocumentosView : IView
    {
        bool EditaModelo(ModeloDeDocumentoDTO modelo, bool modoConsulta);
        void VinculaClientes(ModeloDeDocumentoDTO modelo, bool modoConsulta);
    }
}
