/*
 * Holds sixteen lists and objects from the server in static fields, each behind a property whose
 * getter reads CachesAPI plus the property's name on first use and whose setter replaces what is
 * kept. Unlike the caches in Cache, this class is not a CacheBase, so Cache.Atualiza never reloads
 * it; a caller refreshes an entry by setting it to null. Three entries hold a single object
 * instead of a list and call RestClient directly.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.DTO.GranjasDTO;
using DataTransfer.Proxy;
using Domain.entity;
using WebserviceClients.Rest;

namespace Facilities.Caches
{
    /// <summary>
    /// Lists read from the server on first use and kept until a caller sets them to null, which
    /// makes the next use read them again.
    /// </summary>
    public static class CacheLocal
    {
        private static List<Banco> bancos;
        private static List<CategoriaDeClienteFornecedorDTO> categoriasDeClientesFornecedores;
        private static List<CentroDeCusto> centrosDeCustos;
        private static List<CentroDeCustoDTO> centrosDeCustosDTO;
        private static List<ContaCorrenteDTO> contasCorrentes;
        private static List<ContaDeEmailDTO> contasDeEmail;
        private static List<ContratoDeServicosProxy> contratosDeServicosAtivos;
        private static List<FaturaPadraoDTO> faturasPadrao;
        private static List<FazendaDTO> fazendas;
        private static ListaDeGranjasDTO granjasAtivasPermitidas;
        private static List<GrauDeContaContabil> grausDoPlanoDeContas;
        private static ImoveisRuraisDTO imoveisRurais;
        private static List<InscricaoEstadualDTO> inscricoesEstaduais;
        private static List<ModeloDeEmailDTO> modelosDeEmails;
        private static List<NaturezaDeOperacaoDTO> naturezasDeOperacoes;
        private static PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO planoDeContasDaDemonstracaoDeFluxoDeCaixa;

        /// <summary>
        /// Any value set here is returned as is by later reads; only null makes the getter go to
        /// the server.
        /// </summary>
        public static List<Banco> Bancos
        {
            // The ?? both tests and fills the field, so only the first read after a null costs a
            // server call.
            get { return bancos ?? (bancos = carregaLista<Banco>("Bancos")); }
            set { bancos = value; }
        }

        public static List<CategoriaDeClienteFornecedorDTO> CategoriasDeClientesFornecedores
        {
            // This copy is separate from Cache.CategoriaDeClienteFornecedorCache, though both read
            // the same endpoint; refreshing one leaves the other as it was.
            get { return categoriasDeClientesFornecedores ?? (categoriasDeClientesFornecedores = carregaLista<CategoriaDeClienteFornecedorDTO>("CategoriasDeClientesFornecedores")); }
            set { categoriasDeClientesFornecedores = value; }
        }

        public static List<CentroDeCusto> CentrosDeCustos
        {
            get { return centrosDeCustos ?? (centrosDeCustos = carregaLista<CentroDeCusto>("CentrosDeCustos")); }
            set { centrosDeCustos = value; }
        }

        public static List<CentroDeCustoDTO> CentrosDeCustosDTO
        {
            // Read from its own endpoint, apart from CentrosDeCustos, which holds the domain type
            // rather than the DTO.
            get { return centrosDeCustosDTO ?? (centrosDeCustosDTO = carregaLista<CentroDeCustoDTO>("CentrosDeCustosDTO")); }
            set { centrosDeCustosDTO = value; }
        }

        /// <summary>
        /// The active entries of CentrosDeCustosDTO, filtered on every read.
        /// </summary>
        public static List<CentroDeCustoDTO> CentrosDeCustosAtivos => CentrosDeCustosDTO.Where(c => c.Ativo).ToList();

        public static List<ContaCorrenteDTO> ContasCorrentes
        {
            get { return contasCorrentes ?? (contasCorrentes = carregaLista<ContaCorrenteDTO>("ContasCorrentes")); }
            set { contasCorrentes = value; }
        }

        public static List<ContaDeEmailDTO> ContasDeEmail
        {
            get { return contasDeEmail ?? (contasDeEmail = carregaLista<ContaDeEmailDTO>("ContasDeEmail")); }
            set { contasDeEmail = value; }
        }

        public static List<ContratoDeServicosProxy> ContratosDeServicosAtivos
        {
            // Holds whatever the server sends from this endpoint; nothing here filters on
            // activity.
            get { return contratosDeServicosAtivos ?? (contratosDeServicosAtivos = carregaLista<ContratoDeServicosProxy>("ContratosDeServicosAtivos")); }
            set { contratosDeServicosAtivos = value; }
        }

        public static List<FaturaPadraoDTO> FaturasPadrao
        {
            get { return faturasPadrao ?? (faturasPadrao = carregaLista<FaturaPadraoDTO>("FaturasPadrao")); }
            set { faturasPadrao = value; }
        }

        /// <summary>
        /// Read from its own endpoint, independent of GranjasAtivasPermitidas, and not filtered
        /// here.
        /// </summary>
        public static List<FazendaDTO> Fazendas
        {
            get { return fazendas ?? (fazendas = carregaLista<FazendaDTO>("Fazendas")); }
            set { fazendas = value; }
        }

        /// <summary>
        /// The active farms the signed-in user may see, as the server decides.
        /// </summary>
        public static ListaDeGranjasDTO GranjasAtivasPermitidas
        {
            // When the server gives no answer, a new ListaDeGranjasDTO is kept. Later reads then
            // do not ask again until the property is set to null.
            get { return granjasAtivasPermitidas ?? (granjasAtivasPermitidas = RestClient.Get<ListaDeGranjasDTO>("CachesAPI/GranjasAtivasPermitidas") ?? new ListaDeGranjasDTO()); }
            set { granjasAtivasPermitidas = value; }
        }

        public static List<GrauDeContaContabil> GrausDoPlanoDeContas
        {
            get { return grausDoPlanoDeContas ?? (grausDoPlanoDeContas = carregaLista<GrauDeContaContabil>("GrausDoPlanoDeContas")); }
            set { grausDoPlanoDeContas = value; }
        }

        public static ImoveisRuraisDTO ImoveisRurais
        {
            // Same pattern as GranjasAtivasPermitidas: an object, not a list, with a new
            // ImoveisRuraisDTO standing for no answer.
            get { return imoveisRurais ?? (imoveisRurais = RestClient.Get<ImoveisRuraisDTO>("CachesAPI/ImoveisRurais") ?? new ImoveisRuraisDTO()); }
            set { imoveisRurais = value; }
        }

        public static List<InscricaoEstadualDTO> InscricoesEstaduais
        {
            get { return inscricoesEstaduais ?? (inscricoesEstaduais = carregaLista<InscricaoEstadualDTO>("InscricoesEstaduais")); }
            set { inscricoesEstaduais = value; }
        }

        public static List<ModeloDeEmailDTO> ModelosDeEmails
        {
            get { return modelosDeEmails ?? (modelosDeEmails = carregaLista<ModeloDeEmailDTO>("ModelosDeEmails")); }
            set { modelosDeEmails = value; }
        }

        public static List<NaturezaDeOperacaoDTO> NaturezasDeOperacoes
        {
            get { return naturezasDeOperacoes ?? (naturezasDeOperacoes = carregaLista<NaturezaDeOperacaoDTO>("NaturezasDeOperacoes")); }
            set { naturezasDeOperacoes = value; }
        }

        public static PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO PlanoDeContasDaDemonstracaoDeFluxoDeCaixa
        {
            // Also a single object; its default for no answer is kept just like a loaded one.
            get { return planoDeContasDaDemonstracaoDeFluxoDeCaixa ?? (planoDeContasDaDemonstracaoDeFluxoDeCaixa = RestClient.Get<PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO>("CachesAPI/PlanoDeContasDaDemonstracaoDeFluxoDeCaixa") ?? new PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO()); }
            set { planoDeContasDaDemonstracaoDeFluxoDeCaixa = value; }
        }

        /// <summary>
        /// Works like CacheBase.CarregaLista, which this static class cannot inherit: a null answer
        /// becomes a new empty list. An empty list is not null, so it stays cached and the endpoint
        /// is not asked again until the property is set to null.
        /// </summary>
        private static List<T> carregaLista<T>(string nome)
        {
            return RestClient.Get<List<T>>("CachesAPI/" + nome) ?? new List<T>();
        }
    }
}
