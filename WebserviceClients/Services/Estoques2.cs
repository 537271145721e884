/*
 * Calls the storage-address endpoints, posting each argument as the JSON body. The reply is
 * converted to the entity or to a list of strings.
 */
using System.Collections.Generic;
using Domain.entity;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class Estoques2
    {
        /// <summary>
        /// Returns null when the item has no address in that storage location.
        /// </summary>
        public static EnderecoDeEstoque ConsultaEnderecoDeEstoque(string sessionId, int idItem, int idLocal)
        {
            // Item and location travel together as one JSON object. An empty reply is converted to
            // null.
            return RestClient.Post<EnderecoDeEstoque>("Estoques2/ConsultaEnderecoDeEstoque", new { idItem, idLocal });
        }

        public static EnderecoDeEstoque SalvaEnderecoDeEstoque(string sessionId, EnderecoDeEstoque endereco)
        {
            return RestClient.Post<EnderecoDeEstoque>("Estoques2/SalvaEnderecoDeEstoque", endereco);
        }

        public static void ExcluiEnderecoDeEstoque(string sessionId, EnderecoDeEstoque endereco)
        {
            // The whole address entity is posted, not just its id.
            RestClient.Post("Estoques2/ExcluiEnderecoDeEstoque", endereco);
        }

        public static List<string> ListaSecoesPorLocalDeArmazenagem(string sessionId, int idLocal)
        {
            // The location id is the whole body. Sections and shelves come from sibling endpoints
            // that take the same request shape.
            return RestClient.Post<List<string>>("Estoques2/ListaSecoesPorLocalDeArmazenagem", idLocal);
        }

        public static List<string> ListaPrateleirasPorLocalDeArmazenagem(string sessionId, int idLocal)
        {
            return RestClient.Post<List<string>>("Estoques2/ListaPrateleirasPorLocalDeArmazenagem", idLocal);
        }
    }
}
