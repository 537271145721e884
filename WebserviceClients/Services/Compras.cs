using System.Collections.Generic;
using DataTransfer.Proxy;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class Compras
    {
        /// <summary>
        /// The supplier invoices that return goods sold on the given outgoing invoices.
        /// </summary>
        public static List<NotaFiscalDeFornecedorProxy> ListaNotasFiscaisDeDevolucoesDeVendas(string sessionId, int[] idsNotasFiscaisDeSaida)
        {
            return RestClient.Post<List<NotaFiscalDeFornecedorProxy>>("Compras/ListaNotasFiscaisDeDevolucoesDeVendas", idsNotasFiscaisDeSaida);
        }
    }
}
