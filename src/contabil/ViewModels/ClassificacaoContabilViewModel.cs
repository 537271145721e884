/*
 * Backs an editing screen for the accounting classification of one amount: the account, cost
 * centre, business unit, client or supplier and rural property are read from and written to the
 * first item of the wrapped ClassificacaoContabilDTO, while Valor spans all items. Each id setter
 * clears its cached lookup, writes the item, and notifies the dependent descriptions and
 * visibility flags; the lookup properties then fetch the object again from the caches on their
 * next read. Selection methods ask the IView for a choice and feed it through those setters,
 * Distribui edits a clone of the classification and copies it back only when accepted, and
 * Finaliza validates before closing the view.
 */
using DataTransfer.DTO;
using Domain.entity;
using Domain.selectable;
using Facilities.Caches;
using System;
using System.Linq;
using System.Text;

namespace IxsaVan.contabil.ViewModels {
    public class ClassificacaoContabilViewModel : IxsaVan.viewModel.VmBase {
        /// <summary>
        /// Supplies the selection dialogs, messages, cursor changes and closing used by the public
        /// actions.
        /// </summary>
        private IxsaVan.generico.IView view;
        /// <summary>
        /// Passed to the division editor in Distribui; nothing else in this class reads it.
        /// </summary>
        private bool isModoConsulta;
        /// <summary>
        /// The DTO being edited; every id property indexes Itens[0], so the list must hold at least
        /// one item.
        /// </summary>
        private ClassificacaoContabilDTO classificacao;
        /// <summary>
        /// Lazily filled lookups for the current ids; each is set to null when its id changes so
        /// the matching property fetches again. A lookup that finds nothing stays null and is
        /// retried on the next read.
        /// </summary>
        private ContaContabilDTO contaContabil;
        private CentroDeCusto centroDeCusto;
        private UnidadeDeNegocioDTO unidadeDeNegocio;
        private ClienteFornecedorDTO clienteFornecedor;
        private ImoveisRuraisDTO.Item imovelRural;

        /// <summary>
        /// The account of the first item; its setter also decides which of the dependent centre and
        /// unit ids survive.
        /// </summary>
        public int? IdContaContabil {
            get { return classificacao.Itens[0].IdContaContabil; }

            set {
                if (IdContaContabil == value)
                    return;

                // The cache must be cleared before the ContaContabil checks below, or they would
                // test the account of the previous id.
                contaContabil = null;
                classificacao.Itens[0].IdContaContabil = value;

                notify("NomeDaContaContabil");
                notify("DescricaoDaContaContabil");

                notify("IsCentroDeCustosVisivel");
                notify("IsUnidadeDeNegocioVisivel");

                // Clearing the centre goes through its setter, which in turn sets the unit from
                // the centre lookup.
                if (ContaContabil == null || !ContaContabil.ExigeCentroDeCustos)
                    IdCentroDeCustos = null;

                // An account that requires neither loses both ids; one that requires only a centre
                // keeps the centre and has its unit set to null here.
                if (ContaContabil == null || !ContaContabil.ExigeUnidadeDeNegocios)
                    IdUnidadeDeNegocio = null;

                notificaPropriedade(() => ContaContabil);
                notificaPropriedade(() => NomeDaContaContabil);
                notificaPropriedade(() => DescricaoDaContaContabil);

                notificaPropriedade(() => IsCentroDeCustosVisivel);
                notificaPropriedade(() => IsUnidadeDeNegocioVisivel);

                notificaPropriedade(() => IdContaContabil);
            }
        }

        /// <summary>
        /// Choosing a centre also replaces the unit with the centre's IdUnidade, or null when no
        /// centre matches.
        /// </summary>
        public int? IdCentroDeCustos {
            get { return classificacao.Itens[0].IdCentroDeCustos; }

            set {
                if (IdCentroDeCustos == value)
                    return;

                centroDeCusto = null;
                classificacao.Itens[0].IdCentroDeCustos = value;
                // CentroDeCusto is read after its cache was cleared and the new id written, so the
                // unit comes from the newly chosen centre.
                IdUnidadeDeNegocio = CentroDeCusto?.IdUnidade;

                notify("DescricaoDoCentroDeCustos");
                notify("DescricaoDaUnidadeDeNegocio");

                notificaPropriedade(() => CentroDeCusto);
                notificaPropriedade(() => DescricaoDoCentroDeCustos);

                notificaPropriedade(() => IdCentroDeCustos);
            }
        }

        public int? IdUnidadeDeNegocio {
            get { return classificacao.Itens[0].IdUnidadeDeNegocio; }

            set {
                if (IdUnidadeDeNegocio == value)
                    return;

                unidadeDeNegocio = null;
                classificacao.Itens[0].IdUnidadeDeNegocio = value;

                notify("DescricaoDaUnidadeDeNegocio");

                notificaPropriedade(() => UnidadeDeNegocio);
                notificaPropriedade(() => DescricaoDaUnidadeDeNegocio);

                notificaPropriedade(() => IdUnidadeDeNegocio);
            }
        }

        public int? IdClienteFornecedor {
            get { return classificacao.Itens[0].IdClienteFornecedor; }

            set {
                if(IdClienteFornecedor == value)
                    return;

                clienteFornecedor = null;
                classificacao.Itens[0].IdClienteFornecedor = value;

                notify("DescricaoDoClienteFornecedor");

                notificaPropriedade(() => ClienteFornecedor);
                notificaPropriedade(() => DescricaoDoClienteFornecedor);

                notificaPropriedade(() => IdClienteFornecedor);
            }
        }

        public int? IdImovelRural {
            get { return classificacao.Itens[0].IdImovelRural; }

            set {
                if(IdImovelRural == value)
                    return;

                imovelRural = null;
                classificacao.Itens[0].IdImovelRural = value;

                notify("DescricaoDoImovelRural");

                notificaPropriedade(() => ImovelRural);
                notificaPropriedade(() => DescricaoDoImovelRural);

                notificaPropriedade(() => IdImovelRural);
            }
        }

        /// <summary>
        /// With more than one item the classification is divided, so this and the other single-item
        /// descriptions show the &lt;DIVISÃO&gt; marker; otherwise the text is classification, name
        /// and reduced code, or null when no account is found.
        /// </summary>
        public string NomeDaContaContabil {
            get {
                if (classificacao.Itens.Count > 1)
                    return "<DIVISÃO>";

                return ContaContabil != null ? $"{ContaContabil.Classificacao} - {ContaContabil.Nome} ({ContaContabil.CodigoReduzido})" : null;
            }
        }

        public string DescricaoDaContaContabil {
            get {
                if (classificacao.Itens.Count > 1)
                    return "<DIVISÃO>";

                return ContaContabil != null ? $"{ContaContabil.Classificacao} - {ContaContabil.Nome} ({ContaContabil.CodigoReduzido})" : null;
            }
        }

        public string DescricaoDoCentroDeCustos {
            get {
                if (classificacao.Itens.Count > 1)
                    return "<DIVISÃO>";

                return CentroDeCusto != null ? $"{CentroDeCusto.Id} - {CentroDeCusto.Nome}" : null;
            }
        }

        public string DescricaoDaUnidadeDeNegocio {
            get {
                if (classificacao.Itens.Count > 1)
                    return "<DIVISÃO>";

                return UnidadeDeNegocio != null ? $"{UnidadeDeNegocio.Id} - {UnidadeDeNegocio.Nome}" : null;
            }
        }

        public string DescricaoDoClienteFornecedor {
            get {
                if(classificacao.Itens.Count > 1)
                    return "<DIVISÃO>";

                return ClienteFornecedor != null ? $"{ClienteFornecedor.Id} - {ClienteFornecedor.Nome}" : null;
            }
        }

        public string DescricaoDoImovelRural {
            get {
                if(classificacao.Itens.Count > 1)
                    return "<DIVISÃO>";

                return ImovelRural != null ? $"{ImovelRural.Id} - {ImovelRural.Nome}" : null;
            }
        }

        /// <summary>
        /// The sum of all items; setting it rescales each item in proportion so a division keeps
        /// its shares.
        /// </summary>
        public decimal Valor {
            get { return classificacao.Itens.Sum(i => i.Valor); }

            set {
                if (Valor == value)
                    return;

                var valorAntigo = classificacao.Itens.Sum(i => i.Valor);

                // With a zero total there are no proportions to keep, so the whole amount goes to
                // the first item.
                if (valorAntigo == 0.0m)
                    classificacao.Itens[0].Valor = value;

                else {
                    // Example: items 60 and 40 (total 100) set to 50 become 30 and 20; items 1, 1
                    // and 1 set to 10 each become 3.33, summing 9.99 before the correction below.
                    // A new value of zero sets every item to zero directly.
                    foreach (var item in classificacao.Itens)
                        item.Valor = value == 0.0m ? 0.0m : decimal.Round((item.Valor / valorAntigo) * value, 2);

                    // Pushes the rounding remainder into the items so their sum equals the
                    // requested total again.
                    classificacao.CorrigeDiferencaDeArredondamento(value);
                }

                notificaPropriedade(() => Valor);
            }
        }

        /// <summary>
        /// Looked up by id in the account cache on the first read after each change of
        /// IdContaContabil.
        /// </summary>
        public ContaContabilDTO ContaContabil {
            get {
                if (contaContabil != null) return contaContabil;

                contaContabil = Cache.ContaContabilCache.ConsultaContaPorId(IdContaContabil);

                return contaContabil;
            }
        }

        public CentroDeCusto CentroDeCusto {
            get {
                if (centroDeCusto != null) return centroDeCusto;

                // A null id is compared as 0 through GetValueOrDefault.
                centroDeCusto = CacheLocal.CentrosDeCustos.FirstOrDefault(c => c.Id == IdCentroDeCustos.GetValueOrDefault());

                return centroDeCusto;
            }
        }


        public UnidadeDeNegocioDTO UnidadeDeNegocio {
            get {
                if (unidadeDeNegocio != null) return unidadeDeNegocio;

                unidadeDeNegocio = Cache.UnidadeDeNegocioCache.Consulta(IdUnidadeDeNegocio);

                return unidadeDeNegocio;
            }
        }

        public ClienteFornecedorDTO ClienteFornecedor {
            get {
                if (clienteFornecedor != null) return clienteFornecedor;

                clienteFornecedor = Cache.ClienteFornecedorCache.Consulta(IdClienteFornecedor);

                return clienteFornecedor;
            }
        }

        public ImoveisRuraisDTO.Item ImovelRural {
            get {
                if (imovelRural != null) return imovelRural;

                // A null id is compared as 0 through GetValueOrDefault.
                imovelRural = CacheLocal.ImoveisRurais.Itens.FirstOrDefault(c => c.Id == IdImovelRural.GetValueOrDefault());

                return imovelRural;
            }
        }

        /// <summary>
        /// Hidden when no account is chosen, when the classification is divided, or when the
        /// account does not demand a centre.
        /// </summary>
        public bool IsCentroDeCustosVisivel {
            get {
                if (!IdContaContabil.HasValue)
                    return false;

                if (classificacao.Itens.Count > 1)
                    return false;

                return ContaContabil != null && ContaContabil.ExigeCentroDeCustos;
            }
        }

        /// <summary>
        /// Shown only when the account demands a unit but not a centre; when it demands both, the
        /// unit comes from the centre instead. Example: ExigeCentroDeCustos true and
        /// ExigeUnidadeDeNegocios true gives the centre visible and the unit hidden.
        /// </summary>
        public bool IsUnidadeDeNegocioVisivel {
            get {                    
                if (!IdContaContabil.HasValue)
                    return false;

                if (classificacao.Itens.Count > 1)
                    return false;

                return ContaContabil != null && ContaContabil.ExigeUnidadeDeNegocios && !ContaContabil.ExigeCentroDeCustos;
            }
        }

        /// <summary>
        /// Depends on the single-item case and on the system parameter read as a boolean, not on
        /// the account.
        /// </summary>
        public bool IsImovelRuralVisivel {
            get {
                return classificacao.Itens.Count == 1 && Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IRPF_ATIVADO");
            }
        }

        /// <summary>
        /// Only stores the view, mode and classification; no lookup or notification happens until a
        /// property is read or a method is called.
        /// </summary>
        public ClassificacaoContabilViewModel(IxsaVan.generico.IView view, bool isModoConsulta, ClassificacaoContabilDTO classificacao) {
            this.view = view;
            this.isModoConsulta = isModoConsulta;
            this.classificacao = classificacao;
        }

        public void SelecionaContaContabil() {
            try {
                view.showWaitCursor();

                // Only active accounts are offered.
                var conta = view.SelecionaContaContabil(mostrarContasInativas: false);

                // A cancelled choice leaves everything unchanged; the finally block still restores
                // the cursor.
                if (conta == null)
                    return;

                IdContaContabil = conta.Id;

                // The visibility flags are read after the setter so they reflect the new account;
                // a required centre or unit that is still empty opens its selector at once,
                // chaining the dialogs.
                if (IsCentroDeCustosVisivel) {
                    if (!IdCentroDeCustos.HasValue)
                        SelecionaCentroDeCustos();
                }

                if (IsUnidadeDeNegocioVisivel) {
                    if (!IdUnidadeDeNegocio.HasValue)
                        SelecionaUnidadeDeNegocio();
                }
            }

            catch (Exception ex) {
                view.showMessage(ex);
            }

            finally {
                view.showDefaultCursor();
            }
        }

        public void SelecionaCentroDeCustos() {
            try {
                view.showWaitCursor();

                var centroDeCusto = view.SelecionaCentroDeCusto();
                // A cancelled dialog yields null and so clears the centre, and through its setter
                // the unit as well.
                IdCentroDeCustos = centroDeCusto?.Id;
            }

            catch (Exception ex) {
                view.showMessage(ex);
            }

            finally {
                view.showDefaultCursor();
            }
        }

        public void SelecionaUnidadeDeNegocio() {
            try {
                view.showWaitCursor();

                // Only the units in UnidadesFilhasAtivas are offered; a cancelled choice clears
                // the unit.
                var unidade = view.SelecionaUnidadeDeNegocio(Cache.UnidadeDeNegocioCache.UnidadesFilhasAtivas);
                IdUnidadeDeNegocio = unidade?.Id;
            }

            catch (Exception ex) {
                view.showMessage(ex);
            }

            finally {
                view.showDefaultCursor();
            }
        }

        public void SelecionaImovelRural() {
            try {
                view.showWaitCursor();

                // The property list comes from the web service for the classification's company,
                // not from CacheLocal, and is wrapped into a selectable list for SelecionaItem.
                var imoveisRurais = WebserviceClients.Services.Imobilizado.ListaImoveisHabilitadosParaLancamentos(Facilities.classes.Login.SessionId, classificacao.IdEmpresa);
                var imoveisRuraisSelecionaveis = new ExtendedSelectableListFactory().Create(imoveisRurais.Itens, null);
            
                var imovelRural = view.SelecionaItem("Selecione o imóvel", imoveisRuraisSelecionaveis);

                // Unlike the centre and unit selectors, cancelling here keeps the current
                // property.
                if (imovelRural == null) return;

                IdImovelRural = imovelRural.Id;
            }

            catch (Exception ex) {
                view.showMessage(ex);
            }

            finally {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Clears the link through the setter, so the cached property and its description are
        /// notified again.
        /// </summary>
        public void DesvinculaImovelRural() {
            try {
                IdImovelRural = null;
            }

            catch (Exception ex) {
                view.showMessage(ex);
            }

            finally {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// The copy back replaces the ids without their setters, so the account, centre, unit,
        /// client and property looked up for the old ids are looked up again.
        /// </summary>
        private void esqueceConsultas() {
            contaContabil = null;
            centroDeCusto = null;
            unidadeDeNegocio = null;
            clienteFornecedor = null;
            imovelRural = null;
        }

        /// <summary>
        /// Edits a clone so a cancelled division leaves the classification untouched;
        /// valorDeReferencia is handed to the editor as the amount to divide.
        /// </summary>
        public void Distribui(decimal valorDeReferencia) {
            try {
                view.showWaitCursor();

                var copia = classificacao.Clona();

                if (!view.EditaDivisaoContabil(isModoConsulta, copia, valorDeReferencia))
                    return;

                // Accepted changes are copied into the same DTO instance this view model holds.
                ClassificacaoContabilDTO.Copia(copia, classificacao);
                esqueceConsultas();

                // Only IdContaContabil is notified here; Notifica covers every bound property when
                // a full refresh is needed.
                notify("IdContaContabil");
            }
            catch(Exception ex) {
                view.showMessage(ex);
            }

            finally {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Same flow as the overload above, with the clone's own ValorTotal as the reference
        /// amount.
        /// </summary>
        public void Distribui() {
            try {
                view.showWaitCursor();

                var copia = classificacao.Clona();

                if(!view.EditaDivisaoContabil(isModoConsulta, copia, copia.ValorTotal))
                    return;

                ClassificacaoContabilDTO.Copia(copia, classificacao);
                esqueceConsultas();

                notify("IdContaContabil");
            }
            catch (Exception ex) {
                view.showMessage(ex);
            }

            finally {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Keeps only the first item, ending a division; First throws on an empty list, and no
        /// property is notified afterwards.
        /// </summary>
        public void SuprimeItensAdicionais() {
            var primeiroItem = classificacao.Itens.First();

            classificacao.Itens.Clear();
            classificacao.Itens.Add(primeiroItem);
        }

        /// <summary>
        /// Closes the view with true only when validation passes; otherwise the collected errors
        /// are shown and the view stays open.
        /// </summary>
        public void Finaliza() {
            try {
                valida();

                view.Fecha(true);
            }

            catch(Exception ex) {
                view.showMessage(ex);
            }
        }

        /// <summary>
        /// Collects every missing required field into one exception, one message per line, so all
        /// problems show together; centre and unit are required only while their fields are
        /// visible.
        /// </summary>
        public void Valida() {
            var erros = new StringBuilder();

            if (!IdContaContabil.HasValue)
                erros.AppendLine("Conta contábil não informada!");

            if (IsCentroDeCustosVisivel) {
                if (!IdCentroDeCustos.HasValue)
                    erros.AppendLine("Centro de custos não informado!");
            }

            if (IsUnidadeDeNegocioVisivel) {
                if (!IdUnidadeDeNegocio.HasValue)
                    erros.AppendLine("Unidade de negócio não informada!");
            }           

            if (erros.Length > 0)
                throw new Exception(erros.ToString());
        }

        /// <summary>
        /// Notifies every id, description, visibility flag and Valor, covering changes made to the
        /// DTO without going through the setters.
        /// </summary>
        public void Notifica() {
            notify("IdContaContabil");
            notify("IdCentroDeCustos");
            notify("IdUnidadeDeNegocio");
            notify("IdClienteFornecedor");
            notify("IdImovelRural");

            notify("NomeDaContaContabil");
            notify("DescricaoDaContaContabil");
            notify("DescricaoDoCentroDeCustos");
            notify("DescricaoDaUnidadeDeNegocio");
            notify("DescricaoDoClienteFornecedor");
            notify("DescricaoDoImovelRural");

            notify("IsCentroDeCustosVisivel");
            notify("IsUnidadeDeNegocioVisivel");
            notify("IsImovelRuralVisivel");

            notify("Valor");
        }

        /// <summary>
        /// Same checks as Valida, but the centre and unit messages name the account through
        /// NomeDaContaContabil.
        /// </summary>
        private void valida() {
            var erros = new StringBuilder();

            if (!IdContaContabil.HasValue)
                erros.AppendLine("Conta contábil não informada!");

            if (IsCentroDeCustosVisivel) {
                if (!IdCentroDeCustos.HasValue)
                    erros.AppendLine($"Centro de custos não informado para a conta {NomeDaContaContabil}!");
            }

            if (IsUnidadeDeNegocioVisivel) {
                if (!IdUnidadeDeNegocio.HasValue)
                    erros.AppendLine($"Unidade de negócio não informada para a conta {NomeDaContaContabil}!");
            }

            if (erros.Length > 0)
                throw new Exception(erros.ToString());
        }
    }
}
