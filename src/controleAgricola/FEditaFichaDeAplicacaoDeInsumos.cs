/*
 * Modal form that edits one FichaDeAplicacaoDeInsumosDTO. Its header values (date, year, farm,
 * storage location, author) are bound through the form's own properties. Its grid holds rows, each
 * linking a lavoura to a stock item with a dose, an area and a total quantity. Two lists stay in
 * step by index: Ficha.Aplicacoes holds the DTO rows and Aplicacoes holds one AplicacaoVM wrapping
 * each, and each method that adds, inserts or removes a row changes both. Load fills the combo
 * sources, then the bindings, then the grid; Save validates, posts the sheet and copies back the
 * returned id and timestamp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.estoques;
using IxsaVan.generico;
using IxsaVan.selecao;
using IxsaVan.selecao.Views;
using IxsaVan.viewModel;
using DorbeRen;
using Infra.Type;
using WebserviceClients.Rest;
using Constants.VO;
using Domain.entity;
using Infra.TypeExtension;
using Application=System.Windows.Forms.Application;
using Button=System.Windows.Forms.Button;
using Panel=System.Windows.Forms.Panel;

namespace IxsaVan.controleAgricola
{
    public class FEditaFichaDeAplicacaoDeInsumos : GenericFormModal
    {
        #region PROPIEDADES

        /// <summary>
        /// Replacing the sheet raises change notifications for the four header properties that read
        /// from it and for Ficha itself, so bound controls re-read their values; assigning the same
        /// instance does nothing. The constructor assigns it before any bindings exist.
        /// </summary>
        public FichaDeAplicacaoDeInsumosDTO Ficha
        {
            get { return this.ficha; }
            set
            {
                if (Equals(this.ficha, value)) return;
                this.ficha = value;
                this.NotifyPropertyChanged("DataDaAplicacao");
                this.NotifyPropertyChanged("IdAnoAgricola");
                this.NotifyPropertyChanged("IdFazenda");
                this.NotifyPropertyChanged("IdLocalDeArmazenagem");
                this.NotifyPropertyChanged("Ficha");
            }
        }

        /// <summary>
        /// Text view of the date for the date box: DateTime.MinValue, the unset value, shows as an
        /// empty string. Setting it parses the text, asks the year cache for the year matching that
        /// date and assigns its id through IdAnoAgricola (0 when none is found), which also
        /// refreshes the year combo.
        /// </summary>
        public string DataDaAplicacao
        {
            get { return Ficha.DataDaAplicacao != DateTime.MinValue ? Ficha.DataDaAplicacao.ToString("dd/MM/yyyy") : string.Empty; }
            set
            {
                // The ordinal comparison with the formatted getter stops a binding echo: text
                // equal to what the getter already shows is not parsed again.
                if (string.Equals(DataDaAplicacao, value, StringComparison.Ordinal)) return;
                Ficha.DataDaAplicacao = value.FormatAndParse();
                var anoAgricola = Cache.AnoAgricolaCache.Consulta(Ficha.DataDaAplicacao);
                IdAnoAgricola = anoAgricola == null ? 0 : anoAgricola.Id;
                this.NotifyPropertyChanged("DataDaAplicacao");
            }
        }

        /// <summary>
        /// Setting the year also copies that year's display name into the sheet. First throws when
        /// the cache has no year with the id, so only ids present in the cache can be assigned.
        /// </summary>
        public int IdAnoAgricola
        {
            get { return Ficha.IdAnoAgricola; }
            set
            {
                if (IdAnoAgricola == value) return;
                Ficha.IdAnoAgricola = value;
                Ficha.NomeDoAnoAgricola = Cache.AnoAgricolaCache.AnosAgricolas.First(a => a.Id == Ficha.IdAnoAgricola).AnoFormatado;
                this.NotifyPropertyChanged("IdAnoAgricola");
            }
        }

        /// <summary>
        /// Same pattern as the year: the farm name is copied from CacheLocal.Fazendas, and First
        /// throws if the id is not there.
        /// </summary>
        public int IdFazenda
        {
            get { return Ficha.IdFazenda; }
            set
            {
                if (IdFazenda == value) return;
                Ficha.IdFazenda = value;
                Ficha.NomeDaFazenda = CacheLocal.Fazendas.First(f => f.Id == Ficha.IdFazenda).Nome;
                this.NotifyPropertyChanged("IdFazenda");
            }
        }

        /// <summary>
        /// The name comes from LocaisPermitidos, so the id must belong to that list or First
        /// throws.
        /// </summary>
        public int IdLocalDeArmazenagem
        {
            get { return Ficha.IdLocalDeArmazenagem; }
            set
            {
                if (IdLocalDeArmazenagem == value) return;
                Ficha.IdLocalDeArmazenagem = value;
                Ficha.NomeDoLocalDeArmazenagem = Cache.LocalDeArmazenagemCache.LocaisPermitidos.First(local => local.Id == Ficha.IdLocalDeArmazenagem).Nome;
                this.NotifyPropertyChanged("IdLocalDeArmazenagem");
            }
        }

        /// <summary>
        /// Grid rows; index i here wraps Ficha.Aplicacoes[i]. The row handlers rely on this
        /// alignment when they index one list by a row number taken from the other.
        /// </summary>
        public ExtendedBindingList<AplicacaoVM> Aplicacoes { get; } = new ExtendedBindingList<AplicacaoVM>();

        #endregion PROPIEDADES

        #region VARIAVEIS

        /// <summary>
        /// Read-only mode: Save is hidden, and the add, delete, pick and context-menu actions
        /// return at once.
        /// </summary>
        private readonly bool modoConsulta;
        /// <summary>
        /// Author suggestions shared with the caller. After a save, a new author name is appended
        /// to this same list object, so the caller sees it too.
        /// </summary>
        private readonly List<string> autores;
        /// <summary>
        /// Active lavouras of the sheet's year and farm, sorted by code. The list is reloaded when
        /// it is empty or when its first entry's year or farm no longer matches the sheet.
        /// </summary>
        private List<LavouraProxy> lavouras;
        /// <summary>
        /// The stock report request and its result are kept together. They are rebuilt only when
        /// the sheet's storage location differs from the one the request was made for.
        /// </summary>
        private FiltroDoRelatorioDeEstoqueDTO filtroDeEstoque;
        private RelatorioDeEstoqueDTO relatorioDeEstoque;
        private FichaDeAplicacaoDeInsumosDTO ficha;

        private IContainer components;
        private Label lbFazenda;
        private Button btCancelar;
        private Button btSalvar;
        private ComboBox cbAnoAgricola;
        private Label label19;
        private ComboBox cbFazenda;
        private Panel panel1;
        private Label label18;
        private ComboBox cbLocalDeArmazenagem;
        private Label label1;
        private ComboBox cbNomeDoAutor;
        private Label label2;
        private DataGridView gridAplicacoes;
        private BindingSource aplicacoesBindingSource;
        private LinkLabel btExcluir;
        private LinkLabel btIncluir;
        private ToolTip toolTip;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem mnDuplicar;
        private ToolStripMenuItem mnDistribuir;
        private DataGridViewTextBoxColumn IdLavoura;
        private DataGridViewLinkColumn DescricaoDaLavoura;
        private DataGridViewTextBoxColumn IdItemDeEstoque;
        private DataGridViewLinkColumn NomeDoItemDeEstoque;
        private DataGridViewTextBoxColumn AbreviaturaDaUnidadeDeMedida;
        private DataGridViewTextBoxColumn Dose;
        private DataGridViewTextBoxColumn Area;
        private DataGridViewTextBoxColumn QuantidadeTotal;
        private IxsaVan.components.DateTextBox tbDataDaAplicacao;

        #endregion VARIAVEIS

        #region CONSTRUTORES

        /// <summary>
        /// InitializeComponent must run first because it creates the controls; data sources and
        /// bindings wait for Load.
        /// </summary>
        public FEditaFichaDeAplicacaoDeInsumos(FichaDeAplicacaoDeInsumosDTO ficha, List<string> autores, bool modoConsulta)
        {
            InitializeComponent();
            this.autores = autores;
            this.modoConsulta = modoConsulta;
            this.Ficha = ficha;
        }

        #endregion CONSTRUTORES

        #region METODOS DO FORMULARIO

        /// <summary>
        /// Each combo lists active entries plus the one the sheet already uses, so a sheet saved
        /// with an entry that is now inactive still shows it. The grid is bound to Aplicacoes here,
        /// replacing the designer's binding source.
        /// </summary>
        public override void AtribuiDataSources()
        {
            this.showWaitCursor();
            this.cbAnoAgricola.DataSource = 
                Cache.AnoAgricolaCache.AnosAgricolas
                .Where(ano => ano.Ativo || ano.Id == this.Ficha.IdAnoAgricola)
                .OrderBy(ano => ano.AnoFormatado).ToList();

            this.cbFazenda.DataSource = (CacheLocal.Fazendas.Where(fazenda => fazenda.Ativa == 1 || fazenda.Id == this.Ficha.IdFazenda )).OrderBy(fazenda => fazenda.Nome).ToList();

            this.cbLocalDeArmazenagem.DataSource = 
                Cache.LocalDeArmazenagemCache.LocaisPermitidos
                .Where(local => local.ArmazenaInsumos || local.Id == this.Ficha.IdLocalDeArmazenagem)
                .OrderBy(local => local.Nome).ToList();

            this.cbNomeDoAutor.Items.AddRange(this.autores.ToArray());
            this.gridAplicacoes.DataSource = this.Aplicacoes;
            this.showDefaultCursor();
        }

        /// <summary>
        /// Runs after AtribuiDataSources so that the SelectedValue bindings can find matching
        /// items. The header combos bind to the form's properties, which fill the related names on
        /// the sheet. The author combo binds straight to the sheet object held at this point.
        /// </summary>
        public override void AtribuiDataBindings()
        {
            this.tbDataDaAplicacao.TextBox.DataBindings.Add("Text", this, "DataDaAplicacao", true, DataSourceUpdateMode.OnPropertyChanged, null, "dd/MM/yyyy");
            this.cbAnoAgricola.DataBindings.Add("SelectedValue", this, "IdAnoAgricola");
            this.cbFazenda.DataBindings.Add("SelectedValue", this, "IdFazenda");
            this.cbLocalDeArmazenagem.DataBindings.Add("SelectedValue", this, "IdLocalDeArmazenagem");
            this.cbNomeDoAutor.DataBindings.Add("Text", this.Ficha, "NomeDoAutor");
        }

        /// <summary>
        /// Save is hidden and the Cancel button is relabelled; its DialogResult stays Cancel.
        /// </summary>
        public override void AplicaModoConsulta()
        {
            btSalvar.Visible = false;
            btCancelar.Text = "Fechar";
        }

        /// <summary>
        /// Opens a multi-select dialog over the cached lavouras and appends one row per chosen
        /// lavoura to both lists, copying its ids, area and year. Rows start with stock item 0 and
        /// the placeholder name, so they fail validation until a supply is picked. The last row is
        /// then selected.
        /// </summary>
        private void incluiAplicacoes()
        {
            if (this.modoConsulta) return;

            // This reload test is shared with selecionaLavoura and distribuiAplicacao. Year and
            // farm are read from the first cached lavoura only, because the whole list comes from
            // one query for a single year and farm.
            if (this.lavouras == null 
                || this.lavouras.Count == 0 
                || this.lavouras.First().IdAnoAgricola != this.Ficha.IdAnoAgricola 
                || this.lavouras.First().IdFazenda != this.Ficha.IdFazenda)
            {
                this.showWaitCursor();
                this.lavouras = DataLinkProxy.DataLink.ListaLavourasProxy(this.Ficha.IdAnoAgricola, this.Ficha.IdFazenda).Where(l => l.Situacao == "ATIVA").OrderBy(l => l.CodigoDoTalhao).ToList();
                this.showDefaultCursor();
            }

            SelecaoDeLavourasView frm = new SelecaoDeLavourasView(this.lavouras);
            frm.ShowDialog();
            if (frm.DialogResult != DialogResult.OK) return;
            
            foreach (var lavoura in frm.LavourasSelecionadas)
            {
                var aplicacao = new FichaDeAplicacaoDeInsumosDTO.Aplicacao
                {
                    Area = lavoura.Area,
                    CodigoDoTalhao = lavoura.CodigoDoTalhao,
                    DescricaoDaLavoura = lavoura.CodigoDoTalhao + " " + lavoura.NomeDaCultura + " " + lavoura.NomeDaVariedade,
                    IdCentroDeCusto = lavoura.IdCentroDeCusto,
                    IdEmpresa = lavoura.IdEmpresa,
                    IdLavoura = lavoura.Id,
                    IdUnidadeDeNegocio = lavoura.IdUnidadeDeNegocio,
                    NomeDoItemDeEstoque = "Selecione",
                    IdAnoAgricola = lavoura.IdAnoAgricola
                };

                this.Ficha.Aplicacoes.Add(aplicacao);
                this.Aplicacoes.AddItem(new AplicacaoVM(aplicacao));
            }

            DataGridFacilities.SelectRow(this.gridAplicacoes, this.gridAplicacoes.RowCount - 1);
            this.gridAplicacoes.Focus();
        }

        /// <summary>
        /// Removes the row holding the first selected cell (the grid allows one cell at a time)
        /// from both lists. It then selects the same index, which now holds the row that followed.
        /// </summary>
        private void excluiAplicacao()
        {
            if (this.modoConsulta) return;
            if (this.gridAplicacoes.SelectedCells.Count == 0) return;

            int rowIndex = this.gridAplicacoes.SelectedCells[0].RowIndex;
            AplicacaoVM aplicacaoVM = this.Aplicacoes[rowIndex];
            this.Aplicacoes.RemoveItem(aplicacaoVM);
            this.Ficha.Aplicacoes.Remove(aplicacaoVM.Aplicacao);
            this.Aplicacoes.ResetBindings();

            DataGridFacilities.SelectRow(this.gridAplicacoes, rowIndex);
            this.gridAplicacoes.Focus();
        }

        /// <summary>
        /// Replaces a row's lavoura with one picked from a single-select dialog, keeping the row's
        /// quantity and deriving the dose from it. Quantity 50 over a new area of 12 gives 4.1666…,
        /// rounded to 4.167; a zero area gives dose 0. The finally block restores the cursor even
        /// if the lavoura query throws.
        /// </summary>
        private void selecionaLavoura(FichaDeAplicacaoDeInsumosDTO.Aplicacao aplicacao)
        {
            try
            {
                if (this.modoConsulta) return;
                
                if (this.lavouras == null
                    || this.lavouras.Count == 0
                    || this.lavouras.First().IdAnoAgricola != this.Ficha.IdAnoAgricola
                    || this.lavouras.First().IdFazenda != this.Ficha.IdFazenda)
                {
                    this.showWaitCursor();
                    this.lavouras = DataLinkProxy.DataLink.ListaLavourasProxy(this.Ficha.IdAnoAgricola, this.Ficha.IdFazenda).Where(l => l.Situacao == "ATIVA").OrderBy(l => l.CodigoDoTalhao).ToList();
                    this.showDefaultCursor();
                }
                
                FSelecionaLavoura frm = new FSelecionaLavoura(this.lavouras);
                frm.ShowDialog();
                if (frm.DialogResult != DialogResult.OK) return;

                var lavoura = frm.LavouraSelecionada;
                aplicacao.Area = lavoura.Area;
                aplicacao.CodigoDoTalhao = lavoura.CodigoDoTalhao;
                aplicacao.DescricaoDaLavoura = lavoura.CodigoDoTalhao + " " + lavoura.NomeDaCultura + " " + lavoura.NomeDaVariedade;
                aplicacao.IdCentroDeCusto = lavoura.IdCentroDeCusto;
                aplicacao.IdUnidadeDeNegocio = lavoura.IdUnidadeDeNegocio;
                aplicacao.IdEmpresa = lavoura.IdEmpresa;
                aplicacao.IdLavoura = lavoura.Id;
                aplicacao.IdAnoAgricola = lavoura.IdAnoAgricola;
                aplicacao.Dose = aplicacao.Area == decimal.Zero ? decimal.Zero : decimal.Round(aplicacao.QuantidadeTotal / lavoura.Area, 3);
                // The description and other wrapper properties without setters raise no change
                // events, so the whole list is reset to redraw the row.
                this.Aplicacoes.ResetBindings();
            }
            catch (Exception ex)
            {
                this.showMessage(ex);
            }
            finally
            {
                this.showDefaultCursor();
            }
        }

        /// <summary>
        /// Picks a stock item for the row from a dialog listing items with their balance at today's
        /// date in the sheet's storage location. The report request covers every group that has at
        /// least one active supply item.
        /// </summary>
        private void selecionaInsumo(FichaDeAplicacaoDeInsumosDTO.Aplicacao aplicacao)
        {
            try
            {
                if (this.modoConsulta) return;

                // Calling First on IdsLocaisDeArmazenagem works because the request below is built
                // with exactly one location.
                if (this.filtroDeEstoque == null || this.filtroDeEstoque.IdsLocaisDeArmazenagem.First() != this.Ficha.IdLocalDeArmazenagem)
                {
                    this.showWaitCursor();
                    this.filtroDeEstoque = new FiltroDoRelatorioDeEstoqueDTO
                    {
                        DataReferencia = DateTime.Today,
                        IdsGruposDeEstoque = Cache.ItemDeEstoqueCache.ItensAtivos.Where(i => i.Tipo == TipoDeEstoqueVO.Insumo).Select(i => i.IdGrupo).Distinct().ToList(),
                        IdsLocaisDeArmazenagem = new List<int> { this.Ficha.IdLocalDeArmazenagem }
                    };

                    this.relatorioDeEstoque = DataLinkProxy.DataLink.ConsultaRelatorioDeEstoque(this.filtroDeEstoque);
                    // Lines with item id 0 are dropped and the rest are sorted by name before the
                    // dialog sees them. The filtered list is what stays cached with the report.
                    this.relatorioDeEstoque.Detalhes = this.relatorioDeEstoque.Detalhes.Where(d => d.IdItemDeEstoque != 0).OrderBy(d => d.NomeDoItemDeEstoque).ToList();
                    this.showDefaultCursor();
                }

                FSelecionaItemDeEstoqueComSaldo frm = new FSelecionaItemDeEstoqueComSaldo(this.relatorioDeEstoque);
                frm.ShowDialog();

                if (frm.DialogResult != DialogResult.OK) return;

                var detalhe = frm.ItemSelecionando;
                // The unit abbreviation, unit id and both account ids come from the item cache,
                // not the report line. The cache unit overwrites the one copied from the report
                // just above.
                var itemDeEstoque = Cache.ItemDeEstoqueCache.Consulta(detalhe.IdItemDeEstoque);
                
                aplicacao.AbreviaturaDaUnidadeDeMedida = detalhe.Unidade;
                aplicacao.IdItemDeEstoque = detalhe.IdItemDeEstoque;
                aplicacao.NomeDoItemDeEstoque = detalhe.NomeDoItemDeEstoque;
                aplicacao.AbreviaturaDaUnidadeDeMedida = itemDeEstoque.Unidade.Abreviatura;
                aplicacao.IdUnidadeDeMedida = itemDeEstoque.IdUnidade;
                aplicacao.IdContaContabilCusto = itemDeEstoque.Grupo.IdCustoDespesa;
                aplicacao.IdContaContabilEstoque = itemDeEstoque.Grupo.IdContaContabil;
                this.Aplicacoes.ResetBindings();
            }
            catch (Exception ex)
            {
                this.showMessage(ex);
            }
            finally
            {
                this.showDefaultCursor();
            }
        }

        /// <summary>
        /// Inserts a field-by-field copy directly after the given row in both lists. The index
        /// comes from Ficha.Aplicacoes and is reused for Aplicacoes, relying on the two lists being
        /// aligned.
        /// </summary>
        private void duplicaAplicacao(FichaDeAplicacaoDeInsumosDTO.Aplicacao aplicacao)
        {
            int index = this.Ficha.Aplicacoes.IndexOf(aplicacao);

            var novo = new FichaDeAplicacaoDeInsumosDTO.Aplicacao
            {
                AbreviaturaDaUnidadeDeMedida = aplicacao.AbreviaturaDaUnidadeDeMedida,
                Area = aplicacao.Area,
                CodigoDoTalhao = aplicacao.CodigoDoTalhao,
                DescricaoDaLavoura = aplicacao.DescricaoDaLavoura,
                Dose = aplicacao.Dose,
                IdCentroDeCusto = aplicacao.IdCentroDeCusto,
                IdContaContabilCusto = aplicacao.IdContaContabilCusto,
                IdContaContabilEstoque = aplicacao.IdContaContabilEstoque,
                IdEmpresa = aplicacao.IdEmpresa,
                IdItemDeEstoque = aplicacao.IdItemDeEstoque,
                IdLavoura = aplicacao.IdLavoura,
                IdUnidadeDeMedida = aplicacao.IdUnidadeDeMedida,
                IdUnidadeDeNegocio = aplicacao.IdUnidadeDeNegocio,
                IdAnoAgricola = aplicacao.IdAnoAgricola,
                NomeDoItemDeEstoque = aplicacao.NomeDoItemDeEstoque,
                QuantidadeTotal = aplicacao.QuantidadeTotal
            };

            index++;
            this.Ficha.Aplicacoes.Insert(index, novo);
            this.Aplicacoes.InsertNewItem(index, new AplicacaoVM(novo));
        }

        /// <summary>
        /// Splits one row's quantity over lavouras picked in a multi-select dialog, in proportion
        /// to area. The new rows are inserted after the source, then the source is removed. With
        /// 100 over areas 30 and 70 the shares are 30.00 and 70.00. Rows without a stock item are
        /// ignored silently. A zero quantity or a zero total area raises a message before any row
        /// is inserted.
        /// </summary>
        private void distribuiAplicacao(AplicacaoVM aplicacaoVM)
        {

            try
            {
                if (aplicacaoVM.IdItemDeEstoque == 0 ) return;

                if (this.lavouras == null
                    || this.lavouras.Count == 0
                    || this.lavouras.First().IdAnoAgricola != this.Ficha.IdAnoAgricola
                    || this.lavouras.First().IdFazenda != this.Ficha.IdFazenda)
                {
                    this.showWaitCursor();
                    this.lavouras = DataLinkProxy.DataLink.ListaLavourasProxy(this.Ficha.IdAnoAgricola, this.Ficha.IdFazenda).Where(l => l.Situacao == "ATIVA").OrderBy(l => l.CodigoDoTalhao).ToList();
                    this.showDefaultCursor();
                }

                SelecaoDeLavourasView frm = new SelecaoDeLavourasView(this.lavouras);
                frm.ShowDialog();
                if (frm.DialogResult != DialogResult.OK) return;

                // index tracks the insert point. After the loop it points at the last inserted row
                // in both lists, since the source row still sits before it.
                int index = this.Aplicacoes.IndexOf(aplicacaoVM);
                if (aplicacaoVM.QuantidadeTotal == decimal.Zero) throw new Exception("A quantidade informada é zero!");
                var areaTotal = frm.LavourasSelecionadas.Sum(l => l.Area);
                if (areaTotal == decimal.Zero) throw new Exception("A área total das lavouras é zero!");
                var qtd = 0M;
                foreach (var lavoura in frm.LavourasSelecionadas)
                {
                    var aplicacao = new FichaDeAplicacaoDeInsumosDTO.Aplicacao
                    {
                        Area = lavoura.Area,
                        CodigoDoTalhao = lavoura.CodigoDoTalhao,
                        DescricaoDaLavoura = lavoura.CodigoDoTalhao + " " + lavoura.NomeDaCultura + " " + lavoura.NomeDaVariedade,
                        IdCentroDeCusto = lavoura.IdCentroDeCusto,
                        IdUnidadeDeNegocio = lavoura.IdUnidadeDeNegocio,
                        IdEmpresa = lavoura.IdEmpresa,
                        IdLavoura = lavoura.Id,
                        AbreviaturaDaUnidadeDeMedida = aplicacaoVM.AbreviaturaDaUnidadeDeMedida,
                        IdContaContabilCusto = aplicacaoVM.Aplicacao.IdContaContabilCusto,
                        IdContaContabilEstoque = aplicacaoVM.Aplicacao.IdContaContabilEstoque,
                        IdItemDeEstoque = aplicacaoVM.IdItemDeEstoque,
                        IdUnidadeDeMedida = aplicacaoVM.Aplicacao.IdUnidadeDeMedida,
                        IdAnoAgricola = aplicacaoVM.Aplicacao.IdAnoAgricola,
                        NomeDoItemDeEstoque = aplicacaoVM.NomeDoItemDeEstoque,
                        QuantidadeTotal = decimal.Round(aplicacaoVM.QuantidadeTotal * (lavoura.Area / areaTotal), 2)
                    };
                    // The dose is rounded to four places here, while hand edits in the grid round
                    // it to three. A zero-area field gives a zero dose instead of dividing, and
                    // validation reports that row later.
                    aplicacao.Dose = aplicacao.Area == decimal.Zero ? decimal.Zero : decimal.Round(aplicacao.QuantidadeTotal / aplicacao.Area, 4);
                    qtd += aplicacao.QuantidadeTotal;
                    index++;
                    this.Ficha.Aplicacoes.Insert(index, aplicacao);
                    this.Aplicacoes.InsertNewItem(index, new AplicacaoVM(aplicacao));
                }

                // Rounding each share to two places can leave a remainder, which is added to the
                // last new row. For example, 10 over three equal areas gives 3.33 each, summing to
                // 9.99, so the last row becomes 3.34.
                if (qtd != aplicacaoVM.QuantidadeTotal)
                {
                    var extra = aplicacaoVM.QuantidadeTotal - qtd;
                    this.Ficha.Aplicacoes[index].QuantidadeTotal += extra;
                }
                // The source row is removed only after its values have been copied into the new
                // rows.
                this.Ficha.Aplicacoes.Remove(aplicacaoVM.Aplicacao);
                this.Aplicacoes.RemoveItem(aplicacaoVM);
            }
            catch (Exception ex)
            {
                this.showMessage(ex);
            }
            finally 
            {
                this.showDefaultCursor();
            }
        }

        /// <summary>
        /// Rebuilds the wrappers from the sheet's rows with list change events off, then raises one
        /// reset. The grid redraws once instead of once per row.
        /// </summary>
        private void carregaAplicacoes()
        {
            this.Aplicacoes.RaiseListChangedEvents = false;
            this.Aplicacoes.ClearAll();

            foreach (var aplicacao in this.Ficha.Aplicacoes)
            {
                this.Aplicacoes.AddItem(new AplicacaoVM(aplicacao));
            }

            this.Aplicacoes.RaiseListChangedEvents = true;
            this.Aplicacoes.ResetBindings();
        }

        /// <summary>
        /// Collects every problem into one message and throws it, so Save stops before posting.
        /// Nothing is thrown when all checks pass.
        /// </summary>
        private void valida()
        {
            StringBuilder erros = new StringBuilder();

            // Row checks go into a local builder and are thrown together, so the loop below can
            // prefix them with the row number.
            void validaAplicacao(FichaDeAplicacaoDeInsumosDTO.Aplicacao aplicacao)
            {
                StringBuilder sb = new StringBuilder();
                if (aplicacao.IdLavoura == 0) sb.AppendLine("Lavoura não informada!");
                if (aplicacao.IdItemDeEstoque == 0) sb.AppendLine("Insumo não informado!");
                if (aplicacao.Dose <= decimal.Zero) sb.AppendLine("Dose não informada!");
                if (aplicacao.Area <= decimal.Zero) sb.AppendLine("Área não informada!");
                if (aplicacao.QuantidadeTotal <= decimal.Zero) sb.AppendLine("Quantidade total não informada!");
                // This check writes to the outer builder directly. Its message names the lavoura
                // code and the sheet's year name, appears ahead of that row's header, and does not
                // by itself make the row throw.
                if (aplicacao.IdAnoAgricola != this.IdAnoAgricola) erros.AppendLine("A lavoura " + aplicacao.CodigoDoTalhao + " não pertence ao ano " + this.Ficha.NomeDoAnoAgricola + "!");
                if (sb.Length > 0) throw new Exception(sb.ToString());
            }

            if (this.Ficha.IdAnoAgricola == 0) erros.AppendLine("Ano não informado!");
            if (this.Ficha.IdFazenda == 0) erros.AppendLine("Fazenda não informada!");
            if (this.Ficha.IdLocalDeArmazenagem == 0) erros.AppendLine("Depósito de origem não informado!");
            if (this.Ficha.DataDaAplicacao > DateTime.Today) erros.AppendLine("A data da aplicação está no futuro!");
            if (!this.Ficha.Aplicacoes.Any()) erros.AppendLine("A ficha está vazia!");

            // Row numbers are 1-based: a missing dose on the second row yields "Aplicação 2
            // inválida:" followed by "Dose não informada!".
            for (int i = 0; i < this.Ficha.Aplicacoes.Count; i++)
            {
                var aplicacao = this.Ficha.Aplicacoes[i];

                try
                {
                    validaAplicacao(aplicacao);
                }
                catch (Exception ex)
                {
                    erros.AppendLine(string.Format("Aplicação {0} inválida:", i + 1));
                    erros.AppendLine(ex.Message);
                }
            }

            if (erros.Length > 0) throw new Exception(erros.ToString());
        }

        #endregion METODOS

        #region EVENTOS

        /// <summary>
        /// The order matters. Sources come before bindings so selected values resolve, bindings
        /// before rows, and ClearSelection last so no cell starts selected. Any failure is shown as
        /// a message and the cursor is reset.
        /// </summary>
        private void fEditaFichaDeAplicacaoDeInsumos_Load(object sender, EventArgs e)
        {
            try
            {
                this.AtribuiDataSources();
                this.AtribuiDataBindings();
                this.carregaAplicacoes();
                this.gridAplicacoes.ClearSelection();
                if (this.modoConsulta) this.AplicaModoConsulta(this);
            }
            catch (Exception ex)
            {
                this.showMessage(ex);
            }
            finally
            {
                this.showDefaultCursor();
            }
        }

        /// <summary>
        /// KeyPreview is on, so Insert reaches the form from any focused control.
        /// </summary>
        private void fEditaFichaDeAplicacaoDeInsumos_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Insert && e.Modifiers == Keys.None )this.incluiAplicacoes();
        }

        /// <summary>
        /// valida throws before the wait cursor and the post, so a sheet that fails validation is
        /// never sent. After a successful post, the returned Id and TimeStamp are stored on the
        /// sheet and DialogResult OK closes the modal form.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                this.valida();

                this.showWaitCursor();
                var retorno = RestClient.Post<IdentificadorDTO>("ControleAgricolaAPI/FichasDeAplicacaoDeInsumos/SalvaFicha", this.Ficha);
                this.Ficha.Id = retorno.Id;
                this.Ficha.TimeStamp = retorno.TimeStamp;
                this.showDefaultCursor();
                // Empty names are skipped and the comparison is exact, so names that differ only
                // in case are both kept.
                if (!string.IsNullOrEmpty(this.Ficha.NomeDoAutor) && this.autores.All(autor => autor != this.Ficha.NomeDoAutor)) this.autores.Add(this.Ficha.NomeDoAutor);

                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The error text is matched case-insensitively. Any message containing the word is
                // replaced by the retry notice instead of the raw error.
                if (ex.Message.ToUpper().Contains("DEADLOCK"))
                {
                    this.showMessage("Não foi possível completar a transação porque o sistema está recalculando os custos médios do estoque. Por favor, aguardo alguns segundos e tente novamente!");
                }
                else
                {
                    this.showMessage(ex);
                }
            }
            finally
            {
                this.showDefaultCursor();
            }
        }

        /// <summary>
        /// Keeps dose, area and quantity consistent after a cell edit; the edited column decides
        /// which value is recomputed. Only the first matching branch runs, so the order of the Area
        /// branches matters.
        /// </summary>
        private void gridAplicacoes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var column = this.gridAplicacoes.Columns[e.ColumnIndex];
                var vm = this.Aplicacoes[e.RowIndex];

                // A typed lavoura code is looked up on the server. A code from another year or
                // farm is replaced by a new, empty proxy, whose values are then copied into the
                // row like any other lookup result.
                if (column.DataPropertyName == nameof(vm.IdLavoura))
                {
                    this.showWaitCursor();
                    var lavoura = DataLinkProxy.DataLink.ConsultaLavouraProxy(vm.IdLavoura);
                    this.showDefaultCursor();

                    if (lavoura.Id == 0)
                    {
                        this.showMessage("Lavoura não cadastrada!");
                    }
                    else if (lavoura.IdAnoAgricola != this.Ficha.IdAnoAgricola)
                    {
                        this.showMessage("Lavoura pertence a outro ano!");
                        lavoura = new LavouraProxy();
                    }
                    else if (lavoura.IdFazenda != this.Ficha.IdFazenda)
                    {
                        this.showMessage("Lavoura pertence a outra fazenda!");
                        lavoura = new LavouraProxy();
                    }

                    // The quantity is recomputed from the dose only when the area changes: dose
                    // 2.5 on 12.4 gives 31.00.
                    if (lavoura.Area != vm.Area)
                    {
                        vm.QuantidadeTotal = Math.Round(vm.Dose * lavoura.Area, 2);
                    }

                    vm.Area = lavoura.Area;

                    vm.Aplicacao.CodigoDoTalhao = lavoura.CodigoDoTalhao;
                    vm.Aplicacao.DescricaoDaLavoura = lavoura.CodigoDoTalhao + " " + lavoura.NomeDaCultura + " " + lavoura.NomeDaVariedade;
                    vm.Aplicacao.IdCentroDeCusto = lavoura.IdCentroDeCusto;
                    vm.Aplicacao.IdUnidadeDeNegocio = lavoura.IdUnidadeDeNegocio;
                    vm.Aplicacao.IdEmpresa = lavoura.IdEmpresa;
                    vm.Aplicacao.IdLavoura = lavoura.Id;
                    this.Aplicacoes.ResetBindings();
                }
                else if (column.DataPropertyName == nameof(vm.IdItemDeEstoque))
                {
                    // An unknown supply code resets the row's supply id to zero, which validation
                    // rejects until a known supply is chosen.
                    ItemDeEstoqueDTO item = Cache.ItemDeEstoqueCache.Consulta(vm.IdItemDeEstoque);
                    if (item == null)
                    {
                        this.showMessage("Insumo não cadastrado!");
                        vm.IdItemDeEstoque = 0;
                        this.Aplicacoes.ResetBindings();
                        return;
                    }

                    vm.IdItemDeEstoque = item.Id;
                    vm.Aplicacao.NomeDoItemDeEstoque = item.Nome;
                    vm.Aplicacao.IdUnidadeDeMedida = item.IdUnidade;
                    vm.Aplicacao.AbreviaturaDaUnidadeDeMedida = item.Unidade.Abreviatura;
                    vm.Aplicacao.IdContaContabilCusto = item.Grupo.IdCustoDespesa;
                    vm.Aplicacao.IdContaContabilEstoque = item.Grupo.IdContaContabil;
                    this.Aplicacoes.ResetBindings();
                }
                else if (column.DataPropertyName == nameof(vm.Dose))
                {
                    // Dose edit: quantity is dose times area to two places. Math.Round rounds
                    // midpoints to even, so 1.25 × 10.5 = 13.125 is stored as 13.12.
                    vm.QuantidadeTotal = Math.Round(vm.Dose * vm.Area, 2);
                }
                else if (column.DataPropertyName == nameof(vm.QuantidadeTotal) && vm.Area > decimal.Zero)
                {
                    // Quantity edit: dose is quantity over area to three places. This is skipped
                    // on zero area so there is no division by zero.
                    vm.Dose = Math.Round(vm.QuantidadeTotal / vm.Area, 3);
                }
                else if (column.DataPropertyName == nameof(vm.Area) && vm.Dose > decimal.Zero)
                {
                    // An area edit recomputes the quantity when there is a dose. With no dose but
                    // a quantity, the next branch derives the dose instead.
                    vm.QuantidadeTotal = Math.Round(vm.Dose * vm.Area, 2);
                }
                else if (column.DataPropertyName == nameof(vm.Area) && vm.Area > decimal.Zero && vm.Dose == decimal.Zero && vm.QuantidadeTotal > decimal.Zero)
                {
                    vm.Dose = Math.Round(vm.QuantidadeTotal / vm.Area, 3);
                }
            }
            catch (Exception ex)
            {
                this.showMessage(ex);
            }
            finally
            {
                this.showDefaultCursor();
            }
        }

        /// <summary>
        /// Suppresses the grid's exception for values it cannot convert, such as text typed in a
        /// number column, so no error dialog appears.
        /// </summary>
        private void gridAplicacoes_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>
        /// Delete removes the row. F5 on a lavoura or stock item column opens the matching picker
        /// for the selected row, which is taken from Ficha.Aplicacoes by grid index.
        /// </summary>
        private void gridAplicacoes_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                this.excluiAplicacao();
                return;
            }

            if (e.KeyCode != Keys.F5 || e.Modifiers != Keys.None) return;
            if (this.gridAplicacoes.SelectedCells.Count == 0) return;

            DataGridViewColumn column = this.gridAplicacoes.Columns[this.gridAplicacoes.SelectedCells[0].ColumnIndex];
            int rowIndex = this.gridAplicacoes.SelectedCells[0].RowIndex;
            var aplicacao = this.Ficha.Aplicacoes[rowIndex];

            if (aplicacao == null) return;

            switch (column.DataPropertyName)
            {
                case nameof(aplicacao.IdLavoura):
                case nameof(aplicacao.DescricaoDaLavoura):
                    this.selecionaLavoura(aplicacao);
                    break;

                case nameof(aplicacao.IdItemDeEstoque):
                case nameof(aplicacao.NomeDoItemDeEstoque):
                    this.selecionaInsumo(aplicacao);
                    break;
            }
        }

        /// <summary>
        /// The selection colors switch between a strong highlight while the grid has focus and a
        /// neutral look after it loses focus.
        /// </summary>
        private void gridAplicacoes_Enter(object sender, EventArgs e)
        {
            this.gridAplicacoes.DefaultCellStyle.SelectionBackColor = SystemColors.MenuHighlight;
            this.gridAplicacoes.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
        }

        private void gridAplicacoes_Leave(object sender, EventArgs e)
        {
            this.gridAplicacoes.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
            this.gridAplicacoes.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Clicks on the two link columns open the pickers, and header clicks (row -1) are ignored.
        /// Refresh redraws the values the picker changed on the DTO.
        /// </summary>
        private void gridAplicacoes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            DataGridViewColumn column = this.gridAplicacoes.Columns[e.ColumnIndex];

            var aplicacao = this.Ficha.Aplicacoes[e.RowIndex];

            if (aplicacao == null) return;

            switch (column.DataPropertyName)
            {
                case nameof(aplicacao.DescricaoDaLavoura):
                    this.selecionaLavoura(aplicacao);
                    this.gridAplicacoes.Refresh();
                    this.gridAplicacoes.Focus();
                    break;

                case nameof(aplicacao.NomeDoItemDeEstoque):
                    this.selecionaInsumo(aplicacao);
                    this.gridAplicacoes.Refresh();
                    this.gridAplicacoes.Focus();
                    break;
            }
        }

        private void btIncluir_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.incluiAplicacoes();
        }

        private void btExcluir_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.excluiAplicacao();
        }

        /// <summary>
        /// Duplicar and Distribuir act on the row of the selected cell. They do nothing in
        /// read-only mode or with no selection, and the clicked item is matched by name.
        /// </summary>
        private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (this.modoConsulta) return;
            if (this.gridAplicacoes.SelectedCells.Count == 0) return;
            AplicacaoVM aplicacaoVM = this.Aplicacoes[this.gridAplicacoes.SelectedCells[0].RowIndex];
            this.gridAplicacoes.Focus();
            
            if (e.ClickedItem.Name == this.mnDuplicar.Name) this.duplicaAplicacao(aplicacaoVM.Aplicacao);
            else if (e.ClickedItem.Name == this.mnDistribuir.Name) this.distribuiAplicacao(aplicacaoVM);
            
        }

        #endregion EVENTOS

        #region LAYOUT

        /// <summary>
        /// Disposes the container holding the context menu, binding source and tooltip before the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Grid columns are bound by DataPropertyName to AplicacaoVM properties,
        /// and the grid neither adds rows nor generates columns itself, so rows only come from the
        /// methods above. The "#" format shows id 0 as an empty cell. Dose shows three decimals and
        /// area and quantity two, matching the rounding in the edit handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            this.cbAnoAgricola = new ComboBox();
            this.label19 = new Label();
            this.lbFazenda = new Label();
            this.btCancelar = new Button();
            this.btSalvar = new Button();
            this.cbFazenda = new ComboBox();
            this.panel1 = new Panel();
            this.tbDataDaAplicacao = new IxsaVan.components.DateTextBox();
            this.btExcluir = new LinkLabel();
            this.btIncluir = new LinkLabel();
            this.gridAplicacoes = new DataGridView();
            this.IdLavoura = new DataGridViewTextBoxColumn();
            this.DescricaoDaLavoura = new DataGridViewLinkColumn();
            this.IdItemDeEstoque = new DataGridViewTextBoxColumn();
            this.NomeDoItemDeEstoque = new DataGridViewLinkColumn();
            this.AbreviaturaDaUnidadeDeMedida = new DataGridViewTextBoxColumn();
            this.Dose = new DataGridViewTextBoxColumn();
            this.Area = new DataGridViewTextBoxColumn();
            this.QuantidadeTotal = new DataGridViewTextBoxColumn();
            this.contextMenu = new ContextMenuStrip(this.components);
            this.mnDistribuir = new ToolStripMenuItem();
            this.mnDuplicar = new ToolStripMenuItem();
            this.aplicacoesBindingSource = new BindingSource(this.components);
            this.cbNomeDoAutor = new ComboBox();
            this.label2 = new Label();
            this.cbLocalDeArmazenagem = new ComboBox();
            this.label1 = new Label();
            this.label18 = new Label();
            this.toolTip = new ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.gridAplicacoes).BeginInit();
            this.contextMenu.SuspendLayout();
            ((ISupportInitialize)this.aplicacoesBindingSource).BeginInit();
            this.SuspendLayout();
            // 
            // cbAnoAgricola
            // 
            this.cbAnoAgricola.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cbAnoAgricola.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbAnoAgricola.DisplayMember = "AnoFormatado";
            this.cbAnoAgricola.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAnoAgricola.FormattingEnabled = true;
            this.cbAnoAgricola.Location = new System.Drawing.Point(123, 48);
            this.cbAnoAgricola.Name = "cbAnoAgricola";
            this.cbAnoAgricola.Size = new System.Drawing.Size(80, 21);
            this.cbAnoAgricola.TabIndex = 3;
            this.cbAnoAgricola.ValueMember = "Id";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(123, 32);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(39, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "Ano: *";
            // 
            // lbFazenda
            // 
            this.lbFazenda.AutoSize = true;
            this.lbFazenda.Location = new System.Drawing.Point(212, 32);
            this.lbFazenda.Name = "lbFazenda";
            this.lbFazenda.Size = new System.Drawing.Size(61, 13);
            this.lbFazenda.TabIndex = 4;
            this.lbFazenda.Text = "Fazenda: *";
            // 
            // btCancelar
            // 
            this.btCancelar.AutoSize = true;
            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancelar.Location = new System.Drawing.Point(870, 623);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 2;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // btSalvar
            // 
            this.btSalvar.AutoSize = true;
            this.btSalvar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSalvar.Location = new System.Drawing.Point(789, 623);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(75, 23);
            this.btSalvar.TabIndex = 1;
            this.btSalvar.Text = "&Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new EventHandler(this.btSalvar_Click);
            // 
            // cbFazenda
            // 
            this.cbFazenda.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cbFazenda.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbFazenda.DisplayMember = "Nome";
            this.cbFazenda.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFazenda.FormattingEnabled = true;
            this.cbFazenda.Location = new System.Drawing.Point(212, 48);
            this.cbFazenda.Name = "cbFazenda";
            this.cbFazenda.Size = new System.Drawing.Size(236, 21);
            this.cbFazenda.TabIndex = 5;
            this.cbFazenda.ValueMember = "Id";
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Window;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.tbDataDaAplicacao);
            this.panel1.Controls.Add(this.btExcluir);
            this.panel1.Controls.Add(this.btIncluir);
            this.panel1.Controls.Add(this.gridAplicacoes);
            this.panel1.Controls.Add(this.cbNomeDoAutor);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cbLocalDeArmazenagem);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.cbFazenda);
            this.panel1.Controls.Add(this.cbAnoAgricola);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.lbFazenda);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(941, 612);
            this.panel1.TabIndex = 0;
            // 
            // tbDataDaAplicacao
            // 
            this.tbDataDaAplicacao.Location = new System.Drawing.Point(10, 49);
            this.tbDataDaAplicacao.Name = "tbDataDaAplicacao";
            this.tbDataDaAplicacao.Size = new System.Drawing.Size(104, 21);
            this.tbDataDaAplicacao.TabIndex = 13;
            // 
            // btExcluir
            // 
            this.btExcluir.AutoSize = true;
            this.btExcluir.Location = new System.Drawing.Point(896, 12);
            this.btExcluir.Name = "btExcluir";
            this.btExcluir.Size = new System.Drawing.Size(38, 13);
            this.btExcluir.TabIndex = 12;
            this.btExcluir.TabStop = true;
            this.btExcluir.Text = "Excluir";
            this.toolTip.SetToolTip(this.btExcluir, "Excluir (Del)");
            this.btExcluir.LinkClicked += new LinkLabelLinkClickedEventHandler(this.btExcluir_LinkClicked);
            // 
            // btIncluir
            // 
            this.btIncluir.AutoSize = true;
            this.btIncluir.Location = new System.Drawing.Point(850, 12);
            this.btIncluir.Name = "btIncluir";
            this.btIncluir.Size = new System.Drawing.Size(36, 13);
            this.btIncluir.TabIndex = 11;
            this.btIncluir.TabStop = true;
            this.btIncluir.Text = "Incluir";
            this.toolTip.SetToolTip(this.btIncluir, "Incluir (Ins)");
            this.btIncluir.LinkClicked += new LinkLabelLinkClickedEventHandler(this.btIncluir_LinkClicked);
            // 
            // gridAplicacoes
            // 
            this.gridAplicacoes.AllowUserToAddRows = false;
            this.gridAplicacoes.AllowUserToDeleteRows = false;
            this.gridAplicacoes.AllowUserToResizeColumns = false;
            this.gridAplicacoes.AllowUserToResizeRows = false;
            this.gridAplicacoes.AutoGenerateColumns = false;
            this.gridAplicacoes.BackgroundColor = System.Drawing.Color.White;
            this.gridAplicacoes.BorderStyle = BorderStyle.Fixed3D;
            this.gridAplicacoes.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.gridAplicacoes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridAplicacoes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridAplicacoes.Columns.AddRange(new DataGridViewColumn[] {
            this.IdLavoura,
            this.DescricaoDaLavoura,
            this.IdItemDeEstoque,
            this.NomeDoItemDeEstoque,
            this.AbreviaturaDaUnidadeDeMedida,
            this.Dose,
            this.Area,
            this.QuantidadeTotal});
            this.gridAplicacoes.ContextMenuStrip = this.contextMenu;
            this.gridAplicacoes.DataSource = this.aplicacoesBindingSource;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.gridAplicacoes.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridAplicacoes.GridColor = SystemColors.ControlLight;
            this.gridAplicacoes.Location = new System.Drawing.Point(10, 75);
            this.gridAplicacoes.MultiSelect = false;
            this.gridAplicacoes.Name = "gridAplicacoes";
            this.gridAplicacoes.RowHeadersVisible = false;
            this.gridAplicacoes.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridAplicacoes.RowTemplate.Height = 20;
            this.gridAplicacoes.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.gridAplicacoes.ShowCellErrors = false;
            this.gridAplicacoes.ShowCellToolTips = false;
            this.gridAplicacoes.ShowRowErrors = false;
            this.gridAplicacoes.Size = new System.Drawing.Size(920, 523);
            this.gridAplicacoes.TabIndex = 10;
            this.gridAplicacoes.CellContentClick += new DataGridViewCellEventHandler(this.gridAplicacoes_CellContentClick);
            this.gridAplicacoes.CellEndEdit += new DataGridViewCellEventHandler(this.gridAplicacoes_CellEndEdit);
            this.gridAplicacoes.DataError += new DataGridViewDataErrorEventHandler(this.gridAplicacoes_DataError);
            this.gridAplicacoes.Enter += new EventHandler(this.gridAplicacoes_Enter);
            this.gridAplicacoes.KeyUp += new KeyEventHandler(this.gridAplicacoes_KeyUp);
            this.gridAplicacoes.Leave += new EventHandler(this.gridAplicacoes_Leave);
            // 
            // IdLavoura
            // 
            this.IdLavoura.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.IdLavoura.DataPropertyName = "IdLavoura";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "#";
            dataGridViewCellStyle3.NullValue = null;
            this.IdLavoura.DefaultCellStyle = dataGridViewCellStyle3;
            this.IdLavoura.HeaderText = "Cod.Lavoura";
            this.IdLavoura.Name = "IdLavoura";
            this.IdLavoura.Width = 70;
            // 
            // DescricaoDaLavoura
            // 
            this.DescricaoDaLavoura.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.DescricaoDaLavoura.DataPropertyName = "DescricaoDaLavoura";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.DescricaoDaLavoura.DefaultCellStyle = dataGridViewCellStyle4;
            this.DescricaoDaLavoura.HeaderText = "Lavoura";
            this.DescricaoDaLavoura.Name = "DescricaoDaLavoura";
            this.DescricaoDaLavoura.ReadOnly = true;
            this.DescricaoDaLavoura.Resizable = DataGridViewTriState.True;
            this.DescricaoDaLavoura.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // IdItemDeEstoque
            // 
            this.IdItemDeEstoque.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.IdItemDeEstoque.DataPropertyName = "IdItemDeEstoque";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Format = "#";
            dataGridViewCellStyle5.NullValue = null;
            this.IdItemDeEstoque.DefaultCellStyle = dataGridViewCellStyle5;
            this.IdItemDeEstoque.HeaderText = "Cod.Estoque";
            this.IdItemDeEstoque.Name = "IdItemDeEstoque";
            this.IdItemDeEstoque.Width = 70;
            // 
            // NomeDoItemDeEstoque
            // 
            this.NomeDoItemDeEstoque.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoItemDeEstoque.DataPropertyName = "NomeDoItemDeEstoque";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.White;
            this.NomeDoItemDeEstoque.DefaultCellStyle = dataGridViewCellStyle6;
            this.NomeDoItemDeEstoque.HeaderText = "Insumo";
            this.NomeDoItemDeEstoque.Name = "NomeDoItemDeEstoque";
            this.NomeDoItemDeEstoque.ReadOnly = true;
            this.NomeDoItemDeEstoque.Resizable = DataGridViewTriState.True;
            this.NomeDoItemDeEstoque.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // AbreviaturaDaUnidadeDeMedida
            // 
            this.AbreviaturaDaUnidadeDeMedida.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.AbreviaturaDaUnidadeDeMedida.DataPropertyName = "AbreviaturaDaUnidadeDeMedida";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.AbreviaturaDaUnidadeDeMedida.DefaultCellStyle = dataGridViewCellStyle7;
            this.AbreviaturaDaUnidadeDeMedida.HeaderText = "Unidade";
            this.AbreviaturaDaUnidadeDeMedida.Name = "AbreviaturaDaUnidadeDeMedida";
            this.AbreviaturaDaUnidadeDeMedida.ReadOnly = true;
            this.AbreviaturaDaUnidadeDeMedida.Width = 70;
            // 
            // Dose
            // 
            this.Dose.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Dose.DataPropertyName = "Dose";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N3";
            dataGridViewCellStyle8.NullValue = null;
            this.Dose.DefaultCellStyle = dataGridViewCellStyle8;
            this.Dose.HeaderText = "Dose";
            this.Dose.Name = "Dose";
            this.Dose.Width = 70;
            // 
            // Area
            // 
            this.Area.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Area.DataPropertyName = "Area";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N2";
            dataGridViewCellStyle9.NullValue = null;
            this.Area.DefaultCellStyle = dataGridViewCellStyle9;
            this.Area.HeaderText = "Área (ha)";
            this.Area.Name = "Area";
            this.Area.Width = 70;
            // 
            // QuantidadeTotal
            // 
            this.QuantidadeTotal.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.QuantidadeTotal.DataPropertyName = "QuantidadeTotal";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "N2";
            dataGridViewCellStyle10.NullValue = null;
            this.QuantidadeTotal.DefaultCellStyle = dataGridViewCellStyle10;
            this.QuantidadeTotal.HeaderText = "Quantidade Total";
            this.QuantidadeTotal.Name = "QuantidadeTotal";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
            this.mnDistribuir,
            this.mnDuplicar});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(142, 48);
            this.contextMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked);
            // 
            // mnDistribuir
            // 
            this.mnDistribuir.Name = "mnDistribuir";
            this.mnDistribuir.ShortcutKeys = Keys.F3;
            this.mnDistribuir.Size = new System.Drawing.Size(141, 22);
            this.mnDistribuir.Text = "Distribuir";
            // 
            // mnDuplicar
            // 
            this.mnDuplicar.Name = "mnDuplicar";
            this.mnDuplicar.ShortcutKeys = Keys.F4;
            this.mnDuplicar.Size = new System.Drawing.Size(141, 22);
            this.mnDuplicar.Text = "Duplicar";
            // 
            // aplicacoesBindingSource
            // 
            this.aplicacoesBindingSource.DataSource = typeof(FEditaFichaDeAplicacaoDeInsumos.AplicacaoVM);
            // 
            // cbNomeDoAutor
            // 
            this.cbNomeDoAutor.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cbNomeDoAutor.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbNomeDoAutor.FormattingEnabled = true;
            this.cbNomeDoAutor.Location = new System.Drawing.Point(721, 48);
            this.cbNomeDoAutor.Name = "cbNomeDoAutor";
            this.cbNomeDoAutor.Size = new System.Drawing.Size(208, 21);
            this.cbNomeDoAutor.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(721, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Autor:";
            // 
            // cbLocalDeArmazenagem
            // 
            this.cbLocalDeArmazenagem.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cbLocalDeArmazenagem.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbLocalDeArmazenagem.DisplayMember = "Nome";
            this.cbLocalDeArmazenagem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLocalDeArmazenagem.FormattingEnabled = true;
            this.cbLocalDeArmazenagem.Location = new System.Drawing.Point(457, 48);
            this.cbLocalDeArmazenagem.Name = "cbLocalDeArmazenagem";
            this.cbLocalDeArmazenagem.Size = new System.Drawing.Size(255, 21);
            this.cbLocalDeArmazenagem.TabIndex = 7;
            this.cbLocalDeArmazenagem.ValueMember = "Id";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(457, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Depósito de origem: *";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(10, 33);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(67, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Data aplic: *";
            // 
            // FEditaFichaDeAplicacaoDeInsumos
            // 
            this.AcceptButton = this.btSalvar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(950, 651);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btCancelar);
            this.Controls.Add(this.btSalvar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FEditaFichaDeAplicacaoDeInsumos";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "095 - Ficha de aplicação de insumos";
            this.Load += new EventHandler(this.fEditaFichaDeAplicacaoDeInsumos_Load);
            this.KeyUp += new KeyEventHandler(this.fEditaFichaDeAplicacaoDeInsumos_KeyUp);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.gridAplicacoes).EndInit();
            this.contextMenu.ResumeLayout(false);
            ((ISupportInitialize)this.aplicacoesBindingSource).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion LAYOUT

        #region PROPRIEDADES DE VISAO

        /// <summary>
        /// Row wrapper bound to the grid: each editable property reads and writes the wrapped DTO
        /// row and notifies only when the value changes. The description, item name and unit have
        /// no setters and raise no events. This is why code that changes them on the DTO resets the
        /// whole list.
        /// </summary>
        public class AplicacaoVM : VmBase
        {
            /// <summary>
            /// This is the same object stored in Ficha.Aplicacoes, so edits made through the
            /// wrapper land in the sheet that is saved.
            /// </summary>
            public FichaDeAplicacaoDeInsumosDTO.Aplicacao Aplicacao { get; }

            public int IdLavoura
            {
                get { return Aplicacao.IdLavoura; }
                set
                {
                    if (this.IdLavoura == value) return;
                    Aplicacao.IdLavoura = value;
                    notificaPropriedade(nameof(IdLavoura));
                }
            }

            public string DescricaoDaLavoura => Aplicacao.DescricaoDaLavoura;
            
            public int IdItemDeEstoque
            {
                get { return Aplicacao.IdItemDeEstoque; }
                set
                {
                    if (this.IdItemDeEstoque == value) return;
                    Aplicacao.IdItemDeEstoque = value;
                    notificaPropriedade(nameof(IdItemDeEstoque));
                }
            }

            public string NomeDoItemDeEstoque => Aplicacao.NomeDoItemDeEstoque;
                
            public string AbreviaturaDaUnidadeDeMedida => Aplicacao.AbreviaturaDaUnidadeDeMedida;

            public decimal Dose
            {
                get { return Aplicacao.Dose; }
                set
                {
                    // decimal.Equals compares by value, so 1.0 and 1.00 count as equal and raise
                    // no event.
                    if (decimal.Equals(this.Dose, value)) return;
                    Aplicacao.Dose = value;
                    notificaPropriedade(nameof(Dose));
                }
            }

            public decimal Area
            {
                get { return Aplicacao.Area; }
                set
                {
                    if (decimal.Equals(this.Area, value)) return;
                    Aplicacao.Area = value;
                    notificaPropriedade(nameof(Area));
                }
            }

            public decimal QuantidadeTotal
            {
                get { return Aplicacao.QuantidadeTotal; }
                set
                {
                    if (decimal.Equals(this.QuantidadeTotal, value)) return;
                    Aplicacao.QuantidadeTotal = value;
                    notificaPropriedade(nameof(QuantidadeTotal));
                }
            }

            public AplicacaoVM(FichaDeAplicacaoDeInsumosDTO.Aplicacao aplicacao)
            {
                this.Aplicacao = aplicacao;
            }
        }

        #endregion PROPRIEDADES DE VISAO
    }
}
