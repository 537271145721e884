using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Domain.dto;
using Domain.entity;
using Newtonsoft.Json;

namespace Servidor
{
    /// <summary>
    /// Part of the stand-in for the product's ERP server.
    /// Stock: the movements (one per entry or exit of an item at a location, optionally of a lot)
    /// that opening balances, adjustments, transfers and processing records make; the stock cards
    /// computed from them with the moving average cost; stock addresses, lots and the approval
    /// requests of adjustments.
    /// </summary>
    public partial class Servidor
    {
        partial void RegistraRotasDeEstoques()
        {
            Rota("Estoques/ConsultaArvoreDeEstoque", ConsultaArvoreDeEstoque);
            Rota("Estoques/ConsultaFichaDeEstoque", r => FichaDeEstoque(r.Corpo<FiltroDeFichaDeEstoque>()));
            Rota("Estoques/RecalculaFichaDeEstoque", RecalculaFichaDeEstoque);
            Rota("Estoques/SalvaImplantacaoDeEstoque", SalvaImplantacaoDeEstoque);
            Rota("Estoques/ExcluiImplantacaoDeEstoque", ExcluiImplantacaoDeEstoque);
            Rota("Estoques/ConsultaTransferenciaDeEstoque", ConsultaTransferenciaDeEstoque);
            Rota("Estoques/ExcluiTransferenciaDeEstoque", ExcluiTransferenciaDeEstoque);
            Rota("EstoquesAPI/SalvaTransferenciaDeEstoque", SalvaTransferenciaDeEstoque);
            Rota("EstoquesAPI/AjustesDeEstoque/SalvaAjuste", SalvaAjuste);
            Rota("EstoquesAPI/AjustesDeEstoque/Ajuste", ConsultaAjuste);
            Rota("EstoquesAPI/AjustesDeEstoque/ExcluiAjuste", ExcluiAjuste);
            Rota("EstoquesAPI/Beneficiamentos/Consulta", ConsultaBeneficiamento);
            Rota("EstoquesAPI/Beneficiamentos/Salva", SalvaBeneficiamento);
            Rota("Estoques2/ConsultaEnderecoDeEstoque", r => EnderecoDeEstoque(r.Corpo<EnderecoDeEstoque>()));
            Rota("Estoques2/SalvaEnderecoDeEstoque", SalvaEnderecoDeEstoque);
            Rota("Estoques2/ExcluiEnderecoDeEstoque", ExcluiEnderecoDeEstoque);
            Rota("Estoques2/ListaSecoesPorLocalDeArmazenagem", r => EnderecosDoLocal(r.Corpo<int>()).Select(e => e.Secao).Distinct().OrderBy(s => s).ToList());
            Rota("Estoques2/ListaPrateleirasPorLocalDeArmazenagem", r => EnderecosDoLocal(r.Corpo<int>()).Select(e => e.Prateleira).Distinct().OrderBy(p => p).ToList());
            Rota("EstoquesAPI/Lotes/Lote", r => LoteComItem(LoteDeEstoque(r.ArgumentoInt(0))));
            Rota("EstoquesAPI/Lotes/LotesDoItem", r => LotesDoItem(r.ArgumentoInt(0)));
            Rota("EstoquesAPI/Lotes/SalvaLote", SalvaLote);
            Rota("EstoquesAPI/Lotes/ExcluiLote", ExcluiLote);
            Rota("EstoquesAPI/Lotes/ConsultaLotePorNumero", ConsultaLotePorNumero);
            Rota("AdministracaoAPI/Aprovacoes/SalvaAprovacao", SalvaAprovacao);
        }

        #region Fichas

        /// <summary>
        /// Every location the user may use, with the items that have movements there and, for
        /// items controlled by lot, the lots that have movements (Lotes null for the others).
        /// </summary>
        private object ConsultaArvoreDeEstoque(Requisicao requisicao)
        {
            var arvore = new ArvoreDeEstoqueDTO();
            foreach (var local in Dados.LocaisDeArmazenagem.Where(l => l.IdsUsuarios.Contains(requisicao.IdUsuario)).OrderBy(l => l.Nome))
            {
                var noDoLocal = arvore.AdicionaLocal(local.Id, local.Nome);
                var movimentos = Dados.MovimentosDeEstoque.Where(m => m.IdLocal == local.Id).ToList();
                foreach (var idItem in movimentos.Select(m => m.IdItem).Distinct())
                {
                    var item = ItemDoEstoque(idItem);
                    var noDoItem = arvore.AdicionaItem(noDoLocal, item.Id, item.Nome);
                    if (!item.ControlarEstoquePorLote)
                        continue;
                    noDoItem.Lotes = movimentos
                        .Where(m => m.IdItem == idItem && m.IdLote != null)
                        .Select(m => m.IdLote.Value)
                        .Distinct()
                        .Select(LoteDeEstoque)
                        .Select(l => arvore.AdicionaLote(noDoItem, l.Id, l.Numero, l.DataDeValidade))
                        .ToList();
                }
            }
            return arvore;
        }

        private object RecalculaFichaDeEstoque(Requisicao requisicao)
        {
            CalculaCustosDoEstoque();
            return FichaDeEstoque(requisicao.Corpo<FiltroDeFichaDeEstoque>());
        }

        /// <summary>
        /// The card of an item at a location (all lots when IdLote is null): an opening row
        /// "Saldo anterior" with the balance before the period, then each movement of the period in
        /// date order with the running quantity, value and average cost.
        /// </summary>
        private FichaDeEstoqueDTO FichaDeEstoque(FiltroDeFichaDeEstoque filtro)
        {
            var local = LocalDoEstoque(filtro.IdLocal);
            var item = ItemDoEstoque(filtro.IdItem);
            var lote = filtro.IdLote == null ? null : LoteDeEstoque(filtro.IdLote.Value);
            var ficha = new FichaDeEstoqueDTO
            {
                LocalDeArmazenagem = new FichaDeEstoqueDTO.LocalDeArmazenagemDTO { Nome = local.Nome },
                ItemDeEstoque = new FichaDeEstoqueDTO.ItemDeEstoqueDTO
                {
                    Id = item.Id,
                    Nome = item.Nome,
                    AbreviaturaDaUnidade = Dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == item.IdUnidade)?.Abreviatura
                },
                Lote = lote == null ? null : new FichaDeEstoqueDTO.LoteDTO { Numero = lote.Numero }
            };

            var movimentos = Dados.MovimentosDeEstoque
                .Where(m => m.IdLocal == filtro.IdLocal && m.IdItem == filtro.IdItem && (filtro.IdLote == null || m.IdLote == filtro.IdLote))
                .OrderBy(m => m.Data).ThenBy(m => m.Id)
                .ToList();
            var anteriores = movimentos.Where(m => filtro.DataInicial != null && m.Data.Date < filtro.DataInicial.Value.Date).ToList();
            var quantidade = anteriores.Sum(m => m.Sinal * m.Quantidade);
            var valor = anteriores.Sum(m => m.Sinal * m.Valor);
            var doPeriodo = movimentos.Except(anteriores).Where(m => filtro.DataFinal == null || m.Data.Date <= filtro.DataFinal.Value.Date).ToList();

            ficha.Detalhes.Add(new FichaDeEstoqueDTO.DetalheDTO
            {
                DataReferencia = filtro.DataInicial ?? doPeriodo.FirstOrDefault()?.Data ?? DateTime.Today,
                Historico = "Saldo anterior",
                QuantidadeSaldo = quantidade,
                ValorSaldo = valor,
                CustoMedio = CustoMedio(quantidade, valor)
            });
            foreach (var movimento in doPeriodo)
            {
                quantidade += movimento.Sinal * movimento.Quantidade;
                valor += movimento.Sinal * movimento.Valor;
                var entrada = movimento.Natureza == "ENTRADA";
                ficha.Detalhes.Add(new FichaDeEstoqueDTO.DetalheDTO
                {
                    IdMovimento = movimento.Id,
                    IdOrigem = movimento.IdOrigem,
                    Origem = movimento.Origem,
                    DataReferencia = movimento.Data,
                    NumeroDocumento = movimento.NumeroDocumento,
                    NomeDoUsuario = Dados.Usuarios.FirstOrDefault(u => u.Id == movimento.IdUsuario)?.Nome,
                    Historico = movimento.Historico,
                    QuantidadeEntrada = entrada ? movimento.Quantidade : (decimal?)null,
                    QuantidadeSaida = entrada ? (decimal?)null : movimento.Quantidade,
                    ValorEntrada = entrada ? movimento.Valor : (decimal?)null,
                    ValorSaida = entrada ? (decimal?)null : movimento.Valor,
                    QuantidadeSaldo = quantidade,
                    ValorSaldo = valor,
                    CustoMedio = CustoMedio(quantidade, valor)
                });
            }
            return ficha;
        }

        private static decimal CustoMedio(decimal quantidade, decimal valor)
        {
            return quantidade == 0 ? 0 : valor / quantidade;
        }

        /// <summary>
        /// Goes through every movement in date order keeping the balance of each card (location,
        /// item, lot) and stores the value of the exits that carry none of their own: the
        /// quantity at the average cost at that point (the whole balance's value when the exit
        /// takes all of it). The entries of the same document (the transfer's destination, the
        /// processing's products) share that value by their quantity in basic units. Runs after
        /// every change, so a back-dated movement revalues the ones after it.
        /// </summary>
        private void CalculaCustosDoEstoque()
        {
            var saldos = new Dictionary<(int, int, int?), (decimal Quantidade, decimal Valor)>();
            foreach (var movimento in Dados.MovimentosDeEstoque.OrderBy(m => m.Data).ThenBy(m => m.Id))
            {
                var chave = (movimento.IdLocal, movimento.IdItem, movimento.IdLote);
                saldos.TryGetValue(chave, out var saldo);
                if (movimento.IsValorDoCustoMedio && movimento.Natureza == "SAIDA")
                {
                    movimento.Valor = saldo.Quantidade <= 0 ? 0
                        : movimento.Quantidade >= saldo.Quantidade ? saldo.Valor
                        : Math.Round(movimento.Quantidade * saldo.Valor / saldo.Quantidade, 2);
                    DistribuiValorDaSaida(movimento);
                }
                saldos[chave] = (saldo.Quantidade + movimento.Sinal * movimento.Quantidade, saldo.Valor + movimento.Sinal * movimento.Valor);
            }
        }

        private void DistribuiValorDaSaida(MovimentoDeEstoque saida)
        {
            var entradas = Dados.MovimentosDeEstoque
                .Where(m => m.Natureza == "ENTRADA" && m.IsValorDoCustoMedio && m.Origem == saida.Origem && m.IdOrigem == saida.IdOrigem)
                .OrderBy(m => m.Id)
                .ToList();
            decimal peso(MovimentoDeEstoque m) => m.Quantidade * (Dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == ItemDoEstoque(m.IdItem).IdUnidade)?.Multiplo ?? 1);
            var pesoTotal = entradas.Sum(peso);
            var restante = saida.Valor;
            for (var i = 0; i < entradas.Count; i++)
            {
                entradas[i].Valor = i == entradas.Count - 1 || pesoTotal == 0 ? restante : Math.Round(saida.Valor * peso(entradas[i]) / pesoTotal, 2);
                restante -= entradas[i].Valor;
            }
        }

        private MovimentoDeEstoque NovoMovimentoDeEstoque(Requisicao requisicao, string origem, int idOrigem, string natureza, DateTime data, int idLocal, int idItem, int? idLote, decimal quantidade)
        {
            var movimento = new MovimentoDeEstoque
            {
                Id = Dados.MovimentosDeEstoque.Select(m => m.Id).DefaultIfEmpty().Max() + 1,
                Origem = origem,
                IdOrigem = idOrigem,
                Natureza = natureza,
                Data = data.Date,
                IdLocal = idLocal,
                IdItem = idItem,
                IdLote = idLote,
                Quantidade = quantidade,
                IdUsuario = requisicao.IdUsuario
            };
            Dados.MovimentosDeEstoque.Add(movimento);
            return movimento;
        }

        private LocalDeArmazenagem LocalDoEstoque(int id)
        {
            return Dados.LocaisDeArmazenagem.FirstOrDefault(l => l.Id == id) ?? throw new Exception("Local de armazenagem não encontrado!");
        }

        private ItemDeEstoqueDTO ItemDoEstoque(int id)
        {
            return Dados.ItensDeEstoque.FirstOrDefault(i => i.Id == id) ?? throw new Exception("Item de estoque não encontrado!");
        }

        #endregion

        #region Implantação, ajustes, transferências e beneficiamentos

        private object SalvaImplantacaoDeEstoque(Requisicao requisicao)
        {
            var implantacao = requisicao.Corpo<ImplantacaoDeEstoqueDTO>();
            var movimento = NovoMovimentoDeEstoque(requisicao, "ImplantacaoDeSaldo", 0, implantacao.Natureza, implantacao.DataReferencia, LocalDoEstoque(implantacao.IdLocal).Id, ItemDoEstoque(implantacao.IdItem).Id, null, implantacao.Quantidade);
            movimento.IdOrigem = movimento.Id;
            movimento.Valor = implantacao.Valor;
            movimento.Historico = implantacao.Historico;
            CalculaCustosDoEstoque();
            return null;
        }

        private object ExcluiImplantacaoDeEstoque(Requisicao requisicao)
        {
            var id = requisicao.Corpo<int>();
            if (Dados.MovimentosDeEstoque.RemoveAll(m => m.Id == id && m.Origem == "ImplantacaoDeSaldo") == 0)
                throw new Exception("Implantação de saldo não encontrada!");
            CalculaCustosDoEstoque();
            return null;
        }

        /// <summary>
        /// Stores the adjustment, its movement (with its own value, which may be 0 for a
        /// quantity-only adjustment) and its accounting entry (origin "MovimentoDeEstoque", the
        /// movement's id). An adjustment loaded by Ajuste carries its movement's id in the entry's
        /// IdOrigem, and is altered in place.
        /// </summary>
        private object SalvaAjuste(Requisicao requisicao)
        {
            var ajuste = requisicao.Corpo<AjusteDeEstoqueDTO>();
            var lancamento = ajuste.LancamentoContabil;
            var item = ItemDoEstoque(ajuste.Item.Id);
            LocalDoEstoque(ajuste.Local.Id);

            MovimentoDeEstoque movimento;
            AjusteDeEstoque armazenado;
            if (lancamento.IdOrigem == 0)
            {
                armazenado = new AjusteDeEstoque { Id = Dados.AjustesDeEstoque.Select(a => a.Id).DefaultIfEmpty().Max() + 1 };
                Dados.AjustesDeEstoque.Add(armazenado);
                movimento = NovoMovimentoDeEstoque(requisicao, "Ajuste", armazenado.Id, ajuste.Natureza, ajuste.DataReferencia, ajuste.Local.Id, item.Id, ajuste.Lote?.Id, ajuste.Quantidade);
            }
            else
            {
                movimento = Dados.MovimentosDeEstoque.FirstOrDefault(m => m.Id == lancamento.IdOrigem && m.Origem == "Ajuste") ?? throw new Exception("Ajuste de estoque não encontrado!");
                armazenado = Dados.AjustesDeEstoque.Single(a => a.Id == movimento.IdOrigem);
                Dados.LancamentosContabeis.RemoveAll(l => l.Origem == "MovimentoDeEstoque" && l.IdOrigem == movimento.Id);
                movimento.Natureza = ajuste.Natureza;
                movimento.Data = ajuste.DataReferencia.Date;
                movimento.IdLocal = ajuste.Local.Id;
                movimento.IdItem = item.Id;
                movimento.IdLote = ajuste.Lote?.Id;
                movimento.Quantidade = ajuste.Quantidade;
            }
            movimento.Valor = ajuste.Valor;
            movimento.Historico = ajuste.Historico;
            movimento.NumeroDocumento = ajuste.NumeroDoDocumento;

            ajuste.LancamentoContabil = null;
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(ajuste), armazenado);

            // Stored as ContabilidadeGerencial/SalvaLancamentoContabil stores journal entries.
            if (lancamento.Id == 0)
            {
                lancamento.Id = Dados.LancamentosContabeis.Select(l => l.Id).DefaultIfEmpty().Max() + 1;
            }
            var idPartida = Dados.LancamentosContabeis.SelectMany(l => l.Partidas).Concat(lancamento.Partidas).Select(p => p.Id).DefaultIfEmpty().Max();
            foreach (var partida in lancamento.Partidas)
            {
                if (partida.Id == 0)
                {
                    partida.Id = ++idPartida;
                    Dados.PartidasConciliadas.Remove(partida.Id);
                }
                partida.IdLancamento = lancamento.Id;
            }
            lancamento.Origem = "MovimentoDeEstoque";
            lancamento.IdOrigem = movimento.Id;
            lancamento.TimeStamp = novoTimeStamp();
            Dados.LancamentosContabeis.Add(lancamento);
            Dados.AtualizacoesDeLancamentosContabeis[lancamento.Id] = DateTime.Now;
            CalculaCustosDoEstoque();
            return null;
        }

        /// <summary>
        /// The adjustment of a movement, with the current names and its accounting entry.
        /// </summary>
        private object ConsultaAjuste(Requisicao requisicao)
        {
            var idMovimento = requisicao.ArgumentoInt(0);
            var movimento = Dados.MovimentosDeEstoque.FirstOrDefault(m => m.Id == idMovimento && m.Origem == "Ajuste") ?? throw new Exception("Ajuste de estoque não encontrado!");
            var ajuste = JsonConvert.DeserializeObject<AjusteDeEstoqueDTO>(JsonConvert.SerializeObject(Dados.AjustesDeEstoque.Single(a => a.Id == movimento.IdOrigem)));
            var item = ItemDoEstoque(ajuste.Item.Id);
            ajuste.Local.Nome = LocalDoEstoque(ajuste.Local.Id).Nome;
            ajuste.Item.Nome = item.Nome;
            ajuste.Item.IdUnidade = item.IdUnidade;
            ajuste.Item.ControlarEstoquePorLote = item.ControlarEstoquePorLote;
            ajuste.LancamentoContabil = Dados.LancamentosContabeis.Single(l => l.Origem == "MovimentoDeEstoque" && l.IdOrigem == idMovimento);
            return ajuste;
        }

        private object ExcluiAjuste(Requisicao requisicao)
        {
            var idMovimento = requisicao.Corpo<int>();
            var movimento = Dados.MovimentosDeEstoque.FirstOrDefault(m => m.Id == idMovimento && m.Origem == "Ajuste") ?? throw new Exception("Ajuste de estoque não encontrado!");
            Dados.MovimentosDeEstoque.Remove(movimento);
            Dados.AjustesDeEstoque.RemoveAll(a => a.Id == movimento.IdOrigem);
            Dados.LancamentosContabeis.RemoveAll(l => l.Origem == "MovimentoDeEstoque" && l.IdOrigem == idMovimento);
            CalculaCustosDoEstoque();
            return null;
        }

        /// <summary>
        /// An exit at the origin and an entry at the destination, same quantity and lot, valued
        /// at the origin's average cost. Altering replaces both movements.
        /// </summary>
        private object SalvaTransferenciaDeEstoque(Requisicao requisicao)
        {
            var transferencia = requisicao.Corpo<TransferenciaDeEstoqueDTO>();
            var origem = LocalDoEstoque(transferencia.IdLocalDeOrigem);
            var destino = LocalDoEstoque(transferencia.IdLocalDeDestino);
            var item = ItemDoEstoque(transferencia.IdItemDeEstoque);
            if (transferencia.Id == 0)
            {
                transferencia.Id = Dados.TransferenciasDeEstoque.Select(t => t.Id).DefaultIfEmpty().Max() + 1;
            }
            else if (Dados.TransferenciasDeEstoque.RemoveAll(t => t.Id == transferencia.Id) == 0)
            {
                throw new Exception("Transferência de estoque não encontrada!");
            }
            Dados.MovimentosDeEstoque.RemoveAll(m => m.Origem == "Transferência" && m.IdOrigem == transferencia.Id);
            Dados.TransferenciasDeEstoque.Add(transferencia);

            var saida = NovoMovimentoDeEstoque(requisicao, "Transferência", transferencia.Id, "SAIDA", transferencia.DataReferencia, origem.Id, item.Id, transferencia.Lote?.Id, transferencia.Quantidade);
            saida.Historico = "Transferência para " + destino.Nome;
            var entrada = NovoMovimentoDeEstoque(requisicao, "Transferência", transferencia.Id, "ENTRADA", transferencia.DataReferencia, destino.Id, item.Id, transferencia.Lote?.Id, transferencia.Quantidade);
            entrada.Historico = "Transferência de " + origem.Nome;
            foreach (var movimento in new[] { saida, entrada })
            {
                movimento.IsValorDoCustoMedio = true;
                movimento.NumeroDocumento = transferencia.NumeroDocumento;
            }
            CalculaCustosDoEstoque();
            return null;
        }

        private object ConsultaTransferenciaDeEstoque(Requisicao requisicao)
        {
            var id = requisicao.Corpo<int>();
            var transferencia = Dados.TransferenciasDeEstoque.FirstOrDefault(t => t.Id == id) ?? throw new Exception("Transferência de estoque não encontrada!");
            transferencia.NomeDoItemDeEstoque = ItemDoEstoque(transferencia.IdItemDeEstoque).Nome;
            transferencia.NomeDoLocalDeOrigem = LocalDoEstoque(transferencia.IdLocalDeOrigem).Nome;
            transferencia.NomeDoLocalDeDestino = LocalDoEstoque(transferencia.IdLocalDeDestino).Nome;
            return transferencia;
        }

        private object ExcluiTransferenciaDeEstoque(Requisicao requisicao)
        {
            var id = requisicao.Corpo<int>();
            if (Dados.TransferenciasDeEstoque.RemoveAll(t => t.Id == id) == 0)
                throw new Exception("Transferência de estoque não encontrada!");
            Dados.MovimentosDeEstoque.RemoveAll(m => m.Origem == "Transferência" && m.IdOrigem == id);
            CalculaCustosDoEstoque();
            return null;
        }

        private object ConsultaBeneficiamento(Requisicao requisicao)
        {
            var id = requisicao.Corpo<int>();
            return Dados.Beneficiamentos.FirstOrDefault(b => b.Id == id) ?? throw new Exception("Beneficiamento não encontrado!");
        }

        /// <summary>
        /// An exit of the raw material, valued at its average cost, and an entry per product that
        /// shares that value. A stale TimeStamp means someone else saved the record since it was
        /// read.
        /// </summary>
        private object SalvaBeneficiamento(Requisicao requisicao)
        {
            var beneficiamento = requisicao.Corpo<BeneficiamentoDTO>();
            if (beneficiamento.Id == 0)
            {
                beneficiamento.Id = Dados.Beneficiamentos.Select(b => b.Id).DefaultIfEmpty().Max() + 1;
            }
            else
            {
                var armazenado = Dados.Beneficiamentos.FirstOrDefault(b => b.Id == beneficiamento.Id) ?? throw new Exception("Beneficiamento não encontrado!");
                if (!(armazenado.TimeStamp ?? new byte[0]).SequenceEqual(beneficiamento.TimeStamp ?? new byte[0]))
                    throw new Exception("O beneficiamento foi alterado por outro usuário. Consulte-o novamente.");
                Dados.Beneficiamentos.Remove(armazenado);
            }
            foreach (var produto in beneficiamento.Produtos.Where(p => p.Id == 0))
            {
                produto.Id = Dados.Beneficiamentos.SelectMany(b => b.Produtos).Concat(beneficiamento.Produtos).Max(p => p.Id) + 1;
            }
            beneficiamento.TimeStamp = novoTimeStamp();
            Dados.Beneficiamentos.Add(beneficiamento);

            Dados.MovimentosDeEstoque.RemoveAll(m => m.Origem == "Beneficiamento" && m.IdOrigem == beneficiamento.Id);
            var materiaPrima = beneficiamento.MateriaPrima;
            var historico = $"Beneficiamento {beneficiamento.Id} - {ItemDoEstoque(materiaPrima.ItemDeEstoque.Id).Nome}";
            foreach (var produto in new[] { materiaPrima }.Concat(beneficiamento.Produtos))
            {
                var movimento = NovoMovimentoDeEstoque(requisicao, "Beneficiamento", beneficiamento.Id, produto == materiaPrima ? "SAIDA" : "ENTRADA", beneficiamento.Data,
                    LocalDoEstoque(produto.LocalDeArmazenagem.Id).Id, ItemDoEstoque(produto.ItemDeEstoque.Id).Id, produto.Lote?.Id, produto.Quantidade);
                movimento.IsValorDoCustoMedio = true;
                movimento.Historico = historico;
            }
            CalculaCustosDoEstoque();
            return new IdentificadorDTO { Id = beneficiamento.Id, TimeStamp = beneficiamento.TimeStamp };
        }

        #endregion

        #region Endereços, lotes e aprovações

        private EnderecoDeEstoque EnderecoDeEstoque(EnderecoDeEstoque chave)
        {
            return Dados.EnderecosDeEstoque.FirstOrDefault(e => e.IdItem == chave.IdItem && e.IdLocal == chave.IdLocal);
        }

        private List<EnderecoDeEstoque> EnderecosDoLocal(int idLocal)
        {
            return Dados.EnderecosDeEstoque.Where(e => e.IdLocal == idLocal).ToList();
        }

        private object SalvaEnderecoDeEstoque(Requisicao requisicao)
        {
            var endereco = requisicao.Corpo<EnderecoDeEstoque>();
            ItemDoEstoque(endereco.IdItem);
            LocalDoEstoque(endereco.IdLocal);
            Dados.EnderecosDeEstoque.Remove(EnderecoDeEstoque(endereco));
            Dados.EnderecosDeEstoque.Add(endereco);
            return endereco;
        }

        private object ExcluiEnderecoDeEstoque(Requisicao requisicao)
        {
            if (!Dados.EnderecosDeEstoque.Remove(EnderecoDeEstoque(requisicao.Corpo<EnderecoDeEstoque>())))
                throw new Exception("Item de estoque não endereçado!");
            return null;
        }

        private LoteDeEstoqueDTO LoteDeEstoque(int id)
        {
            return Dados.LotesDeEstoque.FirstOrDefault(l => l.Id == id) ?? throw new Exception("Lote não encontrado!");
        }

        private List<LoteDeEstoqueDTO> LotesDoItem(int idItem)
        {
            return Dados.LotesDeEstoque.Where(l => l.IdItemDeEstoque == idItem).Select(LoteComItem).ToList();
        }

        private LoteDeEstoqueDTO LoteComItem(LoteDeEstoqueDTO lote)
        {
            lote.NomeDoItemDeEstoque = ItemDoEstoque(lote.IdItemDeEstoque).Nome;
            return lote;
        }

        /// <summary>
        /// Lot numbers are unique per item; a stale TimeStamp means someone else saved the lot
        /// since it was read.
        /// </summary>
        private object SalvaLote(Requisicao requisicao)
        {
            var lote = requisicao.Corpo<LoteDeEstoqueDTO>();
            ItemDoEstoque(lote.IdItemDeEstoque);
            if (string.IsNullOrWhiteSpace(lote.Numero))
                throw new Exception("Número do lote não informado!");
            if (Dados.LotesDeEstoque.Any(l => l.IdItemDeEstoque == lote.IdItemDeEstoque && l.Numero == lote.Numero && l.Id != lote.Id))
                throw new Exception("Número já utilizado");
            if (lote.Id == 0)
            {
                lote.Id = Dados.LotesDeEstoque.Select(l => l.Id).DefaultIfEmpty().Max() + 1;
            }
            else
            {
                var armazenado = LoteDeEstoque(lote.Id);
                if (!(armazenado.TimeStamp ?? new byte[0]).SequenceEqual(lote.TimeStamp ?? new byte[0]))
                    throw new Exception("O lote foi alterado por outro usuário. Consulte-o novamente.");
                Dados.LotesDeEstoque.Remove(armazenado);
            }
            lote.TimeStamp = novoTimeStamp();
            Dados.LotesDeEstoque.Add(lote);
            return new IdentificadorDTO { Id = lote.Id, TimeStamp = lote.TimeStamp };
        }

        private object ExcluiLote(Requisicao requisicao)
        {
            var lote = LoteDeEstoque(requisicao.Corpo<int>());
            if (Dados.MovimentosDeEstoque.Any(m => m.IdLote == lote.Id))
                throw new Exception("O lote " + lote.Numero + " tem movimentações de estoque e não pode ser excluído!");
            Dados.LotesDeEstoque.Remove(lote);
            return null;
        }

        private object ConsultaLotePorNumero(Requisicao requisicao)
        {
            var filtro = requisicao.Corpo<FiltroDeConsultaDeLoteDeEstoqueDTO>();
            var lote = Dados.LotesDeEstoque.FirstOrDefault(l => l.IdItemDeEstoque == filtro.IdItemDeEstoque && l.Numero == filtro.NumeroDoLote);
            return lote == null ? null : LoteComItem(lote);
        }

        private object SalvaAprovacao(Requisicao requisicao)
        {
            var aprovacao = requisicao.Corpo<Aprovacao>();
            aprovacao.Id = Dados.Aprovacoes.Select(a => a.Id).DefaultIfEmpty().Max() + 1;
            Dados.Aprovacoes.Add(aprovacao);
            return null;
        }

        #endregion
    }

    public partial class Dados
    {
        public List<MovimentoDeEstoque> MovimentosDeEstoque { get; set; } = new List<MovimentoDeEstoque>();
        public List<AjusteDeEstoque> AjustesDeEstoque { get; set; } = new List<AjusteDeEstoque>();
        public List<TransferenciaDeEstoqueDTO> TransferenciasDeEstoque { get; set; } = new List<TransferenciaDeEstoqueDTO>();
        public List<BeneficiamentoDTO> Beneficiamentos { get; set; } = new List<BeneficiamentoDTO>();
        public List<EnderecoDeEstoque> EnderecosDeEstoque { get; set; } = new List<EnderecoDeEstoque>();
        public List<LoteDeEstoqueDTO> LotesDeEstoque { get; set; } = new List<LoteDeEstoqueDTO>();
        public List<Aprovacao> Aprovacoes { get; set; } = new List<Aprovacao>();
    }

    /// <summary>
    /// One entry or exit of an item at a location (and lot), made by a document: Origem
    /// ("ImplantacaoDeSaldo", "Ajuste", "Transferência", "Beneficiamento") and its IdOrigem.
    /// </summary>
    public class MovimentoDeEstoque
    {
        public int Id { get; set; }
        public string Origem { get; set; }
        public int IdOrigem { get; set; }
        /// <summary>
        /// ENTRADA or SAIDA.
        /// </summary>
        public string Natureza { get; set; }
        public DateTime Data { get; set; }
        public int IdLocal { get; set; }
        public int IdItem { get; set; }
        public int? IdLote { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// True when the value is not the movement's own but comes from the average cost at its
        /// date (CalculaCustosDoEstoque): exits of transfers and processing, and their entries.
        /// </summary>
        public bool IsValorDoCustoMedio { get; set; }
        public string NumeroDocumento { get; set; }
        public string Historico { get; set; }
        public int IdUsuario { get; set; }

        [JsonIgnore]
        public int Sinal => Natureza == "ENTRADA" ? 1 : -1;
    }

    /// <summary>
    /// A stock adjustment, without its accounting entry (kept in LancamentosContabeis).
    /// </summary>
    public class AjusteDeEstoque : AjusteDeEstoqueDTO
    {
        public int Id { get; set; }
    }

    public class Aprovacao : AprovacaoDTO
    {
        public int Id { get; set; }
    }

    public class FiltroDeFichaDeEstoque
    {
        public DateTime? DataInicial { get; set; }
        public DateTime? DataFinal { get; set; }
        public int IdLocal { get; set; }
        public int IdItem { get; set; }
        public int? IdLote { get; set; }
    }
}
