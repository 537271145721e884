/*
 * Edits a stock adjustment DTO for a screen and saves it through a REST call. Property setters
 * write straight into the wrapped DTO and keep three things in step: quantity, average cost and
 * total value, plus the value on the adjustment's accounting entry and its single debit and single
 * credit line. Choosing a location or an item clears a lazily cached DTO, so the next read fetches
 * the new one from the global caches and copies its name, company, lot flag and stock account into
 * the adjustment. Salva first validates, then copies header fields onto the accounting entry. It
 * then posts either the adjustment or, when approval is required and the user lacks the
 * permission, a JSON approval request built after a justification dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using static Facilities.Caches.Cache;
using Facilities.classes;
using IxsaVan.estoques.Interfaces;
using IxsaVan.facilities;
using Infra.Type;
using Presentation.Infra.Lookup;
using WebserviceClients.Rest;

namespace IxsaVan.estoques.ViewModels
{
    /// <summary>
    /// ViewModel de um Ajuste de Estoque.
    /// A quantidade de um ajuste sempre será positiva.
    /// Se a intenção do lançamento contábil é uma baixa de estoque, informe a natureza = SAIDA.
    /// </summary>
    public class AjusteDeEstoqueViewModel : viewModel.VmBase
    {
        /// <summary>
        /// Reading or writing this property assumes ajuste.Local is non-null; the constructor takes
        /// the DTO as given.
        /// </summary>
        public int IdLocalDeArmazenagem
        {
            get => ajuste.Local.Id;
            set
            {
                if (IdLocalDeArmazenagem == value)
                    return;

                // Clearing the cached DTO before changing the id makes LocalDeArmazenagem query
                // the cache with the new id; without it, the previous location would supply the
                // name and company.
                localDeArmazenagem = null;
                ajuste.Local.Id = value;
                ajuste.Local.Nome = LocalDeArmazenagem?.Nome;
                // An id the cache does not find leaves the name null and the company 0.
                ajuste.LancamentoContabil.IdEmpresa = LocalDeArmazenagem?.IdEmpresa ?? 0;

                notify(nameof(NomeDoLocalDeArmazenagem));
                notificaPropriedade(NomesDePropriedades.IdLocalDeArmazenagem);
            }
        }

        /// <summary>
        /// Nome do local de armazenagem.
        /// </summary>
        public string NomeDoLocalDeArmazenagem => ajuste.Local.Nome;

        /// <summary>
        /// Id do item de estoque.
        /// </summary>
        public int IdItemDeEstoque
        {
            get => ajuste.Item.Id;
            set
            {
                if (IdItemDeEstoque == value)
                    return;

                // Same reset as for the location, so ItemDeEstoque resolves the newly chosen id.
                itemDeEstoque = null;
                ajuste.Item.Id = value;
                ajuste.Item.Nome = ItemDeEstoque?.Nome;
                ajuste.Item.IdUnidade = ItemDeEstoque?.IdUnidade ?? 0;
                // An item missing from the cache yields no unit (0) and no lot control.
                ajuste.Item.ControlarEstoquePorLote = ItemDeEstoque is not null && ItemDeEstoque.ControlarEstoquePorLote;

                // The stock-side line is the first one with a value on the side the natureza
                // implies: debit for ENTRADA, credit for anything else. For ENTRADA, a line with
                // ValorDebito set gets the item group's account, while the counterpart stays on
                // the credit side.
                ajuste.LancamentoContabil.Partidas
                  .FirstOrDefault(p => (ajuste.Natureza == "ENTRADA" ? p.ValorDebito : p.ValorCredito) is not null).IdContaContabil = ItemDeEstoque?.Grupo?.IdContaContabil ?? 0;

                // The account label is built as "CodigoReduzido - Nome" of the group's stock
                // account, and is null when no item is resolved.
                ajuste.LancamentoContabil.Partidas
                  .FirstOrDefault(p => (ajuste.Natureza == "ENTRADA" ? p.ValorDebito : p.ValorCredito) is not null).NomeDaContaContabil = ItemDeEstoque is null ? null : $"{ItemDeEstoque.Grupo.ContaDeEstoque.CodigoReduzido} - {ItemDeEstoque.Grupo.ContaDeEstoque.Nome}";

                notify(nameof(NomeDoItemDeEstoque));
                notify(nameof(DescricaoDoLote));
                notify(nameof(IsControlarEstoquePorLote));
                notificaPropriedade(NomesDePropriedades.IdItemDeEstoque);
            }
        }

        /// <summary>
        /// Nome do item de estoque.
        /// </summary>
        public string? NomeDoItemDeEstoque => ajuste.Item.Nome;

        /// <summary>
        /// Controla o estoque por lote?
        /// </summary>
        public bool IsControlarEstoquePorLote => ajuste.Item.ControlarEstoquePorLote;

        /// <summary>
        /// Lote e data de validade.
        /// </summary>
        public string? DescricaoDoLote
        {
            get
            {
                if (ajuste.Lote is null)
                    return null;

                // The expiry date is printed with a two-digit year, for example "L01 - Validade
                // 05/03/25". Without a date, only the lot number is shown.
                return
                    ajuste.Lote.DataDeValidade is not null ?
                        $"{ajuste.Lote.Numero} - Validade {ajuste.Lote.DataDeValidade:dd/MM/yy}" :
                        ajuste.Lote.Numero;
            }
        }

        /// <summary>
        /// Data de referência.
        /// </summary>
        public string DataReferencia
        {
            // The getter formats the date as dd/MM/yyyy. Because the setter compares against this
            // text, input that formats the same as the current date is ignored.
            get => ajuste.DataReferencia.ToString("dd/MM/yyyy");
            set
            {
                if (string.Equals(DataReferencia, value))
                    return;

                ajuste.DataReferencia = Infra.TypeExtension.MyDate.FormatAndParse(value);
                notificaPropriedade(NomesDePropriedades.DataReferencia);
            }
        }

        /// <summary>
        /// Natureza do ajuste: ENTRADA|SAIDA
        /// </summary>
        public string Natureza
        {
            get => ajuste.Natureza;
            set
            {
                if (string.Equals(Natureza, value))
                    return;

                // The natureza is stored first, then the accounting entry's sides are inverted and
                // the view's sheet is told the new natureza. The inversion runs on every real
                // change of value.
                ajuste.Natureza = value;
                ajuste.LancamentoContabil.InverteNaturezas();

                view.AlteraNaturezaDaPlanilhaContabil(ajuste.Natureza);

                // These flags are derived from Natureza, so they must be re-notified here; debits
                // show for SAIDA and credits for ENTRADA.
                notify(nameof(IsDebitosVisiveis));
                notify(nameof(IsCreditosVisiveis));
                notificaPropriedade(NomesDePropriedades.Natureza);
            }
        }

        /// <summary>
        /// Débitos visíveis (contra-partida do ajuste de estoque)?
        /// É o oposto de IsCreditoVisivel.
        /// </summary>
        public bool IsDebitosVisiveis => ajuste.Natureza == "SAIDA";

        /// <summary>
        /// Créditos visíveis (contra-partida do ajuste de estoque)?
        /// É o oposto de IsDebitoVisivel.
        /// </summary>
        public bool IsCreditosVisiveis => ajuste.Natureza == "ENTRADA";

        /// <summary>
        /// Histórico do ajuste.
        /// </summary>
        public string Historico
        {
            get => ajuste.Historico;
            set
            {
                if (string.Equals(Historico, value))
                    return;

                ajuste.Historico = value;
                notificaPropriedade(NomesDePropriedades.Historico);
            }
        }

        /// <summary>
        /// Id do ano agrícola.
        /// </summary>
        public int IdAnoAgricola
        {
            get => ajuste.IdAnoAgricola;
            set
            {
                if (IdAnoAgricola == value)
                    return;

                ajuste.IdAnoAgricola = value;
                notificaPropriedade(NomesDePropriedades.IdAnoAgricola);
            }
        }

        /// <summary>
        /// Quantidade do ajuste em estoque (sempre positiva).
        /// </summary>
        public decimal Quantidade
        {
            get => ajuste.Quantidade;
            set
            {
                if (decimal.Equals(Quantidade, value))
                    return;

                ajuste.Quantidade = value;
                // The total is derived from quantity times cost, rounded to 2 places. For example,
                // 3 × 1.3333 = 3.9999 becomes 4.00.
                ajuste.Valor = decimal.Round(ajuste.Quantidade * ajuste.CustoMedio, 2);

                notify(nameof(Valor));

                // Every change to quantity, cost or value is pushed to the accounting entry, so
                // its lines always carry the current total.
                ajustaValorDoLancamentoContabil();
                notificaPropriedade(NomesDePropriedades.Quantidade);
            }
        }

        /// <summary>
        /// Custo médio do ajuste em estoque.
        /// </summary>
        public decimal CustoMedio
        {
            get => ajuste.CustoMedio;
            set
            {
                if (decimal.Equals(CustoMedio, value))
                    return;

                ajuste.CustoMedio = value;
                ajuste.Valor = decimal.Round(ajuste.Quantidade * ajuste.CustoMedio, 2);

                // Notifying CustoMedio from its own setter refreshes the bound field even though
                // the change came from the binding.
                notify(nameof(CustoMedio));
                notify(nameof(Valor));

                ajustaValorDoLancamentoContabil();
                notificaPropriedade(NomesDePropriedades.CustoMedio);
            }
        }

        /// <summary>
        /// Valor total do ajuste em estoque.
        /// </summary>
        public decimal Valor
        {
            get => ajuste.Valor;
            set
            {
                if (decimal.Equals(Valor, value))
                    return;

                ajuste.Valor = value;
                // The value setter works the other way: it derives cost from value divided by
                // quantity, rounded to 4 places. For example, 10.00 / 3 gives 3.3333, and Valor
                // stays 10.00 rather than 9.9999. A zero quantity gives a zero cost instead of a
                // division by zero.
                ajuste.CustoMedio = ajuste.Quantidade > decimal.Zero ? decimal.Round(ajuste.Valor / ajuste.Quantidade, 4) : decimal.Zero;

                notify(nameof(CustoMedio));

                ajustaValorDoLancamentoContabil();
                notificaPropriedade(NomesDePropriedades.Valor);
            }
        }

        /// <summary>
        /// Anos agrícolas ativos e inativos: id e a descrição do ano.
        /// </summary>
        public List<AnoAgricolaDTO> AnosAgricolas => Facilities.Caches.Cache.AnoAgricolaCache.AnosAgricolas;

        /// <summary>
        /// Locais de armazenagem ativos.
        /// </summary>
        public ExtendedBindingList<Presentation.Infra.Lookup.LookupItem> LocaisDeArmazenagem
        {
            get
            {
                // The list is filled once, sorted by name, on first read, and the same instance is
                // returned afterwards. If the cache yields nothing, the list stays empty and the
                // build is retried on each read.
                if (locaisDeArmazenagem.Any())
                    return locaisDeArmazenagem;

                var factory = new LookupItemsFactory();

                List<LookupItem> locaisDeArmazenagemAAdicionar =
                    factory.Cria(LocalDeArmazenagemCache.LocaisPermitidos.OrderBy(l => l.Nome));

                locaisDeArmazenagem.Add(locaisDeArmazenagemAAdicionar);

                return locaisDeArmazenagem;
            }
        }

        /// <summary>
        /// ITens de estoque ativos.
        /// </summary>
        public ExtendedBindingList<Presentation.Infra.Lookup.LookupItem> ItensDeEstoque
        {
            get
            {
                // Filled on first read in the same way as the location list, using active items
                // sorted by name.
                if (itensDeEstoque.Any())
                    return itensDeEstoque;

                var          factory = new LookupItemsFactory();
                List<LookupItem> itensAAdicionar   = factory.Cria(Facilities.Caches.Cache.ItemDeEstoqueCache.ItensAtivos.OrderBy(i => i.Nome));
                itensDeEstoque.Add(itensAAdicionar);

                return itensDeEstoque;
            }
        }

        /// <summary>
        /// Item de estoque do ajuste.
        /// </summary>
        public ItemDeEstoqueDTO? ItemDeEstoque => itemDeEstoque ??= ItemDeEstoqueCache.Consulta(ajuste.Item.Id);

        /// <summary>
        /// Armazém do ajuste..
        /// </summary>
        public LocalDeArmazenagemDTO? LocalDeArmazenagem => localDeArmazenagem ??= LocalDeArmazenagemCache.Consulta(ajuste.Local.Id);

        /// <summary>
        /// Lançamento contábil do ajuste.
        /// </summary>
        public LancamentoContabilDTO LancamentoContabil => ajuste.LancamentoContabil;

        #region Field

        /// <summary>
        /// The lookup lists are readonly and filled in place, so bindings keep pointing at the same
        /// instances.
        /// </summary>
        private readonly ExtendedBindingList<LookupItem> locaisDeArmazenagem = new ExtendedBindingList<LookupItem>();
        private readonly ExtendedBindingList<LookupItem> itensDeEstoque      = new ExtendedBindingList<LookupItem>();
        private readonly IAjusteDeEstoqueView            view;
        private readonly AjusteDeEstoqueDTO              ajuste;
        /// <summary>
        /// These hold lazy caches for LocalDeArmazenagem and ItemDeEstoque; the id setters reset
        /// them to null.
        /// </summary>
        private          LocalDeArmazenagemDTO?          localDeArmazenagem;
        private          ItemDeEstoqueDTO?               itemDeEstoque;

        #endregion

        /// <summary>
        /// Both references are stored as given. Every edit goes straight into the caller's
        /// AjusteDeEstoqueDTO, and the view is used for dialogs, messages and closing.
        /// </summary>
        public AjusteDeEstoqueViewModel(IAjusteDeEstoqueView view, AjusteDeEstoqueDTO ajuste)
        {
            this.view   = view;
            this.ajuste = ajuste;
        }

        /// <summary>
        /// Seleciona lote de estoque.
        /// </summary>
        public void SelecionaLoteDeEstoque()
        {
            try
            {
                // Throwing here sends the message to the catch below, where the view shows it.
                if (ItemDeEstoque is null)
                    throw new Exception("Para esta operação, selecione primeiro o item de estoque!");

                // A null result means no lot was picked, so the adjustment is left unchanged.
                if (view.SelecionaLoteDeEstoque(ItemDeEstoque) is not { } loteDeEstoqueSelecionado)
                    return;

                // Only validity, id, number and timestamp are copied into the adjustment's own lot
                // type.
                ajuste.Lote = new AjusteDeEstoqueDTO.LoteDTO
                {
                    DataDeValidade = loteDeEstoqueSelecionado.DataDeValidade,
                    Id             = loteDeEstoqueSelecionado.Id,
                    Numero         = loteDeEstoqueSelecionado.Numero,
                    TimeStamp      = loteDeEstoqueSelecionado.TimeStamp
                };

                notify(nameof(DescricaoDoLote));
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        /// <summary>
        /// Inclui lote de estoque.
        /// </summary>
        public void IncluiLoteDeEstoque()
        {
            try
            {
                // The new lot is prefilled with the current item's id and name before the edit
                // dialog opens.
                var loteIncluido = new LoteDeEstoqueDTO
                {
                    IdItemDeEstoque    = ItemDeEstoque!.Id,
                    NomeDoItemDeEstoque = ItemDeEstoque.Nome
                };
                // The lot is attached only when the dialog returns true; the dialog fills in the
                // id, number, validity and timestamp copied below.
                if (!view.EditaLoteDeEstoque(loteIncluido, false))
                    return;

                ajuste.Lote = new AjusteDeEstoqueDTO.LoteDTO
                {
                    DataDeValidade = loteIncluido.DataDeValidade,
                    Id             = loteIncluido.Id,
                    Numero         = loteIncluido.Numero,
                    TimeStamp      = loteIncluido.TimeStamp
                };

                notify(nameof(DescricaoDoLote));
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        /// <summary>
        /// Salvar.
        /// </summary>
        public void Salva()
        {
            try
            {
                // Validation throws one exception that lists every problem, which ends the save in
                // the catch below.
                valida();

                // The accounting entry takes its date, history, year, company and document number
                // from the adjustment at save time, because these are not synced while editing.
                ajuste.LancamentoContabil.DataReferencia = ajuste.DataReferencia;
                ajuste.LancamentoContabil.Historico      = ajuste.Historico;
                ajuste.LancamentoContabil.IdAnoAgricola  = ajuste.IdAnoAgricola;
                // The company is read again from the cache for the current location id; validation
                // has already rejected id 0.
                ajuste.LancamentoContabil.IdEmpresa      = Facilities.Caches.Cache.LocalDeArmazenagemCache.Consulta(ajuste.Local.Id)!.IdEmpresa;
                ajuste.LancamentoContabil.NumeroDocumento=ajuste.NumeroDoDocumento;
                ajuste.LancamentoContabil.Valida();

                // se a proteção está ativada E não tem permissão de salvar sem aprovação...
                var aprovacaoDeAjusteDeEstoquePendente = Facilities.Caches.Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("APROVACAO_AJUSTES_DE_ESTOQUE");
                // The permission code 1199 is checked as given; the approval path is taken only
                // when the system parameter is on and this check fails.
                var estaHabilitadoParaAprovacaoFutura = Login.PodeAcessar(1199);
                if (aprovacaoDeAjusteDeEstoquePendente && !estaHabilitadoParaAprovacaoFutura)
                {
                    var dtoDeAprovacao = geraSolicitacaoDeAjusteDeEstoque();
                    // A null here means the justification was cancelled. Nothing is posted, and
                    // the screen stays open.
                    if (dtoDeAprovacao == null)
                        return;

                    // On this path only the approval request is posted. The adjustment itself is
                    // not saved, and the agricultural-year preference is not stored.
                    view.showWaitCursor();
                    RestClient.Post("AdministracaoAPI/Aprovacoes/SalvaAprovacao", dtoDeAprovacao);
                    view.showDefaultCursor();

                    // Closing with true happens after the request is posted, just as after a
                    // direct save.
                    view.Fecha(true);
                    return;
                }

                view.showWaitCursor();
                RestClient.Post("EstoquesAPI/AjustesDeEstoque/SalvaAjuste", ajuste);
                // The year is stored as a user preference only after the post returns without an
                // exception.
                Login.SetPreferencia("ID_ANO_AGRICOLA", ajuste.IdAnoAgricola);
                view.Fecha(true);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                // This runs on every exit, including the early returns and errors, so the wait
                // cursor never stays on.
                view.showDefaultCursor();
            }
        }

        #region Internal

        /// <summary>
        /// Sets the entry total, then overwrites a credit or debit value only when exactly one line
        /// has a non-null value on that side. With two credit lines, for example, both keep their
        /// amounts and only the entry total changes.
        /// </summary>
        private void ajustaValorDoLancamentoContabil()
        {
            ajuste.LancamentoContabil.Valor = ajuste.Valor;

            var partidasAAdicionarValorDeCredito = ajuste.LancamentoContabil.Partidas.Where(p => p.ValorCredito != null).ToList();
            if (partidasAAdicionarValorDeCredito.Count == 1)
                partidasAAdicionarValorDeCredito.First().ValorCredito = ajuste.Valor;

            var partidasAAdicionarValorDeDebito = ajuste.LancamentoContabil.Partidas.Where(p => p.ValorDebito != null).ToList();
            if (partidasAAdicionarValorDeDebito.Count != 1)
                return;

            partidasAAdicionarValorDeDebito.First().ValorDebito = ajuste.Valor;
        }

        /// <summary>
        /// Valida o DTO.
        /// </summary>
        private void valida()
        {
            // Checks run to the end and collect every message, so the user sees all problems at
            // once.
            var erros = new StringBuilder();

            if (ajuste.Local.Id == 0)
                erros.AppendLine("Local de armazenagem inválido!");

            if (ajuste.Item.Id == 0)
                erros.AppendLine("Item inválido!");

            if (ajuste.Item.ControlarEstoquePorLote && ajuste.Lote is null)
                erros.AppendLine("Lote não informado!");

            if (ajuste.DataReferencia == DateTime.MinValue)
                erros.AppendLine("Data inválida!");

            if (ajuste.DataReferencia > DateTime.Today)
                erros.AppendLine("A data está no futuro!");

            if (string.IsNullOrWhiteSpace(ajuste.Natureza))
                erros.AppendLine("Natureza não informada!");

            if (string.IsNullOrWhiteSpace(ajuste.Historico))
                erros.AppendLine("Histórico não informado!");

            // Zero quantity is accepted when a value is given, and zero value when a quantity is
            // given; only both zero is rejected.
            if (ajuste.Quantidade == decimal.Zero && ajuste.Valor == decimal.Zero)
                erros.AppendLine("Quantidade e valor zerados!");

            if (ajuste.Quantidade < decimal.Zero)
                erros.AppendLine("Quantidade negativa!");

            if (ajuste.Valor < decimal.Zero)
                erros.AppendLine("Valor negativo!");

            if (ajuste.CustoMedio < decimal.Zero)
                erros.AppendLine("Custo médio negativo!");

            if (ajuste.IdAnoAgricola == 0)
                erros.AppendLine("Ano não informado!");


            if (erros.Length > 0)
                throw new Exception(erros.ToString());
        }

        /// <summary>
        /// Returns null when the justification dialog is cancelled, which Salva treats as
        /// abandoning the save.
        /// </summary>
        private AprovacaoDTO geraSolicitacaoDeAjusteDeEstoque()
        {
            var funcionalidade = Constants.VO.OperacaoAAprovarVO.AjusteDeEstoque;

            // Tela de justificativa
            var dtoJustificativa = new JustificativaDTO
            {
                IsAceitarReturn = true,
                ComprimentoMinimo = 15,
                IsTextoObrigatorio = true,
                Titulo = "Ajuste de estoque requer aprovação superior.\nInforme a justificativa e tecle em 'Ok' para enviar uma solicitação!"
            };

            // Interrompe processo se view for fechada
            if (!view.EditaJustificativa(dtoJustificativa))
                return null;

            // The justification and the entire adjustment DTO are serialized with Newtonsoft into
            // Dados. The request is marked pending and stamped with the local time, the location's
            // company and the logged-in user.
            var doc = new SolicitacaoDeAjusteDeEstoqueDTO
            {
                Justificativa = dtoJustificativa.Texto,
                Ajuste = this.ajuste
            };

            // Montando dto de aprovação
            var dtoDeAprovacao = new AprovacaoDTO
            {
                CodigoDaOperacao = funcionalidade.Codigo,
                CodigoDaSituacao = Constants.VO.SituacaoDeAprovacaoVO.Pendente.Codigo,
                Dados = Newtonsoft.Json.JsonConvert.SerializeObject(doc),
                DataDaSolicitacao = DateTime.Now,
                Empresa = new AprovacaoDTO.EmpresaDTO
                {
                    Id = LocalDeArmazenagem!.IdEmpresa,
                    Nome = LocalDeArmazenagem.NomeDaEmpresa
                },
                UsuarioSolicitante = new AprovacaoDTO.UsuarioDTO
                {
                    Id = Login.Usuario.Id,
                    Nome = Login.Usuario.Nome
                }
            };

            return dtoDeAprovacao;
        }

        #endregion
    }
}
