/*
 * Edits one accounting entry (lancamento) and its lines (partidas) for a view that supplies
 * pickers, messages, cursors and closing. The outer view model wraps a LancamentoContabilDTO and
 * shows its partidas through a bindable list of nested Partida wrappers, kept index for index with
 * the DTO's own list. Each wrapper writes straight into its partida DTO and can call back into the
 * parent to refresh the totals. Names come from lookups in the shared caches and are written back
 * as "id - name" text. Salva validates, asks for confirmation in two cases, sends the entry to the
 * ContabilidadeGerencial service and closes the view.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Domain.entity;
using Domain.selectable;
using Facilities;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.contabil.Interfaces;
using IxsaVan.viewModel;
using Infra.Type;
using Infra.TypeExtension;
using WebserviceClients.Services;

#endregion

namespace IxsaVan.contabil.ViewModels
{
    public class LancamentoContabilViewModel : VmBase
    {
        /// <summary>
        /// The view is the only route to the user: every picker, confirmation, error message and
        /// cursor change goes through it.
        /// </summary>
        private readonly ILancamentoContabilView       view;
        /// <summary>
        /// The entry being edited; every property setter writes into it, so the object the caller
        /// passed in changes as the user types, before anything is saved.
        /// </summary>
        private readonly LancamentoContabilDTO         lancamento;
        /// <summary>
        /// Lazily loaded list of rural properties for the current company; it stays null until the
        /// first F3 pick and is reset whenever IdEmpresa changes.
        /// </summary>
        private          ImoveisRuraisDTO imoveisRurais;

        /// <summary>
        /// The cache-backed properties here are re-read on every access rather than captured at
        /// construction.
        /// </summary>
        public List<AnoAgricolaDTO> AnosAgricolas => Cache.AnoAgricolaCache.AnosAgricolas;
        public List<EmpresaDTO>     Empresas      => Cache.EmpresaCache.Empresas;
        public bool                 IsModoConsulta { get; }
        /// <summary>
        /// When this parameter is on, a partida on the supplier-advances account also opens the
        /// business-unit picker, as coded in SelecionaUnidadeDeNegocioOuCentroDeCustos and the
        /// NomeDaUnidadeOuCentro setter.
        /// </summary>
        public bool                 IsIncluirAdiantamentosNoResultadoRegimeDeCaixa => Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("INCLUIR_ADIANTAMENTOS_NO_RESULTADO_REGIME_DE_CAIXA");
        /// <summary>
        /// History can be edited for every origin except "ImplantacaoDeSaldo".
        /// </summary>
        public bool                 IsHistoricoHabilitado => lancamento.Origem != "ImplantacaoDeSaldo";
        public bool                 IsOrigemVisivel => lancamento.Origem != "Manual";
        public bool                 IsContratoDeServicosVisivel => Login.PodeAcessar(263);
        public bool                 IsImoveisVisiveis => Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IRPF_ATIVADO");
        public bool                 IsEtapaDeProducaoVisivel => lancamento.IdEtapaDeProducao != null;

        /// <summary>
        /// Builds the shortcut hint line, leaving out F3 and F7 when their features are hidden, so
        /// it always matches what the user can actually use.
        /// </summary>
        public string DescricaoTeclasDeAtalho
        {
            get
            {
                var atalhos = new List<string>();
                atalhos.Add("Ins-Inclui");
                atalhos.Add("Del-Exclui");
                if (IsImoveisVisiveis)
                {
                    atalhos.Add("F3-Imóveis");
                }
                atalhos.Add("F5-Contas frequentes");
                atalhos.Add("Ctrl+F5-Contas");
                atalhos.Add("F6-Centros/unidades");
                if (IsContratoDeServicosVisivel)
                {
                    atalhos.Add("F7-Contratos");
                }
                atalhos.Add("F8-Clientes/fornecedores");
                atalhos.Add("F9-Contra-partida");
                // With both optional shortcuts off, the seven remaining entries are passed to
                // FromList with a three-space separator.
                return atalhos.FromList("   ");
            }
        }

        public int    MaiorGrau                        => Cache.ContaContabilCache.MaiorGrau;
        public ContaContabilDTO ContaDeAdiantamentosAFuncionarios => Cache.ContaContabilCache.ConsultaContaParametrizada("CONTA_CONTABIL_ADIANTAMENTOS_A_FUNCIONARIOS");
        public ContaContabilDTO ContaDeEmprestimosAFuncionarios   => Cache.ContaContabilCache.ConsultaContaParametrizada("CONTA_CONTABIL_EMPRESTIMOS_A_FUNCIONARIOS");

        /// <summary>
        /// Shown as dd/MM/yyyy text; both null and DateTime.MinValue show as an empty string.
        /// </summary>
        public string DataReferencia
        {
            get => lancamento.DataReferencia != null && lancamento.DataReferencia != DateTime.MinValue ? lancamento.DataReferencia.Value.ToString("dd/MM/yyyy") : string.Empty;
            set
            {
                // Comparing against the formatted getter value means retyping the same date text
                // does not re-parse it or raise a notification.
                if (string.Equals(DataReferencia, value, StringComparison.Ordinal))
                {
                    return;
                }
                lancamento.DataReferencia = value.FormatAndParse();
                notificaPropriedade(() => DataReferencia);
            }
        }

        /// <summary>
        /// Changing the year also copies its AnoFormatado into the DTO's NomeDoAnoAgricola; an id
        /// not found in AnosAgricolas leaves that name empty.
        /// </summary>
        public int IdAnoAgricola
        {
            get => lancamento.IdAnoAgricola;
            set
            {
                if (IdAnoAgricola == value)
                {
                    return;
                }
                lancamento.IdAnoAgricola = value;
                var ano = AnosAgricolas.FirstOrDefault(a => a.Id == lancamento.IdAnoAgricola);
                lancamento.NomeDoAnoAgricola = ano == null ? string.Empty : ano.AnoFormatado;
                notificaPropriedade(() => IdAnoAgricola);
            }
        }

        public int IdEmpresa
        {
            get => lancamento.IdEmpresa;
            set
            {
                if (IdEmpresa == value)
                {
                    return;
                }
                // Rural properties are listed per company, so the cached list is dropped here and
                // SelecionaImovelRural reloads it for the new company on its next use.
                imoveisRurais = null;
                lancamento.IdEmpresa = value;
                // As with the year, the company name is copied into the DTO, and an id not in
                // Empresas leaves it empty.
                var empresa = Empresas.FirstOrDefault(e => e.Id == lancamento.IdEmpresa);
                lancamento.NomeDaEmpresa = empresa == null ? string.Empty : empresa.Nome;
                notificaPropriedade(() => IdEmpresa);
            }
        }

        public string NumeroDocumento
        {
            get => lancamento.NumeroDocumento;
            set
            {
                if (string.Equals(NumeroDocumento, value, StringComparison.Ordinal))
                {
                    return;
                }
                lancamento.NumeroDocumento = value;
                notificaPropriedade(() => NumeroDocumento);
            }
        }

        public string Historico
        {
            get => lancamento.Historico;
            set
            {
                if (string.Equals(Historico, value, StringComparison.Ordinal))
                {
                    return;
                }
                lancamento.Historico = value;
                notificaPropriedade(() => Historico);
            }
        }

        public bool IsTransferenciaDeSaldo
        {
            get => lancamento.IsTransferenciaDeSaldo;
            set
            {
                if (IsTransferenciaDeSaldo == value)
                {
                    return;
                }
                lancamento.IsTransferenciaDeSaldo = value;
                notificaPropriedade(() => IsTransferenciaDeSaldo);
            }
        }

        /// <summary>
        /// Totals come from the DTO and are not cached; partida edits and deletions re-notify these
        /// two names so bound controls read them again.
        /// </summary>
        public decimal             TotalDebitos           => lancamento.TotalDebitos;
        public decimal             TotalCreditos          => lancamento.TotalCreditos;
        public string              DescricaoOrigem        => lancamento.DescricaoOrigem;
        public int?                IdEtapaDeProducao      => lancamento.IdEtapaDeProducao;
        public string              NomeDaEtapaDeProducao  => lancamento.NomeDaEtapaDeProducao;
        /// <summary>
        /// Bindable mirror of lancamento.Partidas: IncluiPartida and ExcluiPartida change both
        /// lists at the same index, so row i of this list wraps item i of the DTO list.
        /// </summary>
        public ExtendedBindingList<Partida> Partidas           { get; } = new ExtendedBindingList<Partida>();

        /// <summary>
        /// The query mode flag is fixed here, and the wrapper list is filled once from the entry's
        /// existing partidas.
        /// </summary>
        public LancamentoContabilViewModel(ILancamentoContabilView view, LancamentoContabilDTO lancamento, bool isModoConsulta)
        {
            this.view = view;
            this.lancamento = lancamento;
            IsModoConsulta = isModoConsulta;
            carregaPartidas();
        }

        /// <summary>
        /// The picker runs with the wait cursor on, and the finally block turns it off on every
        /// path, including cancel.
        /// </summary>
        public void SelecionaConta(int indice)
        {
            try
            {
                view.showWaitCursor();
                // An index outside the list throws ArgumentOutOfRangeException, which the first
                // catch swallows without any message; other errors are shown to the user.
                var partida = Partidas[indice];
                var conta = view.SelecionaContaContabil(false);
                // A null result means the user cancelled, and the partida stays unchanged.
                if (conta == null)
                {
                    return;
                }
                partida.AtribuiConta(conta);
                // ResetBindings refreshes the grid, since AtribuiConta changes several partida
                // fields at once.
                Partidas.ResetBindings();
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void SelecionaClienteFornecedor(int indice)
        {
            try
            {
                view.showWaitCursor();
                var partida = Partidas[indice];
                // The picker gets the cached clients and suppliers sorted by Nome.
                var clientesFornecedores = Cache.ClienteFornecedorCache.ClientesFornecedores.OrderBy(c => c.Nome);
                var clifor = view.SelecionaClienteFornecedor(clientesFornecedores);
                if (clifor == null)
                {
                    return;
                }
                partida.AtribuiClienteFornecedor(clifor);
                Partidas.ResetBindings();
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// One shortcut serves both fields: accounts that require a cost centre open the
        /// cost-centre picker, and other accounts may open the business-unit picker.
        /// </summary>
        public void SelecionaUnidadeDeNegocioOuCentroDeCustos(int indice)
        {
            try
            {
                view.showWaitCursor();
                var partida = Partidas[indice];
                if (partida.ExigeCentroDeCustos)
                {
                    var centroDeCusto = view.SelecionaCentroDeCusto();
                    if (centroDeCusto == null)
                    {
                        return;
                    }
                    partida.AtribuiCentroDeCusto(centroDeCusto);
                    Partidas.ResetBindings();
                }
                else
                {
                    // When the supplier-advances parameter has no account, an empty DTO stands in
                    // so the comparison below still runs without a null check.
                    var conta = Cache.ContaContabilCache.ConsultaContaParametrizada("CONTA_CONTABIL_ADIANTAMENTOS_A_FORNECEDORES") ?? new ContaContabilDTO();
                    // The check that the code is not 0 stops a new partida (created with code 0 by
                    // IncluiPartida) from matching an account with a zero code. Example: parameter
                    // on, configured account code 2105 and partida code 2105 give true, so the
                    // unit picker opens even when the account itself does not require a unit.
                    var useAdiantamento = IsIncluirAdiantamentosNoResultadoRegimeDeCaixa && partida.CodigoReduzidoDaContaContabil == conta.CodigoReduzido && conta.CodigoReduzido != 0;
                    if (partida.ExigeUnidadeDeNegocios || useAdiantamento)
                    {
                        var unidadeDeNegocio = view.SelecionaUnidadeDeNegocio(Cache.UnidadeDeNegocioCache.UnidadesFilhasAtivas);
                        if (unidadeDeNegocio == null)
                        {
                            return;
                        }
                        partida.AtribuiUnidadeDeNegocio(unidadeDeNegocio);
                    }
                    // Reached even when no picker was shown, which just refreshes the grid.
                    Partidas.ResetBindings();
                }
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Only contracts listed in CacheLocal.ContratosDeServicosAtivos are offered. Picking one
        /// also overwrites the partida's unit and clears its cost centre (see
        /// AtribuiContratoDeServicos).
        /// </summary>
        public void SelecionaContratoDeServicos(int indice)
        {
            try
            {
                view.showWaitCursor();
                var partida = Partidas[indice];
                var contrato = view.SelecionaContratoDeServicos(CacheLocal.ContratosDeServicosAtivos);
                if (contrato == null)
                {
                    return;
                }
                partida.AtribuiContratoDeServicos(contrato);
                Partidas.ResetBindings();
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void SelecionaImovelRural(int indice)
        {
            try
            {
                // In query mode, or when the IRPF parameter is off, the call does nothing at all,
                // not even a cursor change.
                if (IsModoConsulta)
                    return;

                if (!IsImoveisVisiveis)
                    return;

                var partida = Partidas[indice];
                // The service is called only when nothing is cached for the current company. Later
                // picks reuse the list until IdEmpresa clears it.
                if (imoveisRurais == null)
                {
                    view.showWaitCursor();
                    imoveisRurais = Imobilizado.ListaImoveisHabilitadosParaLancamentos(Login.SessionId, lancamento.IdEmpresa);
                    // The default cursor is restored right after loading, before the picker opens,
                    // and the finally block restores it again on any path.
                    view.showDefaultCursor();
                }
                var selectables        = new ExtendedSelectableListFactory().Create(imoveisRurais.Itens);
                var imovelSelecionado  = view.SelecionaItem("Selecione o imóvel", selectables);
                if (imovelSelecionado == null)
                {
                    return;
                }
                // Written through the wrapper property, which also turns an id of 0 into null.
                partida.IdImovelRural = imovelSelecionado.Id;
                Partidas.ResetBindings();
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Adds the new partida to the DTO list and the wrapper list in the same order, which keeps
        /// the index pairing. It starts with account code 0, which matches no advances account in
        /// the unit checks.
        /// </summary>
        public void IncluiPartida()
        {
            var partida = new LancamentoContabilDTO.Partida {CodigoReduzidoDaContaContabil = 0};
            lancamento.Partidas.Add(partida);
            Partidas.AddItem(new Partida(partida, this));
            Partidas.ResetBindings();
        }

        public void ExcluiPartida(int indice)
        {
            try
            {
                view.showWaitCursor();
                // The wrapper is removed first, so a bad index throws before the DTO list is
                // touched and both lists stay the same length.
                Partidas.RemoveAt(indice);
                lancamento.Partidas.RemoveAt(indice);
                Partidas.ResetBindings();
                // The totals change without any setter running, so the two names are notified by
                // hand.
                notify(nameof(TotalDebitos));
                notify(nameof(TotalCreditos));
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Any exception from validation, the service call or the view lands in the single catch
        /// and is shown as a message; the view only closes after a successful save.
        /// </summary>
        public void Salva()
        {
            try
            {
                lancamento.Valida();
                // If any partida uses the employee-advances account with no client or supplier
                // (null or 0), the user must confirm before the save goes on; answering no returns
                // with nothing saved. The check is skipped when the parameter names no account.
                if (ContaDeAdiantamentosAFuncionarios != null && lancamento.Partidas.Where(p => p.IdContaContabil == ContaDeAdiantamentosAFuncionarios.Id && (p.IdClienteFornecedor == null || p.IdClienteFornecedor == 0)).ToList().Any() && !view.Confirma("Para melhor controle, recomenda-se vincular lançamentos de adiantamentos aos respectivos funcionários.\nContinua sem vincular?"))
                {
                    return;
                }
                // The same confirmation for the employee-loans account; both checks can ask in
                // turn before a single save.
                if (ContaDeEmprestimosAFuncionarios != null && lancamento.Partidas.Where(p => p.IdContaContabil == ContaDeEmprestimosAFuncionarios.Id && (p.IdClienteFornecedor == null || p.IdClienteFornecedor == 0)).ToList().Any() && !view.Confirma("Para melhor controle, recomenda-se vincular lançamentos de empréstimos aos respectivos funcionários.\nContinua sem vincular?"))
                {
                    return;
                }
                view.showWaitCursor();
                var identificador = ContabilidadeGerencial.SalvaLancamentoContabil(
                    sessionid: Login.SessionId,
                    pLancamento: lancamento
                );
                // Copying back the returned Id and TimeStamp lets the caller's DTO identify the
                // stored record after the view closes.
                lancamento.Id        = identificador.Id;
                lancamento.TimeStamp = identificador.TimeStamp;
                // The year and company just used are stored as user preferences.
                Login.SetPreferencia("ID_ANO_AGRICOLA", lancamento.IdAnoAgricola);
                Login.SetPreferencia("ID_EMPRESA",      lancamento.IdEmpresa);
                view.Fecha(true);
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Called only from the constructor, so each existing DTO partida gets exactly one wrapper
        /// in the same order.
        /// </summary>
        private void carregaPartidas()
        {
            foreach (var partida in lancamento.Partidas)
            {
                Partidas.AddItem(new Partida(partida, this));
            }
        }

        #region Partida
        /// <summary>
        /// Grid row wrapper for one partida DTO. Each text setter takes what the user typed,
        /// resolves it to an id through ExtratorDeCodigos and the caches, and rewrites the text as
        /// "id - name"; on any failure it clears the related fields instead.
        /// </summary>
        public class Partida : VmBase
        {
            private readonly LancamentoContabilDTO.Partida partida;
            /// <summary>
            /// Parent reference, used to read MaiorGrau and the advances flag and to raise its
            /// total notifications.
            /// </summary>
            private readonly LancamentoContabilViewModel   viewModel;

            public int Id => partida.Id;

            public string NomeDaContaContabil
            {
                get => partida.NomeDaContaContabil;
                // Typed text is resolved to an active account at the deepest level (Grau equal to
                // MaiorGrau) with that reduced code. Example: an account with code 1501 named
                // Caixa ends up displayed as "1501 - Caixa".
                set
                {
                    if (string.Equals(NomeDaContaContabil, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    partida.NomeDaContaContabil = value;
                    try
                    {
                        partida.CodigoReduzidoDaContaContabil = new ExtratorDeCodigos().ExtraiCodigo(partida.NomeDaContaContabil);
                        var conta = Cache.ContaContabilCache.Contas.FirstOrDefault(c => c.CodigoReduzido == partida.CodigoReduzidoDaContaContabil && c.Ativa && c.Grau == viewModel.MaiorGrau);
                        // When no such account exists, FirstOrDefault returns null and reading
                        // conta.Id throws, so the catch clears the account id, name and both
                        // requirement flags. The extracted code, however, keeps whatever was
                        // assigned before the failure.
                        partida.IdContaContabil = conta.Id;
                        partida.NomeDaContaContabil = $"{conta.CodigoReduzido} - {conta.Nome}";
                        partida.ExigeCentroDeCustos = conta.ExigeCentroDeCustos;
                        partida.ExigeUnidadeDeNegocios = conta.ExigeUnidadeDeNegocios;
                    }
                    catch
                    {
                        partida.IdContaContabil = 0;
                        partida.NomeDaContaContabil = string.Empty;
                        partida.ExigeCentroDeCustos = false;
                        partida.ExigeUnidadeDeNegocios = false;
                    }
                    notify(nameof(NomeDaContaContabil));
                    notificaPropriedade(() => NomeDaContaContabil);
                }
            }

            public int? CodigoReduzidoDaContaContabil => partida.CodigoReduzidoDaContaContabil;

            public string NomeDaUnidadeOuCentro
            {
                get => partida.NomeDaUnidadeOuCentro;
                set
                {
                    if (string.Equals(NomeDaUnidadeOuCentro, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    partida.NomeDaUnidadeOuCentro = value;
                    // The account's requirement flags decide what the text means: a cost-centre id
                    // when a centre is required, otherwise a business-unit id, or nothing.
                    if (partida.ExigeCentroDeCustos)
                    {
                        try
                        {
                            partida.IdCentroDeCustos = new ExtratorDeCodigos().ExtraiCodigo(partida.NomeDaUnidadeOuCentro);
                            // A matching cost centre also sets its unit. An unknown id leaves
                            // centro null, so the dereference throws and the catch clears the
                            // centre, the unit and the text.
                            var centro = CacheLocal.CentrosDeCustos.FirstOrDefault(c => c.Id == partida.IdCentroDeCustos);
                            partida.NomeDaUnidadeOuCentro = centro.CodigoENome;
                            partida.IdUnidadeDeNegocios = centro.IdUnidade;
                        }
                        catch
                        {
                            partida.IdCentroDeCustos = null;
                            partida.IdUnidadeDeNegocios = null;
                            partida.NomeDaUnidadeOuCentro = string.Empty;
                        }
                        notify(nameof(NomeDaUnidadeOuCentro));
                    }
                    else
                    {
                        // Same supplier-advances test as in the parent's picker method, so typing
                        // and picking accept the same cases.
                        var conta = Cache.ContaContabilCache.ConsultaContaParametrizada("CONTA_CONTABIL_ADIANTAMENTOS_A_FORNECEDORES") ?? new ContaContabilDTO();
                        var useAdiantamento = viewModel.IsIncluirAdiantamentosNoResultadoRegimeDeCaixa && partida.CodigoReduzidoDaContaContabil == conta.CodigoReduzido && conta.CodigoReduzido != 0;
                        if (partida.ExigeUnidadeDeNegocios || useAdiantamento)
                        {
                            try
                            {
                                partida.IdUnidadeDeNegocios = new ExtratorDeCodigos().ExtraiCodigo(partida.NomeDaUnidadeOuCentro);
                                var unidade = Cache.UnidadeDeNegocioCache.Consulta(partida.IdUnidadeDeNegocios.Value);
                                partida.NomeDaUnidadeOuCentro = $"{unidade.Id} - {unidade.Nome}";
                                // A unit typed directly replaces any cost centre on the row.
                                partida.IdCentroDeCustos = null;
                            }
                            catch
                            {
                                partida.IdCentroDeCustos = null;
                                partida.IdUnidadeDeNegocios = null;
                                partida.NomeDaUnidadeOuCentro = string.Empty;
                            }
                            notify(nameof(NomeDaUnidadeOuCentro));
                        }
                        else
                        {
                            // Accounts that need neither a centre nor a unit keep no centre or
                            // unit, so any text typed here is discarded.
                            partida.IdCentroDeCustos = null;
                            partida.IdUnidadeDeNegocios = null;
                            partida.NomeDaUnidadeOuCentro = string.Empty;
                            notify(nameof(NomeDaUnidadeOuCentro));
                        }
                    }
                    notificaPropriedade(() => NomeDaUnidadeOuCentro);
                }
            }

            public string NumeroDoContratoDeServicos
            {
                // Shows nothing without a link id, "Id 12" when there is no contract number, or
                // "Id 12 - Número: ABC" when there is one.
                get
                {
                    if (partida.IdVinculo == null)
                    {
                        return null;
                    }
                    return !string.IsNullOrWhiteSpace(partida.NumeroDoContratoDeServicos) ? $"Id {partida.IdVinculo} - Número: {partida.NumeroDoContratoDeServicos}" : $"Id {partida.IdVinculo}";
                }
                set
                {
                    // Compared against the formatted getter text, so writing back exactly what the
                    // getter shows is a no-op.
                    if (string.Equals(NumeroDoContratoDeServicos, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    partida.NumeroDoContratoDeServicos = value;
                    try
                    {
                        // The default(int?) argument is passed as the second parameter to
                        // ExtraiCodigo.
                        partida.IdVinculo = new ExtratorDeCodigos().ExtraiCodigo(partida.NumeroDoContratoDeServicos, default(int?));
                        var contrato = CacheLocal.ContratosDeServicosAtivos.FirstOrDefault(c => c.Id == partida.IdVinculo);
                        partida.TipoDeVinculo = "Contrato de serviços";
                        // When no active contract has the extracted id, the null-conditional reads
                        // clear the number and unit, and then the unit-name line throws on
                        // contract. That throw lands in the catch, which clears the link, number,
                        // unit and name.
                        partida.NumeroDoContratoDeServicos = contrato?.NumeroContrato;
                        partida.IdCentroDeCustos = null;
                        partida.IdUnidadeDeNegocios = contrato?.IdUnidadeDeNegocio;
                        partida.NomeDaUnidadeOuCentro = $"{contrato.IdUnidadeDeNegocio} - {contrato.NomeDaUnidadeDeNegocio}";
                    }
                    catch
                    {
                        partida.IdVinculo = null;
                        partida.TipoDeVinculo = null;
                        partida.NumeroDoContratoDeServicos = null;
                        partida.IdUnidadeDeNegocios = null;
                        partida.NomeDaUnidadeOuCentro = string.Empty;
                    }
                    notify(nameof(NumeroDoContratoDeServicos));
                    notify(nameof(NomeDaUnidadeOuCentro));
                    notificaPropriedade(() => NumeroDoContratoDeServicos);
                }
            }

            public int? IdImovelRural
            {
                get => partida.IdImovelRural;
                set
                {
                    if (Equals(IdImovelRural, value))
                    {
                        return;
                    }
                    // Zero and null both mean no property; zero is stored as null.
                    partida.IdImovelRural = value == 0 ? null : value;
                    notificaPropriedade(() => IdImovelRural);
                }
            }

            public string NomeDoClienteFornecedor
            {
                get => partida.NomeDoClienteFornecedor;
                set
                {
                    if (string.Equals(NomeDoClienteFornecedor, value, StringComparison.Ordinal))
                    {
                        return;
                    }

                    partida.NomeDoClienteFornecedor = value;
                    try
                    {
                        // An id with no cached client or supplier leads into the catch, which
                        // clears both the id and the name.
                        partida.IdClienteFornecedor = new ExtratorDeCodigos().ExtraiCodigo(partida.NomeDoClienteFornecedor);
                        var clifor = Cache.ClienteFornecedorCache.Consulta(partida.IdClienteFornecedor);
                        partida.NomeDoClienteFornecedor = $"{clifor.Id} - {clifor.Nome}";
                    }
                    catch
                    {
                        partida.IdClienteFornecedor = null;
                        partida.NomeDoClienteFornecedor = string.Empty;
                    }
                    notify(nameof(NomeDoClienteFornecedor));
                    notificaPropriedade(() => NomeDoClienteFornecedor);
                }
            }

            /// <summary>
            /// A partida carries either a debit or a credit: setting the debit clears the credit,
            /// and both parent totals are re-notified.
            /// </summary>
            public decimal? ValorDebito
            {
                get => partida.ValorDebito;
                set
                {
                    if (Equals(ValorDebito, value))
                    {
                        return;
                    }
                    partida.ValorDebito  = value;
                    partida.ValorCredito = null;
                    notify(nameof(ValorCredito));
                    viewModel.notify(nameof(viewModel.TotalDebitos));
                    viewModel.notify(nameof(viewModel.TotalCreditos));
                    notificaPropriedade(() => ValorDebito);
                }
            }

            /// <summary>
            /// Mirror of ValorDebito: setting a credit clears the debit.
            /// </summary>
            public decimal? ValorCredito
            {
                get => partida.ValorCredito;
                set
                {
                    if (Equals(ValorCredito, value))
                    {
                        return;
                    }
                    partida.ValorCredito = value;
                    partida.ValorDebito  = null;
                    notify(nameof(ValorDebito));
                    viewModel.notify(nameof(viewModel.TotalDebitos));
                    viewModel.notify(nameof(viewModel.TotalCreditos));
                    notificaPropriedade(() => ValorCredito);
                }
            }

            public bool ExigeCentroDeCustos   => partida.ExigeCentroDeCustos;
            public bool ExigeUnidadeDeNegocios => partida.ExigeUnidadeDeNegocios;

            public Partida(LancamentoContabilDTO.Partida partida, LancamentoContabilViewModel viewModel)
            {
                this.partida = partida;
                this.viewModel = viewModel;
            }

            /// <summary>
            /// Used by the account picker. Unlike the typed path, it copies the chosen account as
            /// given, with no activity or level check.
            /// </summary>
            public void AtribuiConta(ContaContabilDTO conta)
            {
                partida.IdContaContabil = conta.Id;
                partida.CodigoReduzidoDaContaContabil = conta.CodigoReduzido;
                partida.NomeDaContaContabil = $"{conta.CodigoReduzido} - {conta.Nome}";
                partida.ExigeCentroDeCustos = conta.ExigeCentroDeCustos;
                partida.ExigeUnidadeDeNegocios = conta.ExigeUnidadeDeNegocios;
                notify(nameof(NomeDaContaContabil));
            }

            public void AtribuiClienteFornecedor(ClienteFornecedorDTO clifor)
            {
                partida.IdClienteFornecedor = clifor.Id;
                partida.NomeDoClienteFornecedor = $"{clifor.Id} - {clifor.Nome}";
                notify(nameof(NomeDoClienteFornecedor));
            }

            /// <summary>
            /// Setting a cost centre also sets the unit from that centre's IdUnidade.
            /// </summary>
            public void AtribuiCentroDeCusto(CentroDeCustoDTO centroDeCusto)
            {
                partida.IdCentroDeCustos = centroDeCusto.Id;
                partida.NomeDaUnidadeOuCentro = $"{centroDeCusto.Id} - {centroDeCusto.Nome}";
                partida.IdUnidadeDeNegocios = centroDeCusto.IdUnidade;
                notify(nameof(NomeDaUnidadeOuCentro));
            }

            /// <summary>
            /// A picked unit replaces any cost centre on the row.
            /// </summary>
            public void AtribuiUnidadeDeNegocio(UnidadeDeNegocioDTO unidadeDeNegocio)
            {
                partida.IdCentroDeCustos = null;
                partida.IdUnidadeDeNegocios = unidadeDeNegocio.Id;
                partida.NomeDaUnidadeOuCentro = $"{unidadeDeNegocio.Id} - {unidadeDeNegocio.Nome}";
                notify(nameof(NomeDaUnidadeOuCentro));
            }

            /// <summary>
            /// The contract sets the link type and number, replaces the unit with its own, and
            /// clears the cost centre. The stored number is "Id - number", or just the Id when the
            /// contract has no number.
            /// </summary>
            public void AtribuiContratoDeServicos(DataTransfer.Proxy.ContratoDeServicosProxy contrato)
            {
                partida.IdVinculo = contrato.Id;
                partida.TipoDeVinculo = "Contrato de serviços";
                partida.NumeroDoContratoDeServicos = string.IsNullOrEmpty(contrato.NumeroContrato) ? contrato.Id.ToString() : contrato.Id + " - " +  contrato.NumeroContrato;
                partida.IdCentroDeCustos = null;
                partida.IdUnidadeDeNegocios = contrato.IdUnidadeDeNegocio;
                partida.NomeDaUnidadeOuCentro = $"{contrato.IdUnidadeDeNegocio} - {contrato.NomeDaUnidadeDeNegocio}";
                notify(nameof(NumeroDoContratoDeServicos));
                notify(nameof(NomeDaUnidadeOuCentro));
            }
        }
        #endregion
    }
}
