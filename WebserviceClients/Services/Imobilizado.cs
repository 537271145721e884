/*
 * Asks the server for a company's rural properties that can receive entries, sending the company
 * id as the bare JSON body.
 */
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class Imobilizado
    {
        public static ImoveisRuraisDTO ListaImoveisHabilitadosParaLancamentos(string sessionId, int idEmpresa)
        {
            return RestClient.Post<ImoveisRuraisDTO>("Imobilizado/ListaImoveisHabilitadosParaLancamentos", idEmpresa);
        }
    }
}
