/*
 * Calls the stock endpoints. Methods with several inputs pack them into an anonymous object, so
 * they travel as one JSON object whose keys are the parameter names.
 */
using System;
using DataTransfer.DTO;
using Domain.dto;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class Estoques
    {
        public static FichaDeEstoqueDTO ConsultaFichaDeEstoque(string sessionId, DateTime? dataInicial, DateTime? dataFinal, int idLocal, int idItem, int? idLote)
        {
            // A missing date or lot is sent as a JSON null. For example, a call for location 3,
            // item 10 and no lot sends idLocal 3, idItem 10 and "idLote": null in the same object.
            return RestClient.Post<FichaDeEstoqueDTO>("Estoques/ConsultaFichaDeEstoque", new { dataInicial, dataFinal, idLocal, idItem, idLote });
        }

        public static FichaDeEstoqueDTO RecalculaFichaDeEstoque(string sessionId, DateTime? dataInicial, DateTime? dataFinal, int idLocal, int idItem, int? idLote)
        {
            // Sends the same body shape as the query above, but to the recalculation endpoint, and
            // reads the reply into the same DTO.
            return RestClient.Post<FichaDeEstoqueDTO>("Estoques/RecalculaFichaDeEstoque", new { dataInicial, dataFinal, idLocal, idItem, idLote });
        }

        public static ArvoreDeEstoqueDTO ConsultaArvoreDeEstoque(string sessionId)
        {
            // This call takes no input, so the posted body is the JSON literal null.
            return RestClient.Post<ArvoreDeEstoqueDTO>("Estoques/ConsultaArvoreDeEstoque", null);
        }

        public static TransferenciaDeEstoqueDTO ConsultaTransferenciaDeEstoque(string sessionId, int idTransferencia)
        {
            return RestClient.Post<TransferenciaDeEstoqueDTO>("Estoques/ConsultaTransferenciaDeEstoque", idTransferencia);
        }

        public static void ExcluiTransferenciaDeEstoque(string sessionId, int idTransferencia)
        {
            RestClient.Post("Estoques/ExcluiTransferenciaDeEstoque", idTransferencia);
        }

        public static void SalvaImplantacaoDeEstoque(string sessionId, ImplantacaoDeEstoqueDTO implantacao)
        {
            RestClient.Post("Estoques/SalvaImplantacaoDeEstoque", implantacao);
        }

        public static void ExcluiImplantacaoDeEstoque(string sessionId, int idImplantacao)
        {
            RestClient.Post("Estoques/ExcluiImplantacaoDeEstoque", idImplantacao);
        }
    }
}
