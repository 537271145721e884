using System.Collections.Generic;

namespace Facilities.Caches
{
    /// <summary>
    /// The caches shared by all screens. Each loads its data from the server on first use.
    /// </summary>
    public static class Cache
    {
        public static CacheDeEmpresas EmpresaCache { get; } = new CacheDeEmpresas();

        public static CacheDeContasContabeis ContaContabilCache { get; } = new CacheDeContasContabeis();

        public static CacheDeContasIRPF ContaIRPFCache { get; } = new CacheDeContasIRPF();

        public static CacheDeParametrosDeSistema ParametroDeSistemaCache { get; } = new CacheDeParametrosDeSistema();

        public static CacheDeItensDeEstoque ItemDeEstoqueCache { get; } = new CacheDeItensDeEstoque();

        public static CacheDeLocaisDeArmazenagem LocalDeArmazenagemCache { get; } = new CacheDeLocaisDeArmazenagem();

        public static CacheDeAnosAgricolas AnoAgricolaCache { get; } = new CacheDeAnosAgricolas();

        public static CacheDeUnidadesDeNegocios UnidadeDeNegocioCache { get; } = new CacheDeUnidadesDeNegocios();

        public static CacheDeClientesFornecedores ClienteFornecedorCache { get; } = new CacheDeClientesFornecedores();

        public static CacheDeCategoriasDeClientesFornecedores CategoriaDeClienteFornecedorCache { get; } = new CacheDeCategoriasDeClientesFornecedores();

        public static CacheDeMunicipios MunicipioCache { get; } = new CacheDeMunicipios();

        public static CacheDeUnidadesDeMedida UnidadeDeMedidaCache { get; } = new CacheDeUnidadesDeMedida();

        /// <summary>
        /// Reloads the given caches from the server now, so edits made elsewhere are seen.
        /// </summary>
        public static void Atualiza(List<CacheBase> caches)
        {
            foreach (var cache in caches)
            {
                cache.Recarrega();
            }
        }
    }
}
