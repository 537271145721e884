using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    /// <summary>
    /// The stock items, active or not.
    /// </summary>
    public class CacheDeItensDeEstoque : CacheBase
    {
        private List<ItemDeEstoqueDTO> itens;

        private List<ItemDeEstoqueDTO> Itens => itens ?? (itens = CarregaLista<ItemDeEstoqueDTO>("ItensDeEstoque"));

        public List<ItemDeEstoqueDTO> ItensAtivos => Itens.Where(i => i.Ativo).ToList();

        /// <summary>
        /// The item with the id, active or not; null for a null or unknown id.
        /// </summary>
        public ItemDeEstoqueDTO Consulta(int? id)
        {
            return id == null ? null : Itens.FirstOrDefault(i => i.Id == id.Value);
        }

        public override void Reinicia()
        {
            itens = null;
        }

        protected override void Carrega()
        {
            itens = CarregaLista<ItemDeEstoqueDTO>("ItensDeEstoque");
        }
    }
}
