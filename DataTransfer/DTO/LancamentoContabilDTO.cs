/*
 * Models a journal entry that a screen can bind to. Each header property stores its value through
 * altera, which raises PropertyChanged only when the value really changes. The Partidas setter
 * hooks the list's ListChanged, so adding, removing or replacing a line re-announces TotalDebitos
 * and TotalCreditos, which are summed from the lines on every read. Valida gathers every problem
 * of the header and lines into one exception. InverteNaturezas swaps the sides of all lines, and
 * Clona builds an independent copy whose list is wired the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace DataTransfer.DTO
{
    /// <summary>
    /// An accounting journal entry: header data and its debit and credit lines (Partidas). Changes
    /// to the header raise PropertyChanged; changes to the list of lines raise it for the totals.
    /// </summary>
    public class LancamentoContabilDTO : INotifyPropertyChanged
    {
        private int id;
        private byte[] timeStamp;
        private DateTime? dataReferencia;
        private int idEmpresa;
        private string nomeDaEmpresa;
        private int idAnoAgricola;
        private string nomeDoAnoAgricola;
        private string numeroDocumento;
        private string historico;
        private bool isTransferenciaDeSaldo;
        private string origem;
        private string descricaoOrigem;
        private int idOrigem;
        private int? idEtapaDeProducao;
        private string nomeDaEtapaDeProducao;
        private decimal? valor;
        /// <summary>
        /// Backing list; whatever list is stored here has partidas_ListChanged attached, which only
        /// the Partidas setter arranges.
        /// </summary>
        private BindingList<Partida> partidas;

        public event PropertyChangedEventHandler PropertyChanged;

        public LancamentoContabilDTO()
        {
            // Goes through the setter rather than the field so the new list gets its ListChanged
            // handler; assigning the field directly would leave the totals silent.
            this.Partidas = new BindingList<Partida>();
        }

        public int Id
        {
            get => this.id;
            set => this.altera(ref this.id, value);
        }

        public byte[] TimeStamp
        {
            get => this.timeStamp;
            set => this.altera(ref this.timeStamp, value);
        }

        public DateTime? DataReferencia
        {
            get => this.dataReferencia;
            set => this.altera(ref this.dataReferencia, value);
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

        public int IdAnoAgricola
        {
            get => this.idAnoAgricola;
            set => this.altera(ref this.idAnoAgricola, value);
        }

        public string NomeDoAnoAgricola
        {
            get => this.nomeDoAnoAgricola;
            set => this.altera(ref this.nomeDoAnoAgricola, value);
        }

        public string NumeroDocumento
        {
            get => this.numeroDocumento;
            set => this.altera(ref this.numeroDocumento, value);
        }

        public string Historico
        {
            get => this.historico;
            set => this.altera(ref this.historico, value);
        }

        public bool IsTransferenciaDeSaldo
        {
            get => this.isTransferenciaDeSaldo;
            set => this.altera(ref this.isTransferenciaDeSaldo, value);
        }

        /// <summary>
        /// Where the entry comes from: "Manual", "ImplantacaoDeSaldo", "MovimentoDeEstoque", ...
        /// </summary>
        public string Origem
        {
            get => this.origem;
            set => this.altera(ref this.origem, value);
        }

        public string DescricaoOrigem
        {
            get => this.descricaoOrigem;
            set => this.altera(ref this.descricaoOrigem, value);
        }

        /// <summary>
        /// Id of the source document; 0 when the entry has none.
        /// </summary>
        public int IdOrigem
        {
            get => this.idOrigem;
            set => this.altera(ref this.idOrigem, value);
        }

        public int? IdEtapaDeProducao
        {
            get => this.idEtapaDeProducao;
            set => this.altera(ref this.idEtapaDeProducao, value);
        }

        public string NomeDaEtapaDeProducao
        {
            get => this.nomeDaEtapaDeProducao;
            set => this.altera(ref this.nomeDaEtapaDeProducao, value);
        }

        /// <summary>
        /// Amount the entry must reach on each side, when the entry comes from a document with a
        /// value (e.g. a stock adjustment); null for free entries.
        /// </summary>
        public decimal? Valor
        {
            get => this.valor;
            set => this.altera(ref this.valor, value);
        }

        public BindingList<Partida> Partidas
        {
            get => this.partidas;
            set
            {
                // Same instance: stop here so the handler is not attached twice and no needless
                // notifications go out.
                if (ReferenceEquals(this.partidas, value))
                    return;
                // Detach from the old list so its later changes no longer drive this entry's
                // totals.
                if (this.partidas != null)
                    this.partidas.ListChanged -= this.partidas_ListChanged;
                this.partidas = value;
                // A null list is accepted; the totals then read 0.
                if (this.partidas != null)
                    this.partidas.ListChanged += this.partidas_ListChanged;
                this.notifica(nameof(this.Partidas));
                // A different list means different lines, so both totals must be re-read by bound
                // views.
                this.notificaTotais();
            }
        }

        /// <summary>
        /// Computed on each read, with a null ValorDebito counting as 0; e.g. debit lines of 100
        /// and 50 plus a credit line of 150 give TotalDebitos 150 and TotalCreditos 150.
        /// </summary>
        public decimal TotalDebitos => this.Partidas?.Sum(p => p.ValorDebito ?? 0) ?? 0;

        public decimal TotalCreditos => this.Partidas?.Sum(p => p.ValorCredito ?? 0) ?? 0;

        /// <summary>
        /// Throws an exception listing every problem found: missing header data, lines without
        /// account, value, cost centre or business unit, and debits that differ from credits.
        /// </summary>
        public void Valida()
        {
            // Collects every message so the user sees all problems at once; a single exception is
            // thrown at the end.
            var erros = new StringBuilder();

            // DateTime.MinValue counts as not filled in, the same as null.
            if (this.DataReferencia == null || this.DataReferencia == DateTime.MinValue)
                erros.AppendLine("Data de referência não informada!");

            // An id of 0 means no company was chosen; the same rule applies to the agricultural
            // year below.
            if (this.IdEmpresa == 0)
                erros.AppendLine("Empresa não informada!");

            if (this.IdAnoAgricola == 0)
                erros.AppendLine("Ano agrícola não informado!");

            if (string.IsNullOrWhiteSpace(this.Historico))
                erros.AppendLine("Histórico não informado!");

            if (this.Partidas == null || !this.Partidas.Any())
            {
                erros.AppendLine("Nenhuma partida informada!");
            }
            else
            {
                for (var i = 0; i < this.Partidas.Count; i++)
                {
                    var partida = this.Partidas[i];
                    // Lines are numbered from 1 for the user; once the account is known its name
                    // is appended, e.g. "Partida 2 (101 - Fornecedores)".
                    var descricao = $"Partida {i + 1}";

                    if (partida.IdContaContabil == 0)
                        erros.AppendLine($"{descricao}: Conta contábil não informada!");
                    else
                        descricao = $"{descricao} ({partida.NomeDaContaContabil})";

                    var debito = partida.ValorDebito ?? 0;
                    var credito = partida.ValorCredito ?? 0;
                    // Only the first failing value rule is reported per line. A line with both
                    // sides at zero is an error unless Valor is exactly 0; when Valor is null, the
                    // lifted comparison null != 0 is true, so a free entry still flags such a
                    // line. A line with debit -5 and credit 0 passes the first test and is
                    // reported as negative.
                    if (debito != 0 && credito != 0)
                        erros.AppendLine($"{descricao}: Informe débito ou crédito, não ambos!");
                    else if (debito < 0 || credito < 0)
                        erros.AppendLine($"{descricao}: Valor negativo!");
                    else if (debito == 0 && credito == 0 && this.Valor != 0)
                        erros.AppendLine($"{descricao}: Valor não informado!");

                    // The cost centre is checked first, and the else means a line missing both
                    // reports only the cost centre; null and 0 both count as missing.
                    if (partida.ExigeCentroDeCustos && (partida.IdCentroDeCustos ?? 0) == 0)
                        erros.AppendLine($"{descricao}: Centro de custos não informado!");
                    else if (partida.ExigeUnidadeDeNegocios && (partida.IdUnidadeDeNegocios ?? 0) == 0)
                        erros.AppendLine($"{descricao}: Unidade de negócio não informada!");
                }

                // Runs even when lines had errors. The custom format uses the current culture's
                // separators, so 1234.5 shows as "1,234.50" in en-US and "1.234,50" in pt-BR.
                if (this.TotalDebitos != this.TotalCreditos)
                    erros.AppendLine($"O total dos débitos ({this.TotalDebitos:#,##0.00}) é diferente do total dos créditos ({this.TotalCreditos:#,##0.00})!");
            }

            // Messages end up separated by new lines in the exception text.
            if (erros.Length > 0)
                throw new Exception(erros.ToString());
        }

        /// <summary>
        /// True when a debit line uses the given account.
        /// </summary>
        public bool ContemDebito(int idContaContabil)
        {
            // A line counts as a debit whenever ValorDebito is non-null, even if it is 0.
            return this.Partidas.Any(p => p.IdContaContabil == idContaContabil && p.ValorDebito != null);
        }

        /// <summary>
        /// Turns every debit line into a credit line and vice versa, keeping the values.
        /// </summary>
        public void InverteNaturezas()
        {
            // Nulls swap too, so a credit-only line (debit null) becomes a debit-only line.
            foreach (var partida in this.Partidas)
            {
                var debito = partida.ValorDebito;
                partida.ValorDebito = partida.ValorCredito;
                partida.ValorCredito = debito;
            }
            // Needed because Partida raises no change events, so editing a line's values in place
            // does not fire the list's ListChanged; the totals must be announced here.
            this.notificaTotais();
        }

        /// <summary>
        /// Deep copy: header and copies of every line.
        /// </summary>
        public LancamentoContabilDTO Clona()
        {
            // The initializer runs the setters, so the copy raises PropertyChanged to no one yet.
            // The TimeStamp array is cloned so the copy does not share its bytes, and the new
            // BindingList replaces the constructor's list through the Partidas setter, which moves
            // the handler to it.
            return new LancamentoContabilDTO
            {
                Id = this.Id,
                TimeStamp = this.TimeStamp == null ? null : (byte[])this.TimeStamp.Clone(),
                DataReferencia = this.DataReferencia,
                IdEmpresa = this.IdEmpresa,
                NomeDaEmpresa = this.NomeDaEmpresa,
                IdAnoAgricola = this.IdAnoAgricola,
                NomeDoAnoAgricola = this.NomeDoAnoAgricola,
                NumeroDocumento = this.NumeroDocumento,
                Historico = this.Historico,
                IsTransferenciaDeSaldo = this.IsTransferenciaDeSaldo,
                Origem = this.Origem,
                DescricaoOrigem = this.DescricaoOrigem,
                IdOrigem = this.IdOrigem,
                IdEtapaDeProducao = this.IdEtapaDeProducao,
                NomeDaEtapaDeProducao = this.NomeDaEtapaDeProducao,
                Valor = this.Valor,
                Partidas = new BindingList<Partida>(this.Partidas.Select(clonaPartida).ToList())
            };
        }

        /// <summary>
        /// Copies each Partida property by hand; a property added to Partida must be added here too
        /// or clones lose it. Ids are kept, so a clone's lines still point at the source entry's
        /// records.
        /// </summary>
        private static Partida clonaPartida(Partida partida)
        {
            return new Partida
            {
                Id = partida.Id,
                IdLancamento = partida.IdLancamento,
                IdContaContabil = partida.IdContaContabil,
                CodigoReduzidoDaContaContabil = partida.CodigoReduzidoDaContaContabil,
                NomeDaContaContabil = partida.NomeDaContaContabil,
                ExigeCentroDeCustos = partida.ExigeCentroDeCustos,
                ExigeUnidadeDeNegocios = partida.ExigeUnidadeDeNegocios,
                IdCentroDeCustos = partida.IdCentroDeCustos,
                IdUnidadeDeNegocios = partida.IdUnidadeDeNegocios,
                NomeDaUnidadeOuCentro = partida.NomeDaUnidadeOuCentro,
                IdVinculo = partida.IdVinculo,
                TipoDeVinculo = partida.TipoDeVinculo,
                NumeroDoContratoDeServicos = partida.NumeroDoContratoDeServicos,
                IdImovelRural = partida.IdImovelRural,
                IdClienteFornecedor = partida.IdClienteFornecedor,
                NomeDoClienteFornecedor = partida.NomeDoClienteFornecedor,
                ValorDebito = partida.ValorDebito,
                ValorCredito = partida.ValorCredito
            };
        }

        /// <summary>
        /// BindingList raises this for additions, removals, replaced items and resets, not for
        /// edits inside a Partida.
        /// </summary>
        private void partidas_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.notificaTotais();
        }

        /// <summary>
        /// Both totals are announced together since any change to the lines can move either one.
        /// </summary>
        private void notificaTotais()
        {
            this.notifica(nameof(this.TotalDebitos));
            this.notifica(nameof(this.TotalCreditos));
        }

        /// <summary>
        /// Uses the type's default equality; for byte[] that is reference equality, so a new array
        /// with the same bytes still counts as a change. CallerMemberName fills nome with the
        /// calling property's name, e.g. "Historico", which is the name bound views listen for.
        /// </summary>
        private void altera<T>(ref T campo, T valor, [CallerMemberName] string nome = null)
        {
            if (EqualityComparer<T>.Default.Equals(campo, valor))
                return;
            campo = valor;
            this.notifica(nome);
        }

        private void notifica(string nome)
        {
            // With no subscribers the null-conditional call does nothing.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nome));
        }

        /// <summary>
        /// One line of the entry: an account with either a debit or a credit value, and its
        /// optional cost centre, business unit, link, rural property and client/supplier.
        /// </summary>
        public class Partida
        {
            public int Id { get; set; }

            public int IdLancamento { get; set; }

            public int IdContaContabil { get; set; }

            /// <summary>
            /// Nullable, unlike IdContaContabil, so a line may carry an account without its short
            /// code.
            /// </summary>
            public int? CodigoReduzidoDaContaContabil { get; set; }

            /// <summary>
            /// Shown as "code - name".
            /// </summary>
            public string NomeDaContaContabil { get; set; }

            /// <summary>
            /// When true, Valida requires IdCentroDeCustos to be non-null and non-zero.
            /// </summary>
            public bool ExigeCentroDeCustos { get; set; }

            /// <summary>
            /// When true, Valida requires IdUnidadeDeNegocios to be non-null and non-zero, but only
            /// if the cost centre check passed.
            /// </summary>
            public bool ExigeUnidadeDeNegocios { get; set; }

            public int? IdCentroDeCustos { get; set; }

            public int? IdUnidadeDeNegocios { get; set; }

            /// <summary>
            /// Cost centre or business unit as "id - name".
            /// </summary>
            public string NomeDaUnidadeOuCentro { get; set; }

            /// <summary>
            /// Id of the linked document, e.g. a services contract.
            /// </summary>
            public int? IdVinculo { get; set; }

            /// <summary>
            /// Kind of the linked document, e.g. "Contrato de serviços".
            /// </summary>
            public string TipoDeVinculo { get; set; }

            public string NumeroDoContratoDeServicos { get; set; }

            public int? IdImovelRural { get; set; }

            public int? IdClienteFornecedor { get; set; }

            public string NomeDoClienteFornecedor { get; set; }

            /// <summary>
            /// Null counts as 0 in the totals and in Valida, yet ContemDebito treats only null as
            /// no debit.
            /// </summary>
            public decimal? ValorDebito { get; set; }

            /// <summary>
            /// Valida expects at most one of ValorDebito and ValorCredito to be non-zero.
            /// </summary>
            public decimal? ValorCredito { get; set; }
        }
    }
}
