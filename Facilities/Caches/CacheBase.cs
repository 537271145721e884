using System.Collections.Generic;
using WebserviceClients.Rest;

namespace Facilities.Caches
{
    /// <summary>
    /// Data kept in memory after its first use. Reinicia drops it, so the next use reloads it from
    /// the server; Cache.Atualiza reloads it at once.
    /// </summary>
    public abstract class CacheBase
    {
        /// <summary>
        /// Drops the loaded data; the next use reloads it from the server.
        /// </summary>
        public abstract void Reinicia();

        /// <summary>
        /// Loads the data from the server, replacing what is kept.
        /// </summary>
        protected abstract void Carrega();

        internal void Recarrega()
        {
            Reinicia();
            Carrega();
        }

        /// <summary>
        /// Reads the list the server keeps under CachesAPI/nome; no answer gives an empty list.
        /// </summary>
        protected static List<T> CarregaLista<T>(string nome)
        {
            return RestClient.Get<List<T>>("CachesAPI/" + nome) ?? new List<T>();
        }
    }
}
