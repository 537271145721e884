/*
 * Edits a stock transfer held in a DTO: every bound property reads from and writes into that DTO,
 * and Salva posts the DTO unchanged. Names and related records come from caches keyed by the ids.
 * The origin, destination and item records are memoized in fields, and each Id setter clears its
 * field so the next read fetches the record for the new id. The origin location decides which
 * destinations are offered and may reset the destination. This depends on a system parameter that
 * controls whether transfers between companies are allowed. Salva runs valida first and sends
 * nothing if any rule fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using static Facilities.Caches.Cache;
using IxsaVan.estoques.Interfaces;
using IxsaVan.viewModel;
using Infra.Type;
using Infra.TypeExtension;
using Presentation.Infra.Lookup;
using WebserviceClients.Rest;

namespace IxsaVan.estoques.ViewModels
{
    public class TransferenciaDeEstoqueViewModel : VmBase
    {
        /// <summary>
        /// This DTO is edited in place, so the caller's object reflects every change even if the
        /// save never happens.
        /// </summary>
        private readonly TransferenciaDeEstoqueDTO transferencia;
        private readonly ITransferenciaDeEstoqueView view;
        /// <summary>
        /// These two lists are filled lazily on the first read of ItensDeEstoque and
        /// LocaisDeOrigem.
        /// </summary>
        private readonly ExtendedBindingList<LookupItem> itensDeEstoque = new ExtendedBindingList<LookupItem>();
        private readonly ExtendedBindingList<LookupItem> locaisDeOrigem = new ExtendedBindingList<LookupItem>();
        public ExtendedBindingList<LookupItem> LocaisDeDestino { get; } = new ExtendedBindingList<LookupItem>();
        /// <summary>
        /// These are memo fields for the getters further down. Null means the record must be looked
        /// up again.
        /// </summary>
        private LocalDeArmazenagemDTO localDeOrigem;
        private LocalDeArmazenagemDTO localDeDestino;
        private ItemDeEstoqueDTO itemDeEstoque;

        /// <summary>
        /// The parameter is read from the cache on every access, so its value is not fixed for the
        /// life of the view model.
        /// </summary>
        public bool IsPermitirTransferenciasEntreEmpresas
        {
            get => ParametroDeSistemaCache.ValorDeParametroAsBool("PERMITE_TRANSFERENCIAS_ENTRE_EMPRESAS");
        }

        /// <summary>
        /// This is false when no item is selected or the cache has no record for the id.
        /// </summary>
        public bool IsLoteLoteVisivel => ItemDeEstoque?.ControlarEstoquePorLote ?? false;

        /// <summary>
        /// Shows how many characters the document number has against 20. For example, "NF123" gives
        /// "5/20", and null or empty gives "0/20".
        /// </summary>
        public string NumeroDeCaracteresDocumento
        {
            get
            {
                return !string.IsNullOrEmpty(transferencia.NumeroDocumento)
                    ? $"{transferencia.NumeroDocumento.Length}/20"
                    : $"0/20";
            }
        }

        public bool IsAnoESafraVisiveis { get => ParametroDeSistemaCache.ValorDeParametroAsBool("HABILITAR_ANO_E_SAFRA_EM_TRANSFERENCIAS_DE_ESTOQUES"); }

        public int IdItemDeEstoque
        {
            get => transferencia.IdItemDeEstoque;
            set
            {
                if (IdItemDeEstoque == value) return;
                // The memo must be cleared before the name is read on the next line. Otherwise
                // ItemDeEstoque would return the previous item's record.
                itemDeEstoque = null;
                transferencia.IdItemDeEstoque = value;
                transferencia.NomeDoItemDeEstoque = ItemDeEstoque?.Nome;
                // A lot belongs to one item, so it is discarded when the item changes.
                // DescricaoDoLote and IsLoteLoteVisivel are then re-notified.
                transferencia.Lote = null;
                notify(nameof(NomeDoItemDeEstoque));
                notify(nameof(DescricaoDoLote));
                notify(nameof(IsLoteLoteVisivel));
                NotifyPropertyChanged(nameof(IdItemDeEstoque));
            }
        }

        public string NomeDoItemDeEstoque => transferencia.NomeDoItemDeEstoque;

        public int IdLocalDeOrigem
        {
            get => transferencia.IdLocalDeOrigem;
            set
            {
                if (IdLocalDeOrigem == value) return;
                // Clearing the memo and writing the id must come before carregaLocaisDeDestino,
                // because that method filters by LocalDeOrigem.
                localDeOrigem = null;
                transferencia.IdLocalDeOrigem = value;
                transferencia.NomeDoLocalDeOrigem = LocalDeOrigem?.Nome;
                carregaLocaisDeDestino();
                // When transfers between companies are not allowed, a destination from another
                // company is reset to 0 through the IdLocalDeDestino setter, which also clears its
                // name. For example, origin in company 1 and destination in company 2 gives
                // destination 0.
                if (!IsPermitirTransferenciasEntreEmpresas && LocalDeDestino != null && LocalDeOrigem != null
                    && LocalDeDestino.IdEmpresa != LocalDeOrigem.IdEmpresa)
                    IdLocalDeDestino = 0;
                notify(nameof(NomeDoLocalDeOrigem));
                NotifyPropertyChanged(nameof(IdLocalDeOrigem));
            }
        }

        public string NomeDoLocalDeOrigem => transferencia.NomeDoLocalDeOrigem;

        public int IdLocalDeDestino
        {
            get => transferencia.IdLocalDeDestino;
            set
            {
                if (IdLocalDeDestino == value) return;
                localDeDestino = null;
                transferencia.IdLocalDeDestino = value;
                transferencia.NomeDoLocalDeDestino = LocalDeDestino?.Nome;
                notify(nameof(NomeDoLocalDeDestino));
                NotifyPropertyChanged(nameof(IdLocalDeDestino));
            }
        }

        public string NomeDoLocalDeDestino => transferencia.NomeDoLocalDeDestino;

        public string DescricaoDoLote
        {
            get
            {
                // The result is the lot number alone, or the lot number plus " - Validade" and the
                // expiry date as dd/MM/yy when one is set.
                if (transferencia.Lote == null) return null;
                return transferencia.Lote.DataDeValidade.HasValue
                    ? $"{transferencia.Lote.Numero} - Validade {transferencia.Lote.DataDeValidade:dd/MM/yy}"
                    : transferencia.Lote.Numero;
            }
        }

        public string DataReferencia
        {
            // DateTime.MinValue stands for a date not entered and is shown as an empty string.
            get => transferencia.DataReferencia != DateTime.MinValue
                ? transferencia.DataReferencia.ToString("dd/MM/yyyy")
                : string.Empty;
            set
            {
                // The check compares the formatted text, so retyping the same date does not
                // re-parse or notify.
                if (string.Equals(DataReferencia, value, StringComparison.Ordinal))
                    return;
                transferencia.DataReferencia = value.FormatAndParse();
                NotifyPropertyChanged(nameof(DataReferencia));
            }
        }

        public string NumeroDocumento
        {
            get => transferencia.NumeroDocumento;
            set
            {
                if (string.Equals(NumeroDocumento, value, StringComparison.Ordinal))
                    return;
                transferencia.NumeroDocumento = value;
                notify(nameof(NumeroDeCaracteresDocumento));
                NotifyPropertyChanged(nameof(NumeroDocumento));
            }
        }

        public decimal Quantidade
        {
            get => transferencia.Quantidade;
            set
            {
                // Decimal equality ignores scale, so changing 1.0 to 1.00 raises no notification.
                if (Equals(Quantidade, value))
                    return;
                transferencia.Quantidade = value;
                NotifyPropertyChanged(nameof(Quantidade));
            }
        }

        public int? IdAnoAgricola
        {
            get => transferencia.IdAnoAgricola;
            set
            {
                if (Equals(IdAnoAgricola, value))
                    return;
                transferencia.IdAnoAgricola = value;
                NotifyPropertyChanged(nameof(IdAnoAgricola));
            }
        }

        public string Safra
        {
            get => transferencia.Safra;
            set
            {
                if (string.Equals(Safra, value, StringComparison.Ordinal))
                    return;
                transferencia.Safra = value;
                NotifyPropertyChanged(nameof(Safra));
            }
        }

        public string Observacoes
        {
            get => transferencia.Observacoes;
            set
            {
                if (string.Equals(Observacoes, value, StringComparison.Ordinal))
                    return;
                transferencia.Observacoes = value;
                NotifyPropertyChanged(nameof(Observacoes));
            }
        }

        public LocalDeArmazenagemDTO LocalDeOrigem
        {
            // A null result from the cache is not memoized, so each read tries the lookup again.
            // The same holds for LocalDeDestino and ItemDeEstoque.
            get => localDeOrigem ?? (localDeOrigem = LocalDeArmazenagemCache.Consulta(transferencia.IdLocalDeOrigem));
        }

        public LocalDeArmazenagemDTO LocalDeDestino
        {
            get => localDeDestino ?? (localDeDestino = LocalDeArmazenagemCache.Consulta(transferencia.IdLocalDeDestino));
        }

        public ItemDeEstoqueDTO ItemDeEstoque
        {
            get => itemDeEstoque ?? (itemDeEstoque = ItemDeEstoqueCache.Consulta(transferencia.IdItemDeEstoque));
        }

        public ExtendedBindingList<LookupItem> ItensDeEstoque
        {
            get
            {
                // The list is built once. If the cache has no active items, it stays empty and is
                // rebuilt on every read.
                if (itensDeEstoque.Any()) return itensDeEstoque;
                var itens = new LookupItemsFactory()
                    .Cria(ItemDeEstoqueCache.ItensAtivos.OrderBy(i => i.Nome));
                itensDeEstoque.Add(itens);
                return itensDeEstoque;
            }
        }

        public ExtendedBindingList<LookupItem> LocaisDeOrigem
        {
            get
            {
                if (locaisDeOrigem.Any()) return locaisDeOrigem;
                var locais = new LookupItemsFactory()
                    .Cria(LocalDeArmazenagemCache.LocaisPermitidos.OrderBy(l => l.Nome));
                locaisDeOrigem.Add(locais);
                return locaisDeOrigem;
            }
        }

        public List<AnoAgricolaDTO> AnosAgricolas
        {
            // This is recomputed on every read. It keeps an inactive year if the transfer already
            // points to it, so an existing value still appears in the list. Newest years come
            // first.
            get => AnoAgricolaCache.AnosAgricolas
                .Where(a => a.Ativo || a.Id == transferencia.IdAnoAgricola)
                .OrderByDescending(a => a.AnoInicial).ToList();
        }

        public List<string> Safras
        {
            get
            {
                var lista = Constants.VO.SafraVO.Nomes(ParametroDeSistemaCache.ValorDeParametro("MODELO_SAFRAS"));
                // The leading empty entry lets the user choose no harvest.
                lista.Insert(0, string.Empty);
                return lista;
            }
        }

        private BindingList<string> numerosDeLotes = new BindingList<string>();
        public BindingList<string> NumerosDeLotes
        {
            get => numerosDeLotes;
            set
            {
                if (Equals(numerosDeLotes, value))
                    return;

                numerosDeLotes = value;
                NotifyPropertyChanged(nameof(NumerosDeLotes));
            }
        }

        public TransferenciaDeEstoqueViewModel(ITransferenciaDeEstoqueView view,
            TransferenciaDeEstoqueDTO transferencia)
        {
            this.view = view;
            this.transferencia = transferencia;
            // Loading destinations here makes the list match whatever origin the DTO already has.
            carregaLocaisDeDestino();
        }

        #region Commands

        public void SelecionaLoteDeEstoque()
        {
            try
            {
                // The item must be known first, because the view picks a lot for that item.
                if (ItemDeEstoque == null) throw new Exception("Para esta operação, selecione primeiro o item de estoque!");
                var lote = view.SelecionaLoteDeEstoque(ItemDeEstoque);
                // A null return from the view leaves the current lot as it was.
                if (lote == null) return;
                // Only these four fields are copied into the DTO's own lot type.
                transferencia.Lote = new TransferenciaDeEstoqueDTO.LoteDTO
                {
                    DataDeValidade = lote.DataDeValidade,
                    Id = lote.Id,
                    Numero = lote.Numero,
                    TimeStamp = lote.TimeStamp
                };
                notify(nameof(DescricaoDoLote));
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void Salva()
        {
            try
            {
                // valida runs before the wait cursor is shown. A validation failure is shown as a
                // message and nothing is posted.
                valida();
                view.showWaitCursor();
                RestClient.Post("EstoquesAPI/SalvaTransferenciaDeEstoque", transferencia);
                // The view is closed only after the post returns without throwing. On any
                // exception the form stays open with its data intact.
                view.Fecha(true);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                // The default cursor is restored even when valida threw before the wait cursor was
                // set.
                view.showDefaultCursor();
            }
        }

        #endregion

        #region Metodos privados

        private void carregaLocaisDeDestino()
        {
            // When transfers between companies are allowed, the full list is loaded once and kept.
            // Later origin changes do not rebuild it.
            if (IsPermitirTransferenciasEntreEmpresas)
            {
                if (LocaisDeDestino.Any()) return;
                var locais = new LookupItemsFactory().Cria(
                    LocalDeArmazenagemCache.LocaisPermitidos.OrderBy(l => l.Nome));
                LocaisDeDestino.Replace(locais);
            }
            else if (LocalDeOrigem == null)
                LocaisDeDestino.ClearAll();
            else
            {
                // The destination list is rebuilt on each call with only the locations of the
                // origin's company. With no origin selected, the list is emptied instead.
                var locais = new LookupItemsFactory().Cria(
                    LocalDeArmazenagemCache.LocaisPermitidos
                        .Where(l => l.IdEmpresa == LocalDeOrigem.IdEmpresa)
                        .OrderBy(l => l.Nome));
                LocaisDeDestino.Replace(locais);
            }
        }

        private void valida()
        {
            // Every failed rule adds one line, so all problems are reported together in a single
            // exception.
            var mensagens = new StringBuilder();
            if (transferencia.IdLocalDeOrigem == 0) mensagens.AppendLine("Local de origem não informado!");
            if (transferencia.IdLocalDeDestino == 0) mensagens.AppendLine("Local de destino não informado!");
            // The same-location check only applies when both locations are filled in, so an empty
            // origin or destination yields only its "not informed" message.
            if (transferencia.IdLocalDeOrigem > 0 && transferencia.IdLocalDeDestino > 0 &&
                transferencia.IdLocalDeDestino == transferencia.IdLocalDeOrigem)
                mensagens.AppendLine("Local de destino igual ao de origem!");
            // This compares the companies of both cached records.
            if (!IsPermitirTransferenciasEntreEmpresas
                && transferencia.IdLocalDeOrigem > 0 && transferencia.IdLocalDeDestino > 0 &&
                LocalDeDestino.IdEmpresa != LocalDeOrigem.IdEmpresa)
                mensagens.AppendLine("Transferência entre empresas não permitida!");
            if (transferencia.IdItemDeEstoque == 0) mensagens.AppendLine("Item de estoque não informado!");
            // A lot is required only when the item controls stock by lot.
            if (ItemDeEstoque != null && ItemDeEstoque.ControlarEstoquePorLote && transferencia.Lote == null)
                mensagens.AppendLine("Lote não informado!");
            // A date left unset stays at DateTime.MinValue and fails here. A date after today
            // fails the next rule.
            if (transferencia.DataReferencia <= DateTime.MinValue) mensagens.AppendLine("Data de referência não informada!");
            if (transferencia.DataReferencia > DateTime.Today) mensagens.AppendLine("Data de referência não pode ser futura!");
            if (transferencia.Quantidade <= 0) mensagens.AppendLine("Quantidade inválida!");
            if (ItemDeEstoque != null && !ItemDeEstoque.Ativo) mensagens.AppendLine("Item de estoque inativo!");
            // For example, with no origin and a quantity of 0, the exception text has two lines.
            if (mensagens.Length > 0) throw new Exception(mensagens.ToString());
        }

        #endregion
    }
}
