/*
 * Keeps the companies read from CachesAPI/Empresas. Empresas loads them on first read and Consulta
 * finds one by id; Reinicia and Carrega let Cache.Atualiza refresh them.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class CacheDeEmpresas : CacheBase
    {
        private List<EmpresaDTO> empresas;

        public List<EmpresaDTO> Empresas => empresas ?? (empresas = CarregaLista<EmpresaDTO>("Empresas"));

        /// <summary>
        /// The company with the id; null when there is none.
        /// </summary>
        public EmpresaDTO Consulta(int? id)
        {
            // A null id returns before the list is touched, so it causes no server read.
            return id == null ? null : Empresas.FirstOrDefault(e => e.Id == id.Value);
        }

        public override void Reinicia()
        {
            empresas = null;
        }

        protected override void Carrega()
        {
            empresas = CarregaLista<EmpresaDTO>("Empresas");
        }
    }
}
