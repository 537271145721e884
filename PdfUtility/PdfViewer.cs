using System;
using System.Diagnostics;

namespace PdfUtility
{
    /// <summary>
    /// Opens a PDF file with the system's viewer.
    /// </summary>
    public static class PdfViewer
    {
        /// <summary>
        /// Through the shell on Windows; through xdg-open on Linux under Mono.
        /// </summary>
        public static void View(string caminho)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + caminho + "\"") { UseShellExecute = false });
            else
                Process.Start(new ProcessStartInfo(caminho) { UseShellExecute = true });
        }
    }
}
