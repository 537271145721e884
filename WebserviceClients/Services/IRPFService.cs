using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class IRPFService
    {
        /// <summary>
        /// Returns the saved account: its id, timestamp and the short code the server may assign.
        /// </summary>
        public static ContaIRPFDTO SalvaContaIRPF(string sessionId, ContaIRPFDTO conta)
        {
            return RestClient.Post<ContaIRPFDTO>("IRPFService/SalvaContaIRPF", conta);
        }
    }
}
