using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.DTO.GranjasDTO;
using DataTransfer.Proxy;
using Domain.entity;

namespace Servidor
{
    /// <summary>
    /// Part of the stand-in for the product's ERP server.
    /// The lists the client's caches load (CachesAPI), the countries, the column preferences and
    /// the saving of system parameters. Names of related records and the derived lists (active,
    /// permitted, child units) are computed from the stored data when served.
    /// </summary>
    public partial class Servidor
    {
        partial void RegistraRotasDeCaches()
        {
            Rota("CachesAPI/Empresas", r => Dados.Empresas);
            Rota("CachesAPI/ContasContabeis", ContasContabeis);
            Rota("CachesAPI/ContasIRPF", ContasIRPF);
            Rota("CachesAPI/ParametrosDeSistema", r => Dados.ParametrosDeSistema);
            Rota("CachesAPI/ItensDeEstoque", ItensDeEstoque);
            Rota("CachesAPI/LocaisDeArmazenagem", r => LocaisDeArmazenagem());
            Rota("CachesAPI/LocaisDeArmazenagemPermitidos", r => LocaisDeArmazenagem().Where(l => l.IdsUsuarios.Contains(r.IdUsuario)).ToList());
            Rota("CachesAPI/AnosAgricolas", r => Dados.AnosAgricolas);
            Rota("CachesAPI/UnidadesDeNegocioFilhas", r => Dados.UnidadesDeNegocio.Where(u => u.IdUnidadeMae != null).ToList());
            Rota("CachesAPI/UnidadesDeNegocioFilhasAtivas", r => Dados.UnidadesDeNegocio.Where(u => u.IdUnidadeMae != null && u.Ativa).ToList());
            Rota("CachesAPI/ClientesFornecedores", r => Dados.ClientesFornecedores);
            Rota("CachesAPI/CategoriasDeClientesFornecedores", r => Dados.CategoriasDeClientesFornecedores);
            Rota("CachesAPI/Municipios", r => Dados.Municipios);
            Rota("CachesAPI/UnidadesDeMedida", r => UnidadesDeMedida());
            Rota("CachesAPI/Bancos", r => Dados.Bancos);
            Rota("CachesAPI/CentrosDeCustos", r => CentrosDeCustos());
            Rota("CachesAPI/CentrosDeCustosDTO", r => CentrosDeCustos());
            Rota("CachesAPI/ContasCorrentes", ContasCorrentes);
            Rota("CachesAPI/ContasDeEmail", r => Dados.ContasDeEmail);
            Rota("CachesAPI/ContratosDeServicosAtivos", ContratosDeServicosAtivos);
            Rota("CachesAPI/FaturasPadrao", r => Dados.FaturasPadrao);
            Rota("CachesAPI/Fazendas", r => Dados.Fazendas);
            Rota("CachesAPI/GranjasAtivasPermitidas", r => new ListaDeGranjasDTO { Granjas = Dados.Granjas.Where(g => g.Ativa && g.IdsUsuarios.Contains(r.IdUsuario)).Cast<GranjaDTO>().ToList() });
            Rota("CachesAPI/GrausDoPlanoDeContas", r => Dados.GrausDoPlanoDeContas);
            Rota("CachesAPI/ImoveisRurais", r => new ImoveisRuraisDTO { Itens = Dados.ImoveisRurais });
            Rota("CachesAPI/InscricoesEstaduais", InscricoesEstaduais);
            Rota("CachesAPI/ModelosDeEmails", r => Dados.ModelosDeEmails);
            Rota("CachesAPI/NaturezasDeOperacoes", NaturezasDeOperacoes);
            Rota("CachesAPI/PlanoDeContasDaDemonstracaoDeFluxoDeCaixa", r => Dados.PlanoDeContasDaDemonstracaoDeFluxoDeCaixa);
            Rota("CachesAPI/PreferenciasDeColunas", r => Dados.PreferenciasDeColunas.Where(p => p.IdUsuario == r.IdUsuario && p.NomeDaTela == r.Argumentos[0]).ToList());
            Rota("CachesAPI/SalvaPreferenciasDeColunas", SalvaPreferenciasDeColunas);
            Rota("FinanceiroAPI/Paises", r => Dados.Paises);
            Rota("Administracao/SalvaParametroDeSistema", SalvaParametroDeSistema);
        }

        private object ContasContabeis(Requisicao requisicao)
        {
            foreach (var conta in Dados.ContasContabeis)
            {
                var mae = Dados.ContasContabeis.FirstOrDefault(c => c.Id == conta.IdContaMae);
                conta.NomeDaContaMae = mae?.Nome;
                conta.ClassificacaoDaContaMae = mae?.Classificacao;
                conta.NomeDaContaIRPF = Dados.ContasIRPF.FirstOrDefault(c => c.Id == conta.IdContaIRPF)?.Nome;
                conta.NomeDaContaDaDfc = conta.IdContaDaDfc == null ? null : Dados.PlanoDeContasDaDemonstracaoDeFluxoDeCaixa.ConsultaConta(conta.IdContaDaDfc.Value)?.Nome;
            }
            return Dados.ContasContabeis;
        }

        private object ContasIRPF(Requisicao requisicao)
        {
            foreach (var conta in Dados.ContasIRPF)
            {
                var mae = Dados.ContasIRPF.FirstOrDefault(c => c.Id == conta.IdContaMae);
                conta.NomeDaContaMae = mae?.Nome;
                conta.ClassificacaoDaContaMae = mae?.Classificacao;
            }
            return Dados.ContasIRPF;
        }

        private List<UnidadeDeMedidaDTO> UnidadesDeMedida()
        {
            foreach (var unidade in Dados.UnidadesDeMedida)
            {
                unidade.UnidadeBasica = Dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == unidade.IdUnidadeBasica);
            }
            return Dados.UnidadesDeMedida;
        }

        private object ItensDeEstoque(Requisicao requisicao)
        {
            var unidades = UnidadesDeMedida();
            foreach (var item in Dados.ItensDeEstoque)
            {
                item.Unidade = unidades.FirstOrDefault(u => u.Id == item.IdUnidade);
                item.Grupo = Dados.GruposDeEstoque.FirstOrDefault(g => g.Id == item.IdGrupo);
                if (item.Grupo != null)
                {
                    item.Grupo.ContaDeEstoque = Dados.ContasContabeis.FirstOrDefault(c => c.Id == item.Grupo.IdContaContabil);
                }
            }
            return Dados.ItensDeEstoque;
        }

        private List<LocalDeArmazenagem> LocaisDeArmazenagem()
        {
            foreach (var local in Dados.LocaisDeArmazenagem)
            {
                local.NomeDaEmpresa = Dados.Empresas.FirstOrDefault(e => e.Id == local.IdEmpresa)?.Nome;
            }
            return Dados.LocaisDeArmazenagem;
        }

        private List<CentroDeCustoDTO> CentrosDeCustos()
        {
            foreach (var centro in Dados.CentrosDeCustos)
            {
                centro.NomeDaUnidade = Dados.UnidadesDeNegocio.FirstOrDefault(u => u.Id == centro.IdUnidade)?.Nome;
            }
            return Dados.CentrosDeCustos;
        }

        private object ContasCorrentes(Requisicao requisicao)
        {
            foreach (var conta in Dados.ContasCorrentes)
            {
                conta.NomeDaEmpresa = Dados.Empresas.FirstOrDefault(e => e.Id == conta.IdEmpresa)?.Nome;
                conta.NomeDoBanco = Dados.Bancos.FirstOrDefault(b => b.Codigo == conta.CodigoDoBanco)?.Nome;
            }
            return Dados.ContasCorrentes;
        }

        private object ContratosDeServicosAtivos(Requisicao requisicao)
        {
            var ativos = Dados.ContratosDeServicos.Where(c => c.Ativo).ToList();
            foreach (var contrato in ativos)
            {
                contrato.NomeDaUnidadeDeNegocio = Dados.UnidadesDeNegocio.FirstOrDefault(u => u.Id == contrato.IdUnidadeDeNegocio)?.Nome;
            }
            return ativos;
        }

        private object InscricoesEstaduais(Requisicao requisicao)
        {
            foreach (var inscricao in Dados.InscricoesEstaduais)
            {
                inscricao.Endereco = new InscricaoEstadualDTO.EnderecoDTO { Municipio = Dados.Municipios.FirstOrDefault(m => m.Id == inscricao.IdMunicipio) };
            }
            return Dados.InscricoesEstaduais;
        }

        /// <summary>
        /// The accounts of withholdings and accounting rules are stored by id and served whole,
        /// as the chart has them.
        /// </summary>
        private object NaturezasDeOperacoes(Requisicao requisicao)
        {
            ContaContabilDTO conta(ContaContabilDTO referencia) => referencia == null ? null : Dados.ContasContabeis.FirstOrDefault(c => c.Id == referencia.Id);
            foreach (var natureza in Dados.NaturezasDeOperacoes)
            {
                foreach (var retencao in natureza.Retencoes)
                {
                    retencao.ContaDebito = conta(retencao.ContaDebito);
                }
                foreach (var regra in natureza.RegrasDeContabilizacao)
                {
                    regra.ContaDebitoDoValorDaOperacao = conta(regra.ContaDebitoDoValorDaOperacao);
                    regra.ContaCreditoDoValorDaOperacao = conta(regra.ContaCreditoDoValorDaOperacao);
                }
            }
            return Dados.NaturezasDeOperacoes;
        }

        /// <summary>
        /// Replaces the session user's preferences of each screen in the list by the given ones.
        /// </summary>
        private object SalvaPreferenciasDeColunas(Requisicao requisicao)
        {
            var preferencias = requisicao.Corpo<List<PreferenciaDeColuna>>();
            var telas = preferencias.Select(p => p.NomeDaTela).Distinct().ToList();
            Dados.PreferenciasDeColunas.RemoveAll(p => p.IdUsuario == requisicao.IdUsuario && telas.Contains(p.NomeDaTela));
            foreach (var preferencia in preferencias)
            {
                preferencia.IdUsuario = requisicao.IdUsuario;
                Dados.PreferenciasDeColunas.Add(preferencia);
            }
            return null;
        }

        /// <summary>
        /// Stores the parameter's value if its timestamp is the stored one, and gives it a new one;
        /// a stale timestamp means someone else changed it since it was read.
        /// </summary>
        private object SalvaParametroDeSistema(Requisicao requisicao)
        {
            var parametro = requisicao.Corpo<ParametroDeSistemaDTO>();
            var armazenado = Dados.ParametrosDeSistema.FirstOrDefault(p => string.Equals(p.Nome, parametro.Nome, StringComparison.OrdinalIgnoreCase));
            if (armazenado == null)
            {
                throw new Exception("Parâmetro não encontrado: " + parametro.Nome);
            }
            if (!(armazenado.TimeStamp ?? new byte[0]).SequenceEqual(parametro.TimeStamp ?? new byte[0]))
            {
                throw new Exception("O parâmetro " + parametro.Nome + " foi alterado por outro usuário. Atualize e tente novamente.");
            }
            armazenado.Valor = parametro.Valor;
            armazenado.TimeStamp = novoTimeStamp();
            return new IdentificadorDTO { TimeStamp = armazenado.TimeStamp };
        }
    }

    public partial class Dados
    {
        public List<EmpresaDTO> Empresas { get; set; } = new List<EmpresaDTO>();
        public List<ContaContabilDTO> ContasContabeis { get; set; } = new List<ContaContabilDTO>();
        public List<GrauDeContaContabil> GrausDoPlanoDeContas { get; set; } = new List<GrauDeContaContabil>();
        public List<ContaIRPFDTO> ContasIRPF { get; set; } = new List<ContaIRPFDTO>();
        public PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO PlanoDeContasDaDemonstracaoDeFluxoDeCaixa { get; set; } = new PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO();
        public List<ParametroDeSistemaDTO> ParametrosDeSistema { get; set; } = new List<ParametroDeSistemaDTO>();
        public List<UnidadeDeMedidaDTO> UnidadesDeMedida { get; set; } = new List<UnidadeDeMedidaDTO>();
        public List<GrupoDeEstoque> GruposDeEstoque { get; set; } = new List<GrupoDeEstoque>();
        public List<ItemDeEstoqueDTO> ItensDeEstoque { get; set; } = new List<ItemDeEstoqueDTO>();
        public List<LocalDeArmazenagem> LocaisDeArmazenagem { get; set; } = new List<LocalDeArmazenagem>();
        public List<AnoAgricolaDTO> AnosAgricolas { get; set; } = new List<AnoAgricolaDTO>();
        public List<UnidadeDeNegocio> UnidadesDeNegocio { get; set; } = new List<UnidadeDeNegocio>();
        public List<CentroDeCustoDTO> CentrosDeCustos { get; set; } = new List<CentroDeCustoDTO>();
        public List<CategoriaDeClienteFornecedorDTO> CategoriasDeClientesFornecedores { get; set; } = new List<CategoriaDeClienteFornecedorDTO>();
        public List<ClienteFornecedorDTO> ClientesFornecedores { get; set; } = new List<ClienteFornecedorDTO>();
        public List<MunicipioDTO> Municipios { get; set; } = new List<MunicipioDTO>();
        public List<PaisDTO> Paises { get; set; } = new List<PaisDTO>();
        public List<Banco> Bancos { get; set; } = new List<Banco>();
        public List<ContaCorrenteDTO> ContasCorrentes { get; set; } = new List<ContaCorrenteDTO>();
        public List<ContaDeEmailDTO> ContasDeEmail { get; set; } = new List<ContaDeEmailDTO>();
        public List<ModeloDeEmailDTO> ModelosDeEmails { get; set; } = new List<ModeloDeEmailDTO>();
        public List<ContratoDeServicos> ContratosDeServicos { get; set; } = new List<ContratoDeServicos>();
        public List<FaturaPadraoDTO> FaturasPadrao { get; set; } = new List<FaturaPadraoDTO>();
        public List<NaturezaDeOperacaoDTO> NaturezasDeOperacoes { get; set; } = new List<NaturezaDeOperacaoDTO>();
        public List<InscricaoEstadual> InscricoesEstaduais { get; set; } = new List<InscricaoEstadual>();
        public List<FazendaDTO> Fazendas { get; set; } = new List<FazendaDTO>();
        public List<Granja> Granjas { get; set; } = new List<Granja>();
        public List<ImoveisRuraisDTO.Item> ImoveisRurais { get; set; } = new List<ImoveisRuraisDTO.Item>();
        public List<PreferenciaDeColuna> PreferenciasDeColunas { get; set; } = new List<PreferenciaDeColuna>();
    }

    /// <summary>
    /// A business unit; the ones under a parent unit are the ones the client works with.
    /// </summary>
    public class UnidadeDeNegocio : UnidadeDeNegocioDTO
    {
        public int? IdUnidadeMae { get; set; }
        public bool Ativa { get; set; }
    }

    public class GrupoDeEstoque : GrupoDeEstoqueDTO
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// A storage location with the users who may use it.
    /// </summary>
    public class LocalDeArmazenagem : LocalDeArmazenagemDTO
    {
        public List<int> IdsUsuarios { get; set; } = new List<int>();
    }

    /// <summary>
    /// A farm (granja) with the users who may see it.
    /// </summary>
    public class Granja : GranjaDTO
    {
        public bool Ativa { get; set; }
        public List<int> IdsUsuarios { get; set; } = new List<int>();
    }

    public class ContratoDeServicos : ContratoDeServicosProxy
    {
        public bool Ativo { get; set; }
    }

    /// <summary>
    /// A company's state registration, at the municipality of its address.
    /// </summary>
    public class InscricaoEstadual : InscricaoEstadualDTO
    {
        public int IdMunicipio { get; set; }
    }
}
