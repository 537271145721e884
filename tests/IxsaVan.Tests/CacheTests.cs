/*
 * Checks that Cache.Atualiza brings into a cache a change made straight in the server's in-memory
 * data. The change is switching off an active business unit that has a parent; the finally block
 * undoes it and refreshes again, since the collection's other tests share this server and cache.
 */
using System.Collections.Generic;
using System.Linq;
using Facilities.Caches;
using Xunit;

namespace IxsaVan.Tests
{
    [Collection("Servidor")]
    public class CacheTests
    {
        private readonly ServidorFixture fixture;

        public CacheTests(ServidorFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void AtualizaTrazAsAlteracoesFeitasNoServidor()
        {
            var unidade = fixture.Servidor.Dados.UnidadesDeNegocio.First(u => u.IdUnidadeMae != null && u.Ativa);
            Assert.Contains(Cache.UnidadeDeNegocioCache.UnidadesFilhasAtivas, u => u.Id == unidade.Id);
            try
            {
                unidade.Ativa = false;
                // The cache still answers from what it loaded earlier, so the unit is listed as
                // active until the refresh.
                Assert.Contains(Cache.UnidadeDeNegocioCache.UnidadesFilhasAtivas, u => u.Id == unidade.Id);

                Cache.Atualiza(new List<CacheBase> { Cache.UnidadeDeNegocioCache });

                Assert.DoesNotContain(Cache.UnidadeDeNegocioCache.UnidadesFilhasAtivas, u => u.Id == unidade.Id);
                Assert.Contains(Cache.UnidadeDeNegocioCache.UnidadesFilhas, u => u.Id == unidade.Id);
            }
            finally
            {
                unidade.Ativa = true;
                Cache.Atualiza(new List<CacheBase> { Cache.UnidadeDeNegocioCache });
            }
        }
    }
}
