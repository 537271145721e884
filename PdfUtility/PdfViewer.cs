using Infra.Service;

namespace PdfUtility
{
    /// <summary>
    /// Opens a PDF file with the system's viewer.
    /// </summary>
    public static class PdfViewer
    {
        public static void View(string caminho)
        {
            VisualizadorDeArquivos.Abre(caminho);
        }
    }
}
