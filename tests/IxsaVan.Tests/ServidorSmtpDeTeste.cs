/*
 * Answers SMTP sessions on a background thread, one client at a time, and appends each finished
 * message to the shared Mensagens list under a lock. The constructor starts the listener before
 * reading its port, so Porta is valid once the object exists. Dispose stops the listener, which
 * makes the blocked accept throw and ends the thread. Reading Mensagens under the same lock keeps
 * a test from seeing the list mid-update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IxsaVan.Tests
{
    /// <summary>
    /// A small SMTP sink on a free loopback port: it accepts every message (no authentication
    /// offered) and keeps each one's recipients and raw content.
    /// </summary>
    public class ServidorSmtpDeTeste : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system choose a free port, read back in the constructor.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Thread thread;

        public int Porta { get; }
        public List<Mensagem> Mensagens { get; } = new List<Mensagem>();

        public class Mensagem
        {
            public List<string> Destinatarios { get; } = new List<string>();
            public string Conteudo { get; set; }
        }

        public ServidorSmtpDeTeste()
        {
            listener.Start();
            Porta = ((IPEndPoint)listener.LocalEndpoint).Port;
            // A background thread cannot keep the test process alive while it is blocked in
            // accept.
            thread = new Thread(atende) { IsBackground = true };
            thread.Start();
        }

        private void atende()
        {
            while (true)
            {
                TcpClient cliente;
                try
                {
                    cliente = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // Stopping the listener makes the pending accept throw, and this return is how
                    // the thread ends.
                    return;
                }
                // The next client is accepted only after this one sends QUIT or disconnects.
                using (cliente)
                using (var stream = cliente.GetStream())
                using (var leitor = new StreamReader(stream, Encoding.ASCII))
                using (var escritor = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    escritor.WriteLine("220 localhost SMTP de teste");
                    var mensagem = new Mensagem();
                    string linha;
                    while ((linha = leitor.ReadLine()) != null)
                    {
                        // Only the upper-cased copy is used for matching; the address is cut from
                        // the original line, keeping its case.
                        var comando = linha.ToUpperInvariant();
                        if (comando.StartsWith("EHLO") || comando.StartsWith("HELO"))
                        {
                            escritor.WriteLine("250 localhost");
                        }
                        else if (comando.StartsWith("RCPT TO:"))
                        {
                            mensagem.Destinatarios.Add(linha.Substring(8).Trim().Trim('<', '>'));
                            escritor.WriteLine("250 OK");
                        }
                        else if (comando == "DATA")
                        {
                            escritor.WriteLine("354 Fim com <CRLF>.<CRLF>");
                            var conteudo = new StringBuilder();
                            // The body ends at a line holding only ".", which is not stored.
                            while ((linha = leitor.ReadLine()) != null && linha != ".")
                            {
                                conteudo.AppendLine(linha);
                            }
                            mensagem.Conteudo = conteudo.ToString();
                            lock (Mensagens)
                            {
                                Mensagens.Add(mensagem);
                            }
                            // A fresh message keeps recipients of the next transaction in the same
                            // session apart from this one.
                            mensagem = new Mensagem();
                            escritor.WriteLine("250 OK");
                        }
                        else if (comando == "QUIT")
                        {
                            escritor.WriteLine("221 Bye");
                            break;
                        }
                        else
                        {
                            // Every other command, such as MAIL FROM, is simply accepted.
                            escritor.WriteLine("250 OK");
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            // Stopping the listener ends the thread; a session already in progress keeps running
            // until its client closes.
            listener.Stop();
        }
    }
}
