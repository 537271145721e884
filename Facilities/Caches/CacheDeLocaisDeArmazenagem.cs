using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    /// <summary>
    /// The storage locations. LocaisPermitidos are the ones the signed-in user may use, as the
    /// server decides; Consulta finds any location, so saved documents still show theirs.
    /// </summary>
    public class CacheDeLocaisDeArmazenagem : CacheBase
    {
        private List<LocalDeArmazenagemDTO> locais;
        private List<LocalDeArmazenagemDTO> locaisPermitidos;

        private List<LocalDeArmazenagemDTO> Locais => locais ?? (locais = CarregaLista<LocalDeArmazenagemDTO>("LocaisDeArmazenagem"));

        public List<LocalDeArmazenagemDTO> LocaisPermitidos => locaisPermitidos ?? (locaisPermitidos = CarregaLista<LocalDeArmazenagemDTO>("LocaisDeArmazenagemPermitidos"));

        /// <summary>
        /// The location with the id; null for a null or unknown id.
        /// </summary>
        public LocalDeArmazenagemDTO Consulta(int? id)
        {
            return id == null ? null : Locais.FirstOrDefault(l => l.Id == id.Value);
        }

        public override void Reinicia()
        {
            locais = null;
            locaisPermitidos = null;
        }

        protected override void Carrega()
        {
            locais = CarregaLista<LocalDeArmazenagemDTO>("LocaisDeArmazenagem");
            locaisPermitidos = CarregaLista<LocalDeArmazenagemDTO>("LocaisDeArmazenagemPermitidos");
        }
    }
}
