/*
 * Keeps the municipalities read from CachesAPI/Municipios, loading them on first read of
 * Municipios; Reinicia clears them and Carrega reloads them, with no lookup of its own.
 */
using System.Collections.Generic;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class CacheDeMunicipios : CacheBase
    {
        private List<MunicipioDTO> municipios;

        public List<MunicipioDTO> Municipios => municipios ?? (municipios = CarregaLista<MunicipioDTO>("Municipios"));

        public override void Reinicia()
        {
            municipios = null;
        }

        protected override void Carrega()
        {
            municipios = CarregaLista<MunicipioDTO>("Municipios");
        }
    }
}
