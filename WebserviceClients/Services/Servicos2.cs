/*
 * Calls the services billing endpoints. The list methods post their ids as a JSON array and read
 * back a list of DTOs.
 */
using System.Collections.Generic;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class Servicos2
    {
        public static List<FaturavelDTO> ListaFaturaveisIdentificados(string sessionId, List<int> idsFaturaveis)
        {
            // The ids are the body, for example [4, 9]. An empty list posts [].
            return RestClient.Post<List<FaturavelDTO>>("Servicos2/ListaFaturaveisIdentificados", idsFaturaveis);
        }

        public static List<NotaDeDebitoDTO> ListaNotasDeDebitoVinculadasAFaturas(string sessionId, List<int> idsFaturas)
        {
            // Invoice ids select the linked debit notes. Receipts come from the method below,
            // which takes the same body.
            return RestClient.Post<List<NotaDeDebitoDTO>>("Servicos2/ListaNotasDeDebitoVinculadasAFaturas", idsFaturas);
        }

        public static List<ReciboDeServicosDTO> ListaRecibosDeServicosVinculadosAFaturas(string sessionId, List<int> idsFaturas)
        {
            return RestClient.Post<List<ReciboDeServicosDTO>>("Servicos2/ListaRecibosDeServicosVinculadosAFaturas", idsFaturas);
        }

        /// <summary>
        /// Debit notes and service receipts not yet invoiced; a null client lists all.
        /// </summary>
        public static List<ServicoAFaturarDTO> ListaServicosAFaturar(string sessionId, int? idCliente)
        {
            // A null client is posted as the JSON literal null.
            return RestClient.Post<List<ServicoAFaturarDTO>>("Servicos2/ListaServicosAFaturar", idCliente);
        }
    }
}
