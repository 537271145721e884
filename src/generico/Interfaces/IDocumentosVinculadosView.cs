/*
 * Extends IView with a bool-returning properties editor, a multi-file picker returning a string
 * array, and an export folder picker returning one string.
 */
using DataTransfer.DTO;

namespace IxsaVan.generico.Interfaces
{
    public interface IDocumentosVinculadosView : IView
    {
        bool EditaPropriedadesDeDocumento(PropriedadesDeDocumentoCompartilhadoDTO propriedades, bool isModoConsulta);
        string[] SelecionaArquivos();
        string SelecionaPastaParaExportacao();
    }
}
