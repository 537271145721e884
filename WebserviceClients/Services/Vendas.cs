/*
 * Calls the sales and invoicing endpoints. A single id is posted as a bare JSON number, a list as
 * an array, and several inputs as an anonymous object keyed by parameter name. Every reply goes
 * through RestClient's conversion, so an empty one comes back as null.
 */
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
            // The requests and the company travel in one object with the keys solicitacoes and
            // idEmpresa, and nothing is read back.
            RestClient.Post("Vendas/RegistraEnvioDeFaturasPorEmail", new { solicitacoes, idEmpresa });
        }

        public static List<MesEAnoDTO> ListaMesesDeFaturas(string sessionId)
        {
            return RestClient.Post<List<MesEAnoDTO>>("Vendas/ListaMesesDeFaturas", null);
        }

        /// <summary>
        /// Month 0 lists the whole year; month and year 0 list every invoice.
        /// </summary>
        public static List<ResumoDeFaturaDTO> ListaFaturas(string sessionId, int mes, int ano)
        {
            // Sent as an object with the keys mes and ano, so the zero values that widen the
            // listing are passed as ordinary numbers.
            return RestClient.Post<List<ResumoDeFaturaDTO>>("Vendas/ListaFaturas", new { mes, ano });
        }

        public static FaturaDTO ConsultaFatura(string sessionId, int idFatura)
        {
            return RestClient.Post<FaturaDTO>("Vendas/ConsultaFatura", idFatura);
        }

        public static void ExcluiFatura(string sessionId, int idFatura)
        {
            // Posting the id alone deletes the invoice. A failure surfaces as an exception from
            // RestClient.
            RestClient.Post("Vendas/ExcluiFatura", idFatura);
        }

        /// <summary>
        /// A new, unsaved invoice of the given type for the client and company of the given sales
        /// or services, with one item per origin.
        /// </summary>
        public static FaturaDTO NovaFatura(string sessionId, string tipoDeFatura, List<int> idsOrigens)
        {
            // The type text and the origin ids travel as one object, for example tipoDeFatura with
            // idsOrigens [12, 15].
            return RestClient.Post<FaturaDTO>("Vendas/NovaFatura", new { tipoDeFatura, idsOrigens });
        }

        /// <summary>
        /// Sales not yet invoiced; a null year or client lists all.
        /// </summary>
        public static List<VendasAFaturarDTO.Item> ListaVendasAFaturar(string sessionId, int? idAnoAgricola, int? idCliente)
        {
            // Either filter may be null, and a null one is sent as a JSON null inside the object.
            return RestClient.Post<List<VendasAFaturarDTO.Item>>("Vendas/ListaVendasAFaturar", new { idAnoAgricola, idCliente });
        }

        public static LancamentoContabilDTO ConsultaLancamentoContabilDaFatura(string sessionId, int idFatura)
        {
            return RestClient.Post<LancamentoContabilDTO>("Vendas/ConsultaLancamentoContabilDaFatura", idFatura);
        }
    }
}
