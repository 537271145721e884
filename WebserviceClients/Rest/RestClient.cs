/*
 * Every call goes through Envia, which builds the URL from EnderecoDoServidor and the path, adds
 * the session header, writes a JSON body for POST and returns the reply text. Converte then turns
 * that text into the caller's type. EnderecoDoServidor and Login.SessionId are read on each
 * request, so a value set later applies to the next call.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Facilities.classes;
using Newtonsoft.Json;

namespace WebserviceClients.Rest
{
    /// <summary>
    /// JSON over HTTP to the ERP server. Get's extra arguments become path segments
    /// (EstoquesAPI/Lotes/Lote/7); Post sends its body as JSON. The session id travels in the
    /// SessionId header, and a server error becomes an exception with the server's message.
    /// </summary>
    public static class RestClient
    {
        /// <summary>
        /// Base address of the server, set by the start from App.config.
        /// </summary>
        public static string EnderecoDoServidor { get; set; } = "http://127.0.0.1:5080/";

        public static T Get<T>(string path, params object[] args)
        {
            // Each argument is formatted with the invariant culture and then escaped, so 1.5 stays
            // "1.5" and "A/B" becomes the single segment "A%2FB".
            var segmentos = args.Select(a => Uri.EscapeDataString(Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture)));
            var caminho = string.Join("/", new[] { path }.Concat(segmentos));
            return Converte<T>(Envia("GET", caminho, null));
        }

        public static T Post<T>(string path, object body)
        {
            return Converte<T>(Envia("POST", path, body));
        }

        public static void Post(string path, object body)
        {
            Envia("POST", path, body);
        }

        private static T Converte<T>(string json)
        {
            // An empty reply body yields default(T), which is null for reference types, without
            // calling the JSON parser.
            return string.IsNullOrEmpty(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }

        private static string Envia(string metodo, string path, object body)
        {
            var request = (HttpWebRequest)WebRequest.Create(EnderecoDoServidor.TrimEnd('/') + "/" + path.TrimStart('/'));
            request.Method = metodo;
            request.Accept = "application/json";
            if (Login.SessionId != null)
            {
                request.Headers["SessionId"] = Login.SessionId;
            }
            if (metodo == "POST")
            {
                // A null body serialises to the text null, so the server still receives a valid
                // JSON document. The length must be set before the request stream is opened.
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                request.ContentType = "application/json; charset=utf-8";
                request.ContentLength = bytes.Length;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return Le(response);
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse resposta)
            {
                // Only failures that carry an HTTP response reach this block, such as an error
                // status from the server. A WebException without a response, like a refused
                // connection, propagates unchanged. The error response is disposed once its body
                // has been read.
                using (resposta)
                {
                    var mensagem = Le(resposta);
                    throw new Exception(string.IsNullOrWhiteSpace(mensagem) ? resposta.StatusDescription : mensagem);
                }
            }
        }

        private static string Le(HttpWebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
