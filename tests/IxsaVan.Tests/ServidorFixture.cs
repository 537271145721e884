using System;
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
    /// the seed user on it.
    /// </summary>
    public class ServidorFixture : IDisposable
    {
        public Servidor.Servidor Servidor { get; }

        public ServidorFixture()
        {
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
