using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    /// <summary>
    /// Part of the stand-in for the product's ERP server.
    /// The ledger of an account computed from the stored journal entries, the reconciliation
    /// flags of its partidas, the reclassification of partidas to another account, and the rural
    /// properties that entries may be linked to.
    /// </summary>
    public partial class Servidor
    {
        partial void RegistraRotasDeRazao()
        {
            Rota("ContabilidadeGerencialAPI/Razao/Lista", ListaRazao);
            Rota("ContabilidadeGerencialAPI/Razao/SalvaConciliacao", SalvaConciliacaoDoRazao);
            Rota("ContabilidadeGerencialAPI/Lancamentos/Reclassifica", ReclassificaPartidas);
            // The stored rural properties belong to no company, so every one is served.
            Rota("Imobilizado/ListaImoveisHabilitadosParaLancamentos", r => new ImoveisRuraisDTO { Itens = Dados.ImoveisRurais });
        }

        /// <summary>
        /// The partidas of the account whose entry and dimensions pass the filter (an empty or
        /// null list does not filter; each date bounds only when its flag is set): an opening row
        /// with the balance (debits minus credits) before the initial date, one row per partida by
        /// date, entry and partida with the running balance, and a closing row. The store holds no
        /// forecasts, so IncluirPrevisoes only shows in the header.
        /// </summary>
        private object ListaRazao(Requisicao requisicao)
        {
            var filtro = requisicao.Corpo<FiltroDoRazaoContabilDTO>();
            var conta = Dados.ContasContabeis.FirstOrDefault(c => c.Id == filtro.IdContaContabil);
            bool contem(List<int> ids, int? id) => ids == null || ids.Count == 0 || (id != null && ids.Contains(id.Value));

            var partidas = Dados.LancamentosContabeis
                .Where(l => contem(filtro.IdsEmpresas, l.IdEmpresa) && contem(filtro.IdsAnosAgricolas, l.IdAnoAgricola))
                .Where(l => !filtro.ConsiderarDataFinal || l.DataReferencia?.Date <= filtro.DataFinal.Date)
                .SelectMany(l => l.Partidas.Select(p => new { Lancamento = l, Partida = p }))
                .Where(x => x.Partida.IdContaContabil == filtro.IdContaContabil)
                .Where(x => contem(filtro.IdsCentrosDeCustos, x.Partida.IdCentroDeCustos) && contem(filtro.IdsUnidadesDeNegocios, x.Partida.IdUnidadeDeNegocios))
                .ToList();
            bool anterior(LancamentoContabilDTO l) => filtro.ConsiderarDataInicial && l.DataReferencia?.Date < filtro.DataInicial.Date;

            var razao = new RazaoContabilDTO
            {
                DescricaoDaContaContabil = conta == null ? "Nenhuma conta selecionada" : $"{conta.CodigoReduzido} - {conta.Classificacao} - {conta.Nome}",
                NomesDasEmpresas = nomes(filtro.IdsEmpresas, Dados.Empresas.ToDictionary(e => e.Id, e => e.Nome)),
                Periodo = periodo(filtro),
                NomesDosCentrosDeCustos = nomes(filtro.IdsCentrosDeCustos, Dados.CentrosDeCustos.ToDictionary(c => c.Id, c => c.Nome)),
                NomesDasUnidadesDeNegocios = nomes(filtro.IdsUnidadesDeNegocios, Dados.UnidadesDeNegocio.ToDictionary(u => u.Id, u => u.Nome)),
                NomesDosAnosAgricolas = nomes(filtro.IdsAnosAgricolas, Dados.AnosAgricolas.ToDictionary(a => a.Id, a => a.AnoFormatado)),
                IncluirPrevisoes = filtro.IncluirPrevisoes ? "Sim" : "Não",
                ContaExigeCentroDeCustos = conta?.ExigeCentroDeCustos ?? false,
                ContaExigeUnidadeDeNegocios = conta?.ExigeUnidadeDeNegocios ?? false
            };

            var saldo = partidas.Where(x => anterior(x.Lancamento)).Sum(x => (x.Partida.ValorDebito ?? 0) - (x.Partida.ValorCredito ?? 0));
            razao.Detalhes.Add(new RazaoContabilDTO.Detail
            {
                IsSaldoInicial = true,
                Data = filtro.ConsiderarDataInicial ? filtro.DataInicial : (DateTime?)null,
                Descricao = "Saldo inicial",
                ValorSaldo = saldo
            });
            var movimento = partidas
                .Where(x => !anterior(x.Lancamento))
                .OrderBy(x => x.Lancamento.DataReferencia)
                .ThenBy(x => x.Lancamento.Id)
                .ThenBy(x => x.Partida.Id);
            foreach (var x in movimento)
            {
                saldo += (x.Partida.ValorDebito ?? 0) - (x.Partida.ValorCredito ?? 0);
                razao.Detalhes.Add(new RazaoContabilDTO.Detail
                {
                    IdMovimentacao = x.Lancamento.Id.ToString(CultureInfo.InvariantCulture),
                    IdPartida = x.Partida.Id,
                    Data = x.Lancamento.DataReferencia,
                    DataEHoraAtualizacao = Dados.AtualizacoesDeLancamentosContabeis.TryGetValue(x.Lancamento.Id, out var atualizacao) ? atualizacao : (DateTime?)null,
                    Descricao = x.Lancamento.Historico,
                    Documento = x.Lancamento.NumeroDocumento,
                    ValorDebito = x.Partida.ValorDebito,
                    ValorCredito = x.Partida.ValorCredito,
                    ValorSaldo = saldo,
                    AnoAgricola = Dados.AnosAgricolas.FirstOrDefault(a => a.Id == x.Lancamento.IdAnoAgricola)?.AnoFormatado,
                    NomeDoCentroDeCusto = Dados.CentrosDeCustos.FirstOrDefault(c => c.Id == x.Partida.IdCentroDeCustos)?.Nome,
                    NomeDaUnidadeDeNegocio = Dados.UnidadesDeNegocio.FirstOrDefault(u => u.Id == x.Partida.IdUnidadeDeNegocios)?.Nome,
                    IsConciliado = Dados.PartidasConciliadas.Contains(x.Partida.Id)
                });
            }
            razao.Detalhes.Add(new RazaoContabilDTO.Detail
            {
                IsSaldoFinal = true,
                Data = filtro.ConsiderarDataFinal ? filtro.DataFinal : razao.Detalhes.Last().Data,
                Descricao = "Saldo final",
                ValorSaldo = saldo
            });
            return razao;
        }

        private static string nomes(List<int> ids, Dictionary<int, string> nomesPorId)
        {
            if (ids == null || ids.Count == 0)
                return "Todas";
            return string.Join(", ", ids.Select(id => nomesPorId.TryGetValue(id, out var nome) ? nome : id.ToString(CultureInfo.InvariantCulture)));
        }

        private static string periodo(FiltroDoRazaoContabilDTO filtro)
        {
            var inicial = filtro.DataInicial.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            var final = filtro.DataFinal.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            if (filtro.ConsiderarDataInicial && filtro.ConsiderarDataFinal)
                return inicial + " a " + final;
            if (filtro.ConsiderarDataInicial)
                return "A partir de " + inicial;
            if (filtro.ConsiderarDataFinal)
                return "Até " + final;
            return "Todas as datas";
        }

        /// <summary>
        /// Marks or unmarks each partida sent as reconciled.
        /// </summary>
        private object SalvaConciliacaoDoRazao(Requisicao requisicao)
        {
            var conciliacao = requisicao.Corpo<ConciliacaoDeRazaoContabilDTO>();
            foreach (var partida in conciliacao.Partidas)
            {
                Dados.PartidasConciliadas.Remove(partida.IdPartida);
                if (partida.IsConciliado)
                    Dados.PartidasConciliadas.Add(partida.IdPartida);
            }
            return null;
        }

        /// <summary>
        /// Moves the partidas to the account IdConta. A cost centre given replaces the partida's
        /// (with its business unit), a business unit given replaces the unit; otherwise they are
        /// kept. What the new account does not require is cleared; a partida left without the cost
        /// centre or business unit the account requires refuses the whole reclassification.
        /// </summary>
        private object ReclassificaPartidas(Requisicao requisicao)
        {
            var reclassificacao = requisicao.Corpo<ReclassificacaoDePartidasContabeisDTO>();
            var conta = Dados.ContasContabeis.FirstOrDefault(c => c.Id == reclassificacao.IdConta) ?? throw new Exception("Conta contábil não encontrada!");
            var partidas = reclassificacao.Partidas
                .Select(p => new { Lancamento = lancamentoContabil(p.IdLancamento), p.IdPartida })
                .Select(x => new { x.Lancamento, Partida = x.Lancamento.Partidas.FirstOrDefault(p => p.Id == x.IdPartida) ?? throw new Exception("Partida não encontrada: " + x.IdPartida) })
                .ToList();
            foreach (var x in partidas)
            {
                var idCentro = reclassificacao.IdCentroDeCustos ?? x.Partida.IdCentroDeCustos;
                var idUnidade = reclassificacao.IdUnidadeDeNegocio ?? x.Partida.IdUnidadeDeNegocios;
                if (conta.ExigeCentroDeCustos && idCentro == null)
                    throw new Exception($"Lançamento {x.Lancamento.Id}: a conta {conta.Nome} exige centro de custos!");
                if (conta.ExigeUnidadeDeNegocios && idUnidade == null)
                    throw new Exception($"Lançamento {x.Lancamento.Id}: a conta {conta.Nome} exige unidade de negócios!");
            }
            foreach (var x in partidas)
            {
                var partida = x.Partida;
                partida.IdContaContabil = conta.Id;
                if (reclassificacao.IdCentroDeCustos != null)
                    partida.IdCentroDeCustos = reclassificacao.IdCentroDeCustos;
                if (reclassificacao.IdUnidadeDeNegocio != null)
                    partida.IdUnidadeDeNegocios = reclassificacao.IdUnidadeDeNegocio;
                if (!conta.ExigeCentroDeCustos)
                    partida.IdCentroDeCustos = null;
                if (!conta.ExigeCentroDeCustos && !conta.ExigeUnidadeDeNegocios)
                    partida.IdUnidadeDeNegocios = null;
                completaNomes(partida);
                x.Lancamento.TimeStamp = novoTimeStamp();
                Dados.AtualizacoesDeLancamentosContabeis[x.Lancamento.Id] = DateTime.Now;
            }
            return null;
        }
    }

    public partial class Dados
    {
        /// <summary>
        /// Ids of the reconciled partidas.
        /// </summary>
        public List<int> PartidasConciliadas { get; set; } = new List<int>();

        /// <summary>
        /// When each journal entry was last saved, by entry id.
        /// </summary>
        public Dictionary<int, DateTime> AtualizacoesDeLancamentosContabeis { get; set; } = new Dictionary<int, DateTime>();
    }
}
