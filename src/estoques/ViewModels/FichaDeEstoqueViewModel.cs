/*
 * Drives the stock ledger card screen for one storage location, stock item and optional lot over a
 * date period, through the IFichaDeEstoqueView interface. The location, item and period filters
 * are stored as Login preferences, while the lot and the display texts are held in fields and
 * raised through notify. The constructors load the stock tree and the period text, and the view
 * then drives CarregaFicha, SelecionaFicha and the create, edit and delete actions. Each action
 * gets or builds a DTO, hands it to a view editor, and reloads the ledger only when the editor
 * returns true. Adjustments and transfers also add any new location, item or lot to the cached
 * tree.
 */
using Domain.dto;
using Facilities.classes;
using Facilities.Caches;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Domain.Builders;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using IxsaVan.estoques.Interfaces;
using IxsaVan.generico;
using IxsaVan.viewModel;
using Facilities;


namespace IxsaVan.estoques.ViewModels
{
    /// <summary>
    /// Most public actions catch their own exceptions and show them through view.showMessage, and
    /// restore the default cursor in finally. ImplantaSaldo rethrows instead, so its callers see
    /// the failure.
    /// </summary>
    public class FichaDeEstoqueViewModel : VmBase
    {
        private readonly IFichaDeEstoqueView view;
        private int? _idLote;
        private string _numeroDoLote;
        private string _nomeDoLocalDeArmazenagem;
        private string _nomeDoItemDeEstoque;
        private string _descricaoDoPeriodo;
        private string _abreviaturaDaUnidade;
        /// <summary>
        /// Bound list of ledger rows. It is created once per constructor and then refilled through
        /// Replace or ClearAll, so the instance bound to the view stays the same.
        /// </summary>
        private ExtendedBindingList<FichaDeEstoqueDTO.DetalheDTO> _detalhes;
        private ArvoreDeEstoqueDTO _arvoreDeEstoque;

        /// <summary>
        /// Each permission flag calls Login.PodeAcessar on every read and caches nothing, so a
        /// permission change shows up on the next check.
        /// </summary>
        public bool IsImplantacaoDeSaldoPermitida => Login.PodeAcessar(Operacoes.ImplantaSaldoDeEstoque);
        public bool IsTransferenciaPermitida => Login.PodeAcessar(Operacoes.TransferenciaDeEstoque);
        public bool IsInclusaoDeAjustePermitida => Login.PodeAcessar(Operacoes.InsereAjusteDeEstoque);
        public bool IsAlteracaoDeAjustePermitida => Login.PodeAcessar(Operacoes.AlteraAjusteDeEstoque);
        public bool IsExclusaoDeAjustePermitida => Login.PodeAcessar(Operacoes.ExcluiAjusteDeEstoque);
        public bool IsAteracaoDeBeneficiamentoPermitida => Login.PodeAcessar(Operacoes.AlteraBeneficiamento);
        public bool IsAlteracaoDeEnderecoPermitida => Login.PodeAcessar(Operacoes.AlteraEnderecamentoDeEstoque);
        public bool IsExclusaoDeEnderecoPermitida => Login.PodeAcessar(Operacoes.ExcluiEnderecamentoDeEstoque);
        public bool IsRecalculoPermitido => Login.PodeAcessar(Operacoes.RecalculaFichaDeEstoque);

        public DateTime? DataInicial
        {
            // No backing field. The value is read from the login preference each time, and a
            // missing preference gives null, which the ledger query receives as an open bound.
            get => Login.GetPreferenciaAsNullableDateTime("FICHA_DE_ESTOQUE_DATA_INICIAL");
            set
            {
                // The equality check stops a rewrite of the preference and change notifications
                // when a binding sets the same date again.
                if (DataInicial == value) return;
                Login.SetPreferencia("FICHA_DE_ESTOQUE_DATA_INICIAL", value);
                // The period text shown to the user is rebuilt from both date preferences, so it
                // stays in step with whichever bound changed.
                montaDescricaoDoPeriodo();
                notify(nameof(DescricaoDoPeriodo));
                notify();
            }
        }
        public DateTime? DataFinal
        {
            get => Login.GetPreferenciaAsNullableDateTime("FICHA_DE_ESTOQUE_DATA_FINAL");
            set
            {
                if (DataFinal == value) return;
                Login.SetPreferencia("FICHA_DE_ESTOQUE_DATA_FINAL", value);
                montaDescricaoDoPeriodo();
                notify(nameof(DescricaoDoPeriodo));
                notify();
            }
        }
        public int IdLocalDeArmazenagem
        {
            // The selected location is kept as a login preference, so every constructor that sets
            // it overwrites the stored choice. CarregaFicha reads zero here as no location
            // selected.
            get => Login.GetPreferenciaAsInt("ID_LOCAL_DE_ARMAZENAGEM");
            set
            {
                if (IdLocalDeArmazenagem == value) return;
                Login.SetPreferencia("ID_LOCAL_DE_ARMAZENAGEM", value);
                notify();
            }
        }
        public int IdItemDeEstoque
        {
            // Kept as a login preference like the location. Zero makes CarregaFicha and
            // RecalculaFicha clear the grid instead of querying.
            get => Login.GetPreferenciaAsInt("ID_ITEM_DE_ESTOQUE");
            set
            {
                if (IdItemDeEstoque == value) return;
                Login.SetPreferencia("ID_ITEM_DE_ESTOQUE", value);
                notify();
            }
        }
        /// <summary>
        /// Unlike location and item, the lot is held only in this instance. It starts as null,
        /// which means the whole item with no lot filter.
        /// </summary>
        public int? IdLote
        {
            get => _idLote;
            set
            {
                if (Equals(_idLote, value)) return;
                _idLote = value;
                notify();
            }
        }
        public string NumeroDoLote
        {
            get => _numeroDoLote;
            set
            {
                if (string.Equals(_numeroDoLote, value)) return;
                _numeroDoLote = value;
                notify();
            }
        }
        public string NomeDoLocalDeArmazenagem
        {
            get => _nomeDoLocalDeArmazenagem;
            set
            {
                if (string.Equals(_nomeDoLocalDeArmazenagem, value)) return;
                _nomeDoLocalDeArmazenagem = value;
                notify();
            }
        }
        public string NomeDoItemDeEstoque
        {
            get => _nomeDoItemDeEstoque;
            set
            {
                if (string.Equals(_nomeDoItemDeEstoque, value)) return;
                _nomeDoItemDeEstoque = value;
                notify();
            }
        }

        /// <summary>
        /// Only montaDescricaoDoPeriodo sets this text. It then notifies through this setter, which
        /// skips the notification when the text is unchanged.
        /// </summary>
        public string DescricaoDoPeriodo
        {
            get => _descricaoDoPeriodo;
            set
            {
                if (string.Equals(_descricaoDoPeriodo, value)) return;
                _descricaoDoPeriodo = value;
                notify();
            }
        }
        public string AbreviaturaDaUnidade
        {
            get => _abreviaturaDaUnidade;
            set
            {
                if (string.Equals(_abreviaturaDaUnidade, value)) return;
                _abreviaturaDaUnidade = value;
                notify();
            }
        }

        public ExtendedBindingList<FichaDeEstoqueDTO.DetalheDTO> Detalhes
        {
            get => _detalhes;
            set
            {
                if (Equals(_detalhes, value)) return;
                _detalhes = value;
                notify();
            }
        }
        /// <summary>
        /// Replaced as a whole by recuperaArvore and changed in place by atualizaArvore. Setting it
        /// to the same instance raises no notification.
        /// </summary>
        public ArvoreDeEstoqueDTO ArvoreDeEstoque
        {
            get => _arvoreDeEstoque;
            set
            {
                if (Equals(_arvoreDeEstoque, value)) return;
                _arvoreDeEstoque = value;
                notify();
            }
        }

        /// <summary>
        /// Default entry point. It keeps the location, item and dates already stored in preferences
        /// and starts with no lot, then loads the tree and builds the period text under a wait
        /// cursor.
        /// </summary>
        public FichaDeEstoqueViewModel(IFichaDeEstoqueView view)
        {
            try
            {
                this.view = view;
                view.showWaitCursor();

                Detalhes = new ExtendedBindingList<FichaDeEstoqueDTO.DetalheDTO>();
                recuperaArvore();
                montaDescricaoDoPeriodo();
            }
            catch (Exception e)
            {
                // Tree loading catches its own errors, so this handler only sees failures from the
                // other setup steps.
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        /// <summary>
        /// Opens the card on a given location, item and lot. The ids are written into preferences
        /// before the tree is loaded, and the stored dates are kept.
        /// </summary>
        public FichaDeEstoqueViewModel(IFichaDeEstoqueView view, int idLocal, int idItem, int? idLote, string numeroDoLote)
        {
            this.view = view;
            IdLocalDeArmazenagem = idLocal;
            IdItemDeEstoque = idItem;
            IdLote = idLote;
            NumeroDoLote = numeroDoLote;
            Detalhes = new ExtendedBindingList<FichaDeEstoqueDTO.DetalheDTO>();
            recuperaArvore();
            montaDescricaoDoPeriodo();
        }
        /// <summary>
        /// Opens the card with an explicit period. The lot id is left null and only the lot number
        /// is set. Setting the dates rewrites the date preferences and rebuilds the period text.
        /// </summary>
        public FichaDeEstoqueViewModel(IFichaDeEstoqueView view, int idLocal, int idItem, string numeroDoLote, DateTime dataInicial, DateTime dataFinal)
        {
            this.view = view;
            IdLocalDeArmazenagem = idLocal;
            IdItemDeEstoque = idItem;
            NumeroDoLote = numeroDoLote;
            DataInicial = dataInicial;
            DataFinal = dataFinal;
            Detalhes = new ExtendedBindingList<FichaDeEstoqueDTO.DetalheDTO>();
            recuperaArvore();
            montaDescricaoDoPeriodo();
        }

        public void AtualizaView()
        {
            try
            {
                view.showWaitCursor();
                // Refreshes the caches that IncluiAjuste and IncluiTransferencia read names,
                // groups and accounts from, so those dialogs see current data before the tree is
                // fetched again.
                Cache.Atualiza(new List<CacheBase> {Cache.ItemDeEstoqueCache, Cache.AnoAgricolaCache, Cache.UnidadeDeNegocioCache, Cache.LocalDeArmazenagemCache});

                recuperaArvore();
                // The tree is rebuilt from the new data and the current selection is then
                // reapplied, so the user stays on the same location, item and lot.
                view.CarregaArvore();
                view.SelecionaNode();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void CarregaFicha()
        {
            try
            {
                view.showWaitCursor();
                // With location or item at zero there is nothing to query. The grid is emptied and
                // the finally block still restores the cursor.
                if (IdLocalDeArmazenagem == 0 || IdItemDeEstoque == 0)
                {
                    Detalhes.ClearAll();
                    return;
                }

                // Passes the current period, location, item and optional lot. Null dates or a null
                // lot are sent as they are.
                var ficha = Estoques.ConsultaFichaDeEstoque(Login.SessionId, DataInicial, DataFinal, IdLocalDeArmazenagem, IdItemDeEstoque, IdLote);

                NomeDoLocalDeArmazenagem = ficha.LocalDeArmazenagem.Nome;
                // The header joins item id and name, and adds the lot number when the result has a
                // lot. For example, item 12 named Milho with lot A1 gives "12 - Milho - LOTE A1".
                NomeDoItemDeEstoque = ficha.Lote == null ? $@"{ficha.ItemDeEstoque.Id} - {ficha.ItemDeEstoque.Nome}" : $@"{ficha.ItemDeEstoque.Id} - {ficha.ItemDeEstoque.Nome} - LOTE {ficha.Lote.Numero}";
                AbreviaturaDaUnidade = ficha.ItemDeEstoque.AbreviaturaDaUnidade;
                // Replace refills the existing bound list, so the grid keeps its binding to the
                // same instance.
                Detalhes.Replace(ficha.Detalhes);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        /// <summary>
        /// Same flow as CarregaFicha, but it calls the server recalculation first, and the server
        /// returns the recalculated card.
        /// </summary>
        public void RecalculaFicha()
        {
            try
            {
                view.showWaitCursor();
                if (IdLocalDeArmazenagem == 0 || IdItemDeEstoque == 0)
                {
                    Detalhes.ClearAll();
                    return;
                }

                var ficha = Estoques.RecalculaFichaDeEstoque(Login.SessionId, DataInicial, DataFinal, IdLocalDeArmazenagem, IdItemDeEstoque, IdLote);

                NomeDoLocalDeArmazenagem = ficha.LocalDeArmazenagem.Nome;
                // Unlike CarregaFicha, this header leaves out the item id, giving for example
                // "Milho - LOTE A1".
                NomeDoItemDeEstoque = ficha.Lote == null ? ficha.ItemDeEstoque.Nome : ficha.ItemDeEstoque.Nome + " - LOTE " + ficha.Lote.Numero;
                AbreviaturaDaUnidade = ficha.ItemDeEstoque.AbreviaturaDaUnidade;
                Detalhes.Replace(ficha.Detalhes);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        public void ImplantaSaldo()
        {
            try
            {
                // Starts a balance entry for the current location and item with zero quantity,
                // cost and value, and the ENTRADA nature. The editor fills in the real figures.
                var implantacao = new ImplantacaoDeEstoqueDTO
                {
                    IdLocal = IdLocalDeArmazenagem,
                    IdItem = IdItemDeEstoque,
                    Idusuario = Login.IdUsuario,
                    NomeDoItem = NomeDoItemDeEstoque,
                    Unidade = AbreviaturaDaUnidade,
                    Natureza = "ENTRADA",
                    Quantidade = 0.00m,
                    CustoMedio = 0.00m,
                    Valor = 0.00m,
                    DataEHora = DateTime.Now,
                    Historico = "Implantação de saldo"
                };
                // A false return from the editor means the user cancelled, and the ledger is not
                // reloaded.
                if (!view.EditaImplantacaoDeSaldo(implantacao)) return;

                CarregaFicha();
            }
            catch (Exception e)
            {
                // The exception is written to the console and rethrown, so this method does not
                // show it to the user like the others do.
                Console.WriteLine(e);
                throw;
            }
        }
        public void IncluiAjuste()
        {
            try
            {
                view.showWaitCursor();

                // Location and item come from the local caches and may be null when an id is zero
                // or unknown. Each later use goes through a null-conditional with a 0, empty or
                // false fallback.
                var local = Cache.LocalDeArmazenagemCache.Consulta(IdLocalDeArmazenagem);
                var item = Cache.ItemDeEstoqueCache.Consulta(IdItemDeEstoque);

                // A lot is fetched from the REST API only when one is selected. Otherwise the
                // adjustment has no lot.
                var lote = IdLote.HasValue ? RestClient.Get<LoteDeEstoqueDTO>("EstoquesAPI/Lotes/Lote", IdLote.Value) : null;

                // Uses the agricultural year stored in preferences, falling back to the current
                // year from the cache.
                var idAnoAgricola = Login.GetPreferenciaAsInt("ID_ANO_AGRICOLA", Cache.AnoAgricolaCache.AnoAgricolaAtual.Id);
                // The credit side defaults to the stock account of the item group. With no item,
                // it falls back to account 0 and an empty name.
                var idConta = item?.Grupo.IdContaContabil ?? 0;
                var nomeDaConta = item == null ? string.Empty : $"{item.Grupo.ContaDeEstoque.CodigoReduzido} - {item.Grupo.ContaDeEstoque.Nome}";
                // Prefilled adjustment dated today with SAIDA nature. Its accounting entry has two
                // zero-value lines: a credit on the stock account and a debit whose account the
                // user must pick, marked by the placeholder text.
                var ajuste = new AjusteDeEstoqueDTO
                {
                    DataReferencia = DateTime.Today,
                    Natureza = "SAIDA",
                    Local = new AjusteDeEstoqueDTO.LocalDeArmazenagemDTO { Id = local?.Id ?? 0, Nome = local?.Nome },
                    Item = new AjusteDeEstoqueDTO.ItemDeEstoqueDTO { Id = item?.Id ?? 0, Nome = item?.Nome, IdUnidade = item?.IdUnidade ?? 0, ControlarEstoquePorLote = item?.ControlarEstoquePorLote ?? false },
                    Lote = lote == null ? null : new AjusteDeEstoqueDTO.LoteDTO
                    {
                        Id = lote.Id,
                        Numero = lote.Numero,
                        DataDeValidade = lote.DataDeValidade,
                        TimeStamp = lote.TimeStamp
                    },
                    IdAnoAgricola = idAnoAgricola,
                    LancamentoContabil = new LancamentoContabilDTO
                    {
                        IdEmpresa = local?.IdEmpresa ?? 0,
                        Origem = "MovimentoDeEstoque",
                        Partidas = new BindingList<LancamentoContabilDTO.Partida>
                        {
                            new LancamentoContabilDTO.Partida { NomeDaContaContabil = nomeDaConta, IdContaContabil = idConta, ValorCredito = 0m },
                            new LancamentoContabilDTO.Partida { NomeDaContaContabil = "<INFORME A CONTA>", ValorDebito = 0m }
                        }
                    }
                };

                // The cursor is reset before the modal editor opens, since the finally block only
                // runs after the dialog closes.
                view.showDefaultCursor();
                if (!view.EditaAjuste(ajuste)) return;

                // The dialog may have changed location, item or lot. Those nodes are added to the
                // tree first, so the selection below points to a node that exists.
                atualizaArvore(ajuste.Local.Id, ajuste.Local.Nome, ajuste.Item.Id, ajuste.Item.Nome, ajuste.Lote?.Id, ajuste.Lote?.Numero, ajuste.Lote?.DataDeValidade);
                IdLocalDeArmazenagem = ajuste.Local.Id;
                IdItemDeEstoque = ajuste.Item.Id;
                IdLote = ajuste.Lote?.Id;
                NumeroDoLote = ajuste.Lote?.Numero;

                // After the view moves to the new node, the ledger reloads for the adjustment's
                // location, item and lot.
                view.SelecionaNode();
                CarregaFicha();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        public void IncluiTransferencia()
        {
            try
            {
                var item = Cache.ItemDeEstoqueCache.Consulta(IdItemDeEstoque);
                var local = Cache.LocalDeArmazenagemCache.Consulta(IdLocalDeArmazenagem);
                // Same lot lookup as IncluiAjuste. Its result is copied into the transfer's lot
                // only when a lot is selected.
                var lote = IdLote.HasValue ? RestClient.Get<LoteDeEstoqueDTO>("EstoquesAPI/Lotes/Lote", IdLote.Value) : null;
                var transferencia = new TransferenciaDeEstoqueDTO
                {
                    DataReferencia = DateTime.Today,
                    IdLocalDeOrigem = IdLocalDeArmazenagem,
                    IdItemDeEstoque = IdItemDeEstoque,
                    NomeDoItemDeEstoque = item?.Nome,
                    NomeDoLocalDeOrigem = local?.Nome,
                    Lote = IdLote.HasValue ? new TransferenciaDeEstoqueDTO.LoteDTO { Id = lote.Id, Numero = lote.Numero, DataDeValidade = lote.DataDeValidade, TimeStamp = lote.TimeStamp } : null
                };

                if (!view.EditaTransferencia(transferencia)) return;

                // The tree is updated with the destination location, which may not have held this
                // item before, but the selection below stays on the origin location.
                atualizaArvore(transferencia.IdLocalDeDestino, transferencia.NomeDoLocalDeDestino, transferencia.IdItemDeEstoque, transferencia.NomeDoItemDeEstoque, transferencia.Lote?.Id, transferencia.Lote?.Numero, transferencia.Lote?.DataDeValidade);
                IdLocalDeArmazenagem = transferencia.IdLocalDeOrigem;
                IdItemDeEstoque = transferencia.IdItemDeEstoque;
                IdLote = transferencia.Lote?.Id;
                NumeroDoLote = transferencia.Lote?.Numero;

                view.SelecionaNode();
                CarregaFicha();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Opens the source document of a ledger row for editing. Adjustments are looked up by the
        /// movement id, and transfers and processing records by the origin id.
        /// </summary>
        public void Altera(int indice)
        {
            try
            {
                var movimento = Detalhes[indice];
                switch (movimento.Origem)
                {
                    case "Ajuste":
                        alteraAjuste(movimento.IdMovimento);
                        break;
                    case "Transferência":
                        alteraTransferencia(movimento.IdOrigem);
                        break;
                    case "Beneficiamento":
                        alteraBeneficiamento(movimento.IdOrigem);
                        break;
                    default:
                        // Rows from any other origin cannot be edited here. The exception ends up
                        // in the general handler and is shown as a message.
                        throw new Exception("Operação não permitida para este tipo de movimentação!");
                }
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        /// <summary>
        /// Deletes the document behind a ledger row after an origin check, a confirmation and a
        /// permission check for that origin, then reloads the card.
        /// </summary>
        public void Exclui(int indice)
        {
            try
            {
                var movimento = Detalhes[indice];
                // Only these three origins can be deleted. The check runs before the confirmation,
                // so the user is never asked about a row that cannot be removed.
                var origensValidas = new List<string> { "Ajuste", "Transferência", "ImplantacaoDeSaldo" };
                if (origensValidas.Contains(movimento.Origem) == false)
                {
                    view.showInfo("Operação não permitida para este tipo de movimentação!");
                    return;
                }

                if (view.Confirma("Confirma exclusão?") == false) return;

                switch (movimento.Origem)
                {
                    case "Ajuste":
                        if (!IsExclusaoDeAjustePermitida)
                            throw new Exception("Sem permissão!");
                        view.showWaitCursor();
                        // Adjustments are deleted through the REST API by movement id, and
                        // transfers through the service by origin id.
                        RestClient.Post("EstoquesAPI/AjustesDeEstoque/ExcluiAjuste", movimento.IdMovimento);
                        view.showDefaultCursor();
                        break;
                    case "Transferência":
                        if (!IsTransferenciaPermitida)
                            throw new Exception("Sem permissão!");
                        view.showWaitCursor();
                        Estoques.ExcluiTransferenciaDeEstoque(Login.SessionId, movimento.IdOrigem);
                        view.showDefaultCursor();
                        break;
                    case "ImplantacaoDeSaldo":
                        if (!IsImplantacaoDeSaldoPermitida)
                            throw new Exception("Sem permissão!");
                        view.showWaitCursor();
                        // Balance entries are deleted through the service using the movement id,
                        // not the origin id.
                        Estoques.ExcluiImplantacaoDeEstoque(Login.SessionId, movimento.IdMovimento);
                        view.showDefaultCursor();
                        break;
                    default:
                        // Never reached, because the allowed-origin list above already limits the
                        // values.
                        break;
                }
                CarregaFicha();
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception e)
            {
                // The exception message is checked for DEADLOCK in any letter case. A match shows
                // a retry notice about average cost recalculation instead of the raw error.
                if(e.Message.ToUpper().Contains("DEADLOCK"))
                    view.showMessage("Não foi possível completar a transação porque o sistema está recalculando os custos médios do estoque. Por favor, aguardo alguns segundos e tente novamente!");
                else
                    view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void SelecionaFicha()
        {
            try
            {
                // The view offers the cards listed in the tree. A null result means nothing was
                // chosen and the selection stays as it was.
                var ficha = view.SelecionaFicha(ArvoreDeEstoque.FichasProxy);
                if (ficha == null) return;
                
                // Only the selection and the tree node change here. This method does not reload
                // the ledger itself.
                IdLocalDeArmazenagem = ficha.IdLocal;
                IdItemDeEstoque = ficha.IdItem;
                IdLote = ficha.IdLote;
                NumeroDoLote = ficha.NumeroDoLote;
                view.SelecionaNode();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        private void recuperaArvore()
        {
            try
            {
                view.showWaitCursor();
                // On failure, the error is shown and ArvoreDeEstoque keeps its previous value,
                // which is still null during the first constructor call.
                ArvoreDeEstoque = Estoques.ConsultaArvoreDeEstoque(Login.SessionId);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        private void montaDescricaoDoPeriodo()
        {
            // Each bound is formatted as dd/MM/yyyy, and a missing bound reads "indefinido". With
            // only an initial date set, the text becomes "De <that date> a indefinido".
            var dataInicialEmTexto = DataInicial.HasValue ? DataInicial.Value.Date.ToString("dd/MM/yyyy") : "indefinido";
            var dataFinalEmTexto = DataFinal.HasValue ? DataFinal.Value.Date.ToString("dd/MM/yyyy") : "indefinido";
            DescricaoDoPeriodo = "De " + dataInicialEmTexto + " a " + dataFinalEmTexto;
        }
        /// <summary>
        /// Makes sure the tree holds the given location, item and optional lot, adding whatever is
        /// missing. The view tree is reloaded only when a node was actually added.
        /// </summary>
        private void atualizaArvore(int idLocal, string nomeDoLocal, int idItem, string nomeDoItem, int? idLote, string numeroDoLote, DateTime? dataDeValidadeDoLote)
        {
            bool atualizaTela = false;
            var no = ArvoreDeEstoque.Locais.FirstOrDefault(l => l.Id == idLocal);
            if (no == null)
            {
                no = ArvoreDeEstoque.AdicionaLocal(idLocal, nomeDoLocal);
                // The new location node is given an empty item list so the item lookup below can
                // run on it.
                no.Itens = new List<ArvoreDeEstoqueDTO.Item>();
                atualizaTela = true;
            }

            var item = no.Itens.FirstOrDefault(i => i.Id == idItem);
            if (item == null)
            {
                item = ArvoreDeEstoque.AdicionaItem(no, idItem, nomeDoItem);
                // A new item gets a lot list only when a lot is involved, so items without lots
                // keep a null list.
                item.Lotes = idLote.HasValue ? new List<ArvoreDeEstoqueDTO.Lote>() : null;
                atualizaTela = true;
            }

            if (idLote.HasValue)
            {
                // An existing item that had no lots so far gets its list created here before the
                // lookup.
                if (item.Lotes == null) item.Lotes = new List<ArvoreDeEstoqueDTO.Lote>();
                var lote = item.Lotes.FirstOrDefault(l => l.Id == idLote.Value);
                if (lote == null)
                {
                    lote = ArvoreDeEstoque.AdicionaLote(item, idLote.Value, numeroDoLote, dataDeValidadeDoLote);
                    // The new lot is added to the item's list explicitly after AdicionaLote
                    // returns it.
                    item.Lotes.Add(lote);
                    atualizaTela = true;
                }
            }

            if (atualizaTela) view.CarregaArvore();
        }
        private void alteraAjuste(int idMovimento)
        {
            // Throws when the permission is missing. Altera catches the exception and shows it.
            if (!IsAlteracaoDeAjustePermitida)
                throw new Exception("Sem permissão!");

            view.showWaitCursor();
            var ajuste = RestClient.Get<AjusteDeEstoqueDTO>("EstoquesAPI/AjustesDeEstoque/Ajuste", idMovimento);
            view.showDefaultCursor();

            // The ledger is reloaded only when the editor confirms a change.
            if (!view.EditaAjuste(ajuste)) return;

            CarregaFicha();
        }
        private void alteraTransferencia(int idTransferencia)
        {
            // Transfers use the same permission for editing that Exclui uses for deleting.
            if (!IsTransferenciaPermitida)
                throw new Exception("Sem permissão!");

            view.showWaitCursor();
            var transferencia = Estoques.ConsultaTransferenciaDeEstoque(Login.SessionId, idTransferencia);
            view.showDefaultCursor();

            if (!view.EditaTransferencia(transferencia)) return;

            CarregaFicha();
        }
        private void alteraBeneficiamento(int idBeneficiamento)
        {
            view.showWaitCursor();
            var beneficiamento = RestClient.Post<BeneficiamentoDTO>("EstoquesAPI/Beneficiamentos/Consulta", idBeneficiamento);
            // No permission check blocks this. Without edit permission, the record opens in
            // read-only mode, and the ledger reloads only when the editor returns true.
            if (!view.EditaBeneficiamento(beneficiamento, modoConsulta: !IsAteracaoDeBeneficiamentoPermitida)) return;

            CarregaFicha();
        }

    }
}
