using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class CacheDeUnidadesDeMedida : CacheBase
    {
        private List<UnidadeDeMedidaDTO> unidades;

        private List<UnidadeDeMedidaDTO> Unidades => unidades ?? (unidades = CarregaLista<UnidadeDeMedidaDTO>("UnidadesDeMedida"));

        /// <summary>
        /// The active units that are not built on another unit, the ones other units can be
        /// multiples of.
        /// </summary>
        public List<UnidadeDeMedidaDTO> UnidadesBasicas => Unidades.Where(u => u.IdUnidadeBasica == null && u.IsAtiva).ToList();

        public override void Reinicia()
        {
            unidades = null;
        }

        protected override void Carrega()
        {
            unidades = CarregaLista<UnidadeDeMedidaDTO>("UnidadesDeMedida");
        }
    }
}
