/*
 * Posts an email template to the server to be saved and discards any reply.
 */
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class Ferramentas
    {
        public static void SalvaModeloDeEmail(string sessionId, ModeloDeEmailDTO modelo)
        {
            RestClient.Post("Ferramentas/SalvaModeloDeEmail", modelo);
        }
    }
}
