using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Servidor
{
    /// <summary>
    /// Stand-in for the product's ERP server: answers, on HttpListener, exactly the paths that the
    /// client calls, from data kept in memory and seeded from dados.json. A failure answers 400
    /// with its message as the body, as the client expects from the real server.
    /// </summary>
    public partial class Servidor : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Func<Requisicao, object>> rotas = new Dictionary<string, Func<Requisicao, object>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, int> sessoes = new Dictionary<string, int>();
        private readonly object trava = new object();
        private Thread thread;

        public Dados Dados { get; }
        public int Porta { get; }
        public string Endereco => "http://127.0.0.1:" + Porta + "/";

        public Servidor(int porta, string arquivoDeDados)
        {
            Porta = porta;
            Dados = JsonConvert.DeserializeObject<Dados>(File.ReadAllText(arquivoDeDados, Encoding.UTF8));
            RegistraRotas();
            listener.Prefixes.Add(Endereco);
        }

        /// <summary>
        /// Each partial file of the server registers the paths of its area here.
        /// </summary>
        partial void RegistraRotasDeAdministracao();
        partial void RegistraRotasDeCaches();
        partial void RegistraRotasDeCadastros();
        partial void RegistraRotasDeContabilidade();
        partial void RegistraRotasDeEstoques();
        partial void RegistraRotasDeFaturamento();
        partial void RegistraRotasDeControleAgricola();
        partial void RegistraRotasDeCadastrosBasicos();
        partial void RegistraRotasDeRazao();
        partial void RegistraRotasDeFinanceiro();

        private void RegistraRotas()
        {
            RegistraRotasDeAdministracao();
            RegistraRotasDeCaches();
            RegistraRotasDeCadastros();
            RegistraRotasDeContabilidade();
            RegistraRotasDeEstoques();
            RegistraRotasDeFaturamento();
            RegistraRotasDeControleAgricola();
            RegistraRotasDeCadastrosBasicos();
            RegistraRotasDeRazao();
            RegistraRotasDeFinanceiro();
        }

        /// <summary>
        /// A new timestamp for every save, as the database's rowversion.
        /// </summary>
        private static byte[] novoTimeStamp()
        {
            return Guid.NewGuid().ToByteArray();
        }

        private void Rota(string caminho, Func<Requisicao, object> tratador)
        {
            rotas[caminho] = tratador;
        }

        public void Inicia()
        {
            listener.Start();
            thread = new Thread(Atende) { IsBackground = true };
            thread.Start();
        }

        private void Atende()
        {
            while (listener.IsListening)
            {
                HttpListenerContext contexto;
                try
                {
                    contexto = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Responde(contexto));
            }
        }

        private void Responde(HttpListenerContext contexto)
        {
            int status = 200;
            string corpo;
            try
            {
                var requisicao = new Requisicao(contexto.Request);
                var tratador = Encontra(requisicao);
                if (requisicao.Caminho != "AdministracaoAPI/Login/Entra")
                {
                    requisicao.IdUsuario = UsuarioDaSessao(contexto.Request.Headers["SessionId"]);
                }
                object resposta;
                lock (trava)
                {
                    resposta = tratador(requisicao);
                }
                corpo = resposta == null ? "" : JsonConvert.SerializeObject(resposta);
            }
            catch (Exception ex)
            {
                status = 400;
                corpo = ex.GetBaseException().Message;
            }
            var bytes = Encoding.UTF8.GetBytes(corpo);
            contexto.Response.StatusCode = status;
            contexto.Response.ContentType = status == 200 ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
            contexto.Response.ContentLength64 = bytes.Length;
            contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
            contexto.Response.Close();
        }

        /// <summary>
        /// Finds the handler of the longest registered path that starts the request's path; the
        /// rest of the path are the arguments (EstoquesAPI/Lotes/Lote/7).
        /// </summary>
        private Func<Requisicao, object> Encontra(Requisicao requisicao)
        {
            var partes = requisicao.Caminho.Split('/');
            for (var n = partes.Length; n > 0; n--)
            {
                var caminho = string.Join("/", partes.Take(n));
                if (rotas.TryGetValue(caminho, out var tratador))
                {
                    requisicao.Caminho = caminho;
                    requisicao.Argumentos = partes.Skip(n).Select(Uri.UnescapeDataString).ToArray();
                    return tratador;
                }
            }
            throw new Exception("Caminho não atendido: " + requisicao.Caminho);
        }

        private int UsuarioDaSessao(string sessionId)
        {
            lock (trava)
            {
                if (sessionId != null && sessoes.TryGetValue(sessionId, out var idUsuario))
                {
                    return idUsuario;
                }
            }
            throw new Exception("Sessão inválida. Entre no sistema novamente.");
        }

        public void Dispose()
        {
            if (listener.IsListening)
            {
                listener.Stop();
            }
            listener.Close();
        }
    }

    /// <summary>
    /// One request: its path, the path segments after the handler's path, and its JSON body.
    /// </summary>
    public class Requisicao
    {
        private readonly string corpo;

        public string Caminho { get; set; }
        public string[] Argumentos { get; set; } = new string[0];
        public int IdUsuario { get; set; }

        public Requisicao(HttpListenerRequest request)
        {
            Caminho = request.Url.AbsolutePath.Trim('/');
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                corpo = reader.ReadToEnd();
            }
        }

        public T Corpo<T>()
        {
            return JsonConvert.DeserializeObject<T>(corpo);
        }

        public int ArgumentoInt(int indice)
        {
            return int.Parse(Argumentos[indice]);
        }
    }
}
