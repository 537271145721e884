using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    /// <summary>
    /// Part of the stand-in for the product's ERP server.
    /// Journal entries (save, look up, delete), the saving of accounts of the chart and the cost
    /// centres of a selection filter.
    /// </summary>
    public partial class Servidor
    {
        partial void RegistraRotasDeContabilidade()
        {
            Rota("ContabilidadeGerencial/SalvaLancamentoContabil", SalvaLancamentoContabil);
            Rota("ContabilidadeGerencial/ConsultaLancamentoContabil", ConsultaLancamentoContabil);
            Rota("ContabilidadeGerencial/ExcluiLancamentoContabil", ExcluiLancamentoContabil);
            Rota("ContabilidadeGerencialAPI/ContasContabeis/Salva", SalvaContaContabil);
            Rota("ContabilidadeGerencial/ListaCentrosDeCustosUsandoFiltro", ListaCentrosDeCustosUsandoFiltro);
            Rota("ContabilidadeGerencialAPI/ContasFrequentes", ContasFrequentes);
        }

        /// <summary>
        /// Ids of the accounts used on the given side ("DEBITO" or "CREDITO") of the entries of
        /// the origin, the most used first.
        /// </summary>
        private object ContasFrequentes(Requisicao requisicao)
        {
            var debito = requisicao.Argumentos[0] == "DEBITO";
            return Dados.LancamentosContabeis
                .Where(l => l.Origem == requisicao.Argumentos[1])
                .SelectMany(l => l.Partidas)
                .Where(p => debito ? p.ValorDebito != null : p.ValorCredito != null)
                .GroupBy(p => p.IdContaContabil)
                .OrderByDescending(g => g.Count())
                .Select(g => g.Key)
                .ToList();
        }

        /// <summary>
        /// The centres of the situations (active, inactive) and of the types (productive "P",
        /// non-productive "N") that the filter includes, by name, with their unit's name.
        /// </summary>
        private object ListaCentrosDeCustosUsandoFiltro(Requisicao requisicao)
        {
            var filtro = requisicao.Corpo<FiltroSelecaoDeCentrosDeCustosDTO>();
            return CentrosDeCustos()
                .Where(c => c.Ativo ? filtro.IsIncluirAtivos : filtro.IsIncluirInativos)
                .Where(c => (filtro.IsIncluirProdutivos && c.Tipo == "P") || (filtro.IsIncluirNaoProdutivos && c.Tipo == "N"))
                .OrderBy(c => c.Nome)
                .ToList();
        }

        /// <summary>
        /// Id 0 inserts the entry, any other id replaces the stored one; lines without an id get
        /// one.
        /// </summary>
        private object SalvaLancamentoContabil(Requisicao requisicao)
        {
            var lancamento = requisicao.Corpo<LancamentoContabilDTO>();
            if (lancamento.Id == 0)
            {
                lancamento.Id = Dados.LancamentosContabeis.Select(l => l.Id).DefaultIfEmpty().Max() + 1;
            }
            else
            {
                Dados.LancamentosContabeis.Remove(lancamentoContabil(lancamento.Id));
            }
            var idPartida = Dados.LancamentosContabeis.SelectMany(l => l.Partidas).Concat(lancamento.Partidas).Select(p => p.Id).DefaultIfEmpty().Max();
            foreach (var partida in lancamento.Partidas)
            {
                if (partida.Id == 0)
                {
                    partida.Id = ++idPartida;
                    // The id of a deleted partida may come back: it is not reconciled.
                    Dados.PartidasConciliadas.Remove(partida.Id);
                }
                partida.IdLancamento = lancamento.Id;
            }
            lancamento.TimeStamp = novoTimeStamp();
            Dados.LancamentosContabeis.Add(lancamento);
            Dados.AtualizacoesDeLancamentosContabeis[lancamento.Id] = DateTime.Now;
            return new IdentificadorDTO { Id = lancamento.Id, TimeStamp = lancamento.TimeStamp };
        }

        /// <summary>
        /// The stored entry with the names of its company, year, accounts, cost centres or
        /// business units, contracts and clients, and the requirements of its accounts, as they
        /// are now.
        /// </summary>
        private object ConsultaLancamentoContabil(Requisicao requisicao)
        {
            var lancamento = lancamentoContabil(requisicao.Corpo<int>());
            lancamento.NomeDaEmpresa = Dados.Empresas.FirstOrDefault(e => e.Id == lancamento.IdEmpresa)?.Nome;
            lancamento.NomeDoAnoAgricola = Dados.AnosAgricolas.FirstOrDefault(a => a.Id == lancamento.IdAnoAgricola)?.AnoFormatado;
            foreach (var partida in lancamento.Partidas)
            {
                completaNomes(partida);
            }
            return lancamento;
        }

        /// <summary>
        /// Names as the entry screen shows them: "code - name" of the account, "id - name" of the
        /// cost centre (when the account requires one) or else of the business unit.
        /// </summary>
        private void completaNomes(LancamentoContabilDTO.Partida partida)
        {
            var conta = Dados.ContasContabeis.FirstOrDefault(c => c.Id == partida.IdContaContabil);
            partida.CodigoReduzidoDaContaContabil = conta?.CodigoReduzido;
            partida.NomeDaContaContabil = conta == null ? null : $"{conta.CodigoReduzido} - {conta.Nome}";
            partida.ExigeCentroDeCustos = conta?.ExigeCentroDeCustos ?? false;
            partida.ExigeUnidadeDeNegocios = conta?.ExigeUnidadeDeNegocios ?? false;
            var centro = Dados.CentrosDeCustos.FirstOrDefault(c => c.Id == partida.IdCentroDeCustos);
            var unidade = Dados.UnidadesDeNegocio.FirstOrDefault(u => u.Id == partida.IdUnidadeDeNegocios);
            partida.NomeDaUnidadeOuCentro = partida.ExigeCentroDeCustos && centro != null ? centro.CodigoENome : unidade == null ? null : $"{unidade.Id} - {unidade.Nome}";
            if (partida.IdVinculo != null)
                partida.NumeroDoContratoDeServicos = Dados.ContratosDeServicos.FirstOrDefault(c => c.Id == partida.IdVinculo)?.NumeroContrato;
            var clienteFornecedor = Dados.ClientesFornecedores.FirstOrDefault(c => c.Id == partida.IdClienteFornecedor);
            partida.NomeDoClienteFornecedor = clienteFornecedor == null ? null : $"{clienteFornecedor.Id} - {clienteFornecedor.Nome}";
        }

        private object ExcluiLancamentoContabil(Requisicao requisicao)
        {
            Dados.LancamentosContabeis.Remove(lancamentoContabil(requisicao.Corpo<int>()));
            return null;
        }

        private LancamentoContabilDTO lancamentoContabil(int id)
        {
            return Dados.LancamentosContabeis.FirstOrDefault(l => l.Id == id) ?? throw new Exception("Lançamento contábil não encontrado!");
        }

        /// <summary>
        /// Id 0 inserts the account, any other id replaces the stored one. With the parameter
        /// CONTA_CONTABIL_ID_PADRAO_CODIGO_REDUZIDO at 1 an account of the deepest grade without a
        /// short code gets the next one.
        /// </summary>
        private object SalvaContaContabil(Requisicao requisicao)
        {
            var conta = requisicao.Corpo<ContaContabilDTO>();
            var automatico = Dados.ParametrosDeSistema.FirstOrDefault(p => p.Nome == "CONTA_CONTABIL_ID_PADRAO_CODIGO_REDUZIDO")?.ValorAsInt == 1;
            var maiorGrau = Dados.ContasContabeis.Select(c => c.Grau).DefaultIfEmpty(conta.Grau).Max();
            if (automatico && conta.CodigoReduzido == 0 && conta.Grau >= maiorGrau)
            {
                conta.CodigoReduzido = Dados.ContasContabeis.Select(c => c.CodigoReduzido).DefaultIfEmpty().Max() + 1;
            }
            if (conta.Id == 0)
            {
                conta.Id = Dados.ContasContabeis.Select(c => c.Id).DefaultIfEmpty().Max() + 1;
            }
            else
            {
                Dados.ContasContabeis.RemoveAll(c => c.Id == conta.Id);
            }
            conta.TimeStamp = novoTimeStamp();
            Dados.ContasContabeis.Add(conta);
            return conta;
        }
    }

    public partial class Dados
    {
        public List<LancamentoContabilDTO> LancamentosContabeis { get; set; } = new List<LancamentoContabilDTO>();
    }
}
