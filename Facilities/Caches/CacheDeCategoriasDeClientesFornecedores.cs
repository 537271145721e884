/*
 * Keeps the customer/supplier categories read from CachesAPI/CategoriasDeClientesFornecedores. The
 * Categorias getter loads them on first read and Consulta searches them by id. Reinicia drops
 * them, and Carrega reads them again for Cache.Atualiza.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class CacheDeCategoriasDeClientesFornecedores : CacheBase
    {
        private List<CategoriaDeClienteFornecedorDTO> categorias;

        public List<CategoriaDeClienteFornecedorDTO> Categorias => categorias ?? (categorias = CarregaLista<CategoriaDeClienteFornecedorDTO>("CategoriasDeClientesFornecedores"));

        /// <summary>
        /// The category with the id; null for a null or unknown id.
        /// </summary>
        public CategoriaDeClienteFornecedorDTO Consulta(int? id)
        {
            // Each call searches the whole list; if two entries share an id, the first in the
            // order received wins.
            return id == null ? null : Categorias.FirstOrDefault(c => c.Id == id.Value);
        }

        public override void Reinicia()
        {
            categorias = null;
        }

        protected override void Carrega()
        {
            categorias = CarregaLista<CategoriaDeClienteFornecedorDTO>("CategoriasDeClientesFornecedores");
        }
    }
}
