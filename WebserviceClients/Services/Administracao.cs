/*
 * Sends a system parameter to the server through RestClient.Post and returns the identifier the
 * server sends back.
 */
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class Administracao
    {
        public static IdentificadorDTO SalvaParametroDeSistema(string sessionId, ParametroDeSistemaDTO parametro)
        {
            return RestClient.Post<IdentificadorDTO>("Administracao/SalvaParametroDeSistema", parametro);
        }
    }
}
