/*
 * Answers invoicing routes from in-memory lists kept in Dados, covering sales, debit notes and
 * service receipts waiting to be invoiced, invoices, sale returns, e-mail templates and accounts,
 * and the billing queue. RegistraRotasDeFaturamento binds each route path to a handler that reads
 * the request body or arguments and answers from those lists; where a handler adds client data, it
 * first makes a JSON round-trip copy, so the stored record is left unchanged. An origin counts as
 * pending while its IdFatura is null. NovaFatura builds an unsaved invoice from pending origins
 * that share one company and one client. SalvaFatura checks the timestamp, links and unlinks
 * origins through VinculaOrigens, calls SalvaContasAReceber, replaces the stored invoice and logs
 * a transaction. ExcluiFatura refuses an invoice with any received installment; otherwise it
 * removes the receivables and clears the origins' links before removing the invoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Servidor
{
    /// <summary>
    /// Part of the stand-in for the product's ERP server.
    /// Invoicing: the sales and the services (debit notes and service receipts) waiting to be
    /// invoiced, the invoices themselves (saved with their installments as receivables, which link
    /// and unlink their origins), the returns of sales, the invoices' e-mail template and account,
    /// and the billing queue.
    /// </summary>
    public partial class Servidor
    {
        private const string NotaDeDebito = "NOTA DE DÉBITO";
        private const string ReciboDeServicos = "RECIBO DE SERVIÇOS";

        partial void RegistraRotasDeFaturamento()
        {
            Rota("Vendas/ListaMesesDeFaturas", r => Dados.Faturas.Select(f => new { f.DataDeEmissao.Year, f.DataDeEmissao.Month }).Distinct()
                .Select(m => new MesEAnoDTO { Ano = m.Year, Mes = m.Month }).ToList());
            Rota("Vendas/ListaFaturas", ListaFaturas);
            Rota("Vendas/ConsultaFatura", r => ConsultaFatura(r.Corpo<int>()));
            Rota("Vendas/ListaFaturasIdentificadas", r => r.Corpo<int[]>().Select(ConsultaFatura).ToList());
            Rota("Vendas/NovaFatura", NovaFatura);
            Rota("Vendas/SalvaFatura", SalvaFatura);
            Rota("Vendas/ExcluiFatura", ExcluiFatura);
            Rota("Vendas/ConsultaFaturaPadrao", r => Dados.FaturasPadrao.FirstOrDefault(f => f.Id == r.Corpo<int>()) ?? throw new Exception("Fatura padrão não encontrada!"));
            Rota("Vendas/ListaVendasAFaturar", ListaVendasAFaturar);
            Rota("Vendas/ConsultaLancamentoContabilDaFatura", r => LancamentoContabilDaFatura(Fatura(r.Corpo<int>())));
            Rota("Vendas/RegistraEnvioDeFaturasPorEmail", RegistraEnvioDeFaturasPorEmail);
            Rota("Compras/ListaNotasFiscaisDeDevolucoesDeVendas", r =>
            {
                var ids = r.Corpo<int[]>();
                return Dados.DevolucoesDeVendas.Where(d => ids.Contains(d.IdNotaFiscalDeSaida)).Cast<NotaFiscalDeFornecedorProxy>().ToList();
            });
            Rota("Servicos2/ListaServicosAFaturar", r =>
            {
                var idCliente = r.Corpo<int?>();
                return ServicosAFaturar().Where(s => idCliente == null || s.IdCliente == idCliente).Select(s => s.Servico).ToList();
            });
            Rota("Servicos2/ListaNotasDeDebitoVinculadasAFaturas", r =>
            {
                var ids = r.Corpo<List<int>>();
                return Dados.NotasDeDebito.Where(n => n.IdFatura != null && ids.Contains(n.IdFatura.Value)).Select(PreencheNotaDeDebito).ToList();
            });
            Rota("Servicos2/ListaRecibosDeServicosVinculadosAFaturas", r =>
            {
                var ids = r.Corpo<List<int>>();
                return Dados.RecibosDeServicos.Where(recibo => recibo.IdFatura != null && ids.Contains(recibo.IdFatura.Value)).Select(PreencheReciboDeServicos).ToList();
            });
            Rota("Servicos2/ListaFaturaveisIdentificados", r =>
            {
                var ids = r.Corpo<List<int>>();
                return ServicosAFaturar().Where(s => ids.Contains(s.Servico.IdOrigem)).Select(s => new FaturavelDTO { Id = s.Servico.IdOrigem }).ToList();
            });
            Rota("ServicosAPI/ListaFilaDeFaturamento", ListaFilaDeFaturamento);
            Rota("AdministracaoAPI/ModelosDeEmail/Modelo", r =>
                Dados.ModelosDeEmails.FirstOrDefault(m => m.Nome == r.Argumentos[0] && m.IdEmpresa == r.ArgumentoInt(1)));
            Rota("AdministracaoAPI/ContaDeEmail", r => Dados.ContasDeEmail.FirstOrDefault(c => c.Id == r.ArgumentoInt(0)));
        }

        private FaturaDTO Fatura(int id)
        {
            return Dados.Faturas.FirstOrDefault(f => f.Id == id) ?? throw new Exception($"Fatura {id} não encontrada!");
        }

        private static T Copia<T>(T objeto)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(objeto));
        }

        /// <summary>
        /// A copy of the stored invoice with the client's current e-mail and way of collection.
        /// </summary>
        private FaturaDTO ConsultaFatura(int id)
        {
            var fatura = Copia(Fatura(id));
            var cliente = Dados.ClientesFornecedores.FirstOrDefault(c => c.Id == fatura.IdCliente);
            fatura.EmailDoCliente = cliente?.Email;
            fatura.FormaDeCobranca = cliente?.FormaDeCobranca;
            return fatura;
        }

        private object ListaFaturas(Requisicao requisicao)
        {
            var periodo = requisicao.Corpo<JObject>();
            var mes = (int)periodo["mes"];
            var ano = (int)periodo["ano"];
            return Dados.Faturas
                .Where(f => (ano == 0 || f.DataDeEmissao.Year == ano) && (mes == 0 || f.DataDeEmissao.Month == mes))
                .OrderBy(f => f.DataDeEmissao).ThenBy(f => f.Id)
                .Select(Resumo)
                .ToList();
        }

        /// <summary>
        /// Product, unit and quantity come from the invoiced sales when they share one.
        /// </summary>
        private ResumoDeFaturaDTO Resumo(FaturaDTO fatura)
        {
            var vendas = fatura.TipoDeFatura == "Vendas"
                ? Dados.VendasAFaturar.Where(v => v.IdFatura == fatura.Id).ToList()
                : new List<VendaAFaturar>();
            var produtos = vendas.Select(v => v.NomeDoItemDeEstoque).Distinct().ToList();
            var unidades = fatura.Itens.Select(i => i.UnidadeDeMedida).Distinct().ToList();
            var unidade = vendas.Any() && unidades.Count == 1 ? unidades[0] : null;
            return new ResumoDeFaturaDTO
            {
                Id = fatura.Id,
                TipoDeFatura = fatura.TipoDeFatura,
                DataDeEmissao = fatura.DataDeEmissao,
                Vencimento = fatura.Duplicatas.Any() ? fatura.Duplicatas.Min(d => d.DataVencimento) : (DateTime?)null,
                NomeDoAnoAgricola = fatura.NomeDoAnoAgricola,
                IdEmpresa = fatura.IdEmpresa,
                NomeDaEmpresa = fatura.NomeDaEmpresa,
                NomeDoCliente = fatura.NomeDoCliente,
                Produto = produtos.Any() ? string.Join(", ", produtos) : null,
                Unidade = unidade,
                Quantidade = unidade == null ? (decimal?)null : fatura.Itens.Sum(i => i.Quantidade),
                FormaDeCobranca = Dados.ClientesFornecedores.FirstOrDefault(c => c.Id == fatura.IdCliente)?.FormaDeCobranca,
                ValorTotalBruto = fatura.ValorTotalBruto,
                ValorTotalLiquido = fatura.ValorTotalLiquido,
                IdsContasAReceber = Dados.ContasAReceber.Where(c => c.IdFatura == fatura.Id).Select(c => c.Id).ToList()
            };
        }

        private object ListaVendasAFaturar(Requisicao requisicao)
        {
            var filtro = requisicao.Corpo<JObject>();
            var idAnoAgricola = (int?)filtro["idAnoAgricola"];
            var idCliente = (int?)filtro["idCliente"];
            return Dados.VendasAFaturar
                .Where(v => v.IdFatura == null && (idAnoAgricola == null || v.IdAnoAgricola == idAnoAgricola) && (idCliente == null || v.IdCliente == idCliente))
                .Select(v =>
                {
                    var venda = Copia<VendasAFaturarDTO.Item>(v);
                    venda.NomeDoCliente = Dados.ClientesFornecedores.FirstOrDefault(c => c.Id == v.IdCliente)?.Nome;
                    return venda;
                })
                .ToList();
        }

        /// <summary>
        /// The debit notes and service receipts not yet invoiced, with their company and client.
        /// </summary>
        private List<(int IdEmpresa, int IdCliente, DateTime Vencimento, ServicoAFaturarDTO Servico)> ServicosAFaturar()
        {
            string nome(int idCliente) => Dados.ClientesFornecedores.FirstOrDefault(c => c.Id == idCliente)?.Nome;
            var notas = Dados.NotasDeDebito.Where(n => n.IdFatura == null).Select(n => (n.IdEmpresa, n.IdCliente, n.DataDeVencimento ?? n.DataDeEmissao,
                new ServicoAFaturarDTO { IdOrigem = n.Id, Origem = NotaDeDebito, NumeroDoDocumento = n.Id, NomeDoCliente = nome(n.IdCliente), ValorAFaturar = n.ValorTotal }));
            var recibos = Dados.RecibosDeServicos.Where(r => r.IdFatura == null).Select(r => (r.IdEmpresa, r.IdCliente, r.DataDeVencimento,
                new ServicoAFaturarDTO { IdOrigem = r.Id, Origem = ReciboDeServicos, NumeroDoDocumento = r.Id, NomeDoCliente = nome(r.IdCliente), ValorAFaturar = r.ValorTotalLiquido }));
            return notas.Concat(recibos).OrderBy(s => s.Item4.IdOrigem).ToList();
        }

        /// <summary>
        /// The queue travels normalised: the payer's name goes only on the first item of each
        /// client (the client denormalises it).
        /// </summary>
        private object ListaFilaDeFaturamento(Requisicao requisicao)
        {
            var filtro = requisicao.Corpo<FiltroDeFaturaveisDTO>();
            var fila = new FilaDeFaturamentoDTO();
            var clientesComNome = new HashSet<int>();
            foreach (var servicoAFaturar in ServicosAFaturar())
            {
                if (filtro.IdsEmpresas != null && filtro.IdsEmpresas.Any() && !filtro.IdsEmpresas.Contains(servicoAFaturar.IdEmpresa)) continue;
                if (filtro.IdsClientes != null && filtro.IdsClientes.Any() && !filtro.IdsClientes.Contains(servicoAFaturar.IdCliente)) continue;
                if (filtro.Origens != null && filtro.Origens.Any() && !filtro.Origens.Contains(servicoAFaturar.Servico.Origem)) continue;
                if (filtro.PeriodoDeVencimento != null && filtro.PeriodoDeVencimento.ConsiderarDataFinal && servicoAFaturar.Vencimento > filtro.PeriodoDeVencimento.DataFinal) continue;
                fila.Itens.Add(new FilaDeFaturamentoDTO.Item
                {
                    Id = servicoAFaturar.Servico.IdOrigem,
                    Origem = servicoAFaturar.Servico.Origem,
                    IdCliente = servicoAFaturar.IdCliente,
                    NomeDoSacado = clientesComNome.Add(servicoAFaturar.IdCliente) ? servicoAFaturar.Servico.NomeDoCliente : null,
                    Descricao = $"{servicoAFaturar.Servico.Origem} {servicoAFaturar.Servico.NumeroDoDocumento:000}",
                    DataDeVencimento = servicoAFaturar.Vencimento,
                    ValorTotalAjustado = servicoAFaturar.Servico.ValorAFaturar,
                    ValorTotalLiquidoNFs = servicoAFaturar.Servico.ValorAFaturar
                });
            }
            return fila;
        }

        /// <summary>
        /// A new invoice for the client and company of the given origins, issued today, with one
        /// item per origin described as the invoice screen describes the items it adds.
        /// </summary>
        private object NovaFatura(Requisicao requisicao)
        {
            var pedido = requisicao.Corpo<JObject>();
            var tipoDeFatura = (string)pedido["tipoDeFatura"];
            var idsOrigens = pedido["idsOrigens"].ToObject<List<int>>();
            var fatura = new FaturaDTO { TipoDeFatura = tipoDeFatura, DataDeEmissao = DateTime.Today };
            var origens = new List<(int IdEmpresa, int IdCliente)>();

            if (tipoDeFatura == "Vendas")
            {
                foreach (var id in idsOrigens)
                {
                    var venda = Dados.VendasAFaturar.FirstOrDefault(v => v.IdOrigem == id && v.IdFatura == null) ?? throw new Exception($"Venda {id} não encontrada ou já faturada!");
                    origens.Add((venda.IdEmpresa, venda.IdCliente));
                    fatura.IdAnoAgricola = venda.IdAnoAgricola;
                    fatura.Itens.Add(ItemDeVenda(venda));
                }
                fatura.NomeDoAnoAgricola = Dados.AnosAgricolas.FirstOrDefault(a => a.Id == fatura.IdAnoAgricola)?.AnoFormatado;
            }
            else
            {
                var servicos = ServicosAFaturar();
                foreach (var id in idsOrigens)
                {
                    var servico = servicos.FirstOrDefault(s => s.Servico.IdOrigem == id);
                    if (servico.Servico == null) throw new Exception($"Serviço {id} não encontrado ou já faturado!");
                    origens.Add((servico.IdEmpresa, servico.IdCliente));
                    fatura.Itens.Add(ItemDeServico(servico.Servico));
                }
            }

            if (origens.Select(o => o.IdEmpresa).Distinct().Count() > 1) throw new Exception("Os itens selecionados pertencem a empresas diferentes!");
            if (origens.Select(o => o.IdCliente).Distinct().Count() > 1) throw new Exception("Os itens selecionados pertencem a clientes diferentes!");

            var empresa = Dados.Empresas.Single(e => e.Id == origens[0].IdEmpresa);
            var cliente = Dados.ClientesFornecedores.Single(c => c.Id == origens[0].IdCliente);
            fatura.IdEmpresa = empresa.Id;
            fatura.NomeDaEmpresa = empresa.Nome;
            fatura.CnpjCpfDaEmpresa = empresa.CnpjCpf;
            fatura.IdCliente = cliente.Id;
            fatura.NomeDoCliente = cliente.Nome;
            fatura.EmailDoCliente = cliente.Email;
            fatura.FormaDeCobranca = cliente.FormaDeCobranca;
            if (tipoDeFatura == "Vendas")
            {
                fatura.IdUnidadeDeNegocio = cliente.IdUnidadeDeNegocio;
                fatura.NomeDaUnidadeDeNegocio = Dados.UnidadesDeNegocio.FirstOrDefault(u => u.Id == cliente.IdUnidadeDeNegocio)?.Nome;
            }
            return fatura;
        }

        private static FaturaDTO.Item ItemDeVenda(VendaAFaturar venda)
        {
            var numero = venda.NumeroDoDocumento == null ? "" : venda.NumeroDoDocumento.Trim();
            return new FaturaDTO.Item
            {
                Especificacao = venda.TipoDeOrigem == "NF DE SAÍDA"
                    ? "NOTA FISCAL " + numero
                    : venda.NomeDoItemDeEstoque + " ENTREGUE EM " + venda.DataDaOperacao.ToString("dd/MM/yy") + " CFE " + venda.TipoDeDocumento + " " + numero,
                IdContrato = venda.IdContrato,
                IdOrigem = venda.IdOrigem,
                TipoDeOrigem = venda.TipoDeOrigem,
                UnidadeDeMedida = venda.UnidadeDeMedida,
                Quantidade = venda.Quantidade,
                PrecoUnitario = venda.PrecoUnitario,
                ValorBruto = venda.ValorTotal,
                ValorLiquido = venda.ValorTotal,
                ValorDaBaseDeCalculoDasRetencoes = venda.ValorTotal
            };
        }

        private static FaturaDTO.Item ItemDeServico(ServicoAFaturarDTO servico)
        {
            return new FaturaDTO.Item
            {
                Especificacao = servico.Origem + " " + servico.NumeroDoDocumento.ToString("#,000") + " - " + servico.NomeDoCliente,
                IdOrigem = servico.IdOrigem,
                TipoDeOrigem = servico.Origem,
                Quantidade = 1,
                PrecoUnitario = servico.ValorAFaturar,
                ValorBruto = servico.ValorAFaturar,
                ValorLiquido = servico.ValorAFaturar,
                ValorDaBaseDeCalculoDasRetencoes = servico.ValorAFaturar
            };
        }

        /// <summary>
        /// Stores the invoice (a stale timestamp is refused), links its origins to it and unlinks
        /// the ones it no longer has, keeps its installments as receivables and settles the
        /// forecasts they name. An installment change sent for approval is kept as a request and
        /// the stored installments stay as they were.
        /// </summary>
        private object SalvaFatura(Requisicao requisicao)
        {
            var fatura = requisicao.Corpo<FaturaDTO>();
            var armazenada = fatura.Id == 0 ? null : Fatura(fatura.Id);
            if (armazenada != null && !(armazenada.TimeStamp ?? new byte[0]).SequenceEqual(fatura.TimeStamp ?? new byte[0]))
                throw new Exception($"A fatura {fatura.Id} foi alterada por outro usuário. Atualize e tente novamente.");
            if (!Dados.Empresas.Any(e => e.Id == fatura.IdEmpresa)) throw new Exception("Empresa não informada!");
            if (!Dados.ClientesFornecedores.Any(c => c.Id == fatura.IdCliente)) throw new Exception("Cliente não informado!");
            if (!fatura.Itens.Any()) throw new Exception("A fatura não possui itens!");

            if (armazenada != null && fatura.AlteracaoDeDuplicatas?.Justificativa != null)
            {
                Dados.AlteracoesDeDuplicatasPendentes.Add(fatura.AlteracaoDeDuplicatas);
                fatura.Duplicatas = armazenada.Duplicatas;
            }
            fatura.AlteracaoDeDuplicatas = null;

            if (fatura.ValorTotalDasDuplicatas != fatura.ValorTotalLiquido)
                throw new Exception("O valor total das parcelas deve ser igual ao valor total líquido da fatura!");

            // The id of a deleted invoice is not given again: its log stays its own.
            if (fatura.Id == 0)
                fatura.Id = Dados.Faturas.Select(f => f.Id).Concat(Dados.Transacoes.Where(t => t.Tela == "Faturas").Select(t => t.IdOrigem ?? 0)).DefaultIfEmpty(0).Max() + 1;

            VinculaOrigens(fatura);
            SalvaContasAReceber(fatura);

            fatura.TimeStamp = novoTimeStamp();
            Dados.Faturas.RemoveAll(f => f.Id == fatura.Id);
            Dados.Faturas.Add(fatura);
            RegistraTransacao(requisicao.IdUsuario, "Faturas", armazenada == null ? "Inclusão" : "Alteração", fatura.Id, $"Fatura {fatura.Id}");
            return new IdentificadorDTO { Id = fatura.Id, TimeStamp = fatura.TimeStamp };
        }

        private void VinculaOrigens(FaturaDTO fatura)
        {
            var ids = fatura.Itens.Select(i => i.IdOrigem).ToList();
            if (fatura.TipoDeFatura == "Vendas")
            {
                foreach (var venda in Dados.VendasAFaturar.Where(v => ids.Contains(v.IdOrigem)))
                {
                    if (venda.IdFatura != null && venda.IdFatura != fatura.Id) throw new Exception($"Venda {venda.IdOrigem} já faturada na fatura {venda.IdFatura}!");
                }
                Dados.VendasAFaturar.Where(v => v.IdFatura == fatura.Id).ToList().ForEach(v => v.IdFatura = null);
                Dados.VendasAFaturar.Where(v => ids.Contains(v.IdOrigem)).ToList().ForEach(v => v.IdFatura = fatura.Id);
                return;
            }

            var notas = fatura.Itens.Where(i => i.TipoDeOrigem == NotaDeDebito).Select(i => i.IdOrigem).ToList();
            var recibos = fatura.Itens.Where(i => i.TipoDeOrigem == ReciboDeServicos).Select(i => i.IdOrigem).ToList();
            foreach (var nota in Dados.NotasDeDebito.Where(n => notas.Contains(n.Id) && n.IdFatura != null && n.IdFatura != fatura.Id))
                throw new Exception($"Nota de débito {nota.Id} já faturada na fatura {nota.IdFatura}!");
            foreach (var recibo in Dados.RecibosDeServicos.Where(r => recibos.Contains(r.Id) && r.IdFatura != null && r.IdFatura != fatura.Id))
                throw new Exception($"Recibo de serviços {recibo.Id} já faturado na fatura {recibo.IdFatura}!");
            foreach (var nota in Dados.NotasDeDebito)
            {
                if (notas.Contains(nota.Id)) nota.IdFatura = fatura.Id;
                else if (nota.IdFatura == fatura.Id) nota.IdFatura = null;
            }
            foreach (var recibo in Dados.RecibosDeServicos)
            {
                if (recibos.Contains(recibo.Id)) recibo.IdFatura = fatura.Id;
                else if (recibo.IdFatura == fatura.Id) recibo.IdFatura = null;
            }
        }

        private object ExcluiFatura(Requisicao requisicao)
        {
            var fatura = Fatura(requisicao.Corpo<int>());
            if (Dados.ContasAReceber.Any(c => c.IdFatura == fatura.Id && c.ValorRecebido > 0))
                throw new Exception("Fatura com parcelas recebidas não pode ser excluída!");
            Dados.ContasAReceber.RemoveAll(c => c.IdFatura == fatura.Id);
            Dados.VendasAFaturar.Where(v => v.IdFatura == fatura.Id).ToList().ForEach(v => v.IdFatura = null);
            Dados.NotasDeDebito.Where(n => n.IdFatura == fatura.Id).ToList().ForEach(n => n.IdFatura = null);
            Dados.RecibosDeServicos.Where(r => r.IdFatura == fatura.Id).ToList().ForEach(r => r.IdFatura = null);
            Dados.Faturas.Remove(fatura);
            RegistraTransacao(requisicao.IdUsuario, "Faturas", "Exclusão", fatura.Id, $"Fatura {fatura.Id}");
            return null;
        }

        /// <summary>
        /// Debits the client by the net total and each calculated discount's account by its value,
        /// and credits the client's revenue account by the items' net value less the general
        /// discount and the returns.
        /// </summary>
        private LancamentoContabilDTO LancamentoContabilDaFatura(FaturaDTO fatura)
        {
            var cliente = Dados.ClientesFornecedores.Single(c => c.Id == fatura.IdCliente);
            LancamentoContabilDTO.Partida partida(int? idConta, decimal? debito, decimal? credito)
            {
                var conta = Dados.ContasContabeis.FirstOrDefault(c => c.Id == idConta) ?? throw new Exception($"Conta contábil do cliente {cliente.Nome} não definida!");
                return new LancamentoContabilDTO.Partida
                {
                    IdContaContabil = conta.Id,
                    CodigoReduzidoDaContaContabil = conta.CodigoReduzido,
                    NomeDaContaContabil = conta.Nome,
                    IdClienteFornecedor = cliente.Id,
                    NomeDoClienteFornecedor = cliente.Nome,
                    ValorDebito = debito,
                    ValorCredito = credito
                };
            }

            var lancamento = new LancamentoContabilDTO
            {
                DataReferencia = fatura.DataDeEmissao,
                IdEmpresa = fatura.IdEmpresa,
                NomeDaEmpresa = fatura.NomeDaEmpresa,
                IdAnoAgricola = fatura.IdAnoAgricola ?? 0,
                NomeDoAnoAgricola = fatura.NomeDoAnoAgricola,
                NumeroDocumento = fatura.Id.ToString(),
                Historico = $"Fatura {fatura.Id} - {fatura.NomeDoCliente}",
                Origem = "Fatura",
                IdOrigem = fatura.Id
            };
            lancamento.Partidas.Add(partida(cliente.IdContaCliente, fatura.ValorTotalLiquido, null));
            foreach (var desconto in fatura.Descontos.Where(d => d.Valor != 0))
                lancamento.Partidas.Add(partida(desconto.IdContaContabil, desconto.Valor, null));
            lancamento.Partidas.Add(partida(cliente.IdContaDeReceita, null, fatura.ValorLiquidoDosItens - fatura.ValorDescontoComercial - fatura.ValorDevolucoes));
            return lancamento;
        }

        /// <summary>
        /// Logs each sending and, where asked, keeps the recipients as the client's e-mail.
        /// </summary>
        private object RegistraEnvioDeFaturasPorEmail(Requisicao requisicao)
        {
            var corpo = requisicao.Corpo<JObject>();
            var solicitacoes = corpo["solicitacoes"].ToObject<List<SolicitacaoDeEnvioDeFaturaDeServicosPorEmailDTO>>();
            foreach (var solicitacao in solicitacoes)
            {
                Dados.EnviosDeFaturasPorEmail.Add(new EnvioDeFaturaPorEmail
                {
                    IdFatura = solicitacao.IdFatura,
                    IdEmpresa = (int)corpo["idEmpresa"],
                    IdUsuario = requisicao.IdUsuario,
                    Destinatarios = solicitacao.Destinatarios,
                    Data = DateTime.Now
                });
                if (solicitacao.AtualizarCadastroDoCliente)
                {
                    var cliente = Dados.ClientesFornecedores.FirstOrDefault(c => c.Id == solicitacao.IdCliente);
                    if (cliente != null) cliente.Email = solicitacao.Destinatarios;
                }
            }
            return null;
        }

        private NotaDeDebitoDTO PreencheNotaDeDebito(NotaDeDebitoArmazenada nota)
        {
            var copia = Copia<NotaDeDebitoDTO>(nota);
            var cliente = Dados.ClientesFornecedores.Single(c => c.Id == nota.IdCliente);
            var municipio = Dados.Municipios.FirstOrDefault(m => m.Id == cliente.IdMunicipio);
            copia.NomeDoCliente = cliente.Nome;
            copia.CnpjCpfDoCliente = cliente.Juridica ? cliente.Cnpj : cliente.Cpf;
            copia.InscricaoEstadualDoCliente = cliente.InscricaoEstadual;
            copia.EnderecoDoClienteLogradouro = cliente.Logradouro;
            copia.EnderecoDoClienteNumero = cliente.Numero;
            copia.EnderecoDoClienteBairro = cliente.Bairro;
            copia.EnderecoDoClienteCep = cliente.Cep;
            copia.EnderecoDoClienteNomeDoMunicipio = municipio?.Nome;
            copia.EnderecoDoClienteSiglaDoEstado = municipio?.SiglaDoEstado;
            return copia;
        }

        private ReciboDeServicosDTO PreencheReciboDeServicos(ReciboDeServicosArmazenado recibo)
        {
            var copia = Copia<ReciboDeServicosDTO>(recibo);
            var cliente = Dados.ClientesFornecedores.Single(c => c.Id == recibo.IdCliente);
            var municipio = Dados.Municipios.FirstOrDefault(m => m.Id == cliente.IdMunicipio);
            copia.NomeDoCliente = cliente.Nome;
            copia.CnpjDoCliente = cliente.Juridica ? cliente.Cnpj : null;
            copia.CpfDoCliente = cliente.Juridica ? null : cliente.Cpf;
            copia.InscricaoEstadualDoCliente = cliente.InscricaoEstadual;
            copia.EnderecoDoClienteLogradouro = cliente.Logradouro;
            copia.EnderecoDoClienteNumero = cliente.Numero;
            copia.EnderecoDoClienteBairro = cliente.Bairro;
            copia.EnderecoDoClienteCep = cliente.Cep;
            copia.EnderecoDoClienteNomeDoMunicipio = municipio?.Nome;
            copia.EnderecoDoClienteSiglaDoEstado = municipio?.SiglaDoEstado;
            return copia;
        }
    }

    public partial class Dados
    {
        public List<FaturaDTO> Faturas { get; set; } = new List<FaturaDTO>();
        public List<VendaAFaturar> VendasAFaturar { get; set; } = new List<VendaAFaturar>();
        public List<NotaDeDebitoArmazenada> NotasDeDebito { get; set; } = new List<NotaDeDebitoArmazenada>();
        public List<ReciboDeServicosArmazenado> RecibosDeServicos { get; set; } = new List<ReciboDeServicosArmazenado>();
        public List<DevolucaoDeVenda> DevolucoesDeVendas { get; set; } = new List<DevolucaoDeVenda>();
        public List<EnvioDeFaturaPorEmail> EnviosDeFaturasPorEmail { get; set; } = new List<EnvioDeFaturaPorEmail>();
        public List<AlteracaoDeDuplicatasDTO> AlteracoesDeDuplicatasPendentes { get; set; } = new List<AlteracaoDeDuplicatasDTO>();
    }

    /// <summary>
    /// A sale (outgoing invoice or delivery) of a company to a client in a harvest year; invoiced
    /// while IdFatura is set.
    /// </summary>
    public class VendaAFaturar : VendasAFaturarDTO.Item
    {
        public int IdEmpresa { get; set; }
        public int IdCliente { get; set; }
        public int IdAnoAgricola { get; set; }
        public int? IdFatura { get; set; }
    }

    /// <summary>
    /// A debit note of a company to a client; the client's data are filled in when served.
    /// </summary>
    public class NotaDeDebitoArmazenada : NotaDeDebitoDTO
    {
        public int IdEmpresa { get; set; }
        public int IdCliente { get; set; }
    }

    public class ReciboDeServicosArmazenado : ReciboDeServicosDTO
    {
        public int IdEmpresa { get; set; }
        public int IdCliente { get; set; }
    }

    /// <summary>
    /// A client's return of goods, an incoming invoice that refers to the outgoing one it returns.
    /// </summary>
    public class DevolucaoDeVenda : NotaFiscalDeFornecedorProxy
    {
        public int IdNotaFiscalDeSaida { get; set; }
    }

    public class EnvioDeFaturaPorEmail
    {
        public int IdFatura { get; set; }
        public int IdEmpresa { get; set; }
        public int IdUsuario { get; set; }
        public string Destinatarios { get; set; }
        public DateTime Data { get; set; }
    }
}
