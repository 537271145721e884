/*
 * Backs a ledger screen for one accounting account. It posts the filter to the
 * ContabilidadeGerencialAPI Razao/Lista endpoint, keeps the returned RazaoContabilDTO, and mirrors
 * its Detalhes as ItemVM rows in Itens for the view to bind. Filter changes, entry edits and
 * refreshes follow one order: recuperaRazao fetches the data and applies the access check, then
 * carregaRazao rebuilds Itens, raises header notifications and snapshots reconciliation flags
 * through carregaSituacoes. Reconciliation flags change in memory on the shared detail objects,
 * and SalvaConciliacoes posts only the partidas whose flag differs from that snapshot. Public
 * actions report errors through view.showMessage and restore the default cursor in finally.
 */
using DataTransfer.DTO;
using Domain.frontierClasses;
using Domain.selectable;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.contabil.Interfaces;
using IxsaVan.viewModel;
using Infra.Type;
using Infra.TypeExtension;
using System;
using System.Collections.Generic;
using System.Linq;
using WebserviceClients.Rest;
using static DataTransfer.DTO.ConciliacaoDeRazaoContabilDTO;

namespace IxsaVan.contabil.ViewModels
{
    public class RazaoContabilViewModel: VmBase
    {
        /// <summary>
        /// Holds the matching logic used by the automatic reconciliation actions and by
        /// MarcaTodosComoNaoConciliados. It works directly on razao and its Detalhes, so its
        /// changes appear in the grid once the bindings are reset.
        /// </summary>
        private readonly VerificadorDoRazaoContabil verificador = new VerificadorDoRazaoContabil();

        /// <summary>
        /// Grid rows, one per detail in the current razao, or a filtered subset after
        /// MostraConciliados or MostraNaoConciliados. Every index passed to the public methods and
        /// stored in LinhasSelecionadas is a position in this list, not in razao.Detalhes.
        /// </summary>
        public ExtendedBindingList<ItemVM> Itens { get; } = new ExtendedBindingList<ItemVM>();
        private readonly IRazaoContabilView view;
        /// <summary>
        /// Filter received from the caller and changed in place by the Seleciona methods and
        /// IncluirPrevisoes. The same instance is posted to the service on every fetch.
        /// </summary>
        private readonly FiltroDoRazaoContabilDTO filtro;
        /// <summary>
        /// Last ledger returned by the service. It stays null until the first fetch succeeds. After
        /// a failed fetch it keeps the previous value, so carregaRazao rebuilds the grid from the
        /// old data.
        /// </summary>
        private RazaoContabilDTO razao;
	    private string textoBusca;
        private IEnumerable<int> linhasSelecionadas;
        /// <summary>
        /// Snapshot of each non-balance partida's reconciliation flag at load time, keyed by
        /// IdPartida. SalvaConciliacoes compares the current flags against it to find what changed.
        /// </summary>
        private Dictionary<int, PartidaDTO> situacoesDic = new Dictionary<int, PartidaDTO>();

        public bool IsAcessoPermitido
        {
            get
            {
                // A missing account yields false. Any other account is open unless NivelDeAcesso
                // is "Protegido", which then requires permission code 1274.
                var contaContabil = Cache.ContaContabilCache.ConsultaContaPorId(filtro.IdContaContabil);
                if (contaContabil == null)
                    return false;
                else
                    return contaContabil.NivelDeAcesso != "Protegido" || Login.PodeAcessar(1274);
            }
        }

        public bool IsInclusaoHabilitada
        {
            get => Login.PodeAcessar(251);
        }

        public bool IsAlteracaoHabilitada
        {
            get => Login.PodeAcessar(252);
        }

        public bool IsExclusaoHabilitada
        {
            get => Login.PodeAcessar(253);
        }

        public bool IsReclassificacaoHabilitada
        {
            get => Login.PodeAcessar(1139);
        }

        public bool IsImplantacaoDeSaldosHabilitada
        {
            get => Login.PodeAcessar(82);
        }

        public bool IsCentrosDeCustosVisiveis => razao.ContaExigeCentroDeCustos;
        public bool IsUnidadesDeNegociosVisiveis => razao.ContaExigeUnidadeDeNegocios;
        /// <summary>
        /// The years section also shows when the filter carries a years list at all, even an empty
        /// one, because only null hides it here.
        /// </summary>
        public bool IsAnosVisiveis => razao.ContaExigeCentroDeCustos || razao.ContaExigeUnidadeDeNegocios || filtro.IdsAnosAgricolas != null;

        public bool IsConciliacaoHabilitada => Login.PodeAcessar(1316);

        public DateTime DataImplantacaoSaldo
        {
            get => Cache.ParametroDeSistemaCache.ValorDeParametroAsDateTime("DATA_IMPLANTACAO_SALDO_CONTABIL");
        }

        public IEnumerable<int> LinhasSelecionadas
        {
            get => linhasSelecionadas;
            set
            {
                // Equals on two sequences compares references unless the sequence type overrides
                // it, so a new collection with the same indexes still counts as a change and
                // raises the notifications.
                if (Equals(linhasSelecionadas, value)) return;
                linhasSelecionadas = value;
                // InfoRodape is computed from the selection, so it is notified together with the
                // selection itself.
                notify(nameof(InfoRodape));
                notify(nameof(LinhasSelecionadas));
                notify("");
            }
        }

        public string InfoRodape
        {
            get
            {
                try
                {
                    // A footer appears only for a multi-row selection. It drops the opening and
                    // closing balance rows and sums the rest, treating a null value as 0. For
                    // example, rows with debits 100 and null and credits null and 50, plus a
                    // closing balance row, give 100 in debits and 50 in credits, printed with two
                    // decimals and the current culture's separators.
                    if (linhasSelecionadas == null || linhasSelecionadas.Count() <= 1)
                        return null;

                    // Indexes can point outside Itens when the list has been rebuilt after the
                    // selection was set. The catch below turns that into an empty footer instead
                    // of an error.
                    var itensFiltrados = linhasSelecionadas.Select(i => Itens[i])
                        .Where(i => !i.IsSaldoInicial && !i.IsSaldoFinal)
                        .ToList();

                    // Two selected rows where one is a balance row leave a single movement, which
                    // also gets no footer.
                    if (itensFiltrados.Count <= 1)
                        return null;

                    var totalDebitos = itensFiltrados.Sum(i => i.ValorDebito ?? 0);
                    var totalCreditos = itensFiltrados.Sum(i => i.ValorCredito ?? 0);

                    return $"Débitos: {totalDebitos:#,##0.00}    Créditos: {totalCreditos:#,##0.00}";
                }
                catch
                {
                    return null;
                }
            }
        }

        public string TextoBusca
        {
            get => textoBusca;
            set
            {
                // An ordinal comparison skips the search when the text is unchanged. Any
                // difference, including case, runs Itens.Search again.
                if (String.Equals(textoBusca, value, StringComparison.Ordinal)) return;
                textoBusca = value;
                notify(nameof(TextoBusca));
                Itens.Search(textoBusca);
            }
        }

        public bool IncluirPrevisoes
        {
            get => filtro.IncluirPrevisoes;
            set
            {
                // The flag is part of the posted filter, so changing it refetches the ledger from
                // the service rather than filtering the rows already loaded.
                if (IncluirPrevisoes == value)
                    return;

                filtro.IncluirPrevisoes = value;
                recuperaRazao();
                carregaRazao();
                notify(nameof(IncluirPrevisoes));
            }
        }

        /// <summary>
        /// The header properties read from razao and throw while it is still null. carregaRazao
        /// notifies them only after a rebuild.
        /// </summary>
        public string DescricaoDaConta
        {
            get => razao.DescricaoDaContaContabil;
        }

        public string NomesDasEmpresas
        {
            get => razao.NomesDasEmpresas;
        }

        public string Periodo
        {
            get => razao.Periodo;
        }

        public string NomesDosCentrosDeCustos { get => razao.NomesDosCentrosDeCustos; }
        public string NomesDasUnidadesDeNegocios { get => razao.NomesDasUnidadesDeNegocios; }
        public string NomesDosAnosAgricolas { get => razao.NomesDosAnosAgricolas; }

        /// <summary>
        /// Builds the label and value pairs that describe the current filter. Account, companies,
        /// period and the forecasts flag are always present. Cost centers, business units and years
        /// are added only when the filter holds at least one id of that kind.
        /// </summary>
        public Dictionary<string, string> DescricoesDoFiltro
        {
            get
            {
                var descricoes = new Dictionary<string, string>();
                descricoes.Add("Conta:", razao.DescricaoDaContaContabil);
                descricoes.Add("Empresas:", razao.NomesDasEmpresas);
                descricoes.Add("Período:", razao.Periodo);

                if (filtro.IdsCentrosDeCustos?.Any() == true)
                    descricoes.Add("Centros de custos:", razao.NomesDosCentrosDeCustos);

                if (filtro.IdsUnidadesDeNegocios?.Any() == true)
                    descricoes.Add("Unidades de negócios:", razao.NomesDasUnidadesDeNegocios);

                if (filtro.IdsAnosAgricolas?.Any() == true)
                    descricoes.Add("Anos:", razao.NomesDosAnosAgricolas);

                descricoes.Add("Incluir previsões:", razao.IncluirPrevisoes);

                return descricoes;
            }
        }

        /// <summary>
        /// Loads the ledger immediately, so the view must be ready to show cursors and messages
        /// before this constructor returns.
        /// </summary>
        public RazaoContabilViewModel(IRazaoContabilView view, FiltroDoRazaoContabilDTO filtro)
        {
            this.view = view;
            this.filtro = filtro;
            recuperaRazao();
            carregaRazao();
        }

        /// <summary>
        /// Each Seleciona method follows one pattern. A null or false result from the view's dialog
        /// means cancel and leaves the filter untouched. Otherwise the filter field is replaced and
        /// the ledger is fetched and rebuilt. Only the account and the company choices are also
        /// saved as user preferences.
        /// </summary>
        public void SelecionaContaContabil()
        {
            try
            {
                // The true argument is passed through to the view's account picker as given.
                var contaSelecionada = view.SelecionaContaContabil(true);
                if (contaSelecionada == null)
                    return;

                filtro.IdContaContabil = contaSelecionada.Id;
                Login.SetPreferencia("SELECIONA_CONTA_CONTABIL_ID", contaSelecionada.Id);
                recuperaRazao();
                carregaRazao();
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

        public void SelecionaEmpresas()
        {
            try
            {
                // Companies are offered sorted by name, together with the ids already in the
                // filter so the dialog can show them preselected.
                var empresas = Cache.EmpresaCache.Empresas.OrderBy(empresa => empresa.Nome).ToList();
                var selecionadas = view.SelecionaEmpresas(empresas, filtro.IdsEmpresas);
                if (selecionadas == null)
                    return;

                filtro.IdsEmpresas = selecionadas.Select(e => e.Id).ToList();
                Login.SetPreferencia("IDS_EMPRESAS", filtro.IdsEmpresas);
                recuperaRazao();
                carregaRazao();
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

        public void SelecionaPeriodo()
        {
            try
            {
                // The dialog edits a copy of the period. The filter is written back only when
                // EditaPeriodo returns true, so cancelling keeps the old dates and flags.
                var periodoDto = new PeriodoDTO()
                {
                    ConsiderarDataFinal = filtro.ConsiderarDataFinal,
                    ConsiderarDataInicial = filtro.ConsiderarDataInicial,
                    DataFinal = filtro.DataFinal,
                    DataInicial = filtro.DataInicial
                };

                if (!view.EditaPeriodo(periodoDto))
                    return;

                filtro.DataInicial = periodoDto.DataInicial;
                filtro.DataFinal = periodoDto.DataFinal;
                filtro.ConsiderarDataInicial = periodoDto.ConsiderarDataInicial;
                filtro.ConsiderarDataFinal = periodoDto.ConsiderarDataFinal;
                recuperaRazao();
                carregaRazao();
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

        public void SelecionaCentrosDeCustos()
        {
            try
            {
                var idsSelecionados = view.SelecionaCentrosDeCustos(filtro.IdsCentrosDeCustos);
                if (idsSelecionados == null)
                    return;

                filtro.IdsCentrosDeCustos = idsSelecionados;
                recuperaRazao();
                carregaRazao();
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

        public void SelecionaUnidadesDeNegocios()
        {
            try
            {
                // Builds a selectable list of the child units from the cache, with the filter's
                // current ids marked, and asks the view for the chosen ids.
                var unidades = new ExtendedSelectableListFactory().Create(Cache.UnidadeDeNegocioCache.UnidadesFilhas, filtro.IdsUnidadesDeNegocios);
                var idsSelecionados = view.SelecionaMultiplosItens("Selecione as unidades", unidades, null);
                if (idsSelecionados == null)
                    return;

                filtro.IdsUnidadesDeNegocios = idsSelecionados;
                recuperaRazao();
                carregaRazao();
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

        public void SelecionaAnosAgricolas()
        {
            try
            {
                var anos = new ExtendedSelectableListFactory().Create(Cache.AnoAgricolaCache.AnosAgricolas, filtro.IdsAnosAgricolas);
                var idsSelecionados = view.SelecionaMultiplosItens("Selecione os anos", anos, null);
                if (idsSelecionados == null)
                    return;

                filtro.IdsAnosAgricolas = idsSelecionados;
                recuperaRazao();
                carregaRazao();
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
        /// Opens a blank manual entry. The entry is saved by the view's editor, not here, and the
        /// ledger is reloaded only when ApresentaLancamentoContabil returns true.
        /// </summary>
        public void IncluiLancamento()
        {
            try
            {
                if (!IsInclusaoHabilitada)
                    return;

                // Company and year fall back to the first cached item when no preference is
                // stored. An empty cache makes FirstOrDefault return null, and the resulting
                // exception is shown by the catch.
                var lancamento = new LancamentoContabilDTO()
                {
                    IdEmpresa = Login.GetPreferenciaAsInt("ID_EMPRESA", Cache.EmpresaCache.Empresas.FirstOrDefault().Id),
                    IdAnoAgricola = Login.GetPreferenciaAsInt("ID_ANO_AGRICOLA", Cache.AnoAgricolaCache.AnosAgricolas.FirstOrDefault().Id),
                    DataReferencia = DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Utc),
                    Origem = "Manual"
                };

                // Starts with one debit line and one credit line at zero, so the editor opens with
                // both sides present.
                lancamento.Partidas.Add(new LancamentoContabilDTO.Partida() { ValorDebito = 0 });
                lancamento.Partidas.Add(new LancamentoContabilDTO.Partida() { ValorCredito = 0 });

                if (!view.ApresentaLancamentoContabil(lancamento))
                    return;

                recuperaRazao();
                carregaRazao();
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
        /// Edits the entry behind the first selected row only. Unlike the other entry actions, it
        /// checks no permission here.
        /// </summary>
        public void AlteraLancamento(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices, canBeEmpty: true);
                // Convert.ToInt32 turns a null id into 0, so rows without a movement id are
                // skipped quietly by the check below.
                var idLancamento = Convert.ToInt32(Itens[indices.First()].IdMovimentacao);
                if (idLancamento <= 0)
                    return;

                view.showWaitCursor();
                // consultando o lançamento na API
                var lancamento = WebserviceClients.Services.ContabilidadeGerencial.ConsultaLancamentoContabil(Login.SessionId, idLancamento);
                if (lancamento == null)
                    throw new Exception("Lançamento não encontrado!");

                // The wait cursor is cleared before the editor opens, so the modal editor shows
                // the normal cursor.
                view.showDefaultCursor();

                if (!view.ApresentaLancamentoContabil(lancamento))
                    return;

                recuperaRazao();
                carregaRazao();
            }
            catch (ArgumentOutOfRangeException)
            {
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
        /// Deletes the entry behind the first selected row. Confirmation comes before the service
        /// lookup, so a cancelled deletion makes no request.
        /// </summary>
        public void ExcluiLancamento(IEnumerable<int> indices)
        {
            try
            {
                if (!IsExclusaoHabilitada)
                    return;

                ValidadorDeIndices.Valida(indices, canBeEmpty: true);
                var idLancamento = Convert.ToInt32(Itens[indices.First()].IdMovimentacao);
                if (idLancamento <= 0)
                    return;

                if (!view.Confirma("Confirma exclusão?"))
                    return;

                view.showWaitCursor();
                //consulta o lançamento na API para verificar a origem
                var lancamento = WebserviceClients.Services.ContabilidadeGerencial.ConsultaLancamentoContabil(Login.SessionId, idLancamento);
                if (lancamento == null)
                    throw new Exception("Lançamento não encontrado!");

                view.showDefaultCursor();

                // Only entries whose Origem is one of these four values can be deleted from this
                // screen. Any other origin stops with an error before the delete request is sent.
                if (lancamento.Origem != "Manual" &&
                    lancamento.Origem != "ImplantacaoDeSaldo" &&
                    lancamento.Origem != "RateioPorCapacidade" &&
                    lancamento.Origem != "Rateio")
                {
                    throw new Exception("O lançamento selecionado deve ser excluído a partir da transação geradora!");
                }

                view.showWaitCursor();
                WebserviceClients.Services.ContabilidadeGerencial.ExcluiLancamentoContabil(Login.SessionId, lancamento.Id);

                view.showDefaultCursor();
                recuperaRazao();
                carregaRazao();
            }
            catch (ArgumentOutOfRangeException)
            {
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
        /// Prepares a new manual entry from an existing one. The saving itself is left to the
        /// view's editor.
        /// </summary>
        public void CopiaLancamento(IEnumerable<int> indices)
        {
            try
            {
                if (!IsInclusaoHabilitada)
                    return;

                ValidadorDeIndices.Valida(indices, canBeEmpty: true);
                var idLancamento = Convert.ToInt32(Itens[indices.First()].IdMovimentacao);
                if (idLancamento <= 0)
                    return;

                view.showWaitCursor();
                var lancamentoOrigem = WebserviceClients.Services.ContabilidadeGerencial.ConsultaLancamentoContabil(Login.SessionId, idLancamento);
                if (lancamentoOrigem == null)
                    throw new Exception("Lançamento não encontrado!");

                view.showDefaultCursor();

                // The ids of the clone and of each partida are set to 0, the origin to Manual, and
                // IdOrigem to 0. This presents the copy to the editor as a new entry without a
                // link to the source transaction.
                var lancamento = lancamentoOrigem.Clona();
                lancamento.Id = 0;
                lancamento.Origem = "Manual";
                lancamento.IdOrigem = 0;

                foreach (var partida in lancamento.Partidas)
                {
                    partida.Id = 0;
                    partida.IdLancamento = 0;
                }

                if (!view.ApresentaLancamentoContabil(lancamento))
                    return;

                recuperaRazao();
                carregaRazao();
            }
            catch (ArgumentOutOfRangeException)
            {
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
        /// Moves every selected partida to another account, optionally with a new cost center or
        /// business unit, in a single request to the service.
        /// </summary>
        public void ReclassificaLancamentos(IEnumerable<int> indices)
        {
            try
            {
                if (!IsReclassificacaoHabilitada)
                    throw new Exception("Sem permissão!");

                // Unlike the single-entry actions, this check also receives the last valid index
                // of Itens, so every selected position is checked against the current grid.
                ValidadorDeIndices.Valida(indices, Itens.LastIndex);
                var itensSelecionados = indices.Select(i => Itens[i]).ToList();
                // Opening and closing balance rows are not partidas and cannot be moved, so a
                // selection that includes one is rejected as a whole.
                if (itensSelecionados.Any(i => i.Item.IsSaldoInicial || i.Item.IsSaldoFinal))
                    throw new Exception("Seleção incorreta!");

                var conta = view.SelecionaContaContabil(Cache.ContaContabilCache.ContasAtivas, false);
                if (conta == null)
                    return;

                CentroDeCustoDTO centroDeCusto = null;
                UnidadeDeNegocioDTO unidadeDeNegocio = null;
                // When the target account requires cost centers, only the cost center question is
                // asked, and the business unit question is reached only for accounts that need a
                // unit and no cost center. Answering yes to "keep original" leaves the matching id
                // null in the request.
                if (conta.ExigeCentroDeCustos)
                {
                    if (!view.Confirma("Manter o centro de custos original?"))
                    {
                        centroDeCusto = view.SelecionaCentroDeCusto();
                        if (centroDeCusto == null)
                            return;
                    }
                }
                else if (conta.ExigeUnidadeDeNegocios &&
                    !view.Confirma("Manter a unidade de negócios original?"))
                {
                    unidadeDeNegocio = view.SelecionaUnidadeDeNegocio(Cache.UnidadeDeNegocioCache.UnidadesFilhasAtivas);
                    if (unidadeDeNegocio == null)
                        return;
                }

                var reclassificacaoDeLancamentos = new ReclassificacaoDePartidasContabeisDTO()
                {
                    Partidas = new List<ReclassificacaoDePartidasContabeisDTO.Partida>(),
                    IdConta = conta.Id,
                    IdCentroDeCustos = centroDeCusto?.Id,
                    IdUnidadeDeNegocio = centroDeCusto?.IdUnidade ?? unidadeDeNegocio?.Id
                };

                foreach (var item in itensSelecionados)
                {
                    var partida = new ReclassificacaoDePartidasContabeisDTO.Partida()
                    {
                        IdLancamento = item.Item.IdMovimentacao.ToInt(),
                        IdPartida = item.Item.IdPartida,
                    };
                    reclassificacaoDeLancamentos.Partidas.Add(partida);
                };

                // Final confirmation is asked after the request has been built, so every dialog
                // can still cancel with nothing sent.
                if (!view.Confirma("Confirma a reclassificação?"))
                    return;

                view.showWaitCursor();
                RestClient.Post("ContabilidadeGerencialAPI/Lancamentos/Reclassifica", reclassificacaoDeLancamentos);
                view.showDefaultCursor();
                recuperaRazao();
                carregaRazao();
            }
            catch (ArgumentOutOfRangeException)
            {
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
        /// Opens an opening balance entry dated on the DATA_IMPLANTACAO_SALDO_CONTABIL system
        /// parameter. Unlike IncluiLancamento, it adds no starting lines.
        /// </summary>
        public void ImplantaSaldoInicial()
        {
            try
            {
                if (!IsImplantacaoDeSaldosHabilitada)
                    return;

                var lancamento = new LancamentoContabilDTO {
                    IdEmpresa = Login.GetPreferenciaAsInt("ID_EMPRESA", Cache.EmpresaCache.Empresas.FirstOrDefault().Id),
                    IdAnoAgricola = Login.GetPreferenciaAsInt("ID_ANO_AGRICOLA", Cache.AnoAgricolaCache.AnosAgricolas.FirstOrDefault().Id),
                    Origem = "ImplantacaoDeSaldo",
                    DataReferencia = DateTime.SpecifyKind(DataImplantacaoSaldo, DateTimeKind.Utc),
                    Historico = "IMPLANTAÇÃO DE SALDO",
                };

                if (!view.ApresentaLancamentoContabil(lancamento))
                    return;

                recuperaRazao();
                carregaRazao();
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

        public void Atualiza()
        {
            try
            {
                // Reloads the company and business unit caches before refetching, so names and
                // choices in the dialogs reflect server changes.
                Cache.Atualiza(new List<CacheBase> {
                    Cache.EmpresaCache,
                    Cache.UnidadeDeNegocioCache
                });

                // esses caches serão recaregados na primeira consulta, caso ainda estejam nulos.
                // Para isso basta limpá-los
                CacheLocal.CentrosDeCustos = null;
                // These local caches are set to null along with CentrosDeCustos so that each one
                // is reloaded on its next use.
                CacheLocal.CentrosDeCustosDTO = null;
                CacheLocal.ContratosDeServicosAtivos = null;

                recuperaRazao();
                carregaRazao();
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
        /// Runs automatic reconciliation over the whole ledger. All flags are cleared first, then
        /// matched by document, then by value, in that order. The count shown comes only from the
        /// value step.
        /// </summary>
        public void AutoConciliaPeloValor()
        {
            try
            {
                view.showWaitCursor();
                verificador.LimpaVerificacoes(razao);
                verificador.VerificaDocumentos(razao);
                var numeroDeLancamentosConciliados = verificador.VerificaValores(razao);
                // The verifier changes flags on the detail objects without per-row notifications,
                // so a full binding reset is what makes the grid show them.
                Itens.ResetBindings();
                view.showInfo($"Número de lançamentos conciliados: {numeroDeLancamentosConciliados}");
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
        /// Reconciles around one chosen row by looking for details whose values add up to it. The
        /// row count is checked before the indexes are validated, so zero or several rows give the
        /// message rather than a silent return.
        /// </summary>
        public void AutoConciliaPelaSomaDeValores(IEnumerable<int> indices)
        {
            try
            {
                if (indices.Count() != 1)
                    throw new Exception("Para esta operação, selecione apenas um lançamento!");

                view.showWaitCursor();
                ValidadorDeIndices.Valida(indices, canBeEmpty: true);
                var detalhe = Itens[indices.First()].Item;
                var numeroDeLancamentosConciliados = verificador.VerificaSoma(razao.Detalhes, detalhe);
                Itens.ResetBindings();
                view.showInfo($"Número de lançamentos conciliados: {numeroDeLancamentosConciliados}");
            }
            catch (ArgumentOutOfRangeException)
            {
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
        /// Marks the selected rows as reconciled in memory only. The change reaches the service
        /// through SalvaConciliacoes, which sees it because the detail objects are shared with
        /// razao.Detalhes.
        /// </summary>
        public void MarcaComoConciliados(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);
                view.showWaitCursor();
                var itensSelecionados = indices.Select(i => Itens[i]).ToList();
                // Rejects the whole selection when any row is already reconciled, so no partial
                // marking happens.
                if (itensSelecionados.Any(d => d.Item.IsConciliado))
                    throw new Exception("Para esta operação selecione apenas lançamentos não conciliados!");

                foreach (var item in itensSelecionados)
                {
                    item.Item.IsConciliado = true;
                    item.Notify(item.Conciliado);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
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
        /// Clears every flag in the loaded ledger through the verifier. Nothing is sent until
        /// SalvaConciliacoes runs.
        /// </summary>
        public void MarcaTodosComoNaoConciliados()
        {
            try
            {
                view.showWaitCursor();
                verificador.LimpaVerificacoes(razao);
                Itens.ResetBindings();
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
        /// Unlike MarcaComoConciliados, this accepts rows that are already unreconciled and simply
        /// sets their flag to false again.
        /// </summary>
        public void MarcaComoNaoConciliados(IEnumerable<int> indices)
        {
            try
            {
                ValidadorDeIndices.Valida(indices);
                view.showWaitCursor();
                var itensSelecionados = indices.Select(i => Itens[i]).ToList();
                foreach (var item in itensSelecionados)
                {
                    item.Item.IsConciliado = false;
                    item.Notify(item.Conciliado);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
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
        /// Shows only reconciled movements, without balance rows, built from the data already
        /// loaded. situacoesDic is left untouched, so flag changes made in this view are still
        /// saved against the original snapshot.
        /// </summary>
        public void MostraConciliados()
        {
            try
            {
                var detalhes = razao.Detalhes.Where(d => !d.IsSaldoInicial && !d.IsSaldoFinal && d.IsConciliado).ToList();
                view.showWaitCursor();
                // Change events are suspended while the list is refilled, so the grid refreshes
                // once on ResetBindings instead of once per added row.
                Itens.RaiseListChangedEvents = false;
                Itens.ClearAll();
                foreach (var detalhe in detalhes)
                    Itens.AddItem(new ItemVM(detalhe));
                Itens.RaiseListChangedEvents = true;
                Itens.ResetBindings();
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

        public void MostraNaoConciliados()
        {
            try
            {
                // Mirror of MostraConciliados for rows whose flag is false. After this rebuild,
                // selection indexes refer to this shorter list.
                var detalhes = razao.Detalhes.Where(d => !d.IsSaldoInicial && !d.IsSaldoFinal && !d.IsConciliado).ToList();
                view.showWaitCursor();
                Itens.RaiseListChangedEvents = false;
                Itens.ClearAll();
                foreach (var detalhe in detalhes)
                    Itens.AddItem(new ItemVM(detalhe));
                Itens.RaiseListChangedEvents = true;
                Itens.ResetBindings();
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

        public void MostraTodosOsLancamentos()
        {
            try
            {
                // Rebuilds the grid from the data already loaded, with no new query.
                // carregaSituacoes runs again, so the snapshot is kept and restored afterwards,
                // and flags changed and not saved are still sent on save.
                var situacoes = new Dictionary<int, PartidaDTO>(situacoesDic);
                carregaRazao();
                situacoesDic = situacoes;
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
        /// Sends only the reconciliation changes made since the last load. For example, a partida
        /// loaded as unreconciled and then marked is sent with true, while one that was marked and
        /// then unmarked matches the snapshot and is skipped.
        /// </summary>
        public void SalvaConciliacoes()
        {
            try
            {
                var dto = new ConciliacaoDeRazaoContabilDTO
                {
                    IdContaContabil = filtro?.IdContaContabil ?? 0,
                    Partidas = new List<PartidaDTO>()
                };

                view.showWaitCursor();

                // filtra alterações de situações
                foreach (var detalhe in razao.Detalhes)
                {
                    if (detalhe.IsSaldoInicial || detalhe.IsSaldoFinal)
                        continue;

                    // Partidas missing from the snapshot are skipped, so only rows that were
                    // present at load time can be saved.
                    if (!situacoesDic.TryGetValue(detalhe.IdPartida, out var situacao))
                        continue;

                    if (situacao?.IsConciliado == detalhe.IsConciliado)
                        continue;

                    var partida = new PartidaDTO
                    {
                        IsConciliado = detalhe.IsConciliado,
                        IdPartida = detalhe.IdPartida
                    };
                    dto.Partidas.Add(partida);
                }

                // An empty change set is reported as an error, so no request is made when nothing
                // changed.
                if (!dto.Partidas.Any())
                    throw new Exception("Nenhuma alteração de conciliação encontrada!");

                RestClient.Post("ContabilidadeGerencialAPI/Razao/SalvaConciliacao", dto);
                view.showInfo("Concluído!");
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
        /// Fetches the ledger for the current filter and replaces razao. When access to the account
        /// is denied, the details are cleared but the header data is kept, so the grid shows empty
        /// while the titles still describe the account.
        /// </summary>
        private void recuperaRazao()
        {
            try
            {
                view.showWaitCursor();
                // The whole filter object is posted, including period flags, ids and the forecasts
                // flag.
                razao = RestClient.Post<RazaoContabilDTO>("ContabilidadeGerencialAPI/Razao/Lista", filtro);
                if (!IsAcessoPermitido)
                {
                    razao.Detalhes.Clear();
                    view.showMessage("Conta protegida. Acesso não permitido!");
                }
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
        /// Rebuilds Itens from razao.Detalhes, notifies every header and visibility property, and
        /// takes a new reconciliation snapshot. Any flags changed in memory become the new
        /// baseline, so a reload followed by a save sends nothing for them.
        /// </summary>
        private void carregaRazao()
        {
            try
            {
                view.showWaitCursor();
                Itens.RaiseListChangedEvents = false;
                Itens.ClearAll();
                foreach (var detalhe in razao.Detalhes)
                    Itens.AddItem(new ItemVM(detalhe));
                Itens.RaiseListChangedEvents = true;
                Itens.ResetBindings();
                notify(nameof(DescricaoDaConta));
                notify(nameof(NomesDasEmpresas));
                notify(nameof(Periodo));
                notify(nameof(NomesDosCentrosDeCustos));
                notify(nameof(NomesDasUnidadesDeNegocios));
                notify(nameof(NomesDosAnosAgricolas));
                notify(nameof(IsCentrosDeCustosVisiveis));
                notify(nameof(IsUnidadesDeNegociosVisiveis));
                notify(nameof(IsAnosVisiveis));
                // The snapshot is taken after the grid has been rebuilt. A failure earlier in this
                // method, such as razao still being null after a failed first fetch, leaves the
                // old snapshot in place.
                carregaSituacoes();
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
        /// Records the current flag of every non-balance detail. ToDictionary throws if two details
        /// share an IdPartida, and carregaRazao's catch then shows that error.
        /// </summary>
        private void carregaSituacoes()
        {
            situacoesDic.Clear();
            var situacoes = razao.Detalhes
                .Where(d => !d.IsSaldoInicial && !d.IsSaldoFinal)
                .Select(d => new PartidaDTO { IdPartida = d.IdPartida, IsConciliado = d.IsConciliado });
            situacoesDic = situacoes.ToDictionary(s => s.IdPartida, s => s);
        }

        /// <summary>
        /// Wraps one ledger detail for grid binding. All values are read through from the wrapped
        /// object on each access, so a change to the detail appears once the row or list is
        /// refreshed.
        /// </summary>
        public class ItemVM: VmBase
        {
            public RazaoContabilDTO.Detail Item { get; }
            public string IdMovimentacao => Item.IdMovimentacao;
            public DateTime? Data => Item.Data;
            public DateTime? DataEHoraAtualizacao => Item.DataEHoraAtualizacao;
            public string Descricao => Item.Descricao;
            public string Documento => Item.Documento;
            public decimal? ValorDebito => Item.ValorDebito;
            public decimal? ValorCredito => Item.ValorCredito;
            public decimal? ValorSaldo => Item.ValorSaldo;
            public string AnoAgricola => Item.AnoAgricola;
            public string NomeDoCentroDeCusto => Item.NomeDoCentroDeCusto;
            public string NomeDaUnidadeDeNegocio => Item.NomeDaUnidadeDeNegocio;
            public bool IsSaldoFinal => Item.IsSaldoFinal;
            public bool IsSaldoInicial => Item.IsSaldoInicial;
            /// <summary>
            /// Reconciled rows show "C" in the grid and all others show an empty cell.
            /// </summary>
            public string Conciliado => Item.IsConciliado ? "C" : null;
            /// <summary>
            /// Strips dots, commas, hyphens, slashes, underscores and spaces so documents can be
            /// compared without their formatting, for example "12.345-6/7" becomes "1234567". Null
            /// or empty documents are returned unchanged.
            /// </summary>
            public string DocumentoSemFormatacao => string.IsNullOrEmpty(Item.Documento) ? Item.Documento : Item.Documento.Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "").Replace("_", "").Replace(" ", "");
            /// <summary>
            /// A non-zero credit makes the row a credit. Any other row, including one with both
            /// values null or zero, counts as a debit. For example, a credit of 0 and a debit of 50
            /// give DEBITO with Valor 50.
            /// </summary>
            public string Natureza => Item.ValorCredito != null && Item.ValorCredito.Value != 0 ? "CREDITO" : "DEBITO";
            public decimal? Valor => Item.ValorCredito != null && Item.ValorCredito.Value != 0 ? Item.ValorCredito : Item.ValorDebito;

            public ItemVM(RazaoContabilDTO.Detail item)
            {
                Item = item;
            }
        }
    }
}
