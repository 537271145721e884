using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;

namespace Servidor
{
    /// <summary>
    /// Part of the stand-in for the product's ERP server.
    /// Agricultural control: the fields (lavouras) and the stock balance report that the DataLink
    /// client asks for, and the input application sheets, whose inputs leave the stock.
    /// </summary>
    public partial class Servidor
    {
        private const string OrigemFichaDeAplicacao = "FichaDeAplicacaoDeInsumos";

        partial void RegistraRotasDeControleAgricola()
        {
            Rota("DataLink/ListaLavourasProxy", r => Dados.Lavouras.Where(l => l.IdAnoAgricola == r.ArgumentoInt(0) && l.IdFazenda == r.ArgumentoInt(1)).ToList());
            Rota("DataLink/ConsultaLavouraProxy", r => Dados.Lavouras.FirstOrDefault(l => l.Id == r.ArgumentoInt(0)) ?? new LavouraProxy());
            Rota("DataLink/ConsultaRelatorioDeEstoque", r => RelatorioDeEstoque(r.Corpo<FiltroDoRelatorioDeEstoqueDTO>()));
            Rota("ControleAgricolaAPI/FichasDeAplicacaoDeInsumos/SalvaFicha", SalvaFichaDeAplicacaoDeInsumos);
        }

        /// <summary>
        /// Each item of the filter's groups (all groups when none is given) with a balance at the
        /// filter's locations on its date: the quantity of its movements up to that day.
        /// </summary>
        private RelatorioDeEstoqueDTO RelatorioDeEstoque(FiltroDoRelatorioDeEstoqueDTO filtro)
        {
            var relatorio = new RelatorioDeEstoqueDTO();
            var movimentosPorItem = Dados.MovimentosDeEstoque
                .Where(m => filtro.IdsLocaisDeArmazenagem.Contains(m.IdLocal) && m.Data.Date <= filtro.DataReferencia.Date)
                .GroupBy(m => m.IdItem);
            foreach (var movimentosDoItem in movimentosPorItem)
            {
                var item = ItemDoEstoque(movimentosDoItem.Key);
                var quantidade = movimentosDoItem.Sum(m => m.Sinal * m.Quantidade);
                if (quantidade == 0 || (filtro.IdsGruposDeEstoque.Any() && !filtro.IdsGruposDeEstoque.Contains(item.IdGrupo)))
                    continue;
                relatorio.Detalhes.Add(new RelatorioDeEstoqueDTO.Detalhe
                {
                    IdItemDeEstoque = item.Id,
                    NomeDoItemDeEstoque = item.Nome,
                    Unidade = Dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == item.IdUnidade)?.Abreviatura,
                    QuantidadeSaldo = quantidade
                });
            }
            return relatorio;
        }

        /// <summary>
        /// Stores the sheet and makes its inputs leave the sheet's location on its date: one exit
        /// per input with the quantity of all its rows, valued at the average cost. An input
        /// controlled by lot leaves from its lots that have a balance on that date, the earliest
        /// validity first, one exit per lot. Saving a stored sheet again replaces its exits.
        /// </summary>
        private object SalvaFichaDeAplicacaoDeInsumos(Requisicao requisicao)
        {
            var ficha = requisicao.Corpo<FichaDeAplicacaoDeInsumosDTO>();
            var local = LocalDoEstoque(ficha.IdLocalDeArmazenagem);
            var armazenada = Dados.FichasDeAplicacaoDeInsumos.FirstOrDefault(f => f.Id == ficha.Id);
            if (ficha.Id != 0 && armazenada == null)
                throw new Exception("Ficha de aplicação de insumos não encontrada!");
            if (armazenada != null && !(armazenada.TimeStamp ?? new byte[0]).SequenceEqual(ficha.TimeStamp ?? new byte[0]))
                throw new Exception("A ficha foi alterada por outro usuário. Consulte-a novamente.");

            var saidas = new List<(int IdItem, int? IdLote, decimal Quantidade)>();
            foreach (var insumo in ficha.Aplicacoes.GroupBy(a => a.IdItemDeEstoque))
            {
                var item = ItemDoEstoque(insumo.Key);
                var quantidade = insumo.Sum(a => a.QuantidadeTotal);
                if (!item.ControlarEstoquePorLote)
                {
                    saidas.Add((item.Id, null, quantidade));
                    continue;
                }
                var lotes = Dados.MovimentosDeEstoque
                    .Where(m => m.IdLocal == local.Id && m.IdItem == item.Id && m.IdLote != null && m.Data.Date <= ficha.DataDaAplicacao.Date)
                    .Where(m => armazenada == null || m.Origem != OrigemFichaDeAplicacao || m.IdOrigem != ficha.Id)
                    .GroupBy(m => m.IdLote.Value)
                    .Select(g => (Lote: LoteDeEstoque(g.Key), Saldo: g.Sum(m => m.Sinal * m.Quantidade)))
                    .Where(l => l.Saldo > 0)
                    .OrderBy(l => l.Lote.DataDeValidade ?? DateTime.MaxValue).ThenBy(l => l.Lote.Id);
                foreach (var lote in lotes.TakeWhile(l => quantidade > 0))
                {
                    var doLote = Math.Min(quantidade, lote.Saldo);
                    saidas.Add((item.Id, lote.Lote.Id, doLote));
                    quantidade -= doLote;
                }
                if (quantidade > 0)
                    throw new Exception($"O saldo dos lotes de {item.Nome} em {local.Nome} não cobre a quantidade aplicada!");
            }

            if (armazenada == null)
            {
                ficha.Id = Dados.FichasDeAplicacaoDeInsumos.Select(f => f.Id).DefaultIfEmpty().Max() + 1;
            }
            else
            {
                Dados.FichasDeAplicacaoDeInsumos.Remove(armazenada);
                Dados.MovimentosDeEstoque.RemoveAll(m => m.Origem == OrigemFichaDeAplicacao && m.IdOrigem == ficha.Id);
            }
            var historico = $"Ficha de aplicação de insumos {ficha.Id} - {Dados.Fazendas.FirstOrDefault(f => f.Id == ficha.IdFazenda)?.Nome}";
            foreach (var saida in saidas)
            {
                var movimento = NovoMovimentoDeEstoque(requisicao, OrigemFichaDeAplicacao, ficha.Id, "SAIDA", ficha.DataDaAplicacao, local.Id, saida.IdItem, saida.IdLote, saida.Quantidade);
                movimento.IsValorDoCustoMedio = true;
                movimento.NumeroDocumento = ficha.Id.ToString();
                movimento.Historico = historico;
            }
            ficha.TimeStamp = novoTimeStamp();
            Dados.FichasDeAplicacaoDeInsumos.Add(ficha);
            CalculaCustosDoEstoque();
            return new IdentificadorDTO { Id = ficha.Id, TimeStamp = ficha.TimeStamp };
        }
    }

    public partial class Dados
    {
        public List<LavouraProxy> Lavouras { get; set; } = new List<LavouraProxy>();
        public List<FichaDeAplicacaoDeInsumosDTO> FichasDeAplicacaoDeInsumos { get; set; } = new List<FichaDeAplicacaoDeInsumosDTO>();
    }
}
