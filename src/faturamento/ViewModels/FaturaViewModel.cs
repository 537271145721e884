/*
 * Edits one invoice (a FaturaDTO) behind an IFaturaView. Bindable properties read from and write
 * to that DTO and raise change notifications, and many setters also fill in a matching name field
 * from a cache. Itens holds one ItemViewModel per DTO item plus a trailing total row, and both
 * lists are addressed with the same IndiceDoItemSelecionado. Items are added through view dialogs,
 * using the sales path or the service path by TipoDeFatura. Duplicatas are added and removed under
 * permission checks. SalvaFatura runs validation, a weekend due-date check and an approval check
 * on duplicata changes before the service call closes the view.
 */
using DataTransfer.DTO;
using static DataTransfer.DTO.ImoveisRuraisDTO;
using DataTransfer.Proxy;
using Domain.entity;
using Domain.selectable;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.faturamento.Interfaces;
using IxsaVan.generico;
using IxsaVan.viewModel;
using Infra;
using Infra.Type;
using Infra.TypeExtension;
using Presentation.Infra.Lookup;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using WebserviceClients.Rest;
using WebserviceClients.Services;

namespace IxsaVan.faturamento.ViewModels
{
    /// <summary>
    /// Owns no persistence of its own: every edit goes straight into the FaturaDTO held in Fatura,
    /// and the view is used for dialogs, cursors and messages.
    /// </summary>
    public class FaturaViewModel : VmBase
    {
        #region Atributos
        //
        private readonly IFaturaView view;
        /// <summary>
        /// Built lazily once, on the first read of FaturasPadrao, and then reused.
        /// </summary>
        private ExtendedBindingList<LookupItem> faturasPadrao;
        private ExtendedBindingList<LookupItem> unidadesDeNegocios;
        /// <summary>
        /// Cache for the ImovelRural getter. IdImovelRural's setter clears it so the next read
        /// looks the new id up again.
        /// </summary>
        private Item imovelRural;
        /// <summary>
        /// Row index shared by the item list and Fatura.Itens; the trailing total row sits at index
        /// Fatura.Itens.Count.
        /// </summary>
        private int indiceDoItemSelecionado;
        private int indiceDaDuplicataSelecionada;
        private bool isBotaoSalvarHabilitado;
        private FaturaDTO fatura;
        /// <summary>
        /// Always ends with a SumarioDosItensViewModel row; inserts go before it at Count - 1.
        /// </summary>
        private ExtendedBindingList<ItemViewModel> itens;
        #endregion

        #region Construtor
        //
        public FaturaViewModel(IFaturaView view, FaturaDTO fatura, bool isModoConsulta)
        {
            // Fatura must be assigned before carregaItens and the duplicata check below, since
            // both read it.
            this.view = view;
            this.Fatura = fatura;
            this.IsModoConsulta = isModoConsulta;
            //
            this.Fatura.Observing = true;
            this.IsBotaoSalvarHabilitado = true;
            //
            this.carregaItens();
            //
            if (this.Fatura.Id > 0 && this.IsRequerAprovacaoParaAlteracaoDeDuplicatas && !this.IsAlteracaoDeDuplicatasPermitida)
                this.criaAlteracaoDeDuplicatas();
        }

        /// <summary>
        /// Replaces any existing AlteracaoDeDuplicatas with a fresh one whose original list copies
        /// each current duplicata, keyed by IdContaAReceber. The proposed list starts empty and the
        /// justification starts null.
        /// </summary>
        private void criaAlteracaoDeDuplicatas()
        {
            this.Fatura.AlteracaoDeDuplicatas = new AlteracaoDeDuplicatasDTO
            {
                DuplicatasOriginais = new List<AlteracaoDeDuplicatasDTO.DuplicataDTO>(),
                DuplicatasPropostas = new List<AlteracaoDeDuplicatasDTO.DuplicataDTO>(),
                IdOrigem = this.Fatura.Id,
                Justificativa = null,
            };
            //
            foreach (var duplicata in this.Fatura.Duplicatas)
            {
                // Only due date, id, installment number and value are kept, so isAlterouDuplicatas
                // can compare only those fields.
                var duplicataOriginal = new AlteracaoDeDuplicatasDTO.DuplicataDTO
                {
                    DataVencimento = duplicata.DataVencimento,
                    Id = duplicata.IdContaAReceber,
                    NumeroParcela = duplicata.NumeroParcela,
                    Valor = duplicata.Valor
                };
                this.Fatura.AlteracaoDeDuplicatas.DuplicatasOriginais.Add(duplicataOriginal);
            }
        }
        #endregion

        #region Propriedades da Interface
        //
        public bool IsModoConsulta { get; }
        /// <summary>
        /// Both lookups are shown only for invoices whose TipoDeFatura is exactly "Vendas"; the
        /// comparison is case-sensitive.
        /// </summary>
        public bool IsUnidadeDeNegocioEFaturaPadraoVisivel => this.Fatura.TipoDeFatura == "Vendas";
        /// <summary>
        /// Business unit is hidden once the invoice contains outgoing invoice items; valida skips
        /// the unit check in the same case.
        /// </summary>
        public bool IsUnidadeDeNegocioVisivel => this.Fatura.TipoDeFatura == "Vendas" && !this.Fatura.ContemNotasFiscaisDeSaida() ;
        /// <summary>
        /// Setter exits when the value is unchanged, so no change event fires for the same index.
        /// </summary>
        public int IndiceDoItemSelecionado
        {
            get => this.indiceDoItemSelecionado;
            set
            {
                if (this.indiceDoItemSelecionado == value)
                    return;
                this.indiceDoItemSelecionado = value;
                this.OnPropertyChanged(nameof(this.IndiceDoItemSelecionado));
            }
        }
        public int IndiceDaDuplicataSelecionada
        {
            get => this.indiceDaDuplicataSelecionada;
            set
            {
                if (this.indiceDaDuplicataSelecionada == value)
                    return;
                this.indiceDaDuplicataSelecionada = value;
                this.OnPropertyChanged(nameof(this.IndiceDaDuplicataSelecionada));
            }
        }
        /// <summary>
        /// These three flags are true when Login.PodeAcessar grants the code shown; IncluiDuplicata
        /// and ExcluiDuplicata check them again before acting.
        /// </summary>
        public bool IsInclusaoDeDuplicatasHabilitada => Login.PodeAcessar(1203);
        public bool IsAlteracaoDeDuplicatasHabilitada => Login.PodeAcessar(1204);
        public bool IsExclusaoDeDuplicatasHabilitada => Login.PodeAcessar(1205);
        /// <summary>
        /// Private setter: only SalvaFatura toggles it.
        /// </summary>
        public bool IsBotaoSalvarHabilitado
        {
            get => this.isBotaoSalvarHabilitado;
            private set
            {
                if (this.isBotaoSalvarHabilitado == value)
                    return;
                this.isBotaoSalvarHabilitado = value;
                this.OnPropertyChanged(nameof(this.IsBotaoSalvarHabilitado));
            }
        }
        public bool IsIdFaturaVisivel => this.Fatura.Id > 0;
        public bool IsFaturaDeVenda => this.Fatura.TipoDeFatura == "Vendas";
        public bool IsIrpfAtivado => Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IRPF_ATIVADO");
        /// <summary>
        /// Needs the IRPF parameter and the mandatory-property parameter both on, and no outgoing
        /// invoice items; valida and RotuloImovelRural both depend on it.
        /// </summary>
        public bool IsImovelRuralObrigatorio => this.IsIrpfAtivado && !this.Fatura.ContemNotasFiscaisDeSaida() && Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IMOVEL_RURAL_OBRIGATORIO");
        public bool IsImovelRuralVisivel => this.IsIrpfAtivado && !this.Fatura.ContemNotasFiscaisDeSaida();
        /// <summary>
        /// Read from the parameter cache on every access, so the constructor and
        /// verificaAlteracaoDeDuplicatas each see the value current at their call.
        /// </summary>
        public bool IsRequerAprovacaoParaAlteracaoDeDuplicatas => Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("APROVACAO_DUPLICATAS_A_RECEBER");
        public bool IsAlteracaoDeDuplicatasPermitida => Login.PodeAcessar(1195);
        #endregion

        #region Propriedades Auxiliares
        //
        public ExtendedBindingList<LookupItem> FaturasPadrao => this.faturasPadrao ?? (this.faturasPadrao = new ExtendedBindingList<LookupItem>(new LookupItemsFactory().Cria(CacheLocal.FaturasPadrao.Where(f => f.Status))));
        /// <summary>
        /// Cached after the first read like FaturasPadrao. Active child units added to the cache
        /// later do not appear until a new view model is built.
        /// </summary>
        public ExtendedBindingList<LookupItem> UnidadesDeNegocios => this.unidadesDeNegocios ?? (this.unidadesDeNegocios = new ExtendedBindingList<LookupItem>(new LookupItemsFactory().Cria(Cache.UnidadeDeNegocioCache.UnidadesFilhasAtivas)));
        /// <summary>
        /// Not cached: each read sorts the cached years again, newest AnoInicial first.
        /// </summary>
        public List<AnoAgricolaDTO> AnosAgricolas => Cache.AnoAgricolaCache.AnosAgricolas.OrderByDescending(a => a.AnoInicial).ToList();
        /// <summary>
        /// Replacing the DTO raises change events for every property derived from it, so all
        /// bindings re-read the new invoice; Fatura itself is announced last.
        /// </summary>
        public FaturaDTO Fatura
        {
            get => this.fatura;
            set
            {
                if (Equals(this.fatura, value))
                    return;
                this.fatura = value;
                this.OnPropertyChanged(nameof(this.IsUnidadeDeNegocioEFaturaPadraoVisivel));
                this.OnPropertyChanged(nameof(this.IsUnidadeDeNegocioVisivel));
                this.OnPropertyChanged(nameof(this.IsIdFaturaVisivel));
                this.OnPropertyChanged(nameof(this.IsFaturaDeVenda));
                this.OnPropertyChanged(nameof(this.IsImovelRuralObrigatorio));
                this.OnPropertyChanged(nameof(this.RotuloImovelRural));
                this.OnPropertyChanged(nameof(this.IsImovelRuralVisivel));
                //
                this.OnPropertyChanged(nameof(this.IdFatura));
                this.OnPropertyChanged(nameof(this.TipoDeFatura));
                this.OnPropertyChanged(nameof(this.NomeDaEmpresa));
                this.OnPropertyChanged(nameof(this.IdAnoAgricola));
                this.OnPropertyChanged(nameof(this.AnoAgricola));
                this.OnPropertyChanged(nameof(this.NomeDoCliente));
                this.OnPropertyChanged(nameof(this.DataDeEmissao));
                this.OnPropertyChanged(nameof(this.IdImovelRural));
                this.OnPropertyChanged(nameof(this.DescricaoDoImovelRural));
                this.OnPropertyChanged(nameof(this.IdUnidadeDeNegocio));
                this.OnPropertyChanged(nameof(this.NomeDaUnidadeDeNegocio));
                this.OnPropertyChanged(nameof(this.IdFaturaPadrao));
                this.OnPropertyChanged(nameof(this.NomeDaFaturaPadrao));
                this.OnPropertyChanged(nameof(this.ValorDescontoComercial));
                this.OnPropertyChanged(nameof(this.ValorDevolucoes));
                this.OnPropertyChanged(nameof(this.ValorDoFrete));
                this.OnPropertyChanged(nameof(this.Observacoes));
                this.OnPropertyChanged(nameof(this.ImovelRural));
                //
                this.OnPropertyChanged(nameof(this.Fatura));
            }
        }
        /// <summary>
        /// Private setter; carregaItens assigns a new list.
        /// </summary>
        public ExtendedBindingList<ItemViewModel> Itens
        {
            get => this.itens;
            private set
            {
                if (Equals(this.itens, value))
                    return;
                this.itens = value;
                this.OnPropertyChanged(nameof(this.Itens));
            }
        }

        #region Informações da Fatura
        //
        public string IdFatura => $"Fatura {this.Fatura.Id}";
        /// <summary>
        /// Read-only pass-throughs; they change only when Fatura is replaced.
        /// </summary>
        public string TipoDeFatura => this.Fatura.TipoDeFatura;
        public string NomeDaEmpresa => this.Fatura.NomeDaEmpresa;
        //
        public int IdAnoAgricola
        {
            // A null year is exposed as 0, so setting 0 over a null year is treated as no change.
            get => this.Fatura.IdAnoAgricola ?? 0;
            set
            {
                if (this.IdAnoAgricola == value)
                    return;
                this.Fatura.IdAnoAgricola = value;
                // Name comes from the cache lookup in AnoAgricola. An id missing from the cache
                // leaves the name null.
                this.Fatura.NomeDoAnoAgricola = this.AnoAgricola?.AnoFormatado;
                this.OnPropertyChanged(nameof(this.AnoAgricola));
                this.OnPropertyChanged(nameof(this.IdAnoAgricola));
            }
        }
        public string NomeDoCliente => this.Fatura.NomeDoCliente;
        public string DataDeEmissao
        {
            // DateTime.MinValue is shown as an empty string; other dates use the dd/MM/yyyy
            // pattern.
            get => this.Fatura.DataDeEmissao == DateTime.MinValue ? string.Empty : this.Fatura.DataDeEmissao.ToString("dd/MM/yyyy");
            set
            {
                // Compares the formatted text, so typing the same date in another format still
                // reparses it.
                if (string.Equals(this.DataDeEmissao, value))
                    return;
                // Parsing is delegated to MyDate.FormatAndParse.
                this.Fatura.DataDeEmissao = MyDate.FormatAndParse(value);
                this.OnPropertyChanged(nameof(this.DataDeEmissao));
            }
        }
        public int? IdImovelRural
        {
            get => this.Fatura.IdImovelRural;
            set
            {
                // Equals on int? treats null and null as equal, so clearing an already-empty
                // property does nothing.
                if (Equals(this.IdImovelRural, value))
                    return;
                // Clears the cache before the id changes, so ImovelRural on the next line finds
                // the new entry. Without this, the old property's name would be copied.
                this.imovelRural = null;
                this.Fatura.IdImovelRural = value;
                // A null id, or an id not in CacheLocal.ImoveisRurais, stores a null name.
                this.Fatura.NomeDoImovelRural = this.ImovelRural?.Nome;
                this.notify(nameof(this.DescricaoDoImovelRural));
                this.OnPropertyChanged(nameof(this.IdImovelRural));
            }
        }
        /// <summary>
        /// Example: id 12 with name "Sede" shows "12 - Sede"; no id shows null.
        /// </summary>
        public string DescricaoDoImovelRural => this.Fatura.IdImovelRural == null ? null : $"{this.Fatura.IdImovelRural} - {this.Fatura.NomeDoImovelRural}";
        /// <summary>
        /// The asterisk marks the field as required when IsImovelRuralObrigatorio holds.
        /// </summary>
        public string RotuloImovelRural => !this.IsImovelRuralObrigatorio ? "Imóvel:" : "Imóvel: *";
        /// <summary>
        /// Setting it also stores the unit's name from the cache, or an empty string when the
        /// lookup returns null.
        /// </summary>
        public int? IdUnidadeDeNegocio
        {
            get => this.Fatura.IdUnidadeDeNegocio;
            set
            {
                if (Equals(this.IdUnidadeDeNegocio, value))
                    return;
                this.Fatura.IdUnidadeDeNegocio = value;
                //
                var unidade = Cache.UnidadeDeNegocioCache.Consulta(this.Fatura.IdUnidadeDeNegocio);
                // Lookup uses the id just written, including null.
                this.Fatura.NomeDaUnidadeDeNegocio = unidade == null ? string.Empty : unidade.Nome;
                this.notify(nameof(this.NomeDaUnidadeDeNegocio));
                this.OnPropertyChanged(nameof(this.IdUnidadeDeNegocio));
            }
        }
        public string NomeDaUnidadeDeNegocio => this.Fatura.NomeDaUnidadeDeNegocio;
        /// <summary>
        /// Choosing a template also rebuilds the invoice's discount list from that template.
        /// </summary>
        public int? IdFaturaPadrao
        {
            get => this.Fatura.IdFaturaPadrao;
            set
            {
                // Exits before any reload, so choosing the same template again keeps the edited
                // discounts.
                if (Equals(this.IdFaturaPadrao, value))
                    return;
                this.Fatura.IdFaturaPadrao = value;
                //
                var faturaPadrao = CacheLocal.FaturasPadrao.FirstOrDefault(f => f.Id == this.Fatura.IdFaturaPadrao);
                // Uses the local cache entry only for the name and to confirm the id exists.
                this.Fatura.NomeDaFaturaPadrao = faturaPadrao == null ? string.Empty : faturaPadrao.Nome;
                this.notify(nameof(this.NomeDaFaturaPadrao));
                //
                this.Fatura.Descontos.Clear();
                this.view.showWaitCursor();
                if (faturaPadrao != null)
                {
                    // The cached entry is replaced by the service result, because the discounts
                    // are read from the service copy.
                    faturaPadrao = Services.Vendas.ConsultaFaturaPadrao(Login.SessionId, this.Fatura.IdFaturaPadrao.Value);
                    this.view.showDefaultCursor();
                    //
                    foreach (var desconto in faturaPadrao.Descontos)
                    {
                        // Each template discount becomes one invoice discount with the same ledger
                        // account, name and percentage. Valor is not set here.
                        var descontoFat = new FaturaDTO.Desconto();
                        this.Fatura.Descontos.Add(descontoFat);
                        descontoFat.IdContaContabil = desconto.IdContaContabil;
                        descontoFat.NomeDoDesconto = desconto.Nome;
                        descontoFat.Percentagem = desconto.Percentagem;
                    }
                }
                //
                this.OnPropertyChanged(nameof(this.IdFaturaPadrao));
            }
        }
        public string NomeDaFaturaPadrao => this.Fatura.NomeDaFaturaPadrao;
        /// <summary>
        /// Setter also announces ValorTotalLiquido, since the net total depends on this value.
        /// </summary>
        public decimal ValorDescontoComercial
        {
            get => this.Fatura.ValorDescontoComercial;
            set
            {
                if (Equals(this.ValorDescontoComercial, value))
                    return;
                this.Fatura.ValorDescontoComercial = value;
                // Raised by a literal name because ValorTotalLiquido is not a member of this view
                // model.
                this.notify("ValorTotalLiquido");
                this.OnPropertyChanged(nameof(this.ValorDescontoComercial));
            }
        }
        /// <summary>
        /// Same pattern as ValorDescontoComercial: the net total is announced too.
        /// </summary>
        public decimal ValorDevolucoes
        {
            get => this.Fatura.ValorDevolucoes;
            set
            {
                if (Equals(this.ValorDevolucoes, value))
                    return;
                this.Fatura.ValorDevolucoes = value;
                this.notify("ValorTotalLiquido");
                this.OnPropertyChanged(nameof(this.ValorDevolucoes));
            }
        }
        /// <summary>
        /// Unlike the two discounts above, the freight setter does not announce ValorTotalLiquido.
        /// </summary>
        public decimal ValorDoFrete
        {
            get => this.Fatura.ValorDoFrete;
            set
            {
                if (Equals(this.ValorDoFrete, value))
                    return;
                this.Fatura.ValorDoFrete = value;
                this.OnPropertyChanged(nameof(this.ValorDoFrete));
            }
        }
        /// <summary>
        /// Plain text pass-through; string.Equals treats null and null as equal.
        /// </summary>
        public string Observacoes
        {
            get => this.Fatura.Observacoes;
            set
            {
                if (string.Equals(this.Observacoes, value))
                    return;
                this.Fatura.Observacoes = value;
                this.OnPropertyChanged(nameof(this.Observacoes));
            }
        }
        //
        public AnoAgricolaDTO AnoAgricola => Cache.AnoAgricolaCache.Consulta(this.IdAnoAgricola);
        /// <summary>
        /// Lazy lookup cached in imovelRural. A null id returns null and does not fill the cache,
        /// so each later read checks again.
        /// </summary>
        public Item ImovelRural
        {
            get
            {
                if (this.imovelRural != null) return this.imovelRural;
                // Searches the locally cached property list, not the service list used by
                // SelecionaImovelRural.
                return this.imovelRural = this.Fatura.IdImovelRural == null
                    ? null
                    : CacheLocal.ImoveisRurais.Itens.FirstOrDefault(c => c.Id == this.Fatura.IdImovelRural.Value);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Inclui novo item na fatura.
        /// </summary>
        public void IncluiItem()
        {
            // Exceptions from both branches, including the duplicate-origin checks, end as a
            // message to the user.
            try
            {
                // Refuses to continue when the invoice has no year and the current-year system
                // parameter is 0. incluiItemDeVenda falls back to that current year.
                if (this.Fatura.IdAnoAgricola == null && Cache.ParametroDeSistemaCache.Consulta("ID_ANO_AGRICOLA_ATUAL").ValorAsInt == 0)
                    throw new Exception("Para realizar esta operação é necessário definir o ano atual na tela de parâmetros de sistema de no menu de administração!");

                // Only the exact text "Vendas" chooses the sales path; any other type goes to
                // services.
                if (this.Fatura.TipoDeFatura == "Vendas")
                {
                    this.incluiItemDeVenda();
                    return;
                }

                this.incluiItemDeServico();
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
            finally
            {
                // Restores the cursor on every exit path.
                this.view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Asks the view to pick sales for the client and year, turns each into a FaturaDTO.Item,
        /// adds them to the invoice and inserts matching rows before the total row.
        /// </summary>
        private void incluiItemDeVenda()
        {
            // The invoice's own year wins; otherwise the cached current year is used.
            var idAnoAgricola = this.Fatura.IdAnoAgricola ?? Cache.AnoAgricolaCache.AnoAgricolaAtual.Id;
            var vendas = this.view.SelecionaVendasAFaturar(idAnoAgricola, this.Fatura.IdCliente, this.Fatura.NomeDoAnoAgricola, this.Fatura.NomeDoCliente);
            // A null result means the dialog was cancelled; nothing is changed.
            if (vendas == null) //Usuario cancelou a operação
                return;

            // Every picked sale is checked before any is added, so one duplicate blocks the whole
            // batch.
            foreach (var venda in vendas)
            {
                // SingleOrDefault also throws if the invoice already holds two items with the same
                // IdOrigem; either exception reaches IncluiItem's catch.
                if (this.Fatura.Itens.Where(i => i.IdOrigem == venda.IdOrigem).SingleOrDefault() != null)
                    throw new Exception("Venda já consta na fatura!");
            }

            var itens = new List<FaturaDTO.Item>();
            foreach (var venda in vendas)
            {
                // A null document number becomes an empty string; others are trimmed.
                var numeroDoDocumento = venda.NumeroDoDocumento == null ? "" : venda.NumeroDoDocumento.Trim();

                // Two-digit year, used only inside the description text.
                var data = venda.DataDaOperacao.ToString("dd/MM/yy");

                // Gross, net and retention base all start at the sale total, so the item has no
                // additions or discounts when added.
                var item = new FaturaDTO.Item
                {
                    Especificacao = venda.TipoDeOrigem == "NF DE SAÍDA"
                        ? "NOTA FISCAL " + numeroDoDocumento
                        : venda.NomeDoItemDeEstoque + " ENTREGUE EM " + data + " CFE " + venda.TipoDeDocumento + " " + numeroDoDocumento,
                    IdContrato = venda.IdContrato,
                    IdOrigem = venda.IdOrigem,
                    PrecoUnitario = venda.PrecoUnitario,
                    Quantidade = venda.Quantidade,
                    TipoDeOrigem = venda.TipoDeOrigem,
                    UnidadeDeMedida = venda.UnidadeDeMedida,
                    ValorBruto = venda.ValorTotal,
                    ValorLiquido = venda.ValorTotal,
                    ValorDaBaseDeCalculoDasRetencoes = venda.ValorTotal
                };

                // Collected first so that the invoice and the row list receive the same objects.
                itens.Add(item);
            }

            //Adiciona itens na fatura
            this.Fatura.AdicionaItens(itens);

            //Notifica nova inclusão para exibição    
            foreach (var item in itens)
            {
                // Each row wraps the same item instance that was added to the invoice, so edits
                // through the row reach the DTO.
                var itemVm = new ItemViewModel(item);
                // Inserting at Count - 1 keeps the total row last and keeps the new rows in
                // selection order.
                this.Itens.InsertNewItem(this.Itens.Count - 1, itemVm);
            }

            // The total row computes on read, so a reset is enough to show the new totals.
            this.Itens.ResetBindings();
        }

        /// <summary>
        /// Same flow as incluiItemDeVenda, but it needs a client first and builds one unit-quantity
        /// item per service.
        /// </summary>
        private void incluiItemDeServico()
        {
            // A client id of 0 means none has been chosen.
            if (this.Fatura.IdCliente == 0)
                throw new Exception("Cliente não informado!");

            var servicos = this.view.SelecionaServicosAFaturar(this.Fatura.IdCliente);
            if (servicos == null) //Usuario cancelou a operação
                return;

            // As in the sales path, all picked services are checked before any is added.
            foreach (var servico in servicos)
            {
                if (this.Fatura.Itens.Where(i => i.IdOrigem == servico.IdOrigem).SingleOrDefault() != null)
                    throw new Exception("Serviço já consta na fatura!");
            }

            var itens = new List<FaturaDTO.Item>();
            foreach (var servico in servicos)
            {
                // Pads to at least three digits and groups thousands with the culture's separator;
                // for example 7 gives "007".
                var nrDoDocumento = servico.NumeroDoDocumento.ToString("#,000");

                // Quantity 1 with price equal to the amount to bill, so gross equals net equals
                // the retention base.
                var item = new FaturaDTO.Item
                {
                    Especificacao = servico.Origem + " " + nrDoDocumento + " - " + servicos.First().NomeDoCliente,
                    IdOrigem = servico.IdOrigem,
                    PrecoUnitario = servico.ValorAFaturar,
                    Quantidade = 1,
                    TipoDeOrigem = servico.Origem,
                    ValorBruto = servico.ValorAFaturar,
                    ValorLiquido = servico.ValorAFaturar,
                    ValorDaBaseDeCalculoDasRetencoes = servico.ValorAFaturar
                };

                // Collected first so the invoice and the rows share instances.
                itens.Add(item);
            }

            //Adiciona itens na fatura
            this.Fatura.AdicionaItens(itens);

            //Notifica nova inclusão para exibição    
            foreach (var item in itens)
            {
                // The row list stays in step with Fatura.Itens, with the total row kept last.
                var itemVm = new ItemViewModel(item);
                this.Itens.InsertNewItem(this.Itens.Count - 1, itemVm);
            }

            // Refreshes the display, including the total row.
            this.Itens.ResetBindings();
        }
        /// <summary>
        /// Altera item selecionado na fatura.
        /// </summary>
        public void AlteraItem()
        {
            try
            {
                // Throws "Seleção incorreta!" when the index is outside Fatura.Itens, such as when
                // the total row is selected.
                var itemSelecionado = this.extraiItemSelecionado();

                // The dialog edits the item in place, so a snapshot is taken to undo a cancelled
                // edit.
                var itemSalvo = itemSelecionado.Clona();

                if (!this.view.EditaItem(itemSelecionado, this.IsModoConsulta))
                {
                    // On cancel, the snapshot is copied back over the item so the invoice is left
                    // as it was.
                    FaturaDTO.Item.Copia(itemSalvo, itemSelecionado);
                    return;
                }

                // Only a confirmed edit refreshes the rows.
                this.Itens.ResetBindings();
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
        }
        /// <summary>
        /// Exclui item selecionado da fatura.
        /// </summary>
        public void ExcluiItem()
        {
            try
            {
                // Both lookups use the same index, so a selection outside Fatura.Itens fails
                // before anything is removed.
                var itemSelecionado = this.extraiItemSelecionado();
                var itemVmSelecionado = this.extraiItemViewModelSelecionado();

                // Both lists lose the entry, keeping the invoice and the rows in step.
                this.Fatura.Itens.Remove(itemSelecionado);
                this.Itens.Remove(itemVmSelecionado);

                this.Itens.ResetBindings();
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
        }
        /// <summary>
        /// Replica o preco unitario do item selecionado para todos os demais itens da fatura.
        /// </summary>
        public void RepetePrecoUnitario()
        {
            // No try/catch here, so a bad selection's exception goes to the caller.
            var itemSelecionado = this.extraiItemSelecionado();

            foreach (var item in this.Fatura.Itens)
            {
                // Compares references, so only the selected item itself is skipped.
                if (item == itemSelecionado)
                    continue;

                // Only the unit price is copied; totals are not recomputed here.
                item.PrecoUnitario = itemSelecionado.PrecoUnitario;
            }

            this.Itens.ResetBindings();
        }
        /// <summary>
        /// Seleciona na base as notas fiscais de devolução de venda.
        /// </summary>
        public void SelecionaNotasFiscaisDeDevolucao()
        {
            try
            {
                // Only items that came from outgoing invoices can have sales returns.
                var idsDeNfsDeSaida = this.Fatura.Itens.Where(i => i.TipoDeOrigem == "NF DE SAÍDA").Select(i => i.IdOrigem).ToArray();
                if (!idsDeNfsDeSaida.Any())
                    throw new Exception("Operação disponível apenas para faturas que contém notas fiscais de saída!");

                this.view.showWaitCursor();
                // Returns are fetched by the outgoing-invoice ids collected above.
                var notas = Services.Compras.ListaNotasFiscaisDeDevolucoesDeVendas(Login.SessionId, idsDeNfsDeSaida).ToList();
                // Every note returned is passed to the dialog as already associated.
                var idsNotasAssociadas = notas.Select(n => n.Id).ToList();

                this.view.showDefaultCursor();
                // A null result means cancel and leaves ValorDevolucoes unchanged.
                var idsNotasSelecionadas = this.view.SelecionaNotasFiscaisDeDevolucao(notas, idsNotasAssociadas, false);
                if (idsNotasSelecionadas == null) //Usuario cancelou a operação
                    return;

                // Sums net values of the chosen notes; for example notes worth 100 and 50 with
                // only the first chosen give 100.
                this.Fatura.ValorDevolucoes = notas.Where(n => idsNotasSelecionadas.Contains(n.Id)).Sum(n => n.ValorLiquido);
                // The DTO is written directly, so only ValorDevolucoes is announced, unlike the
                // setter, which also announces ValorTotalLiquido.
                this.notify(nameof(this.ValorDevolucoes));
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
            finally
            {
                this.view.showDefaultCursor();
            }
        }
        /// <summary>
        /// Zera o valor de devoluções da fatura.
        /// </summary>
        public void ZeraValorDevolucoes()
        {
            // Writes the DTO directly and announces only ValorDevolucoes.
            this.Fatura.ValorDevolucoes = 0;
            this.notify(nameof(this.ValorDevolucoes));
        }
        /// <summary>
        /// Edita os descontos que compõem os "Descontos Comerciais" da fatura.
        /// </summary>
        public void AlteraDescontos()
        {
            try
            {
                // The dialog edits clones, so a cancel leaves the real discounts untouched.
                var descontos = this.Fatura.Descontos.Select(d => d.Clona()).ToList();

                // The discount base goes to the dialog, which can work out values from percentages
                // there.
                if (!this.view.EditaDescontos(descontos, this.Fatura.BaseDeCalculoDosDescontos, this.IsModoConsulta))
                    return;

                // Copies back by position, which relies on the dialog keeping the list's count and
                // order; only percentage and value return.
                for (var i = 0; i < this.Fatura.Descontos.Count; i++)
                {
                    this.Fatura.Descontos[i].Percentagem = descontos[i].Percentagem;
                    this.Fatura.Descontos[i].Valor = descontos[i].Valor;
                }

                // Stores the total of the discount values; for example 30 and 20 give 50.
                this.Fatura.ValorDescontoCalculado = this.Fatura.Descontos.Sum(d => d.Valor);
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
            finally
            {
                this.view.showDefaultCursor();
            }
        }
        /// <summary>
        /// Inclui nova duplicata na fatura.
        /// </summary>
        public void IncluiDuplicata()
        {
            try
            {
                // Permission is checked here as well as through the binding flag.
                if (!this.IsInclusaoDeDuplicatasHabilitada)
                    throw new Exception("Sem permissão!");

                // Proposes whatever is still uncovered: net 1000 with installments totalling 600
                // gives 400.
                var duplicata = new FaturaDTO.Duplicata
                {
                    Valor = this.Fatura.ValorTotalLiquido - this.Fatura.ValorTotalDasDuplicatas
                };

                // Overpaid cases are clamped: net 1000 with installments totalling 1200 would give
                // -200 and becomes 0.
                if (duplicata.Valor < 0)
                    duplicata.Valor = 0;

                this.Fatura.Duplicatas.Add(duplicata);
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
        }
        /// <summary>
        /// Exclui duplicata da fatura.
        /// </summary>
        public void ExcluiDuplicata()
        {
            try
            {
                // Permission is checked before the selection is read.
                if (!this.IsExclusaoDeDuplicatasHabilitada)
                    throw new Exception("Sem permissão!");

                // Throws "Nenhuma parcela selecionada!" for an index outside the list.
                var duplicata = this.extraiDuplicataSelecionada();

                // Any received amount blocks removal, with a message and no exception.
                if (duplicata.ValorRecebido > 0)
                {
                    this.view.showMessage("Operação não permitida para parcelas já recebidas!");
                    return;
                }

                this.Fatura.Duplicatas.Remove(duplicata);
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
        }
        /// <summary>
        /// Permite selecionar o imovel rural para uma fatura de venda.
        /// </summary>
        public void SelecionaImovelRural()
        {
            try
            {
                // The service call can take time; the cursor is restored in finally, including on
                // cancel.
                this.view.showWaitCursor();

                // Lists only properties the service allows for this invoice's company.
                var imoveis = Services.Imobilizado.ListaImoveisHabilitadosParaLancamentos(Login.SessionId, this.Fatura.IdEmpresa);
                var selecionaveis = new ExtendedSelectableListFactory().Create(imoveis.Itens, null);

                // A null item means cancel.
                var item = this.view.SelecionaItem("Selecione o imóvel", selecionaveis);
                if (item == null)
                    return;

                // Goes through the property setter so the name, the description and the cached
                // ImovelRural are refreshed.
                this.IdImovelRural = item.Id;
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
            finally
            {
                this.view.showDefaultCursor();
            }
        }
        /// <summary>
        /// Permite desvincular o imovel rural selecionado para uma fatura de venda.
        /// </summary>
        public void DesvinculaImovelRural()
        {
            try
            {
                // Uses the setter so the name is cleared and the description is announced.
                this.IdImovelRural = null;
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
            finally
            {
                this.view.showDefaultCursor();
            }
        }
        /// <summary>
        /// Salva alterações realizadas na fatura.
        /// </summary>
        public void SalvaFatura()
        {
            // Kept so a failed save can put it back; verificaAlteracaoDeDuplicatas may set it to
            // null when nothing changed.
            var alteracaoDeDuplicatas = this.Fatura.AlteracaoDeDuplicatas;
            try
            {
                // The save button is disabled first to block a second click while the request
                // runs; every failure path re-enables it in the catch, and so does cancelling the
                // weekend date prompt or the justification.
                this.IsBotaoSalvarHabilitado = false;

                // Throws with all validation messages together; the catch shows them and
                // re-enables the button.
                this.valida();

                // Only runs when the weekend warning parameter is on; each weekend due date is
                // offered for adjustment in turn.
                if (Cache.ParametroDeSistemaCache.IsAvisarSobreVencimentoDeContasAReceberEmFinalDeSemana)
                    foreach (var duplicata in this.Fatura.Duplicatas)
                    {
                        if (duplicata.DataVencimento.IsSabadoOuDomingo())
                        {
                            var novaData = this.view.AjustaDataDeVencimento(duplicata.DataVencimento);
                            // A null date means the user cancelled, which stops the whole save.
                            if (novaData == null)
                            {
                                this.IsBotaoSalvarHabilitado = true;
                                return;
                            }

                            duplicata.DataVencimento = novaData.Value;
                            // Announced by hand because the DTO field was written directly.
                            duplicata.Notify(nameof(duplicata.DataVencimento));

                            // The adjusted date may still fall on a weekend; that is accepted only
                            // when the second parameter allows it.
                            if (duplicata.DataVencimento.IsSabadoOuDomingo() && !Cache.ParametroDeSistemaCache.IsAceitarVencimentosDeContasAReceberEmFinalDeSemana)
                                throw new Exception("Vencimento em final de semana não permitido!");
                        }
                    } 

                // False means the user refused to give a justification.
                if (!this.verificaAlteracaoDeDuplicatas())
                {
                    this.IsBotaoSalvarHabilitado = true;
                    return;
                }

                this.view.showWaitCursor();

                // Observation is paused while the service result's Id and TimeStamp are written
                // back, then turned on again.
                this.Fatura.Observing = false;
                // The returned identifier gives the stored id and the timestamp.
                var identificador = Services.Vendas.SalvaFatura(Login.SessionId, this.Fatura);
                this.Fatura.Id = identificador.Id;
                this.Fatura.TimeStamp = identificador.TimeStamp;
                this.Fatura.Observing = true;

                // The chosen template is saved as a user preference after a successful save.
                Login.SetPreferencia("ID_FATURA_PADRAO", this.Fatura.IdFaturaPadrao);
                // Closes the view with a success result.
                this.view.Fecha(true);
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
                // Restores the duplicata snapshot in case verification cleared or filled it before
                // the failure.
                this.Fatura.AlteracaoDeDuplicatas = alteracaoDeDuplicatas;
                this.IsBotaoSalvarHabilitado = true;
            }
            finally
            {
                this.view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Links the duplicata at the given index to a client forecast picked by the user, unless
        /// its forecast is already settled.
        /// </summary>
        public void SelecionaPrevisaoABaixar(int indice)
        {
            try
            {
                // An index outside the list raises ArgumentOutOfRangeException, which the first
                // catch ends silently.
                var duplicata = this.Fatura.Duplicatas[indice];
                if (duplicata.IsPrevisaoJaBaixada)
                    throw new Exception("Previsão já baixada!");

                this.view.showWaitCursor();

                // Forecasts come from the REST API for this invoice's client.
                var previsoes = RestClient.Get<List<PrevisaoDeContaAReceberDTO>>("FinanceiroAPI/ContasAReceber/PrevisoesDeCliente", this.Fatura.IdCliente);
                // An empty list is turned into a message for the user.
                if (!previsoes.Any())
                    throw new Exception("Não há previsões para o cliente!");

                this.view.showDefaultCursor();
                // A null selection means cancel and changes nothing.
                var selecionada = this.view.SelecionaPrevisao(previsoes);
                if (selecionada == null)
                    return;

                // Only the forecast id and its settlement method are stored on the duplicata.
                duplicata.IdPrevisao = selecionada.Id;
                duplicata.FormaDeBaixaDaPrevisao = selecionada.FormaDeBaixa;
                // The duplicata's fields were written directly, so the list is reset to show them.
                this.Fatura.Duplicatas.ResetBindings();
            }
            catch (ArgumentOutOfRangeException)
            {
                // Any ArgumentOutOfRangeException raised in the try ends here with no message.
                return;
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
            finally
            {
                this.view.showDefaultCursor();
            }
        }
        #region Métodos Privados
        //
        private void carregaItens()
        {
            // Builds a new list each time, wrapping each DTO item in order, and then adds the
            // total row last.
            this.Itens = new ExtendedBindingList<ItemViewModel>();

            foreach (var item in this.Fatura.Itens)
                this.Itens.AddItem(new ItemViewModel(item));

            // The total row reads the whole invoice on every access, so it never needs rebuilding.
            this.Itens.AddItem(new SumarioDosItensViewModel(this.Fatura));
        }

        /// <summary>
        /// Maps an index outside Fatura.Itens, including the total row's index, to a user-facing
        /// message.
        /// </summary>
        private FaturaDTO.Item extraiItemSelecionado()
        {
            try
            {
                return this.Fatura.Itens[this.IndiceDoItemSelecionado];
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new Exception("Seleção incorreta!");
            }
        }

        /// <summary>
        /// Same index as extraiItemSelecionado, but over the row list, where the total row is a
        /// valid entry.
        /// </summary>
        private ItemViewModel extraiItemViewModelSelecionado()
        {
            try
            {
                return this.Itens[this.IndiceDoItemSelecionado];
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new Exception("Seleção incorreta!");
            }
        }
        /// <summary>
        /// Only the out-of-range case gets a friendly message.
        /// </summary>
        private FaturaDTO.Duplicata extraiDuplicataSelecionada()
        {
            try
            {
                return this.Fatura.Duplicatas[this.IndiceDaDuplicataSelecionada];
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(ArgumentOutOfRangeException))
                    throw new Exception("Nenhuma parcela selecionada!");

                // Any other exception is rethrown as is, keeping its stack trace.
                throw;
            }
        }

        /// <summary>
        /// Gathers every failed rule into one text and throws once, so the user sees all the
        /// problems at the same time.
        /// </summary>
        private void valida()
        {
            var sb = new StringBuilder();

            // Only the date part of today is allowed; any later emission date fails.
            if (this.Fatura.DataDeEmissao > DateTime.Today)
                sb.AppendLine("Data de emissão no futuro!");

            if (this.Fatura.IdEmpresa == 0)
                sb.AppendLine("Empresa não informada!");

            if (this.IsImovelRuralObrigatorio && !this.Fatura.IdImovelRural.HasValue)
                sb.AppendLine("Imóvel não informado!");

            // The business unit is required for sales invoices without outgoing-invoice items;
            // null and 0 both count as missing.
            if (this.Fatura.TipoDeFatura == "Vendas" && !this.Fatura.ContemNotasFiscaisDeSaida() && (!this.Fatura.IdUnidadeDeNegocio.HasValue || this.Fatura.IdUnidadeDeNegocio == 0))
                sb.AppendLine("Unidade de negócio não informada!");

            // Every sales invoice needs a template, whatever it contains.
            if (this.Fatura.TipoDeFatura == "Vendas" && (!this.Fatura.IdFaturaPadrao.HasValue || this.Fatura.IdFaturaPadrao == 0))
                sb.AppendLine("Fatura padrão não informada!");

            if (this.Fatura.ValorTotalLiquido < 0)
                sb.AppendLine("Valor total líquido não pode ser menor que zero!");

            // Percentages are summed directly: 60 and 50 give 110 and fail.
            if (this.Fatura.Descontos.Sum(d => d.Percentagem) > 100)
                sb.AppendLine("O total de descontos não pode ser superior a 100%!");

            // Exact decimal equality: installments must add up to the net total.
            if (this.Fatura.ValorTotalDasDuplicatas != this.Fatura.ValorTotalLiquido)
                sb.AppendLine("O valor total das parcelas deve ser igual ao valor total líquido da fatura!");

            foreach (var duplicata in this.Fatura.Duplicatas)
            {
                // Rejects due dates at or beyond the largest value SqlDateTime can hold.
                if (duplicata.DataVencimento >= (DateTime)SqlDateTime.MaxValue)
                    sb.AppendLine("Parcela " + duplicata.NumeroParcela + ": Vencimento incorreto!");

                if (duplicata.DataVencimento < this.Fatura.DataDeEmissao)
                    sb.AppendLine("Parcela " + duplicata.NumeroParcela + ": Vencimento anterior à emissão!");

                // Zero or negative installment values fail.
                if (duplicata.Valor <= 0)
                    sb.AppendLine("Parcela " + duplicata.NumeroParcela + ": Valor incorreto!");
            }

            // Each message ends with a line break from AppendLine.
            if (sb.Length > 0)
                throw new Exception(sb.ToString());
        }

        /// <summary>
        /// Compares the current duplicatas with the snapshot built by criaAlteracaoDeDuplicatas. It
        /// reads AlteracaoDeDuplicatas without a null check, so it relies on that snapshot
        /// existing.
        /// </summary>
        private bool isAlterouDuplicatas()
        {
            // A different count is a change on its own.
            if (this.Fatura.Duplicatas.Count != this.Fatura.AlteracaoDeDuplicatas.DuplicatasOriginais.Count)
                return true;

            foreach (var duplicata in this.Fatura.Duplicatas)
            {
                // Matches on IdContaAReceber against the snapshot's Id.
                var duplicataOriginal = this.Fatura.AlteracaoDeDuplicatas.DuplicatasOriginais.FirstOrDefault(d => d.Id == duplicata.IdContaAReceber);
                // A duplicata with no match in the snapshot counts as a change.
                if (duplicataOriginal == null)
                    return true;

                // Only due date and value are compared for matched duplicatas.
                if (duplicata.DataVencimento != duplicataOriginal.DataVencimento)
                    return true;

                if (duplicata.Valor != duplicataOriginal.Valor)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when saving may go on. It returns false only when the user cancels the
        /// justification.
        /// </summary>
        private bool verificaAlteracaoDeDuplicatas()
        {
            // A new invoice has no snapshot and needs no approval.
            if (this.Fatura.Id == 0)
                return true;

            if (!this.IsRequerAprovacaoParaAlteracaoDeDuplicatas)
                return true;

            // Users with the override permission save changes directly.
            if (this.IsAlteracaoDeDuplicatasPermitida)
                return true;

            if (!this.isAlterouDuplicatas())
            {
                // With no change there is nothing to approve, so the request is dropped before
                // saving.
                this.Fatura.AlteracaoDeDuplicatas = null;
                return true; //Não alterou nada, segue a vida
            }

            // The justification must have text of at least 15 characters, and line breaks are
            // allowed.
            var justificativa = new JustificativaDTO
            {
                IsAceitarReturn = true,
                ComprimentoMinimo = 15,
                IsTextoObrigatorio = true,
                Titulo = "Alteração das duplicatas requer aprovação superior.\nInforme a justificativa ou tecle 'Cancelar' para desfazer a alteração!"
            };

            // Cancel returns false and SalvaFatura re-enables the button without saving.
            if (!this.view.EditaJustificativa(justificativa))
                return false;

            // The approval request carries the user's text along with the proposals built below.
            this.Fatura.AlteracaoDeDuplicatas.Justificativa = justificativa.Texto;

            //Atualiza duplic propostas com os dados correntes
            this.Fatura.AlteracaoDeDuplicatas.DuplicatasPropostas.Clear();
            // Proposals are rebuilt from the current duplicatas each time, so a repeated save
            // sends only the latest state.
            foreach (var duplicata in this.Fatura.Duplicatas)
            {
                var duplicataProposta = new AlteracaoDeDuplicatasDTO.DuplicataDTO
                {
                    DataVencimento = duplicata.DataVencimento,
                    Id = duplicata.IdContaAReceber,
                    NumeroParcela = duplicata.NumeroParcela,
                    Valor = duplicata.Valor
                };
                this.Fatura.AlteracaoDeDuplicatas.DuplicatasPropostas.Add(duplicataProposta);
            }

            // The invoice is then saved with the approval request attached.
            return true;
        }
        #endregion

        #region Classes Auxiliares
        //
        public class ItemViewModel : VmBase
        {
            /// <summary>
            /// Null only for rows made with the parameterless constructor, which the total-row
            /// subclass overrides.
            /// </summary>
            public FaturaDTO.Item Item { get; }

            /// <summary>
            /// Each column is virtual so the total row can compute its own values in place of the
            /// item's.
            /// </summary>
            public virtual string Especificacao => this.Item.Especificacao;
            public virtual decimal? Quantidade => this.Item.Quantidade;
            public virtual string UnidadeDeMedida => this.Item.UnidadeDeMedida;
            public virtual decimal? PrecoUnitario => this.Item.PrecoUnitario;
            public virtual decimal ValorBruto => this.Item.ValorBruto;
            public virtual decimal ValorAcrescimosEDescontos => this.Item.ValorAcrescimosEDescontos;
            public virtual decimal ValorLiquido => this.Item.ValorLiquido;

            /// <summary>
            /// Used by SumarioDosItensViewModel, which has no single item.
            /// </summary>
            public ItemViewModel() { }
            public ItemViewModel(FaturaDTO.Item item)
            {
                this.Item = item;
            }
        }
        /// <summary>
        /// Total row for the item grid: each value is computed from all invoice items each time it
        /// is read.
        /// </summary>
        public class SumarioDosItensViewModel : ItemViewModel
        {
            public FaturaDTO Fatura { get; }

            /// <summary>
            /// Fixed label for the total row.
            /// </summary>
            public override string Especificacao => "TOTAL";
            /// <summary>
            /// Quantities are summed only when all items share one unit; mixed units or no items
            /// give null. Null item quantities are skipped by Sum.
            /// </summary>
            public override decimal? Quantidade => this.Fatura.Itens.Select(i => i.UnidadeDeMedida).Distinct().Count() == 1 ? this.Fatura.Itens.Sum(i => i.Quantidade) : (decimal?)null;
            /// <summary>
            /// When the distinct count is 1 the list is not empty, so First is safe.
            /// </summary>
            public override string UnidadeDeMedida => this.Fatura.Itens.Select(i => i.UnidadeDeMedida).Distinct().Count() == 1 ? this.Fatura.Itens.First().UnidadeDeMedida : null;
            /// <summary>
            /// Average unit price is gross divided by quantity, rounded to 6 places; for example
            /// 1000 over 3 gives 333.333333. A null or zero quantity gives 0.
            /// </summary>
            public override decimal? PrecoUnitario => this.Quantidade == null || this.Quantidade == 0 ? 0 : decimal.Round(this.ValorBruto / this.Quantidade.Value, 6);
            /// <summary>
            /// Gross, adjustments and net are plain sums over all invoice items.
            /// </summary>
            public override decimal ValorBruto => this.Fatura.Itens.Sum(i => i.ValorBruto);
            public override decimal ValorAcrescimosEDescontos => this.Fatura.Itens.Sum(i => i.ValorAcrescimosEDescontos);
            public override decimal ValorLiquido => this.Fatura.Itens.Sum(i => i.ValorLiquido);

            /// <summary>
            /// Holds the invoice, not a copy, so the totals follow later edits.
            /// </summary>
            public SumarioDosItensViewModel(FaturaDTO fatura)
            {
                this.Fatura = fatura;
            }
        }
        #endregion

    }
}
