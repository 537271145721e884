using System;
using System.IO;
using System.Threading;

namespace Servidor
{
    /// <summary>
    /// Starts the stand-in for the ERP server on 127.0.0.1 at the port given as the first argument
    /// (5080 when none), with the seed data of dados.json, until the process is stopped.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var porta = args.Length > 0 ? int.Parse(args[0]) : 5080;
            var dados = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.json");
            using (var servidor = new Servidor(porta, dados))
            {
                servidor.Inicia();
                Console.WriteLine("Servidor em " + servidor.Endereco);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
