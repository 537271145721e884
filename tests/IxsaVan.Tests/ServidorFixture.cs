using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Facilities.classes;
using WebserviceClients.Rest;
using Xunit;

namespace IxsaVan.Tests
{
    /// <summary>
    /// The server stand-in, started in process on a free port with the seed data, and a session of
    /// the seed user on it. The desktop's viewer (xdg-open) is replaced by a script that only notes
    /// the files handed to it, whatever the machine has installed.
    /// </summary>
    public class ServidorFixture : IDisposable
    {
        public Servidor.Servidor Servidor { get; }

        private static readonly string pastaDoVisualizador = Path.Combine(Path.GetTempPath(), "visualizador-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The files handed to the desktop's viewer, in order.
        /// </summary>
        public static string[] ArquivosAbertos
        {
            get
            {
                var registro = Path.Combine(pastaDoVisualizador, "abertos");
                return File.Exists(registro) ? File.ReadAllLines(registro) : new string[0];
            }
        }

        public ServidorFixture()
        {
            Directory.CreateDirectory(pastaDoVisualizador);
            var script = Path.Combine(pastaDoVisualizador, "xdg-open");
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> \"$(dirname \"$0\")/abertos\"\n");
            Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", pastaDoVisualizador + ":" + Environment.GetEnvironmentVariable("PATH"));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var porta = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Servidor = new Servidor.Servidor(porta, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.json"));
            Servidor.Inicia();
            RestClient.EnderecoDoServidor = Servidor.Endereco;
            Login.Entra("admin", "admin");
        }

        public void Dispose()
        {
            Servidor.Dispose();
        }
    }

    [CollectionDefinition("Servidor")]
    public class ServidorCollection : ICollectionFixture<ServidorFixture>
    {
    }
}
