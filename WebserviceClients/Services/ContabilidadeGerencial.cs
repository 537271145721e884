/*
 * Calls the management accounting endpoints. Each method posts its argument as the whole JSON body
 * and converts the reply to the declared type.
 */
using System.Collections.Generic;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class ContabilidadeGerencial
    {
        public static List<AnoAgricolaDTO> ListaAnosAgricolasAtivos(string sessionId)
        {
            // There is no filter to send, so the body is the JSON literal null.
            return RestClient.Post<List<AnoAgricolaDTO>>("ContabilidadeGerencial/ListaAnosAgricolasAtivos", null);
        }

        public static List<CentroDeCustoDTO> ListaCentrosDeCustosUsandoFiltro(string sessionId, FiltroSelecaoDeCentrosDeCustosDTO filtro)
        {
            return RestClient.Post<List<CentroDeCustoDTO>>("ContabilidadeGerencial/ListaCentrosDeCustosUsandoFiltro", filtro);
        }

        /// <summary>
        /// Returns null when there is no entry with that id.
        /// </summary>
        public static LancamentoContabilDTO ConsultaLancamentoContabil(string sessionId, int idLancamento)
        {
            // The id alone is the body, sent as a bare JSON number such as 42. An empty reply is
            // converted to null.
            return RestClient.Post<LancamentoContabilDTO>("ContabilidadeGerencial/ConsultaLancamentoContabil", idLancamento);
        }

        /// <summary>
        /// The parameter names are those the caller passes by name (sessionid:, pLancamento:).
        /// </summary>
        public static IdentificadorDTO SalvaLancamentoContabil(string sessionid, LancamentoContabilDTO pLancamento)
        {
            return RestClient.Post<IdentificadorDTO>("ContabilidadeGerencial/SalvaLancamentoContabil", pLancamento);
        }

        public static void ExcluiLancamentoContabil(string sessionId, int idLancamento)
        {
            // Nothing is returned, but a server error still surfaces as an exception from
            // RestClient.
            RestClient.Post("ContabilidadeGerencial/ExcluiLancamentoContabil", idLancamento);
        }
    }
}
