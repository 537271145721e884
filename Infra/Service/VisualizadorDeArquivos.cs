using System;
using System.Diagnostics;

namespace Infra.Service
{
    /// <summary>
    /// Opens a file (PDF, spreadsheet, document) with the desktop's viewer.
    /// </summary>
    public static class VisualizadorDeArquivos
    {
        /// <summary>
        /// Through the shell on Windows; through xdg-open on Linux under Mono, where handing the
        /// file itself to Process.Start would try to run it.
        /// </summary>
        public static void Abre(string caminho)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + caminho + "\"") { UseShellExecute = false });
            else
                Process.Start(new ProcessStartInfo(caminho) { UseShellExecute = true });
        }
    }
}
