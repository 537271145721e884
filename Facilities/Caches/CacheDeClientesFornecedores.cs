/*
 * Keeps the customers and suppliers read from CachesAPI/ClientesFornecedores, loaded the first
 * time ClientesFornecedores or Consulta is read. Reinicia drops the list so the next read fetches
 * it again, and Carrega replaces it at once.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class CacheDeClientesFornecedores : CacheBase
    {
        private List<ClienteFornecedorDTO> clientesFornecedores;

        public List<ClienteFornecedorDTO> ClientesFornecedores => clientesFornecedores ?? (clientesFornecedores = CarregaLista<ClienteFornecedorDTO>("ClientesFornecedores"));

        /// <summary>
        /// The customer/supplier with the id; null for a null or unknown id.
        /// </summary>
        public ClienteFornecedorDTO Consulta(int? id)
        {
            // Each call searches the whole list; the first match in the order received wins.
            return id == null ? null : ClientesFornecedores.FirstOrDefault(c => c.Id == id.Value);
        }

        public override void Reinicia()
        {
            clientesFornecedores = null;
        }

        protected override void Carrega()
        {
            clientesFornecedores = CarregaLista<ClienteFornecedorDTO>("ClientesFornecedores");
        }
    }
}
