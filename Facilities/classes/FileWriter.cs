using System;
using System.IO;

namespace Facilities.classes
{
    /// <summary>
    /// Writes generated documents to the temp folder.
    /// </summary>
    public static class FileWriter
    {
        /// <summary>
        /// Writes the stream's whole content to a new file with a unique name in the temp folder
        /// and returns its path. The unnamed callers all write PDFs, so the file ends in .pdf.
        /// </summary>
        public static string Write(MemoryStream conteudo)
        {
            return Write(conteudo, Guid.NewGuid().ToString("N") + ".pdf");
        }

        /// <summary>
        /// Writes the stream's whole content to the temp folder under the given file name,
        /// replacing any file of that name, and returns the full path
        /// (Path.GetTempPath() + nomeDoArquivo, as the callers compute it).
        /// </summary>
        public static string Write(MemoryStream conteudo, string nomeDoArquivo)
        {
            var caminho = Path.GetTempPath() + nomeDoArquivo;
            File.WriteAllBytes(caminho, conteudo.ToArray());
            return caminho;
        }
    }
}
