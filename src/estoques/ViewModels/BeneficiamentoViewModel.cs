/*
 * Edits one BeneficiamentoDTO, in which a MateriaPrima item, storage place, lot and amount yield a
 * list of products. Each product is measured by a quantity and by a percentage of the MateriaPrima
 * amount. Nearly every property reads and writes that DTO directly, and Produtos wraps its product
 * entries in ProdutoVM rows kept index-aligned with them. Changing the MateriaPrima amount makes
 * each row recompute its quantity from its percentage, while editing a row's quantity recomputes
 * its percentage instead. Pickers and messages go through IBeneficiamentoView. Salva checks the
 * DTO with valida, posts it, stores the returned Id and TimeStamp and closes the view.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using Constants;
using Constants.VO;
using DataTransfer.DTO;
using Domain.selectable;
using static Facilities.Caches.Cache;
using IxsaVan.estoques.Interfaces;
using IxsaVan.generico;
using IxsaVan.viewModel;
using Infra.Type;
using TypeExtension = Infra.TypeExtension;
using Presentation.Infra.Lookup;
using WebserviceClients.Rest;

namespace IxsaVan.estoques.ViewModels
{
    public class BeneficiamentoViewModel : VmBase
    {
        /// <summary>
        /// One ProdutoVM per entry of beneficiamento.Produtos, in the same order. ExcluiProduto
        /// removes the same index from both lists, so the order must stay matched.
        /// </summary>
        public ExtendedBindingList<ProdutoVM> Produtos { get; }

        private readonly IBeneficiamentoView view;
        /// <summary>
        /// The DTO that Salva posts. Most properties hold no copy of their own and read or write it
        /// directly.
        /// </summary>
        private readonly BeneficiamentoDTO beneficiamento;
        /// <summary>
        /// Lazily filled by MateriaPrima and reset to null whenever IdMateriaPrima changes, so the
        /// next read looks up the new id.
        /// </summary>
        private ItemDeEstoqueDTO materiaPrima;
        /// <summary>
        /// Same lazy scheme as materiaPrima, reset when IdLocalDeArmazenagemDaMateriaPrima changes.
        /// </summary>
        private LocalDeArmazenagemDTO localDeArmazenagemDaMateriaPrima;

        #region Propriedades

        public int Id
        {
            get { return beneficiamento.Id; }
        }

        public string Data
        {
            // DateTime.MinValue stands for no date and shows as empty text.
            get { return beneficiamento.Data == DateTime.MinValue ? string.Empty : beneficiamento.Data.ToString("dd/MM/yyyy"); }
            set
            {
                // Identical text skips the parse and all notifications.
                if (string.Equals(Data, value, StringComparison.Ordinal))
                    return;

                beneficiamento.Data = TypeExtension.MyDate.FormatAndParse(value);
                NotifyAll(nameof(Data));
            }
        }

        public int IdMateriaPrima
        {
            get { return beneficiamento.MateriaPrima.ItemDeEstoque.Id; }
            set
            {
                if (IdMateriaPrima == value)
                    return;

                // Clearing the cache first makes the MateriaPrima reads below look up the new id
                // instead of returning the previous item.
                materiaPrima = null;
                beneficiamento.MateriaPrima.ItemDeEstoque.Id = value;
                // If the cache finds nothing, name and unit abbreviation become null, unit id 0
                // and lot tracking false.
                beneficiamento.MateriaPrima.ItemDeEstoque.Nome = MateriaPrima?.Nome;
                beneficiamento.MateriaPrima.ItemDeEstoque.UnidadeDeMedida.Id = MateriaPrima?.IdUnidade ?? 0;
                beneficiamento.MateriaPrima.ItemDeEstoque.UnidadeDeMedida.Abreviatura = MateriaPrima?.Unidade?.Abreviatura;
                beneficiamento.MateriaPrima.ItemDeEstoque.IsControlarEstoquePorLote = MateriaPrima?.ControlarEstoquePorLote ?? false;
                // A lot chosen for the previous item no longer applies.
                beneficiamento.MateriaPrima.Lote = null;

                // These properties derive from the fields just written, so bound fields are told
                // to refresh.
                notify("IsLoteDeMateriaPrimaVisivel");
                notify("NomeDaMateriaPrima");
                notify("DescricaoDoLoteDeMateriaPrima");

                NotifyAll(nameof(IdMateriaPrima));
            }
        }

        public string NomeDaMateriaPrima
        {
            get { return beneficiamento.MateriaPrima.ItemDeEstoque.Nome; }
        }

        public string DescricaoDoLoteDeMateriaPrima
        {
            get
            {
                if (beneficiamento.MateriaPrima.Lote == null)
                    return null;

                // A lot with an expiry date shows its number, " - Validade " and the date as
                // dd/MM/yy. Without an expiry date it shows only the number.
                if (beneficiamento.MateriaPrima.Lote.DataDeValidade.HasValue)
                    return $"{beneficiamento.MateriaPrima.Lote.Numero} - Validade {beneficiamento.MateriaPrima.Lote.DataDeValidade:dd/MM/yy}";

                return beneficiamento.MateriaPrima.Lote.Numero;
            }
        }

        public int IdLocalDeArmazenagemDaMateriaPrima
        {
            get { return beneficiamento.MateriaPrima.LocalDeArmazenagem.Id; }
            set
            {
                if (IdLocalDeArmazenagemDaMateriaPrima == value)
                    return;

                // Cleared for the same reason as materiaPrima in IdMateriaPrima. Any lot already
                // chosen is also dropped on every place change.
                localDeArmazenagemDaMateriaPrima = null;
                beneficiamento.MateriaPrima.LocalDeArmazenagem.Id = value;
                beneficiamento.MateriaPrima.LocalDeArmazenagem.Nome = LocalDeArmazenagemDaMateriaPrima?.Nome;
                beneficiamento.MateriaPrima.Lote = null;

                notify("NomeDoLocalDeArmazenagemDaMateriaPrima");
                notify("DescricaoDoLoteDeMateriaPrima");

                NotifyAll(nameof(IdLocalDeArmazenagemDaMateriaPrima));
            }
        }

        public string NomeDoLocalDeArmazenagemDaMateriaPrima
        {
            get { return beneficiamento.MateriaPrima.LocalDeArmazenagem.Nome; }
        }

        public decimal QuantidadeDeMateriaPrima
        {
            get { return beneficiamento.MateriaPrima.Quantidade; }
            set
            {
                if (QuantidadeDeMateriaPrima.Equals(value))
                    return;

                // Each row keeps its percentage and gets a new quantity from this amount through
                // calculaQuantidadesDosProdutos.
                beneficiamento.MateriaPrima.Quantidade = value;

                calculaQuantidadesDosProdutos();
                NotifyAll(nameof(RendimentoTotalDeProduto));
                NotifyAll(nameof(QuantidadeDeMateriaPrima));
            }
        }

        public decimal QuantidadeTotalDeProduto
        {
            // Adds quantities already multiplied by each row's unit multiple, so rows in different
            // units sum on one scale.
            get { return Produtos.Sum(p => p.QuantidadeEmUnidadesBasicas); }
        }

        public decimal RendimentoTotalDeProduto
        {
            // Rounded to two places. For example, products totalling 250 from a MateriaPrima
            // amount of 1000 give 25.00. A zero amount gives zero instead of dividing by zero.
            get { return QuantidadeDeMateriaPrima == decimal.Zero ? decimal.Zero : decimal.Round(QuantidadeTotalDeProduto / QuantidadeDeMateriaPrima * 100, 2); }
        }

        public bool IsModoConsulta { get; }

        public bool IsIdVisivel
        {
            // A zero Id means the record has not been saved yet, so the id field stays hidden.
            get { return beneficiamento.Id > 0; }
        }

        public bool IsLoteDeMateriaPrimaVisivel
        {
            get { return beneficiamento.MateriaPrima.ItemDeEstoque.IsControlarEstoquePorLote; }
        }

        public bool IsTransferenciasEntreEmpresasPermitida
        {
            // Read from the system parameter cache on every get.
            get { return ParametroDeSistemaCache.ValorDeParametroAsBool("PERMITE_TRANSFERENCIAS_ENTRE_EMPRESAS"); }
        }

        public List<TipoDeEstoqueVO> TiposDeEstoquesBeneficiaveis
        {
            get
            {
                // Item types offered both as MateriaPrima and as products. A new list is built on
                // each read, including once per item inside the filters that call Contains on it.
                return new List<TipoDeEstoqueVO>
                {
                    TipoDeEstoqueVO.ProdutoAgricola,
                    TipoDeEstoqueVO.Produto,
                    TipoDeEstoqueVO.Insumo,
                    TipoDeEstoqueVO.Racao,
                    TipoDeEstoqueVO.IngredienteParaRacao,
                    TipoDeEstoqueVO.Outros
                };
            }
        }

        public ExtendedBindingList<LookupItem> OpcoesDeMateriasPrimas
        {
            get
            {
                // Only active cached items of the listed types are offered.
                var lista = ItemDeEstoqueCache.ItensAtivos
                                              .Where(i => TiposDeEstoquesBeneficiaveis.Contains(i.Tipo))
                                              .ToList();

                return new ExtendedBindingList<LookupItem>(new LookupItemsFactory().Cria(lista));
            }
        }

        public ExtendedBindingList<LookupItem> OpcoesDeLocaisDeArmazenagem
        {
            get { return new ExtendedBindingList<LookupItem>(new LookupItemsFactory().Cria(LocalDeArmazenagemCache.LocaisPermitidos)); }
        }

        public ItemDeEstoqueDTO MateriaPrima
        {
            // Looked up once per id and kept until IdMateriaPrima changes. Callers treat a null
            // result as no item chosen.
            get { return materiaPrima ?? (materiaPrima = ItemDeEstoqueCache.Consulta(beneficiamento.MateriaPrima.ItemDeEstoque.Id)); }
        }

        public LocalDeArmazenagemDTO LocalDeArmazenagemDaMateriaPrima
        {
            get { return localDeArmazenagemDaMateriaPrima ?? (localDeArmazenagemDaMateriaPrima = LocalDeArmazenagemCache.Consulta(beneficiamento.MateriaPrima.LocalDeArmazenagem.Id)); }
        }

        #endregion

        public BeneficiamentoViewModel(IBeneficiamentoView view, BeneficiamentoDTO beneficiamento, bool modoConsulta)
        {
            this.view = view;
            this.beneficiamento = beneficiamento;

            IsModoConsulta = modoConsulta;

            Produtos = new ExtendedBindingList<ProdutoVM>();
            // Each row holds the same DTO entry object, so edits made through a row land in
            // beneficiamento.Produtos.
            foreach (var produto in beneficiamento.Produtos)
            {
                Produtos.AddItem(new ProdutoVM(this, produto));
            }

            // Raised once after loading, so totals bound in the view reflect the loaded rows.
            notify("QuantidadeTotalDeProduto");
            notify("RendimentoTotalDeProduto");
        }

        #region Métodos Públicos

        public void IncluiProdutos()
        {
            try
            {
                var lista = ItemDeEstoqueCache.ItensAtivos
                                              .Where(i => TiposDeEstoquesBeneficiaveis.Contains(i.Tipo))
                                              .ToList();

                var selecionados = view.SelecionaItensDeEstoque(lista);

                // A null result ends the method with nothing added.
                if (selecionados == null)
                    return;

                foreach (var item in selecionados)
                {
                    // The item fields are copied from the cached item. A missing unit gives
                    // multiple 1, and the storage place starts empty with Id 0, which valida
                    // reports until one is chosen.
                    var produto = new BeneficiamentoDTO.ProdutoDTO
                    {
                        ItemDeEstoque = new BeneficiamentoDTO.ItemDeEstoqueDTO
                        {
                            Id = item.Id,
                            IsControlarEstoquePorLote = item.ControlarEstoquePorLote,
                            Nome = item.Nome,
                            UnidadeDeMedida = new BeneficiamentoDTO.UnidadeDeMedidaDTO
                            {
                                Id = item.IdUnidade,
                                Abreviatura = item.Unidade?.Abreviatura,
                                Multiplo = item.Unidade?.Multiplo ?? 1
                            }
                        },
                        LocalDeArmazenagem = new BeneficiamentoDTO.LocalDeArmazenagemDTO()
                    };

                    // Added to both lists in the same step to keep their indexes aligned.
                    beneficiamento.Produtos.Add(produto);
                    Produtos.AddItem(new ProdutoVM(this, produto));
                }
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

        public void ExcluiProduto(int indice)
        {
            try
            {
                // The wrapper list goes first, so a bad index throws before the DTO list changes
                // and is then ignored.
                Produtos.RemoveAt(indice);
                beneficiamento.Produtos.RemoveAt(indice);
            }
            catch (ArgumentOutOfRangeException)
            {
                //Ignora a exception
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

        public void SelecionaLoteDeEstoqueDeMateriaPrima()
        {
            try
            {
                // Lots are listed per item, so an item is needed first. The thrown message is
                // shown by the catch below.
                if (MateriaPrima == null)
                    throw new Exception("Para esta operação, selecione primeiro a matéria prima!");

                var lote = view.SelecionaLoteDeEstoque(MateriaPrima);

                if (lote == null)
                    return;

                // Copies into the DTO's own lot type only the fields it carries.
                beneficiamento.MateriaPrima.Lote = new BeneficiamentoDTO.LoteDTO
                {
                    DataDeValidade = lote.DataDeValidade,
                    Id = lote.Id,
                    Numero = lote.Numero,
                    TimeStamp = lote.TimeStamp,
                };

                notify("DescricaoDoLoteDeMateriaPrima");
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        public void Salva()
        {
            try
            {
                // Throws with every problem found, so nothing is posted while any remains. The
                // catch then shows the whole list.
                valida();

                view.showWaitCursor();

                // The returned Id and TimeStamp are written back into the DTO before the view
                // closes with a true result.
                var identificador = RestClient.Post<IdentificadorDTO>("EstoquesAPI/Beneficiamentos/Salva", beneficiamento);

                beneficiamento.Id = identificador.Id;
                beneficiamento.TimeStamp = identificador.TimeStamp;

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

        #endregion

        #region Métodos Privados

        private void calculaQuantidadesDosProdutos()
        {
            // Each row recomputes its quantity from its own percentage. The totals are raised
            // once, after the loop.
            foreach (var produto in Produtos)
            {
                produto.CalculaQuantidade(QuantidadeDeMateriaPrima);
            }

            notify("QuantidadeTotalDeProduto");
            notify("RendimentoTotalDeProduto");
        }

        private void valida()
        {
            var builder = new StringBuilder();

            // Also rejects DateTime.MinValue, which is what an empty Data leaves in the DTO.
            if (beneficiamento.Data <= SqlDateTime.MinValue.Value)
                builder.AppendLine("Data inválida!");

            // An id of 0 means nothing was chosen, both here and for each product below.
            if (beneficiamento.MateriaPrima.ItemDeEstoque.Id == 0)
                builder.AppendLine("Matéria prima não informada!");

            if (beneficiamento.MateriaPrima.LocalDeArmazenagem.Id == 0)
                builder.AppendLine("Local de armazenagem da matéria prima não informado!");

            if (beneficiamento.MateriaPrima.Quantidade <= decimal.Zero)
                builder.AppendLine("Quantidade de matéria prima não informada!");

            if (!beneficiamento.Produtos.Any())
                builder.AppendLine("Nenhum produto informado!");

            // Each product adds its own lines, named by its item, so one message lists every
            // problem at once.
            foreach (var produto in beneficiamento.Produtos)
            {
                if (produto.ItemDeEstoque.Id == 0)
                    builder.AppendLine($"Item de estoque do produto {produto.ItemDeEstoque?.Nome ?? string.Empty} não informado!");

                if (produto.LocalDeArmazenagem.Id == 0)
                    builder.AppendLine($"Local de armazenagem do produto {produto.ItemDeEstoque?.Nome ?? string.Empty} não informado!");

                // The lot rule runs both ways: lot-tracked items need a lot, and other items must
                // have none.
                if (produto.ItemDeEstoque?.IsControlarEstoquePorLote == true && produto.Lote == null)
                    builder.AppendLine($"Lote do produto {produto.ItemDeEstoque?.Nome ?? string.Empty} não informado!");

                if (produto.ItemDeEstoque?.IsControlarEstoquePorLote == false && produto.Lote != null)
                    builder.AppendLine($"O produto {produto.ItemDeEstoque?.Nome ?? string.Empty} não é armazenado em lotes!");

                if (produto.Quantidade <= decimal.Zero)
                    builder.AppendLine($"Quantidade do produto {produto.ItemDeEstoque?.Nome ?? string.Empty} não informada!");
            }

            if (builder.Length > 0)
                throw new Exception(builder.ToString());
        }

        #endregion

        /// <summary>
        /// Binds one entry of the DTO's product list. It keeps quantity, quantity in basic units
        /// and percentage consistent with the parent's MateriaPrima amount.
        /// </summary>
        public class ProdutoVM : VmBase
        {
            /// <summary>
            /// The parent supplies the MateriaPrima amount, the type filter, the view and the
            /// sibling rows.
            /// </summary>
            private readonly BeneficiamentoViewModel viewModel;
            private readonly BeneficiamentoDTO.ProdutoDTO produto;

            #region Propriedades

            public BeneficiamentoDTO.ItemDeEstoqueDTO ItemDeEstoque
            {
                get { return produto.ItemDeEstoque; }
                set
                {
                    if (Equals(ItemDeEstoque, value))
                        return;

                    produto.ItemDeEstoque = value;
                    // Keeps the current lot only when the new item is lot-tracked.
                    produto.Lote = produto.ItemDeEstoque == null || !produto.ItemDeEstoque.IsControlarEstoquePorLote ? null : produto.Lote;

                    notify("NomeDoItemDeEstoque");
                    notify("NumeroDoLote");

                    NotifyAll(nameof(ItemDeEstoque));
                }
            }

            public BeneficiamentoDTO.LocalDeArmazenagemDTO LocalDeArmazenagem
            {
                get { return produto.LocalDeArmazenagem; }
                set
                {
                    if (Equals(LocalDeArmazenagem, value))
                        return;

                    produto.LocalDeArmazenagem = value;
                    notify("NomeDoLocalDeArmazenagem");

                    NotifyAll(nameof(LocalDeArmazenagem));
                }
            }

            public int Id
            {
                get { return produto.Id; }
                set
                {
                    if (Id == value)
                        return;

                    produto.Id = value;

                    NotifyAll(nameof(Id));
                }
            }

            public string NomeDoItemDeEstoque
            {
                // An Id of 0 means no choice yet, shown as the prompt "Selecionar". The same holds
                // for the place below.
                get { return produto.ItemDeEstoque.Id != 0 ? produto.ItemDeEstoque.Nome : "Selecionar"; }
            }

            public string NomeDoLocalDeArmazenagem
            {
                get { return produto.LocalDeArmazenagem.Id != 0 ? produto.LocalDeArmazenagem.Nome : "Selecionar"; }
            }

            public string NumeroDoLote
            {
                get
                {
                    if (produto.Lote != null)
                        return produto.Lote.Numero;

                    // Lot-tracked items without a lot show the prompt, and other items show
                    // nothing.
                    return produto.ItemDeEstoque.IsControlarEstoquePorLote ? "Selecionar" : null;
                }
            }

            public decimal Rendimento
            {
                get { return produto.Rendimento; }
                set
                {
                    if (decimal.Equals(Rendimento, value))
                        return;

                    produto.Rendimento = value;
                    // Here the percentage drives the quantity. Quantidade's setter goes the other
                    // way.
                    CalculaQuantidade(viewModel.QuantidadeDeMateriaPrima);

                    notify("QuantidadeTotalDeProduto");
                    notify("RendimentoTotalDeProduto");

                    NotifyAll(nameof(Rendimento));
                }
            }

            public decimal Quantidade
            {
                get { return produto.Quantidade; }
                set
                {
                    if (decimal.Equals(Quantidade, value))
                        return;

                    produto.Quantidade = value;

                    // Converts to basic units by the unit multiple. For example, 3 with multiple
                    // 12 gives 36.00.
                    QuantidadeEmUnidadesBasicas = decimal.Round(produto.Quantidade * produto.ItemDeEstoque.UnidadeDeMedida.Multiplo, 2);

                    // The entered quantity sets the percentage against the parent's current
                    // MateriaPrima amount.
                    CalculaRendimento(viewModel.QuantidadeDeMateriaPrima);

                    notify("QuantidadeTotalDeProduto");
                    notify("RendimentoTotalDeProduto");

                    NotifyAll(nameof(Quantidade));
                }
            }

            public decimal QuantidadeEmUnidadesBasicas
            {
                get { return produto.QuantidadeEmUnidadesBasicas; }
                set
                {
                    if (decimal.Equals(QuantidadeEmUnidadesBasicas, value))
                        return;

                    produto.QuantidadeEmUnidadesBasicas = value;
                    NotifyAll(nameof(QuantidadeEmUnidadesBasicas));
                }
            }

            #endregion

            public ProdutoVM(BeneficiamentoViewModel viewModel, BeneficiamentoDTO.ProdutoDTO produto)
            {
                this.viewModel = viewModel;
                // A null entry is rejected at once with an exception.
                this.produto = produto ?? throw new Exception("Produto inválido!");
            }

            #region Métodos Públicos

            public void CalculaQuantidade(decimal quantidadeDeMateriaPrima)
            {
                // Sets basic units from the percentage, then the quantity through its setter,
                // which recomputes basic units and percentage in turn. For example, amount 1000,
                // percentage 25 and multiple 12 give 250.00, then quantity 20.83, basic units
                // 249.96 and percentage 25.00. That equals 25, so the Rendimento setter returns
                // and the chain ends.
                QuantidadeEmUnidadesBasicas = decimal.Round(quantidadeDeMateriaPrima * Rendimento / 100, 2);

                // A missing item or unit counts as multiple 1.
                var multiplo = produto.ItemDeEstoque == null || produto.ItemDeEstoque.UnidadeDeMedida == null ? decimal.One : produto.ItemDeEstoque.UnidadeDeMedida.Multiplo;

                Quantidade = decimal.Round(QuantidadeEmUnidadesBasicas / multiplo, 2);
            }

            public void CalculaRendimento(decimal quantidadeDeMateriaPrima)
            {
                // A zero amount gives zero instead of dividing by zero. For example, 249.96 of
                // 1000 rounds to 25.00.
                Rendimento = quantidadeDeMateriaPrima == decimal.Zero ? decimal.Zero : decimal.Round(QuantidadeEmUnidadesBasicas / quantidadeDeMateriaPrima * 100, 2);
            }

            public void SelecionaItemDeEstoque()
            {
                try
                {
                    var lista = ItemDeEstoqueCache.ItensAtivos
                                                  .Where(i => viewModel.TiposDeEstoquesBeneficiaveis.Contains(i.Tipo))
                                                  .ToList();

                    var factory = new ExtendedSelectableListFactory();
                    var selecionaveis = factory.Create(lista, null);
                    var selecionado = viewModel.view.SelecionaItem("Selecione o item de estoque", selecionaveis);

                    if (selecionado == null)
                        return;

                    // The full cached item is read by the chosen id to get its unit and lot
                    // setting.
                    var itemDeEstoque = ItemDeEstoqueCache.Consulta(selecionado.Id);

                    // The fields are written into the existing item object rather than through the
                    // ItemDeEstoque setter, so the notifications are raised by hand below.
                    produto.ItemDeEstoque.Id = itemDeEstoque.Id;
                    produto.ItemDeEstoque.IsControlarEstoquePorLote = itemDeEstoque.ControlarEstoquePorLote;
                    produto.ItemDeEstoque.Nome = itemDeEstoque.Nome;
                    produto.ItemDeEstoque.UnidadeDeMedida.Id = itemDeEstoque.IdUnidade;
                    produto.ItemDeEstoque.UnidadeDeMedida.Abreviatura = itemDeEstoque.Unidade?.Abreviatura;
                    produto.ItemDeEstoque.UnidadeDeMedida.Multiplo = itemDeEstoque.Unidade?.Multiplo ?? decimal.One;
                    // A lot belongs to one item, so changing the item clears it.
                    produto.Lote = null;
                    // The entered quantity is kept and re-expressed in the new unit's basic units.
                    // The percentage is not recomputed here.
                    QuantidadeEmUnidadesBasicas = decimal.Round(produto.Quantidade * produto.ItemDeEstoque.UnidadeDeMedida.Multiplo, 2);

                    notify("NomeDoItemDeEstoque");
                    notify("NumeroDoLote");
                    notify("QuantidadeTotalDeProduto");
                    notify("RendimentoTotalDeProduto");
                }
                catch (Exception ex)
                {
                    viewModel.view.showMessage(ex);
                }
                finally
                {
                    viewModel.view.showDefaultCursor();
                }
            }

            public void SelecionaLocalDeArmazenagem()
            {
                try
                {
                    var factory = new ExtendedSelectableListFactory();
                    var selecionaveis = factory.Create(LocalDeArmazenagemCache.LocaisPermitidos, null);
                    var selecionado = viewModel.view.SelecionaItem("Selecione o local de armazenagem", selecionaveis);

                    if (selecionado == null)
                        return;

                    var local = LocalDeArmazenagemCache.Consulta(selecionado.Id);

                    // The chosen place fills this row and every row that has none yet; other rows
                    // that already have a place are left alone.
                    foreach (var item in viewModel.Produtos)
                    {
                        if (item == this || item.LocalDeArmazenagem.Id == 0)
                        {
                            item.LocalDeArmazenagem.Id = local.Id;
                            item.LocalDeArmazenagem.Nome = local.Nome;
                            // The place was written straight into the row's object, so all of that
                            // row's bindings are refreshed.
                            item.NotifyAll();
                        }
                    }
                }
                catch (Exception ex)
                {
                    viewModel.view.showMessage(ex);
                }
                finally
                {
                    viewModel.view.showDefaultCursor();
                }
            }

            public void SelecionaLoteDeEstoque()
            {
                try
                {
                    // The row's item is looked up by its id. No match means no product has been
                    // chosen yet.
                    var item = ItemDeEstoqueCache.Consulta(produto.ItemDeEstoque.Id);

                    if (item == null)
                        throw new Exception("Para esta operação, selecione primeiro o produto!");

                    var lote = viewModel.view.SelecionaLoteDeEstoque(item);

                    if (lote == null)
                        return;

                    produto.Lote = new BeneficiamentoDTO.LoteDTO
                    {
                        DataDeValidade = lote.DataDeValidade,
                        Id = lote.Id,
                        Numero = lote.Numero,
                        TimeStamp = lote.TimeStamp,
                    };

                    // Only the lot text changes, so only NumeroDoLote is raised.
                    notify("NumeroDoLote");
                }
                catch (Exception ex)
                {
                    viewModel.view.showMessage(ex);
                }
            }

            #endregion
        }
    }
}
