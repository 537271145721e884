/*
 * Holds a sales or services invoice for a screen to bind to: its own fields, its items and
 * installments in BindingLists, and its discounts in a list that ties each discount back to the
 * invoice. Edits to items and installments raise PropertyChanged, which their BindingList passes
 * on as ListChanged. The invoice handles that by announcing the totals that depend on the list;
 * the totals are never stored but summed on each read. Discounts work the other way: setting a
 * discount's percentage or value re-sums ValorDescontoCalculado, which then announces
 * ValorTotalLiquido. The invoice raises events only while Observing is true, but items and
 * installments always raise theirs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A sales or services invoice with its items, installments and discounts. While Observing is
    /// on, changes to the invoice, its items list and its installments raise PropertyChanged,
    /// including for the totals derived from them.
    /// </summary>
    public class FaturaDTO : INotifyPropertyChanged
    {
        private int id;
        private byte[] timeStamp;
        private string tipoDeFatura;
        private int idEmpresa;
        private string nomeDaEmpresa;
        private string cnpjCpfDaEmpresa;
        private int? idAnoAgricola;
        private string nomeDoAnoAgricola;
        private int idCliente;
        private string nomeDoCliente;
        private string emailDoCliente;
        private string formaDeCobranca;
        private DateTime dataDeEmissao;
        private int? idImovelRural;
        private string nomeDoImovelRural;
        private int? idUnidadeDeNegocio;
        private string nomeDaUnidadeDeNegocio;
        private int? idFaturaPadrao;
        private string nomeDaFaturaPadrao;
        private decimal valorDescontoComercial;
        private decimal valorDescontoCalculado;
        private decimal valorDevolucoes;
        private decimal valorDoFrete;
        private string observacoes;
        private AlteracaoDeDuplicatasDTO alteracaoDeDuplicatas;
        /// <summary>
        /// Always replaced through the Itens setter, so the ListChanged handler moves from the old
        /// list to the new one; the same holds for duplicatas.
        /// </summary>
        private BindingList<Item> itens;
        private BindingList<Duplicata> duplicatas;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Observing is still false here, so assigning the lists hooks their handlers without
        /// raising anything.
        /// </summary>
        public FaturaDTO()
        {
            // Assigned through the property rather than the field, so itens_ListChanged is
            // attached from the start.
            this.Itens = new BindingList<Item>();
            this.Duplicatas = new BindingList<Duplicata>();
            // Needs this invoice, so that each discount added to it gets its Fatura set and can
            // re-sum the calculated discount.
            this.Descontos = new ListaDeDescontos(this);
        }

        /// <summary>
        /// When true the invoice raises PropertyChanged; it is off while the invoice is loaded or
        /// updated behind the screen's back.
        /// </summary>
        [JsonIgnore]
        public bool Observing { get; set; }

        /// <summary>
        /// Every simple property goes through altera, which stores the value and announces the
        /// property's name only when the value actually differs.
        /// </summary>
        public int Id
        {
            get => this.id;
            set => this.altera(ref this.id, value);
        }

        /// <summary>
        /// EqualityComparer compares arrays by reference, so assigning a different array with the
        /// same bytes still counts as a change.
        /// </summary>
        public byte[] TimeStamp
        {
            get => this.timeStamp;
            set => this.altera(ref this.timeStamp, value);
        }

        /// <summary>
        /// "Vendas" or "Servicos".
        /// </summary>
        public string TipoDeFatura
        {
            get => this.tipoDeFatura;
            set => this.altera(ref this.tipoDeFatura, value);
        }

        public int IdEmpresa
        {
            get => this.idEmpresa;
            set => this.altera(ref this.idEmpresa, value);
        }

        public string NomeDaEmpresa
        {
            get => this.nomeDaEmpresa;
            set => this.altera(ref this.nomeDaEmpresa, value);
        }

        public string CnpjCpfDaEmpresa
        {
            get => this.cnpjCpfDaEmpresa;
            set => this.altera(ref this.cnpjCpfDaEmpresa, value);
        }

        public int? IdAnoAgricola
        {
            get => this.idAnoAgricola;
            set => this.altera(ref this.idAnoAgricola, value);
        }

        public string NomeDoAnoAgricola
        {
            get => this.nomeDoAnoAgricola;
            set => this.altera(ref this.nomeDoAnoAgricola, value);
        }

        public int IdCliente
        {
            get => this.idCliente;
            set => this.altera(ref this.idCliente, value);
        }

        public string NomeDoCliente
        {
            get => this.nomeDoCliente;
            set => this.altera(ref this.nomeDoCliente, value);
        }

        public string EmailDoCliente
        {
            get => this.emailDoCliente;
            set => this.altera(ref this.emailDoCliente, value);
        }

        /// <summary>
        /// How the invoice is collected, e.g. "Boleto".
        /// </summary>
        public string FormaDeCobranca
        {
            get => this.formaDeCobranca;
            set => this.altera(ref this.formaDeCobranca, value);
        }

        public DateTime DataDeEmissao
        {
            get => this.dataDeEmissao;
            set => this.altera(ref this.dataDeEmissao, value);
        }

        public int? IdImovelRural
        {
            get => this.idImovelRural;
            set => this.altera(ref this.idImovelRural, value);
        }

        public string NomeDoImovelRural
        {
            get => this.nomeDoImovelRural;
            set => this.altera(ref this.nomeDoImovelRural, value);
        }

        public int? IdUnidadeDeNegocio
        {
            get => this.idUnidadeDeNegocio;
            set => this.altera(ref this.idUnidadeDeNegocio, value);
        }

        public string NomeDaUnidadeDeNegocio
        {
            get => this.nomeDaUnidadeDeNegocio;
            set => this.altera(ref this.nomeDaUnidadeDeNegocio, value);
        }

        public int? IdFaturaPadrao
        {
            get => this.idFaturaPadrao;
            set => this.altera(ref this.idFaturaPadrao, value);
        }

        public string NomeDaFaturaPadrao
        {
            get => this.nomeDaFaturaPadrao;
            set => this.altera(ref this.nomeDaFaturaPadrao, value);
        }

        /// <summary>
        /// General discount typed by the user ("Desconto geral").
        /// </summary>
        public decimal ValorDescontoComercial
        {
            get => this.valorDescontoComercial;
            set
            {
                // ValorTotalLiquido is derived from this value, so it is announced too, but only
                // when the stored value really changed.
                if (this.altera(ref this.valorDescontoComercial, value))
                    this.notifica(nameof(this.ValorTotalLiquido));
            }
        }

        /// <summary>
        /// Sum of the values of Descontos, calculated on BaseDeCalculoDosDescontos.
        /// </summary>
        public decimal ValorDescontoCalculado
        {
            get => this.valorDescontoCalculado;
            set
            {
                // Also reached from somaDescontos, so editing a discount's percentage or value
                // refreshes the net total shown.
                if (this.altera(ref this.valorDescontoCalculado, value))
                    this.notifica(nameof(this.ValorTotalLiquido));
            }
        }

        public decimal ValorDevolucoes
        {
            get => this.valorDevolucoes;
            set
            {
                if (this.altera(ref this.valorDevolucoes, value))
                    this.notifica(nameof(this.ValorTotalLiquido));
            }
        }

        /// <summary>
        /// Informative freight value; it does not enter the net total.
        /// </summary>
        public decimal ValorDoFrete
        {
            get => this.valorDoFrete;
            set => this.altera(ref this.valorDoFrete, value);
        }

        public string Observacoes
        {
            get => this.observacoes;
            set => this.altera(ref this.observacoes, value);
        }

        /// <summary>
        /// Change request sent with the invoice when its installments need approval; null when
        /// none.
        /// </summary>
        public AlteracaoDeDuplicatasDTO AlteracaoDeDuplicatas
        {
            get => this.alteracaoDeDuplicatas;
            set => this.altera(ref this.alteracaoDeDuplicatas, value);
        }

        public BindingList<Item> Itens
        {
            get => this.itens;
            set
            {
                // Setting the same list again keeps its handler attached once, instead of adding a
                // second subscription.
                if (ReferenceEquals(this.itens, value))
                    return;
                // Unhooks the old list so its later changes no longer raise this invoice's totals.
                if (this.itens != null)
                    this.itens.ListChanged -= this.itens_ListChanged;
                this.itens = value;
                if (this.itens != null)
                    this.itens.ListChanged += this.itens_ListChanged;
                // The new list may hold different items, so every total derived from the items is
                // announced.
                this.notificaTotaisDosItens();
            }
        }

        public BindingList<Duplicata> Duplicatas
        {
            get => this.duplicatas;
            set
            {
                if (ReferenceEquals(this.duplicatas, value))
                    return;
                if (this.duplicatas != null)
                    this.duplicatas.ListChanged -= this.duplicatas_ListChanged;
                this.duplicatas = value;
                if (this.duplicatas != null)
                    this.duplicatas.ListChanged += this.duplicatas_ListChanged;
                // Announces only the totals that the installments affect.
                this.notificaTotaisDasDuplicatas();
            }
        }

        /// <summary>
        /// A discount whose percentage is set while it is in the invoice's own list takes its value
        /// from BaseDeCalculoDosDescontos; a list handed in (such as the discounts dialog's clones)
        /// is a plain holder.
        /// </summary>
        public IList<Desconto> Descontos { get; set; }

        /// <summary>
        /// Null lists sum to 0. For example, an item with gross 100.00 and additions/discounts
        /// -5.00 adds 100.00 here and 95.00 to ValorLiquidoDosItens.
        /// </summary>
        public decimal ValorTotalBruto => this.Itens?.Sum(i => i.ValorBruto) ?? 0;

        public decimal ValorLiquidoDosItens => this.Itens?.Sum(i => i.ValorLiquido) ?? 0;

        /// <summary>
        /// The discounts' percentages apply to the items' withholding base.
        /// </summary>
        public decimal BaseDeCalculoDosDescontos => this.Itens?.Sum(i => i.ValorDaBaseDeCalculoDasRetencoes) ?? 0;

        /// <summary>
        /// Net value of the items less the general discount, the calculated discounts and the
        /// returns.
        /// </summary>
        public decimal ValorTotalLiquido => this.ValorLiquidoDosItens - this.ValorDescontoComercial - this.ValorDescontoCalculado - this.ValorDevolucoes;

        /// <summary>
        /// ValorTotalDasDuplicatas can differ from ValorTotalLiquido, since nothing here ties the
        /// two together.
        /// </summary>
        public decimal ValorTotalDasDuplicatas => this.Duplicatas?.Sum(d => d.Valor) ?? 0;

        public decimal ValorRecebido => this.Duplicatas?.Sum(d => d.ValorRecebido) ?? 0;

        /// <summary>
        /// True when any item comes from an outgoing invoice ("NF DE SAÍDA").
        /// </summary>
        public bool ContemNotasFiscaisDeSaida()
        {
            // Reads Itens with no null check, so Itens must be set. The match is exact text,
            // accent included.
            return this.Itens.Any(i => i.TipoDeOrigem == "NF DE SAÍDA");
        }

        /// <summary>
        /// Appends the items in the given order.
        /// </summary>
        public void AdicionaItens(IEnumerable<Item> itensAAdicionar)
        {
            // Each Add raises its own ListChanged, so with Observing on, the totals are announced
            // once per added item.
            foreach (var item in itensAAdicionar)
                this.Itens.Add(item);
        }

        /// <summary>
        /// A BindingList raises ListChanged for adds, removals and resets. Because Item implements
        /// INotifyPropertyChanged, it also does so when a property of any item changes, which is
        /// how an edited quantity reaches the invoice totals.
        /// </summary>
        private void itens_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.notificaTotaisDosItens();
        }

        private void duplicatas_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.notificaTotaisDasDuplicatas();
        }

        private void notificaTotaisDosItens()
        {
            this.notifica(nameof(this.ValorTotalBruto), nameof(this.ValorLiquidoDosItens), nameof(this.BaseDeCalculoDosDescontos), nameof(this.ValorTotalLiquido));
        }

        /// <summary>
        /// Called by Desconto.Valor and by ListaDeDescontos.ClearItems. It sums whatever list
        /// Descontos holds right now, so an empty list gives 0.
        /// </summary>
        private void somaDescontos()
        {
            this.ValorDescontoCalculado = this.Descontos.Sum(d => d.Valor);
        }

        private void notificaTotaisDasDuplicatas()
        {
            this.notifica(nameof(this.ValorTotalDasDuplicatas), nameof(this.ValorRecebido));
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name. A caller that writes a different
        /// field passes the name itself, as the item code does for PrecoUnitario. The return value
        /// tells the setters whether to recalculate or announce dependent values.
        /// </summary>
        private bool altera<T>(ref T campo, T valor, [System.Runtime.CompilerServices.CallerMemberName] string nome = null)
        {
            if (EqualityComparer<T>.Default.Equals(campo, valor))
                return false;
            campo = valor;
            this.notifica(nome);
            return true;
        }

        private void notifica(params string[] nomes)
        {
            // Returns silently while the invoice is being loaded or updated without a screen
            // watching; the values are stored anyway.
            if (!this.Observing)
                return;
            foreach (var nome in nomes)
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nome));
        }

        /// <summary>
        /// One invoice line. Quantity and unit price give the gross value, and the gross value
        /// plus additions and discounts gives the net value. Changes raise PropertyChanged, so the
        /// invoice can refresh its totals.
        /// </summary>
        public class Item : INotifyPropertyChanged
        {
            private string especificacao;
            private string tipoDeOrigem;
            private int idOrigem;
            private int? idContrato;
            private int? numeroDaNotaFiscal;
            private string codigoDeVerificacaoDaNotaFiscal;
            private string unidadeDeMedida;
            private decimal quantidade;
            private decimal precoUnitario;
            private decimal valorBruto;
            private decimal valorAcrescimosEDescontos;
            private decimal valorLiquido;
            private decimal valorDaBaseDeCalculoDasRetencoes;
            /// <summary>
            /// True only between the JSON callbacks below; it suspends all recalculation so that
            /// stored values stay exactly as read.
            /// </summary>
            private bool desserializando;

            public event PropertyChangedEventHandler PropertyChanged;

            public string Especificacao
            {
                get => this.especificacao;
                set => this.altera(ref this.especificacao, value);
            }

            /// <summary>
            /// "NF DE SAÍDA", "NOTA FISCAL DE SERVIÇOS" or another origin of the billed document.
            /// </summary>
            public string TipoDeOrigem
            {
                get => this.tipoDeOrigem;
                set => this.altera(ref this.tipoDeOrigem, value);
            }

            public int IdOrigem
            {
                get => this.idOrigem;
                set => this.altera(ref this.idOrigem, value);
            }

            public int? IdContrato
            {
                get => this.idContrato;
                set => this.altera(ref this.idContrato, value);
            }

            public int? NumeroDaNotaFiscal
            {
                get => this.numeroDaNotaFiscal;
                set => this.altera(ref this.numeroDaNotaFiscal, value);
            }

            public string CodigoDeVerificacaoDaNotaFiscal
            {
                get => this.codigoDeVerificacaoDaNotaFiscal;
                set => this.altera(ref this.codigoDeVerificacaoDaNotaFiscal, value);
            }

            public string UnidadeDeMedida
            {
                get => this.unidadeDeMedida;
                set => this.altera(ref this.unidadeDeMedida, value);
            }

            /// <summary>
            /// Setting it recalculates the gross and net values.
            /// </summary>
            public decimal Quantidade
            {
                get => this.quantidade;
                set
                {
                    // The gross and net values are recalculated only when the quantity really
                    // changed, so setting the same value leaves a typed gross value alone.
                    if (this.altera(ref this.quantidade, value))
                        this.calculaValorBruto();
                }
            }

            /// <summary>
            /// Setting it recalculates the gross and net values.
            /// </summary>
            public decimal PrecoUnitario
            {
                get => this.precoUnitario;
                set
                {
                    if (this.altera(ref this.precoUnitario, value))
                        this.calculaValorBruto();
                }
            }

            /// <summary>
            /// A gross value that differs from quantity times price resets the unit price to
            /// gross / quantity (6 decimals); the net value follows.
            /// </summary>
            public decimal ValorBruto
            {
                get => this.valorBruto;
                set
                {
                    // While deserializing, the stored gross value is kept and the unit price is
                    // not reset.
                    if (!this.altera(ref this.valorBruto, value) || this.desserializando)
                        return;
                    // For example, quantity 3 at 10.00 gives 30.00; typing 31.00 sets the price to
                    // 10.333333, and 31.00 is kept. With quantity 0 the price stays and the gross
                    // stays as typed.
                    if (this.quantidade != 0 && decimal.Round(this.quantidade * this.precoUnitario, 2) != value)
                        this.altera(ref this.precoUnitario, decimal.Round(value / this.quantidade, 6), nameof(this.PrecoUnitario));
                    this.calculaValorLiquido();
                }
            }

            /// <summary>
            /// Signed: additions are positive, discounts negative.
            /// </summary>
            public decimal ValorAcrescimosEDescontos
            {
                get => this.valorAcrescimosEDescontos;
                set
                {
                    if (this.altera(ref this.valorAcrescimosEDescontos, value))
                        this.calculaValorLiquido();
                }
            }

            public decimal ValorLiquido
            {
                get => this.valorLiquido;
                // Can be set directly, but any later change to the gross value or to the additions
                // and discounts overwrites it with their sum.
                set => this.altera(ref this.valorLiquido, value);
            }

            public decimal ValorDaBaseDeCalculoDasRetencoes
            {
                get => this.valorDaBaseDeCalculoDasRetencoes;
                // The item never derives this value; whoever fills the item sets it, and the
                // invoice sums it as the discounts' base.
                set => this.altera(ref this.valorDaBaseDeCalculoDasRetencoes, value);
            }

            public Item Clona()
            {
                // The new item has no listeners, so the notification that Copia raises at its end
                // reaches no one.
                var copia = new Item();
                Copia(this, copia);
                return copia;
            }

            /// <summary>
            /// Copies every value of origem onto destino as it is, without recalculating.
            /// </summary>
            public static void Copia(Item origem, Item destino)
            {
                // Fields are written directly, so no setter recalculates values or raises an event
                // per field. The copy keeps origem's values even if they are inconsistent.
                destino.especificacao = origem.especificacao;
                destino.tipoDeOrigem = origem.tipoDeOrigem;
                destino.idOrigem = origem.idOrigem;
                destino.idContrato = origem.idContrato;
                destino.numeroDaNotaFiscal = origem.numeroDaNotaFiscal;
                destino.codigoDeVerificacaoDaNotaFiscal = origem.codigoDeVerificacaoDaNotaFiscal;
                destino.unidadeDeMedida = origem.unidadeDeMedida;
                destino.quantidade = origem.quantidade;
                destino.precoUnitario = origem.precoUnitario;
                destino.valorBruto = origem.valorBruto;
                destino.valorAcrescimosEDescontos = origem.valorAcrescimosEDescontos;
                destino.valorLiquido = origem.valorLiquido;
                destino.valorDaBaseDeCalculoDasRetencoes = origem.valorDaBaseDeCalculoDasRetencoes;
                // An empty name tells listeners that every value changed.
                destino.PropertyChanged?.Invoke(destino, new PropertyChangedEventArgs(string.Empty));
            }

            /// <summary>
            /// Runs after each change of quantity or price. For example, 3 × 10.555 = 31.665, and
            /// decimal.Round's default to-even rounding gives 31.66.
            /// </summary>
            private void calculaValorBruto()
            {
                if (this.desserializando)
                    return;
                // Writes the field, so the ValorBruto setter's price reset is skipped; the name is
                // passed so binders still see ValorBruto change.
                this.altera(ref this.valorBruto, decimal.Round(this.quantidade * this.precoUnitario, 2), nameof(this.ValorBruto));
                this.calculaValorLiquido();
            }

            private void calculaValorLiquido()
            {
                if (this.desserializando)
                    return;
                // Goes through the property so ValorLiquido is announced. For example, gross 31.66
                // with additions/discounts -1.66 gives 30.00.
                this.ValorLiquido = this.valorBruto + this.valorAcrescimosEDescontos;
            }

            /// <summary>
            /// Unlike the invoice's altera, this one raises PropertyChanged whatever the invoice's
            /// Observing is, because the invoice's BindingList relies on these events.
            /// </summary>
            private bool altera<T>(ref T campo, T valor, [System.Runtime.CompilerServices.CallerMemberName] string nome = null)
            {
                if (EqualityComparer<T>.Default.Equals(campo, valor))
                    return false;
                campo = valor;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nome));
                return true;
            }

            // Stored values are taken as they come while the item is read from JSON.
            [OnDeserializing]
            private void aoDesserializar(StreamingContext contexto)
            {
                // Newtonsoft.Json calls this before setting the properties, which it may set in
                // any order.
                this.desserializando = true;
            }

            [OnDeserialized]
            private void aoDesserializado(StreamingContext contexto)
            {
                // From here on, edits recalculate again.
                this.desserializando = false;
            }
        }

        /// <summary>
        /// One installment (receivable) of the invoice.
        /// </summary>
        public class Duplicata : INotifyPropertyChanged
        {
            /// <summary>
            /// Tried in this order with pt-BR rules. For example, "5/3/2024" and "05032024" both
            /// give 5 March 2024, and two-digit years are expanded by the culture's calendar.
            /// </summary>
            private static readonly string[] formatosDeData = { "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yy", "d/M/yy", "ddMMyyyy" };

            private int idContaAReceber;
            private string numeroParcela;
            private DateTime dataVencimento;
            private decimal valor;
            private decimal valorRecebido;
            private int? idPrevisao;
            private string formaDeBaixaDaPrevisao;
            private bool isPrevisaoJaBaixada;

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Id of the receivable; 0 while the installment has not been saved.
            /// </summary>
            public int IdContaAReceber
            {
                get => this.idContaAReceber;
                set => this.altera(ref this.idContaAReceber, value);
            }

            public string NumeroParcela
            {
                get => this.numeroParcela;
                set => this.altera(ref this.numeroParcela, value);
            }

            public DateTime DataVencimento
            {
                get => this.dataVencimento;
                set
                {
                    // The grid shows the formatted text, so that text is announced whenever the
                    // date changes.
                    if (this.altera(ref this.dataVencimento, value))
                        this.Notify(nameof(this.DataVencimentoFormatada));
                }
            }

            /// <summary>
            /// Due date as dd/MM/yyyy for the grid; an unset date is empty. Text that is not a
            /// date throws FormatException.
            /// </summary>
            [JsonIgnore]
            public string DataVencimentoFormatada
            {
                // DateTime.MinValue stands for "no date" and is shown as empty.
                get => this.DataVencimento == DateTime.MinValue ? string.Empty : this.DataVencimento.ToString("dd/MM/yyyy");
                set
                {
                    // Clearing the cell resets the date to DateTime.MinValue instead of failing
                    // the parse.
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        this.DataVencimento = DateTime.MinValue;
                        return;
                    }
                    // DateTimeStyles.None rejects surrounding spaces, hence the Trim. When no
                    // format matches, the exception leaves the date unchanged.
                    this.DataVencimento = DateTime.ParseExact(value.Trim(), formatosDeData, new CultureInfo("pt-BR"), DateTimeStyles.None);
                }
            }

            public decimal Valor
            {
                get => this.valor;
                set => this.altera(ref this.valor, value);
            }

            public decimal ValorRecebido
            {
                get => this.valorRecebido;
                set => this.altera(ref this.valorRecebido, value);
            }

            /// <summary>
            /// Receivable forecast settled by this installment, if any.
            /// </summary>
            public int? IdPrevisao
            {
                get => this.idPrevisao;
                set
                {
                    // The link text depends on the id, so it is announced with it.
                    if (this.altera(ref this.idPrevisao, value))
                        this.Notify(nameof(this.IdPrevisaoAsText));
                }
            }

            /// <summary>
            /// How the forecast is settled, e.g. "Atualizar o valor" or "Excluir".
            /// </summary>
            public string FormaDeBaixaDaPrevisao
            {
                get => this.formaDeBaixaDaPrevisao;
                set => this.altera(ref this.formaDeBaixaDaPrevisao, value);
            }

            public bool IsPrevisaoJaBaixada
            {
                get => this.isPrevisaoJaBaixada;
                set => this.altera(ref this.isPrevisaoJaBaixada, value);
            }

            /// <summary>
            /// Link text of the forecast column: the forecast id, or "Selecionar" when none.
            /// </summary>
            [JsonIgnore]
            public string IdPrevisaoAsText => this.IdPrevisao.HasValue ? this.IdPrevisao.Value.ToString() : "Selecionar";

            /// <summary>
            /// Public so other code can announce a property whose underlying data it changed.
            /// </summary>
            public void Notify(string nomeDaPropriedade)
            {
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nomeDaPropriedade));
            }

            private bool altera<T>(ref T campo, T valor, [System.Runtime.CompilerServices.CallerMemberName] string nome = null)
            {
                if (EqualityComparer<T>.Default.Equals(campo, valor))
                    return false;
                campo = valor;
                this.Notify(nome);
                return true;
            }
        }

        /// <summary>
        /// One discount of the invoice, a percentage of BaseDeCalculoDosDescontos and its value.
        /// </summary>
        public class Desconto
        {
            private decimal percentagem;
            private decimal valor;

            /// <summary>
            /// Set by ListaDeDescontos when the discount is added and cleared when the list is
            /// cleared or the discount is cloned; null means the discount only holds values.
            /// </summary>
            internal FaturaDTO Fatura { get; set; }

            public int IdContaContabil { get; set; }

            public string NomeDoDesconto { get; set; }

            public decimal Percentagem
            {
                get => this.percentagem;
                set
                {
                    // Stored even without an invoice, so a detached clone keeps the percentage
                    // typed into it.
                    this.percentagem = value;
                    // Uses the base as it is at this moment. For example, a base of 1,000.00 at
                    // 2.5% gives 25.00; later item changes do not recompute it.
                    if (this.Fatura != null)
                        this.Valor = decimal.Round(this.Fatura.BaseDeCalculoDosDescontos * value / 100, 2);
                }
            }

            public decimal Valor
            {
                get => this.valor;
                set
                {
                    // Setting the value directly also re-sums the invoice's calculated discount,
                    // so a discount can be entered as a value instead of a percentage.
                    this.valor = value;
                    this.Fatura?.somaDescontos();
                }
            }

            public Desconto Clona()
            {
                // MemberwiseClone copies every field, including the link to the invoice.
                var clone = (Desconto)this.MemberwiseClone();
                // Detached so that editing the clone neither recalculates from the invoice's base
                // nor changes the invoice's calculated discount.
                clone.Fatura = null;
                return clone;
            }
        }

        /// <summary>
        /// The invoice's own discounts: each added one belongs to the invoice, and clearing them
        /// brings the calculated discount back to 0.
        /// </summary>
        private class ListaDeDescontos : Collection<Desconto>
        {
            /// <summary>
            /// The invoice that owns the list; every discount inserted is tied to it.
            /// </summary>
            private readonly FaturaDTO fatura;

            public ListaDeDescontos(FaturaDTO fatura)
            {
                this.fatura = fatura;
            }

            protected override void InsertItem(int index, Desconto item)
            {
                // Only attaches the discount; the calculated discount is re-summed the next time
                // its Percentagem or Valor is set, not on insertion.
                item.Fatura = this.fatura;
                base.InsertItem(index, item);
            }

            protected override void ClearItems()
            {
                // Detaches each discount before the list forgets it, so a discount kept elsewhere
                // stops updating the invoice.
                foreach (var desconto in this)
                    desconto.Fatura = null;
                base.ClearItems();
                // The list is now empty, so the calculated discount becomes 0 and, if observing,
                // the net total is announced.
                this.fatura.somaDescontos();
            }
        }
    }
}
