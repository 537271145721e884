/*
 * Calls the finance endpoints for banks and current accounts, each posting its argument as the
 * JSON body through RestClient.
 */
using System.Collections.Generic;
using DataTransfer.DTO;
using Domain.entity;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class Financeiro
    {
        public static IdentificadorDTO SalvaBanco(string sessionId, Banco banco)
        {
            // The bank entity itself is posted, and the reply carries the identifier of the saved
            // record.
            return RestClient.Post<IdentificadorDTO>("Financeiro/SalvaBanco", banco);
        }

        public static ContaCorrenteDTO ConsultaContaCorrente(string sessionId, int idContaCorrente)
        {
            return RestClient.Post<ContaCorrenteDTO>("Financeiro/ConsultaContaCorrente", idContaCorrente);
        }

        public static IdentificadorDTO SalvaContaCorrente(string sessionId, ContaCorrenteDTO contaCorrente)
        {
            return RestClient.Post<IdentificadorDTO>("Financeiro/SalvaContaCorrente", contaCorrente);
        }

        public static ContaCorrenteDTO[] ListaContasCorrentesComContratoDeCobranca(string sessionId, int idEmpresa)
        {
            // Uses the same company-id body as the deposit list below, but the reply is read as an
            // array rather than a List.
            return RestClient.Post<ContaCorrenteDTO[]>("Financeiro/ListaContasCorrentesComContratoDeCobranca", idEmpresa);
        }

        public static List<ContaCorrenteDTO> ListaContasCorrentesParaDeposito(string sessionId, int idEmpresa)
        {
            return RestClient.Post<List<ContaCorrenteDTO>>("Financeiro/ListaContasCorrentesParaDeposito", idEmpresa);
        }
    }
}
