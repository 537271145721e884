/*
 * Lists invoices and acts on them, asking the view through IFaturasView for every choice,
 * confirmation and dialog. The month tree is fetched from the sales service at construction and
 * again after an invoice is added, edited or deleted, and the view then reloads it. The fields mes
 * and ano hold the period last listed, so a refresh can re-select that month or reload the year or
 * the full list. Loading, searching and sorting each remove the old totals row and append a new
 * TotalVM built over the other rows. Actions take the grid's selected indexes, and any exception
 * they raise is shown as a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Domain.entity;
using Domain.selectable;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.faturamento.Interfaces;
using IxsaVan.viewModel;
using Infra.Type;
using WebserviceClients.Rest;
using WebserviceClients.Services;

namespace IxsaVan.faturamento.ViewModels
{
    /// <summary>
    /// The invoice list: the tree of months with invoices, the invoices of the chosen month (or
    /// year, or all) with a totals row last, and the actions on the selected invoices.
    /// </summary>
    public class FaturasViewModel : VmBase
    {
        private readonly IFaturasView view;
        /// <summary>
        /// A mes of 0 with a year set means the whole year, and both at 0 mean every invoice.
        /// Atualiza and ExcluiFatura branch on mes &gt; 0.
        /// </summary>
        private int mes;
        private int ano;
        /// <summary>
        /// Kept so that carregaFaturas applies the current search again to a freshly loaded list.
        /// </summary>
        private string textoParaBusca;

        public ExtendedBindingList<FaturaVM> Faturas { get; } = new ExtendedBindingList<FaturaVM>();

        public ArvoreDeMesesVM ArvoreDeMeses { get; private set; }

        public string TextoParaBusca
        {
            get { return textoParaBusca; }
            set
            {
                // The comparison is ordinal, so a change of case alone counts as new text and runs
                // the search again.
                if (string.Equals(textoParaBusca, value, StringComparison.Ordinal))
                {
                    return;
                }

                textoParaBusca = value;
                notify(nameof(TextoParaBusca));
                // The totals row is taken out while searching and rebuilt over the rows found.
                Faturas.RemoveItem(Faturas.LastOrDefault(f => f is TotalVM));
                Faturas.Search(textoParaBusca);
                Faturas.AddItem(new TotalVM(Faturas));
            }
        }

        /// <summary>
        /// Each flag is evaluated on every read, through Login.PodeAcessar with the operation that
        /// guards the matching action.
        /// </summary>
        public bool IsInclusaoPermitida => Login.PodeAcessar(Operacoes.IncluiFatura);
        public bool IsAlteracaoPermitida => Login.PodeAcessar(Operacoes.AlteraFatura);
        public bool IsExclusaoPermitida => Login.PodeAcessar(Operacoes.ExcluiFatura);
        public bool IsConsultaDoLancamentoContabilPermitida => Login.PodeAcessar(Operacoes.ConsultaLancamentoContabilDeFatura);
        public bool IsEdicaoDoModeloDeEmailPermitida => Login.PodeAcessar(Operacoes.AlteraModeloDeEmailDeFatura);
        public bool IsEnvioDeEmailPermitido => Login.PodeAcessar(Operacoes.EnviaFaturasPorEmail);
        public bool IsGeracaoDeArquivoDeRemessaPermitido => Login.PodeAcessar(Operacoes.GeraArquivoDeRemessa);

        /// <summary>
        /// Together, the two verticals decide the invoice type in selecionaTipoDeFatura.
        /// </summary>
        public bool IsVerticalServicos => Cache.ParametroDeSistemaCache.IsVerticalServicos;
        public bool IsVerticalAgricola => Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IS_VERTICAL_AGRICOLA");

        public FaturasViewModel(IFaturasView view)
        {
            this.view = view;
            // Only the tree is loaded here. The invoice list stays empty until AtribuiMesEAno is
            // called.
            carregaArvore();
        }

        /// <summary>
        /// Month 0 lists the year; month and year 0 list every issued invoice.
        /// </summary>
        public void AtribuiMesEAno(int mes, int ano)
        {
            this.mes = mes;
            this.ano = ano;
            carregaFaturas();
        }

        public void Atualiza()
        {
            carregaArvore();
            view.CarregaArvore();

            // A month is re-selected in the reloaded tree. A year or the full list is loaded again
            // directly.
            if (mes > 0)
            {
                view.SelecionaMes(new DateTime(ano, mes, 1));
                return;
            }

            carregaFaturas();
        }

        public void OrdenaFaturas(string nomeDaPropriedade)
        {
            // The total is taken out before sorting so it is not ordered among the invoices, then
            // rebuilt so it stays last.
            var total = Faturas.LastOrDefault(f => f is TotalVM);
            Faturas.RemoveItem(total);
            Faturas.Sort(nomeDaPropriedade);
            Faturas.AddItem(new TotalVM(Faturas));
        }

        public void IncluiFatura()
        {
            try
            {
                // Null means the user cancelled the type choice, so nothing is created.
                var tipoDeFatura = selecionaTipoDeFatura();
                if (tipoDeFatura == null)
                {
                    return;
                }

                List<int> idsOrigens;
                if (tipoDeFatura == "Vendas")
                {
                    var vendas = view.SelecionaVendasAFaturar();
                    if (vendas == null)
                    {
                        return;
                    }
                    idsOrigens = vendas.Select(v => v.IdOrigem).ToList();
                }
                else
                {
                    var servicos = view.SelecionaServicosAFaturar();
                    if (servicos == null)
                    {
                        return;
                    }
                    idsOrigens = servicos.Select(s => s.IdOrigem).ToList();
                }

                // An empty selection is different from a cancel, which is null, and is reported as
                // an error.
                if (!idsOrigens.Any())
                {
                    throw new Exception("Nenhum item selecionado!");
                }

                view.showWaitCursor();
                // NovaFatura returns the invoice built from the chosen origin ids. If the editor
                // returns false, the list is left as it was.
                var fatura = Services.Vendas.NovaFatura(Login.SessionId, tipoDeFatura, idsOrigens);
                // The cursor is reset before the editor opens. The finally block resets it again
                // when an exception skips this line.
                view.showDefaultCursor();

                if (!view.EditaFatura(fatura, false))
                {
                    return;
                }

                // The tree may gain the month of the new invoice, which is then shown.
                carregaArvore();
                view.CarregaArvore();
                view.SelecionaMes(fatura.DataDeEmissao);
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

        public void AlteraFatura(List<int> indices)
        {
            // Shares editaFatura with ConsultaFatura; the flag passed selects read-only mode.
            editaFatura(indices, false);
        }

        public void ConsultaFatura(List<int> indices)
        {
            editaFatura(indices, true);
        }

        public void ExcluiFatura(List<int> indices)
        {
            try
            {
                var fatura = faturaSelecionada(indices);

                if (!view.Confirma($"Confirma a exclusão da fatura {fatura.Id}?"))
                {
                    return;
                }

                view.showWaitCursor();
                // Id.Value holds because faturasSelecionadas drops the totals row, which is the
                // only row whose Id is null.
                Services.Vendas.ExcluiFatura(Login.SessionId, fatura.Id.Value);
                carregaArvore();
                view.CarregaArvore();
                if (mes > 0)
                {
                    view.SelecionaMes(new DateTime(ano, mes, 1));
                    return;
                }
                carregaFaturas();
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

        public void ConsultaLancamentoContabil(List<int> indices)
        {
            try
            {
                var fatura = faturaSelecionada(indices);

                view.showWaitCursor();
                var lancamento = Services.Vendas.ConsultaLancamentoContabilDaFatura(Login.SessionId, fatura.Id.Value);
                view.showDefaultCursor();

                // A null reply means the invoice has no accounting entry, and this is shown as an
                // error message.
                if (lancamento == null)
                {
                    throw new Exception("A fatura não possui lançamento contábil!");
                }

                view.ApresentaLancamentoContabil(lancamento);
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
        /// The template of the invoices' e-mail is kept per company, so the company is asked
        /// first.
        /// </summary>
        public void AlteraModeloDeEmail()
        {
            try
            {
                var empresa = view.SelecionaEmpresa();
                if (empresa == null)
                {
                    return;
                }

                view.showWaitCursor();
                // The template is looked up by its name and the chosen company's Id. A missing one
                // is reported below.
                var modelo = RestClient.Get<ModeloDeEmailDTO>("AdministracaoAPI/ModelosDeEmail/Modelo", "Fatura de serviços", empresa.Id);
                if (modelo == null)
                {
                    throw new Exception("Modelo de email não encontrado!");
                }
                // The e-mail accounts come from the local cache and are read before the cursor is
                // reset.
                var contas = CacheLocal.ContasDeEmail;
                view.showDefaultCursor();

                view.EditaModeloDeEmail(contas, modelo);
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

        public void EnviaFaturasPorEmail(List<int> indices)
        {
            try
            {
                var faturas = faturasSelecionadas(indices);

                // A single invoice of any other type stops the whole send.
                if (faturas.Any(f => f.TipoDeFatura != "Servicos"))
                {
                    throw new Exception("Envio por e-mail disponível apenas para faturas de serviços!");
                }

                // The first invoice's company stands for all of them, since faturasSelecionadas
                // has already required a single company.
                view.ApresentaTelaDeEnvioDeFaturasPorEmail(faturas.Select(f => f.Id.Value).ToList(), faturas.First().IdEmpresa);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void ConsultaLog(List<int> indices)
        {
            try
            {
                var fatura = faturaSelecionada(indices);

                view.ApresentaHistoricoDeTransacoes("Faturas", fatura.Id.Value, $"Fatura {fatura.Id}");
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void ExportaFaturaParaPdf(List<int> indices)
        {
            try
            {
                var selecionada = faturaSelecionada(indices);

                view.showWaitCursor();
                var fatura = Services.Vendas.ConsultaFatura(Login.SessionId, selecionada.Id.Value);
                var nome = $"Fatura {fatura.Id}";
                var arquivo = FileWriter.Write(FaturaPdfBuilder.Write(fatura, nome), nome + ".pdf");
                view.showDefaultCursor();

                view.ApresentaDocumentoPdf(arquivo);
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

        public void GeraArquivoDeRemessa(List<int> indices)
        {
            try
            {
                var faturas = faturasSelecionadas(indices);

                // Each invoice contributes the ids of its receivables, and only Id is filled in
                // each ContaAReceber. Two invoices with 2 and 1 receivables give 3.
                var contasAReceber = faturas
                    .SelectMany(f => f.Resumo.IdsContasAReceber)
                    .Select(id => new ContaAReceber { Id = id })
                    .ToList();

                if (!contasAReceber.Any())
                {
                    throw new Exception("As faturas selecionadas não possuem contas a receber!");
                }

                view.ApresentaTelaDeGeracaoDeArquivoDeRemessa(faturas.First().IdEmpresa, contasAReceber);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        private void editaFatura(List<int> indices, bool modoConsulta)
        {
            try
            {
                var selecionada = faturaSelecionada(indices);

                view.showWaitCursor();
                // The full invoice is fetched from the server, because the row holds only a
                // summary.
                var fatura = Services.Vendas.ConsultaFatura(Login.SessionId, selecionada.Id.Value);
                view.showDefaultCursor();

                if (!view.EditaFatura(fatura, modoConsulta))
                {
                    return;
                }

                carregaArvore();
                view.CarregaArvore();
                // After editing, the tree is reloaded and the month of fatura.DataDeEmissao is
                // selected in it.
                view.SelecionaMes(fatura.DataDeEmissao);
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
        /// Sales invoices belong to the agricultural vertical and services invoices to the services
        /// one; with both active the user picks the type. Null means the user cancelled.
        /// </summary>
        private string selecionaTipoDeFatura()
        {
            // Without the agricultural vertical the type is always Servicos, whatever
            // IsVerticalServicos says. With agricultural on and services off, the type is Vendas
            // without asking.
            if (!IsVerticalAgricola)
            {
                return "Servicos";
            }

            if (!IsVerticalServicos)
            {
                return "Vendas";
            }

            var opcoes = new ExtendedSelectableList
            {
                new SelectableItem { Id = 1, Caption = "Vendas" },
                new SelectableItem { Id = 2, Caption = "Serviços" }
            };

            var opcao = view.SelecionaItem("Tipo de fatura", opcoes);
            if (opcao == null)
            {
                return null;
            }

            // Id 2 maps to "Servicos" without the cedilla, the spelling compared in
            // EnviaFaturasPorEmail.
            return opcao.Id == 1 ? "Vendas" : "Servicos";
        }

        private FaturaVM faturaSelecionada(List<int> indices)
        {
            var faturas = faturasSelecionadas(indices);

            // The count is checked first so that several rows get a clear message. Single then
            // returns the one row left.
            if (faturas.Count > 1)
            {
                throw new Exception("Selecione apenas uma fatura!");
            }

            return faturas.Single();
        }

        /// <summary>
        /// The totals row is never part of a selection; the selected invoices must be of one
        /// company.
        /// </summary>
        private List<FaturaVM> faturasSelecionadas(List<int> indices)
        {
            // Indexes outside the list are dropped rather than failing. With indexes 0, 5 and 9
            // over 6 rows where the total is at 5, only row 0 remains.
            var faturas = indices
                .Where(i => i >= 0 && i < Faturas.Count)
                .Select(i => Faturas[i])
                .Where(f => !(f is TotalVM))
                .ToList();

            if (!faturas.Any())
            {
                throw new Exception("Nenhuma fatura selecionada!");
            }

            // Rows are compared by IdEmpresa, and two or more distinct companies stop the action.
            if (faturas.Select(f => f.IdEmpresa).Distinct().Count() > 1)
            {
                throw new Exception("Selecione faturas de uma mesma empresa!");
            }

            return faturas;
        }

        private void carregaArvore()
        {
            view.showWaitCursor();
            ArvoreDeMeses = new ArvoreDeMesesVM(Services.Vendas.ListaMesesDeFaturas(Login.SessionId));
            view.showDefaultCursor();
        }

        private void carregaFaturas()
        {
            var resumos = Services.Vendas.ListaFaturas(Login.SessionId, mes, ano);

            // List-change events are off while rows are cleared and added. The grid then redraws
            // once, at ResetBindings, instead of once per row.
            Faturas.RaiseListChangedEvents = false;
            Faturas.ClearAll();
            foreach (var resumo in resumos)
            {
                Faturas.AddItem(new FaturaVM(resumo));
            }
            // The search is applied before the total is added, so the total is built from the list
            // as it stands after the search.
            Faturas.Search(textoParaBusca);
            Faturas.AddItem(new TotalVM(Faturas));
            Faturas.RaiseListChangedEvents = true;
            Faturas.ResetBindings();
        }

        /// <summary>
        /// Years with invoices, each with its months (month number by month number).
        /// </summary>
        public class ArvoreDeMesesVM
        {
            /// <summary>
            /// SortedDictionary keeps the years in ascending order, and each year's months are
            /// ordered the same way.
            /// </summary>
            public SortedDictionary<int, AnoVM> Anos { get; } = new SortedDictionary<int, AnoVM>();

            public ArvoreDeMesesVM(IEnumerable<MesEAnoDTO> meses)
            {
                foreach (var mesEAno in meses)
                {
                    if (!Anos.TryGetValue(mesEAno.Ano, out var anoVM))
                    {
                        anoVM = new AnoVM { Ano = mesEAno.Ano };
                        Anos.Add(mesEAno.Ano, anoVM);
                    }
                    // The month is stored as both key and value, so a month repeated by the
                    // service collapses into one entry.
                    anoVM.Meses[mesEAno.Mes] = mesEAno.Mes;
                }
            }

            public class AnoVM
            {
                public int Ano { get; set; }
                public SortedDictionary<int, int> Meses { get; } = new SortedDictionary<int, int>();
            }
        }

        public class FaturaVM : VmBase
        {
            public ResumoDeFaturaDTO Resumo { get; }

            public virtual int? Id => Resumo.Id;
            public virtual DateTime? DataDeEmissao => Resumo.DataDeEmissao;
            public virtual DateTime? Vencimento => Resumo.Vencimento;
            public virtual string NomeDoAnoAgricola => Resumo.NomeDoAnoAgricola;
            public virtual string NomeDaEmpresa => Resumo.NomeDaEmpresa;
            public virtual string NomeDoCliente => Resumo.NomeDoCliente;
            public virtual string Produto => Resumo.Produto;
            public virtual string Unidade => Resumo.Unidade;
            public virtual decimal? Quantidade => Resumo.Quantidade;
            public virtual string FormaDeCobranca => Resumo.FormaDeCobranca;
            public virtual decimal ValorTotalBruto => Resumo.ValorTotalBruto;
            public virtual decimal ValorTotalLiquido => Resumo.ValorTotalLiquido;
            /// <summary>
            /// IdEmpresa and TipoDeFatura read Resumo with ?. so that a row built by the
            /// parameterless constructor, as TotalVM is, gives 0 and null.
            /// </summary>
            public int IdEmpresa => Resumo?.IdEmpresa ?? 0;
            public string TipoDeFatura => Resumo?.TipoDeFatura;

            public FaturaVM() { }

            public FaturaVM(ResumoDeFaturaDTO resumo)
            {
                Resumo = resumo;
            }
        }

        /// <summary>
        /// The totals of the rows shown above it; the quantity only when they share one unit.
        /// </summary>
        public class TotalVM : FaturaVM
        {
            private readonly List<FaturaVM> faturas;

            public override int? Id => null;
            public override DateTime? DataDeEmissao => null;
            public override DateTime? Vencimento => null;
            public override string NomeDoAnoAgricola => null;
            public override string NomeDaEmpresa => null;
            /// <summary>
            /// The word TOTAL is shown in the client column to label the row.
            /// </summary>
            public override string NomeDoCliente => "TOTAL";
            public override string Produto => null;
            /// <summary>
            /// The unit shows only when every row has the same one. Rows in kg and kg give kg, rows
            /// in kg and t give null, and no rows at all give null without reaching First.
            /// </summary>
            public override string Unidade => faturas.Select(f => f.Unidade).Distinct().Count() == 1 ? faturas.First().Unidade : null;
            /// <summary>
            /// With no common unit the quantity is null. Otherwise Sum over nullable values skips
            /// rows without a quantity.
            /// </summary>
            public override decimal? Quantidade => Unidade == null ? null : faturas.Sum(f => f.Quantidade);
            public override string FormaDeCobranca => null;
            public override decimal ValorTotalBruto => faturas.Sum(f => f.ValorTotalBruto);
            public override decimal ValorTotalLiquido => faturas.Sum(f => f.ValorTotalLiquido);

            public TotalVM(IEnumerable<FaturaVM> faturas)
            {
                // Rows are copied when the total is built, leaving out any earlier total, so the
                // sums reflect the list at that moment. The class builds a new total each time the
                // list changes.
                this.faturas = faturas.Where(f => !(f is TotalVM)).ToList();
            }
        }
    }
}
