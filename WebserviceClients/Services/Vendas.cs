using System.Collections.Generic;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class Vendas
    {
        public static FaturaPadraoDTO ConsultaFaturaPadrao(string sessionId, int idFaturaPadrao)
        {
            return RestClient.Post<FaturaPadraoDTO>("Vendas/ConsultaFaturaPadrao", idFaturaPadrao);
        }

        public static IdentificadorDTO SalvaFatura(string sessionId, FaturaDTO fatura)
        {
            return RestClient.Post<IdentificadorDTO>("Vendas/SalvaFatura", fatura);
        }

        public static List<FaturaDTO> ListaFaturasIdentificadas(string sessionId, int[] idsFaturas)
        {
            return RestClient.Post<List<FaturaDTO>>("Vendas/ListaFaturasIdentificadas", idsFaturas);
        }

        public static void RegistraEnvioDeFaturasPorEmail(string sessionId, SolicitacaoDeEnvioDeFaturaDeServicosPorEmailDTO[] solicitacoes, int idEmpresa)
        {
            RestClient.Post("Vendas/RegistraEnvioDeFaturasPorEmail", new { solicitacoes, idEmpresa });
        }
    }
}
