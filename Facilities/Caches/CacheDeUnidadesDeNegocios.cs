using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    /// <summary>
    /// The business units that sit under another unit, the ones postings, invoices and customers
    /// are assigned to. The server tells which of them are active.
    /// </summary>
    public class CacheDeUnidadesDeNegocios : CacheBase
    {
        private List<UnidadeDeNegocioDTO> unidadesFilhas;
        private List<UnidadeDeNegocioDTO> unidadesFilhasAtivas;

        public List<UnidadeDeNegocioDTO> UnidadesFilhas => unidadesFilhas ?? (unidadesFilhas = CarregaLista<UnidadeDeNegocioDTO>("UnidadesDeNegocioFilhas"));

        public List<UnidadeDeNegocioDTO> UnidadesFilhasAtivas => unidadesFilhasAtivas ?? (unidadesFilhasAtivas = CarregaLista<UnidadeDeNegocioDTO>("UnidadesDeNegocioFilhasAtivas"));

        /// <summary>
        /// The unit with the id, active or not; null for a null or unknown id.
        /// </summary>
        public UnidadeDeNegocioDTO Consulta(int? id)
        {
            return id == null ? null : UnidadesFilhas.FirstOrDefault(u => u.Id == id.Value);
        }

        public override void Reinicia()
        {
            unidadesFilhas = null;
            unidadesFilhasAtivas = null;
        }

        protected override void Carrega()
        {
            unidadesFilhas = CarregaLista<UnidadeDeNegocioDTO>("UnidadesDeNegocioFilhas");
            unidadesFilhasAtivas = CarregaLista<UnidadeDeNegocioDTO>("UnidadesDeNegocioFilhasAtivas");
        }
    }
}
