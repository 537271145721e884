/*
 * Shows the ledger entries of one account in a read-only grid, with clickable filter labels above
 * it and a footer label below. Every data operation goes to RazaoContabilViewModel, which the
 * constructor builds with this view and the incoming filter. On load the form fills the working
 * area, refreshes two caches, then binds data and applies permissions and saved column
 * preferences. Toolbar buttons, menu items and keys pass the selected row indexes to the view
 * model, and most of them restore the scroll position afterwards. The search box is debounced by a
 * timer before its text reaches the view model.
 */
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.contabil.Interfaces;
using IxsaVan.contabil.ViewModels;
using IxsaVan.generico;
using IxsaVan.Properties;
using PdfUtility;
using Presentation.Infra.Context;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxsaVan.contabil.Views
{
    /// <summary>
    /// Passes itself to the view model as IRazaoContabilView and overrides the GenericFormChild
    /// hooks that view_Load calls in a fixed order.
    /// </summary>
    public class RazaoContabilView : GenericFormChild, IRazaoContabilView
    {
        /// <summary>
        /// Created once in the constructor; every handler below delegates to it.
        /// </summary>
        readonly RazaoContabilViewModel viewModel;

        /// <summary>
        /// Owns bindingSource and timer, so disposing it in Dispose releases both.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolBar;
        private DataGridView grid;
        private BindingSource bindingSource;
        private ToolStripButton btAlterar;
        private ToolStripButton btIncluir;
        private ToolStripButton btExcluir;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btAtualizar;
        private ToolStripDropDownButton btMaisAcoes;
        private Label lbDescricaoDaConta;
        private Label lbNomesDasEmpresas;
        private Label lbPeriodo;
        private CheckBox ckIncluirPrevisoes;
        private Label lbNomesDosCentrosDeCustos;
        private Label lbNomesDasUnidadesDeNegocio;
        private Label lbNomesDosAnosAgricolas;
        private Label lbAnosAgricolas;
        private ToolStripButton btCopiar;
        private Label label2;
        private TextBox tbLocalizar;
        /// <summary>
        /// Debounces the search box; its interval is 750 ms.
        /// </summary>
        private Timer timer;
        private TableLayoutPanel panelFiltros;
        private Label label11;
        private Label lbCentrosDeCustos;
        private Label lbUnidadesDeNegocio;
        private Label label14;
        private Label label10;
        private FlowLayoutPanel panelRodape;
        private Label lbInfoRodape;
        private ToolStripMenuItem mnLancarSaldoInicial;
        private ToolStripDropDownButton btExportar;
        private ToolStripMenuItem mnExportarParaExcel;
        private ToolStripMenuItem mnExportarParaPdf;
        private ToolStripSeparator btConciliacaoSeparator;
        private ToolStripButton btReclassificar;
        private ToolStripMenuItem mnSelecionarColunas;
        private DataGridViewTextBoxColumn Conciliado;
        private DataGridViewTextBoxColumn Data;
        private DataGridViewTextBoxColumn DataEHoraAtualizacao;
        private DataGridViewTextBoxColumn IdMovimentacao;
        private DataGridViewTextBoxColumn AnoAgricola;
        private DataGridViewTextBoxColumn Documento;
        private DataGridViewTextBoxColumn NomeDoCentroDeCusto;
        private DataGridViewTextBoxColumn NomeDaUnidadeDeNegocio;
        private DataGridViewTextBoxColumn Descricao;
        private DataGridViewTextBoxColumn ValorDebito;
        private DataGridViewTextBoxColumn ValorCredito;
        private DataGridViewTextBoxColumn ValorSaldo;
        private ToolStripDropDownButton btConciliacao;
        private ToolStripMenuItem miAutoConciliarPeloValor;
        private ToolStripMenuItem miMarcarTodosComoNaoConciliados;
        private ToolStripMenuItem miMostrarNaoConciliados;
        private ToolStripMenuItem miMostrarTodosOsLancamentos;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miAutoConciliarPelaSomaDeValores;
        private ToolStripMenuItem miMarcarComoConciliados;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem miMarcarComoNaoConciliados;
        private ToolStripMenuItem miMostraConciliados;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem miSalvarConciliacao;

        /// <summary>
        /// InitializeComponent runs first, so every control already exists when the view model
        /// receives this view.
        /// </summary>
        public RazaoContabilView(FiltroDoRazaoContabilDTO filtro)
        {
            InitializeComponent();
            viewModel = new RazaoContabilViewModel(this, filtro);
        }

        public override void AtribuiDataSources()
        {
            // Replaces the designer's bindingSource with the view model's list.
            // AutoGenerateColumns is false, so the fixed columns pick values from each item by
            // DataPropertyName.
            grid.DataSource = viewModel.Itens;
        }

        public override void AtribuiDataBindings()
        {
            // Only the checkbox binding writes back, and OnPropertyChanged pushes each toggle into
            // IncluirPrevisoes at once rather than on validation. The label bindings only display
            // text.
            ckIncluirPrevisoes.DataBindings.Add("Checked", viewModel, nameof(viewModel.IncluirPrevisoes), true, DataSourceUpdateMode.OnPropertyChanged);
            lbDescricaoDaConta.DataBindings.Add(new Binding("Text", viewModel, nameof(viewModel.DescricaoDaConta)));
            lbNomesDasEmpresas.DataBindings.Add(new Binding("Text", viewModel, nameof(viewModel.NomesDasEmpresas)));
            lbPeriodo.DataBindings.Add(new Binding("Text", viewModel, nameof(viewModel.Periodo)));
            lbNomesDosCentrosDeCustos.DataBindings.Add(new Binding("Text", viewModel, nameof(viewModel.NomesDosCentrosDeCustos)));
            lbNomesDasUnidadesDeNegocio.DataBindings.Add(new Binding("Text", viewModel, nameof(viewModel.NomesDasUnidadesDeNegocios)));
            lbNomesDosAnosAgricolas.DataBindings.Add(new Binding("Text", viewModel, nameof(viewModel.NomesDosAnosAgricolas)));
            lbInfoRodape.DataBindings.Add(new Binding("Text", viewModel, nameof(viewModel.InfoRodape)));
            // Each flag drives both the caption and the value label, so a filter row hides as a
            // pair. Hidden controls take no room in the autosized panelFiltros, so it can shrink
            // and fire panelFiltros_SizeChanged.
            lbCentrosDeCustos.DataBindings.Add(new Binding("Visible", viewModel, nameof(viewModel.IsCentrosDeCustosVisiveis)));
            lbNomesDosCentrosDeCustos.DataBindings.Add(new Binding("Visible", viewModel, nameof(viewModel.IsCentrosDeCustosVisiveis)));
            lbUnidadesDeNegocio.DataBindings.Add(new Binding("Visible", viewModel, nameof(viewModel.IsUnidadesDeNegociosVisiveis)));
            lbNomesDasUnidadesDeNegocio.DataBindings.Add(new Binding("Visible", viewModel, nameof(viewModel.IsUnidadesDeNegociosVisiveis)));
            lbAnosAgricolas.DataBindings.Add(new Binding("Visible", viewModel, nameof(viewModel.IsAnosVisiveis)));
            lbNomesDosAnosAgricolas.DataBindings.Add(new Binding("Visible", viewModel, nameof(viewModel.IsAnosVisiveis)));
        }

        /// <summary>
        /// Called from view_Load. The conciliation button and its separator are hidden together so
        /// no stray separator is left on the toolbar.
        /// </summary>
        public override void AtribuiPermissoes()
        {
            btIncluir.Enabled = viewModel.IsInclusaoHabilitada;
            btAlterar.Enabled = viewModel.IsAlteracaoHabilitada;
            btExcluir.Enabled = viewModel.IsExclusaoHabilitada;
            btReclassificar.Enabled = viewModel.IsReclassificacaoHabilitada;
            mnLancarSaldoInicial.Enabled = viewModel.IsImplantacaoDeSaldosHabilitada;
            btConciliacao.Visible = viewModel.IsConciliacaoHabilitada;
            btConciliacaoSeparator.Visible = viewModel.IsConciliacaoHabilitada;
        }

        /// <summary>
        /// Stacks the grid under panelFiltros and above the footer. With the designer sizes (panel
        /// height 114, footer top 583): Top = 63 + 114 + 4 = 181 and Height = 583 − 181 − 2 = 400.
        /// </summary>
        void ajustaDimensoesDoGrid()
        {
            grid.Top = 63 + panelFiltros.Height + 4;
            grid.Height = panelRodape.Top - grid.Top - 2;
            grid.Width = Width - 24;
        }

        /// <summary>
        /// Sizes the form 40 pixels smaller than the working area in each dimension. The cache
        /// refresh comes before any binding reads view-model properties.
        /// </summary>
        void view_Load(object sender, EventArgs e)
        {
            // Dimensiona e posiciona
            Width = SystemInformation.WorkingArea.Width - 40;
            Height = SystemInformation.WorkingArea.Height - 40;
            CenterToScreen();

            // Hora de atualizar os dados em memória
            Cache.Atualiza(new List<CacheBase>
            {
                Cache.EmpresaCache,
                Cache.UnidadeDeNegocioCache,
            });

            // Atribuições extras
            AtribuiDataSources();
            // Bindings come after the data source, and permissions come last.
            AtribuiDataBindings();
            AtribuiPermissoes();

            // Carrega as preferências
            PreferenciasDeColunasCache.AplicaPreferencias(GetType().Name, grid.Columns);
            // Set after the preferences are applied, so this assignment wins. A saved preference
            // cannot show the column while conciliation is disabled.
            grid.Columns["Conciliado"].Visible = viewModel.IsConciliacaoHabilitada;

            // Ajustes finais de posição
            ajustaDimensoesDoGrid();
        }

        /// <summary>
        /// KeyPreview is true, so these keys reach the form even while a child control has focus.
        /// The click handlers are called directly with null EventArgs.
        /// </summary>
        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    btIncluir_Click(btIncluir, null);
                    break;

                case Keys.Delete:
                    // Limited to the grid so that Delete typed in the search box still edits text
                    // instead of deleting entries.
                    if (grid.Focused) 
                        btExcluir_Click(btExcluir, null);

                    break;

                case Keys.F2:
                    btAlterar_Click(btAlterar, null);
                    break;

                case Keys.F5:
                    btAtualizar_Click(btAtualizar, null);
                    break;

                case Keys.Escape:
                    Close();
                    break;
            }
        }

        /// <summary>
        /// The menu items show "C" and "N" only through ShortcutKeyDisplayString, so this handler
        /// does the real work. Requiring no modifiers keeps Ctrl+N free for the "mark all as not
        /// conciliated" shortcut.
        /// </summary>
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.C: // Concilia

                    if (e.Modifiers != Keys.None)
                        break;

                    miMarcarComoConciliados_Click(miMarcarComoConciliados, null);
                    break;

                case Keys.N: // Remove a conciliação

                    if (e.Modifiers == Keys.None)
                        miMarcarComoNaoConciliados_Click(miMarcarComoNaoConciliados, null);

                    break;
            }
        }

        /// <summary>
        /// Double-click behaves like Alterar; the cell arguments are passed on but not read.
        /// </summary>
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) => btAlterar_Click(btAlterar, e);

        private void btIncluir_Click(object sender, EventArgs e)
        {
            // Captured before the action, because the view model may reload the list and reset the
            // scroll. Every editing handler below follows the same capture–act–restore pattern.
            var indiceDaLinha = grid.FirstDisplayedScrollingRowIndex;
            viewModel.IncluiLancamento();
            restauraPrimeiraLinhaVisivel(indiceDaLinha);
        }

        /// <summary>
        /// FirstDisplayedScrollingRowIndex is −1 on an empty grid, and a deletion can leave fewer
        /// rows. For example, index 50 with only 40 rows left is skipped instead of setting an
        /// out-of-range value.
        /// </summary>
        private void restauraPrimeiraLinhaVisivel(int indiceDaLinha)
        {
            if (indiceDaLinha >= 0 && indiceDaLinha < grid.RowCount)
                grid.FirstDisplayedScrollingRowIndex = indiceDaLinha;
        }

        private void btAlterar_Click(object sender, EventArgs e)
        {
            var indiceDaLinha = grid.FirstDisplayedScrollingRowIndex;
            viewModel.AlteraLancamento(DataGridFacilities.SelectedIndexes(grid));
            restauraPrimeiraLinhaVisivel(indiceDaLinha);
        }

        private void btExcluir_Click(object sender, EventArgs e)
        {
            var indiceDaLinha = grid.FirstDisplayedScrollingRowIndex;
            viewModel.ExcluiLancamento(DataGridFacilities.SelectedIndexes(grid));
            restauraPrimeiraLinhaVisivel(indiceDaLinha);
        }

        private void btCopiar_Click(object sender, EventArgs e)
        {
            var indiceDaLinha = grid.FirstDisplayedScrollingRowIndex;
            viewModel.CopiaLancamento(DataGridFacilities.SelectedIndexes(grid));
            restauraPrimeiraLinhaVisivel(indiceDaLinha);
        }

        private void btReclassificar_Click(object sender, EventArgs e)
        {
            var indiceDaLinha = grid.FirstDisplayedScrollingRowIndex;
            viewModel.ReclassificaLancamentos(DataGridFacilities.SelectedIndexes(grid));
            restauraPrimeiraLinhaVisivel(indiceDaLinha);
        }



        private void btAtualizar_Click(object sender, EventArgs e)
        {
            var indiceDaLinha = grid.FirstDisplayedScrollingRowIndex;
            viewModel.Atualiza();
            restauraPrimeiraLinhaVisivel(indiceDaLinha);
        }

        #region Conciliar

        /// <summary>
        /// Auto-conciliation by value runs without a selection; the sum variant receives the
        /// selected row indexes.
        /// </summary>
        void miAutoConciliarPeloValor_Click(object sender, EventArgs e) => viewModel.AutoConciliaPeloValor();
        void miAutoConciliarPelaSomaDeValores_Click(object sender, EventArgs e) => viewModel.AutoConciliaPelaSomaDeValores(DataGridFacilities.SelectedIndexes(grid));
        void miMarcaTodosComoNaoConciliados_Click(object sender, EventArgs e) => viewModel.MarcaTodosComoNaoConciliados();
        void miMostraConciliados_Click(object sender, EventArgs e) => viewModel.MostraConciliados();
        void miMostrarNaoConciliados_Click(object sender, EventArgs e) => viewModel.MostraNaoConciliados();
        void miMostrarTodosOsLancamentos_Click(object sender, EventArgs e) => viewModel.MostraTodosOsLancamentos();

        /// <summary>
        /// Also reached from the C key in grid_KeyDown.
        /// </summary>
        void miMarcarComoConciliados_Click(object sender, EventArgs e)
        {
            var indiceDaLinha = grid.FirstDisplayedScrollingRowIndex;
            viewModel.MarcaComoConciliados(DataGridFacilities.SelectedIndexes(grid));
            restauraPrimeiraLinhaVisivel(indiceDaLinha);
        }

        void miMarcarComoNaoConciliados_Click(object sender, EventArgs e)
        {
            var indiceDaLinha = grid.FirstDisplayedScrollingRowIndex;
            viewModel.MarcaComoNaoConciliados(DataGridFacilities.SelectedIndexes(grid));
            restauraPrimeiraLinhaVisivel(indiceDaLinha);
        }

        #endregion

        #region Métodos auxiliares 

        /// <summary>
        /// Hover handlers shared by the clickable filter labels. MouseLeave restores Blue, the
        /// ForeColor the designer gives those labels.
        /// </summary>
        private void label_MouseEnter(object sender, EventArgs e)
        {
            (sender as Label).ForeColor = Color.Red;
            (sender as Label).Cursor = Cursors.Hand;
        }

        private void label_MouseLeave(object sender, EventArgs e)
        {
            (sender as Label).ForeColor = Color.Blue;
            (sender as Label).Cursor = Cursors.Default;
        }

        /// <summary>
        /// Each filter label opens its selection through the view model, and the bound text shows
        /// the result.
        /// </summary>
        private void lbDescricaoDaConta_Click(object sender, EventArgs e) => viewModel.SelecionaContaContabil();
        private void lbNomesDasEmpresas_Click(object sender, EventArgs e) => viewModel.SelecionaEmpresas();
        private void lbPeriodo_Click(object sender, EventArgs e) => viewModel.SelecionaPeriodo();
        private void lbNomesDosCentrosDeCustos_Click(object sender, EventArgs e) => viewModel.SelecionaCentrosDeCustos();
        private void lbNomesDasUnidadesDeNegocio_Click(object sender, EventArgs e) => viewModel.SelecionaUnidadesDeNegocios();
        private void lbNomesDosAnosAgricolas_Click(object sender, EventArgs e) => viewModel.SelecionaAnosAgricolas();

        /// <summary>
        /// Restarting the timer on every keystroke means Tick fires only after 750 ms without
        /// typing. Typing "abc" quickly therefore produces one search.
        /// </summary>
        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            timer.Stop();
            timer.Start();
        }

        /// <summary>
        /// Up and Down move focus to the grid and resend the key, so the arrow moves the grid
        /// selection instead of the caret. Nothing happens when the grid has no rows.
        /// </summary>
        private void tbLocalizar_KeyDown(object sender, KeyEventArgs e)
        {
            if (grid.RowCount == 0)
                return;

            switch (e.KeyCode)
            {
                case Keys.Down:
                    grid.Focus();
                    SendKeys.Send("{DOWN}");
                    break;

                case Keys.Up:
                    grid.Focus();
                    SendKeys.Send("{UP}");
                    break;
            }
        }

        /// <summary>
        /// Stops the timer first so one pause gives exactly one tick. A failure while setting
        /// TextoBusca is shown to the user, and the cursor is reset in either case.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                timer.Stop();
                showWaitCursor();
                viewModel.TextoBusca = tbLocalizar.Text;
            }
            catch (Exception ex) { showMessage(ex); }
            finally { showDefaultCursor(); }
        }

        /// <summary>
        /// Keeps the grid attached below the filter panel whenever bound text or visibility changes
        /// the panel's size.
        /// </summary>
        private void panelFiltros_SizeChanged(object sender, EventArgs e) => ajustaDimensoesDoGrid();

        /// <summary>
        /// Keeps the view model's selection in step with the grid on every change, including
        /// changes made by code.
        /// </summary>
        private void grid_SelectionChanged(object sender, EventArgs e) => viewModel.LinhasSelecionadas = DataGridFacilities.SelectedIndexes(grid);

        private void mnLancarSaldoInicial_Click(object sender, EventArgs e)
        {
            var indiceDaLinha = grid.FirstDisplayedScrollingRowIndex;
            viewModel.ImplantaSaldoInicial();
            restauraPrimeiraLinhaVisivel(indiceDaLinha);
        }

        private void mnExportarParaExcel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Turns each filter entry into a "key value" line that is passed with the grid to
                // the spreadsheet viewer.
                var filtros = viewModel.DescricoesDoFiltro.Select(d => $"{d.Key} {d.Value}").ToList();
                ExcelUtility.XlsViewer.View(grid, Context.NomeDoAplicativo, Text, filtros);
            }
            catch (Exception ex) { showMessage(ex); }
            finally { showDefaultCursor(); }
        }

        private void mnExportarParaPdf_Click(object sender, System.EventArgs e)
        {
            try
            {
                var fConfigImpress = new FConfiguraImpressao();
                // Cancelling the dialog returns before any work is done; the finally block still
                // runs.
                if (fConfigImpress.ShowDialog() != DialogResult.OK) return;

                showWaitCursor();
                var paperIndex = fConfigImpress.cbPapel.SelectedIndex;
                // Only the exact text "Paisagem" selects landscape; any other choice gives
                // portrait.
                var asLandscape = fConfigImpress.cbOrientacao.Text == "Paisagem";
                var pdfWriter = PdfBuilder.Build(paperIndex, grid, Text, viewModel.DescricoesDoFiltro, Context.NomeDoAplicativo, asLandscape);
                var fileName = FileWriter.Write(pdfWriter);
                PdfViewer.View(fileName);
            }
            catch (Exception ex) { showMessage(ex); }
            finally { showDefaultCursor(); }
        }

        /// <summary>
        /// The dialog receives the form's type name and the live columns. After OK, the grid is
        /// only repainted.
        /// </summary>
        void mnSelecionarColunas_Click(object sender, EventArgs e)
        {
            var fSelecionaColunas = new IxsaVan.selecao.FSelecionaColunas(GetType().Name, grid.Columns);
            if (fSelecionaColunas.ShowDialog() != DialogResult.OK)
                return;

            grid.Refresh();
        }

        /// <summary>
        /// Also reached through Ctrl+S.
        /// </summary>
        private void miSalvarConciliacao_Click(object sender, EventArgs e) => viewModel.SalvaConciliacoes();

        #endregion

        /// <summary>
        /// Releases the components container, which holds bindingSource and timer, then defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control. The grid is read-only, selects full rows, has no row headers and
        /// maps its twelve columns by DataPropertyName. Conciliado, Atualização, Ano, Centro de
        /// Custos and Unidade de Negócio start hidden. The form sets KeyPreview and wires Load and
        /// KeyDown to the handlers above.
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
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            this.bindingSource = new BindingSource(this.components);
            this.grid = new DataGridView();
            this.Conciliado = new DataGridViewTextBoxColumn();
            this.Data = new DataGridViewTextBoxColumn();
            this.DataEHoraAtualizacao = new DataGridViewTextBoxColumn();
            this.IdMovimentacao = new DataGridViewTextBoxColumn();
            this.AnoAgricola = new DataGridViewTextBoxColumn();
            this.Documento = new DataGridViewTextBoxColumn();
            this.NomeDoCentroDeCusto = new DataGridViewTextBoxColumn();
            this.NomeDaUnidadeDeNegocio = new DataGridViewTextBoxColumn();
            this.Descricao = new DataGridViewTextBoxColumn();
            this.ValorDebito = new DataGridViewTextBoxColumn();
            this.ValorCredito = new DataGridViewTextBoxColumn();
            this.ValorSaldo = new DataGridViewTextBoxColumn();
            this.lbNomesDosCentrosDeCustos = new Label();
            this.lbPeriodo = new Label();
            this.ckIncluirPrevisoes = new CheckBox();
            this.lbNomesDasEmpresas = new Label();
            this.lbDescricaoDaConta = new Label();
            this.toolBar = new ToolStrip();
            this.btIncluir = new ToolStripButton();
            this.btAlterar = new ToolStripButton();
            this.btExcluir = new ToolStripButton();
            this.btCopiar = new ToolStripButton();
            this.btReclassificar = new ToolStripButton();
            this.toolStripSeparator = new ToolStripSeparator();
            this.btAtualizar = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btExportar = new ToolStripDropDownButton();
            this.mnExportarParaExcel = new ToolStripMenuItem();
            this.mnExportarParaPdf = new ToolStripMenuItem();
            this.btConciliacaoSeparator = new ToolStripSeparator();
            this.btConciliacao = new ToolStripDropDownButton();
            this.miMarcarComoConciliados = new ToolStripMenuItem();
            this.miMarcarComoNaoConciliados = new ToolStripMenuItem();
            this.miMarcarTodosComoNaoConciliados = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.miMostraConciliados = new ToolStripMenuItem();
            this.miMostrarNaoConciliados = new ToolStripMenuItem();
            this.miMostrarTodosOsLancamentos = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.miAutoConciliarPeloValor = new ToolStripMenuItem();
            this.miAutoConciliarPelaSomaDeValores = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.miSalvarConciliacao = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.btMaisAcoes = new ToolStripDropDownButton();
            this.mnSelecionarColunas = new ToolStripMenuItem();
            this.mnLancarSaldoInicial = new ToolStripMenuItem();
            this.lbNomesDasUnidadesDeNegocio = new Label();
            this.lbNomesDosAnosAgricolas = new Label();
            this.lbAnosAgricolas = new Label();
            this.label2 = new Label();
            this.tbLocalizar = new TextBox();
            this.timer = new Timer(this.components);
            this.panelFiltros = new TableLayoutPanel();
            this.label11 = new Label();
            this.lbCentrosDeCustos = new Label();
            this.lbUnidadesDeNegocio = new Label();
            this.label14 = new Label();
            this.label10 = new Label();
            this.panelRodape = new FlowLayoutPanel();
            this.lbInfoRodape = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.toolBar.SuspendLayout();
            this.panelFiltros.SuspendLayout();
            this.panelRodape.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(RazaoContabilViewModel.ItemVM);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            this.grid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.grid.AutoGenerateColumns = false;
            this.grid.BackgroundColor = SystemColors.Window;
            this.grid.BorderStyle = BorderStyle.Fixed3D;
            this.grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            this.grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new DataGridViewColumn[] {
            this.Conciliado,
            this.Data,
            this.DataEHoraAtualizacao,
            this.IdMovimentacao,
            this.AnoAgricola,
            this.Documento,
            this.NomeDoCentroDeCusto,
            this.NomeDaUnidadeDeNegocio,
            this.Descricao,
            this.ValorDebito,
            this.ValorCredito,
            this.ValorSaldo});
            this.grid.DataSource = this.bindingSource;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle2;
            this.grid.GridColor = SystemColors.ControlLight;
            this.grid.Location = new Point(4, 187);
            this.grid.Margin = new Padding(10);
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.RowHeadersVisible = false;
            this.grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grid.RowTemplate.Height = 18;
            this.grid.RowTemplate.ReadOnly = true;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowEditingIcon = false;
            this.grid.Size = new Size(1107, 394);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 5;
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.SelectionChanged += new EventHandler(this.grid_SelectionChanged);
            this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
            // 
            // Conciliado
            // 
            this.Conciliado.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Conciliado.DataPropertyName = "Conciliado";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Conciliado.DefaultCellStyle = dataGridViewCellStyle4;
            this.Conciliado.HeaderText = "";
            this.Conciliado.Name = "Conciliado";
            this.Conciliado.ReadOnly = true;
            this.Conciliado.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Conciliado.Width = 25;
            // 
            // Data
            // 
            this.Data.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Data.DataPropertyName = "Data";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Format = "dd/MM/yy";
            dataGridViewCellStyle5.NullValue = null;
            this.Data.DefaultCellStyle = dataGridViewCellStyle5;
            this.Data.HeaderText = "Data";
            this.Data.Name = "Data";
            this.Data.ReadOnly = true;
            this.Data.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Data.Width = 80;
            // 
            // DataEHoraAtualizacao
            // 
            this.DataEHoraAtualizacao.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.DataEHoraAtualizacao.DataPropertyName = "DataEHoraAtualizacao";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "dd/MM/yy HH:mm";
            this.DataEHoraAtualizacao.DefaultCellStyle = dataGridViewCellStyle6;
            this.DataEHoraAtualizacao.HeaderText = "Atualização";
            this.DataEHoraAtualizacao.Name = "DataEHoraAtualizacao";
            this.DataEHoraAtualizacao.ReadOnly = true;
            this.DataEHoraAtualizacao.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.DataEHoraAtualizacao.Visible = false;
            // 
            // IdMovimentacao
            // 
            this.IdMovimentacao.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.IdMovimentacao.DataPropertyName = "IdMovimentacao";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.NullValue = null;
            this.IdMovimentacao.DefaultCellStyle = dataGridViewCellStyle7;
            this.IdMovimentacao.HeaderText = "Lanc.";
            this.IdMovimentacao.Name = "IdMovimentacao";
            this.IdMovimentacao.ReadOnly = true;
            this.IdMovimentacao.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.IdMovimentacao.Width = 70;
            // 
            // AnoAgricola
            // 
            this.AnoAgricola.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.AnoAgricola.DataPropertyName = "AnoAgricola";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.AnoAgricola.DefaultCellStyle = dataGridViewCellStyle8;
            this.AnoAgricola.HeaderText = "Ano";
            this.AnoAgricola.Name = "AnoAgricola";
            this.AnoAgricola.ReadOnly = true;
            this.AnoAgricola.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.AnoAgricola.Visible = false;
            this.AnoAgricola.Width = 80;
            // 
            // Documento
            // 
            this.Documento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Documento.DataPropertyName = "Documento";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Documento.DefaultCellStyle = dataGridViewCellStyle9;
            this.Documento.HeaderText = "Doc.";
            this.Documento.Name = "Documento";
            this.Documento.ReadOnly = true;
            this.Documento.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // NomeDoCentroDeCusto
            // 
            this.NomeDoCentroDeCusto.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDoCentroDeCusto.DataPropertyName = "NomeDoCentroDeCusto";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoCentroDeCusto.DefaultCellStyle = dataGridViewCellStyle10;
            this.NomeDoCentroDeCusto.HeaderText = "Centro de Custos";
            this.NomeDoCentroDeCusto.Name = "NomeDoCentroDeCusto";
            this.NomeDoCentroDeCusto.ReadOnly = true;
            this.NomeDoCentroDeCusto.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.NomeDoCentroDeCusto.Visible = false;
            // 
            // NomeDaUnidadeDeNegocio
            // 
            this.NomeDaUnidadeDeNegocio.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDaUnidadeDeNegocio.DataPropertyName = "NomeDaUnidadeDeNegocio";
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.NomeDaUnidadeDeNegocio.DefaultCellStyle = dataGridViewCellStyle11;
            this.NomeDaUnidadeDeNegocio.HeaderText = "Unidade de Negócio";
            this.NomeDaUnidadeDeNegocio.Name = "NomeDaUnidadeDeNegocio";
            this.NomeDaUnidadeDeNegocio.ReadOnly = true;
            this.NomeDaUnidadeDeNegocio.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.NomeDaUnidadeDeNegocio.Visible = false;
            // 
            // Descricao
            // 
            this.Descricao.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Descricao.DataPropertyName = "Descricao";
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Descricao.DefaultCellStyle = dataGridViewCellStyle12;
            this.Descricao.HeaderText = "Histórico";
            this.Descricao.Name = "Descricao";
            this.Descricao.ReadOnly = true;
            this.Descricao.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ValorDebito
            // 
            this.ValorDebito.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ValorDebito.DataPropertyName = "ValorDebito";
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "N2";
            dataGridViewCellStyle13.NullValue = null;
            this.ValorDebito.DefaultCellStyle = dataGridViewCellStyle13;
            this.ValorDebito.HeaderText = "Débito";
            this.ValorDebito.Name = "ValorDebito";
            this.ValorDebito.ReadOnly = true;
            this.ValorDebito.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ValorCredito
            // 
            this.ValorCredito.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ValorCredito.DataPropertyName = "ValorCredito";
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "N2";
            dataGridViewCellStyle14.NullValue = null;
            this.ValorCredito.DefaultCellStyle = dataGridViewCellStyle14;
            this.ValorCredito.HeaderText = "Crédito";
            this.ValorCredito.Name = "ValorCredito";
            this.ValorCredito.ReadOnly = true;
            this.ValorCredito.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ValorSaldo
            // 
            this.ValorSaldo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ValorSaldo.DataPropertyName = "ValorSaldo";
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "N2";
            dataGridViewCellStyle15.NullValue = null;
            this.ValorSaldo.DefaultCellStyle = dataGridViewCellStyle15;
            this.ValorSaldo.HeaderText = "Saldo";
            this.ValorSaldo.Name = "ValorSaldo";
            this.ValorSaldo.ReadOnly = true;
            this.ValorSaldo.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // lbNomesDosCentrosDeCustos
            // 
            this.lbNomesDosCentrosDeCustos.Anchor = AnchorStyles.Left;
            this.lbNomesDosCentrosDeCustos.AutoSize = true;
            this.lbNomesDosCentrosDeCustos.Font = new Font("Tahoma", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lbNomesDosCentrosDeCustos.ForeColor = Color.Blue;
            this.lbNomesDosCentrosDeCustos.Location = new Point(119, 60);
            this.lbNomesDosCentrosDeCustos.Margin = new Padding(3);
            this.lbNomesDosCentrosDeCustos.Name = "lbNomesDosCentrosDeCustos";
            this.lbNomesDosCentrosDeCustos.Size = new Size(149, 13);
            this.lbNomesDosCentrosDeCustos.TabIndex = 10;
            this.lbNomesDosCentrosDeCustos.Text = "lbNomesDosCentrosDeCustos";
            this.lbNomesDosCentrosDeCustos.Click += new EventHandler(this.lbNomesDosCentrosDeCustos_Click);
            this.lbNomesDosCentrosDeCustos.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lbNomesDosCentrosDeCustos.MouseLeave += new EventHandler(this.label_MouseLeave);
            // 
            // lbPeriodo
            // 
            this.lbPeriodo.Anchor = AnchorStyles.Left;
            this.lbPeriodo.AutoSize = true;
            this.lbPeriodo.Font = new Font("Tahoma", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lbPeriodo.ForeColor = Color.Blue;
            this.lbPeriodo.Location = new Point(119, 79);
            this.lbPeriodo.Margin = new Padding(3);
            this.lbPeriodo.Name = "lbPeriodo";
            this.lbPeriodo.Size = new Size(51, 13);
            this.lbPeriodo.TabIndex = 12;
            this.lbPeriodo.Text = "lbPeriodo";
            this.lbPeriodo.Click += new EventHandler(this.lbPeriodo_Click);
            this.lbPeriodo.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lbPeriodo.MouseLeave += new EventHandler(this.label_MouseLeave);
            // 
            // ckIncluirPrevisoes
            // 
            this.ckIncluirPrevisoes.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ckIncluirPrevisoes.AutoSize = true;
            this.ckIncluirPrevisoes.Location = new Point(950, 60);
            this.ckIncluirPrevisoes.Margin = new Padding(3, 3, 6, 3);
            this.ckIncluirPrevisoes.Name = "ckIncluirPrevisoes";
            this.ckIncluirPrevisoes.RightToLeft = RightToLeft.Yes;
            this.ckIncluirPrevisoes.Size = new Size(159, 17);
            this.ckIncluirPrevisoes.TabIndex = 40;
            this.ckIncluirPrevisoes.Text = "Incluir previsões financeiras";
            this.ckIncluirPrevisoes.TextAlign = ContentAlignment.MiddleRight;
            this.ckIncluirPrevisoes.UseVisualStyleBackColor = true;
            // 
            // lbNomesDasEmpresas
            // 
            this.lbNomesDasEmpresas.Anchor = AnchorStyles.Left;
            this.lbNomesDasEmpresas.AutoSize = true;
            this.lbNomesDasEmpresas.Font = new Font("Tahoma", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lbNomesDasEmpresas.ForeColor = Color.Blue;
            this.lbNomesDasEmpresas.Location = new Point(119, 22);
            this.lbNomesDasEmpresas.Margin = new Padding(3);
            this.lbNomesDasEmpresas.Name = "lbNomesDasEmpresas";
            this.lbNomesDasEmpresas.Size = new Size(111, 13);
            this.lbNomesDasEmpresas.TabIndex = 9;
            this.lbNomesDasEmpresas.Text = "lbNomesDasEmpresas";
            this.lbNomesDasEmpresas.Click += new EventHandler(this.lbNomesDasEmpresas_Click);
            this.lbNomesDasEmpresas.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lbNomesDasEmpresas.MouseLeave += new EventHandler(this.label_MouseLeave);
            // 
            // lbDescricaoDaConta
            // 
            this.lbDescricaoDaConta.Anchor = AnchorStyles.Left;
            this.lbDescricaoDaConta.AutoSize = true;
            this.lbDescricaoDaConta.Font = new Font("Tahoma", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lbDescricaoDaConta.ForeColor = Color.Blue;
            this.lbDescricaoDaConta.Location = new Point(119, 3);
            this.lbDescricaoDaConta.Margin = new Padding(3);
            this.lbDescricaoDaConta.Name = "lbDescricaoDaConta";
            this.lbDescricaoDaConta.Size = new Size(103, 13);
            this.lbDescricaoDaConta.TabIndex = 8;
            this.lbDescricaoDaConta.Text = "lbDescricaoDaConta";
            this.lbDescricaoDaConta.Click += new EventHandler(this.lbDescricaoDaConta_Click);
            this.lbDescricaoDaConta.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lbDescricaoDaConta.MouseLeave += new EventHandler(this.label_MouseLeave);
            // 
            // toolBar
            // 
            this.toolBar.BackColor = Color.LightSteelBlue;
            this.toolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.toolBar.Items.AddRange(new ToolStripItem[] {
            this.btIncluir,
            this.btAlterar,
            this.btExcluir,
            this.btCopiar,
            this.btReclassificar,
            this.toolStripSeparator,
            this.btAtualizar,
            this.toolStripSeparator2,
            this.btExportar,
            this.btConciliacaoSeparator,
            this.btConciliacao,
            this.toolStripSeparator8,
            this.btMaisAcoes});
            this.toolBar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolBar.Location = new Point(0, 0);
            this.toolBar.MinimumSize = new Size(0, 50);
            this.toolBar.Name = "toolBar";
            this.toolBar.Padding = new Padding(4);
            this.toolBar.RenderMode = ToolStripRenderMode.System;
            this.toolBar.RightToLeft = RightToLeft.No;
            this.toolBar.Size = new Size(1115, 50);
            this.toolBar.TabIndex = 3;
            this.toolBar.TabStop = true;
            // 
            // btIncluir
            // 
            this.btIncluir.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btIncluir.Image = Resources.incluir;
            this.btIncluir.ImageScaling = ToolStripItemImageScaling.None;
            this.btIncluir.ImageTransparentColor = Color.Magenta;
            this.btIncluir.Margin = new Padding(0, 1, 4, 0);
            this.btIncluir.Name = "btIncluir";
            this.btIncluir.Size = new Size(43, 41);
            this.btIncluir.Text = "Incluir";
            this.btIncluir.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btIncluir.ToolTipText = "Incluir (Ins)";
            this.btIncluir.Click += new EventHandler(this.btIncluir_Click);
            // 
            // btAlterar
            // 
            this.btAlterar.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btAlterar.Image = Resources.editar;
            this.btAlterar.ImageScaling = ToolStripItemImageScaling.None;
            this.btAlterar.ImageTransparentColor = Color.Magenta;
            this.btAlterar.Margin = new Padding(0, 1, 4, 0);
            this.btAlterar.Name = "btAlterar";
            this.btAlterar.Size = new Size(45, 41);
            this.btAlterar.Text = "Alterar";
            this.btAlterar.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btAlterar.ToolTipText = "Alterar (F2)";
            this.btAlterar.Click += new EventHandler(this.btAlterar_Click);
            // 
            // btExcluir
            // 
            this.btExcluir.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btExcluir.Image = Resources.excluir;
            this.btExcluir.ImageScaling = ToolStripItemImageScaling.None;
            this.btExcluir.ImageTransparentColor = Color.Magenta;
            this.btExcluir.Margin = new Padding(0, 1, 4, 0);
            this.btExcluir.Name = "btExcluir";
            this.btExcluir.Size = new Size(44, 41);
            this.btExcluir.Text = "Excluir";
            this.btExcluir.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btExcluir.ToolTipText = "Excluir (Del)";
            this.btExcluir.Click += new EventHandler(this.btExcluir_Click);
            // 
            // btCopiar
            // 
            this.btCopiar.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btCopiar.Image = Resources.copiar;
            this.btCopiar.ImageScaling = ToolStripItemImageScaling.None;
            this.btCopiar.ImageTransparentColor = Color.Magenta;
            this.btCopiar.Margin = new Padding(0, 1, 4, 0);
            this.btCopiar.Name = "btCopiar";
            this.btCopiar.Size = new Size(45, 41);
            this.btCopiar.Text = "Copiar";
            this.btCopiar.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btCopiar.Click += new EventHandler(this.btCopiar_Click);
            // 
            // btReclassificar
            // 
            this.btReclassificar.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btReclassificar.Image = Resources.remove_linha;
            this.btReclassificar.ImageScaling = ToolStripItemImageScaling.None;
            this.btReclassificar.ImageTransparentColor = Color.Magenta;
            this.btReclassificar.Margin = new Padding(0, 1, 4, 0);
            this.btReclassificar.Name = "btReclassificar";
            this.btReclassificar.Size = new Size(73, 41);
            this.btReclassificar.Text = "Reclassificar";
            this.btReclassificar.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btReclassificar.Click += new EventHandler(this.btReclassificar_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Margin = new Padding(0, 1, 4, 0);
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new Size(6, 41);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btAtualizar.Image = Resources.atualizar;
            this.btAtualizar.ImageScaling = ToolStripItemImageScaling.None;
            this.btAtualizar.ImageTransparentColor = Color.Magenta;
            this.btAtualizar.Margin = new Padding(0, 1, 4, 0);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new Size(56, 41);
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btAtualizar.Click += new EventHandler(this.btAtualizar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new Padding(0, 1, 4, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 41);
            // 
            // btExportar
            // 
            this.btExportar.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnExportarParaExcel,
            this.mnExportarParaPdf});
            this.btExportar.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btExportar.Image = Resources.baseline_get_app_black_18dp;
            this.btExportar.ImageScaling = ToolStripItemImageScaling.None;
            this.btExportar.ImageTransparentColor = Color.Magenta;
            this.btExportar.Margin = new Padding(0, 1, 4, 0);
            this.btExportar.Name = "btExportar";
            this.btExportar.Size = new Size(63, 41);
            this.btExportar.Text = "Exportar";
            this.btExportar.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // mnExportarParaExcel
            // 
            this.mnExportarParaExcel.Image = Resources.page_white_excel;
            this.mnExportarParaExcel.ImageScaling = ToolStripItemImageScaling.None;
            this.mnExportarParaExcel.Name = "mnExportarParaExcel";
            this.mnExportarParaExcel.ShortcutKeys = Keys.F6;
            this.mnExportarParaExcel.Size = new Size(118, 22);
            this.mnExportarParaExcel.Text = "Excel";
            this.mnExportarParaExcel.Click += new EventHandler(this.mnExportarParaExcel_Click);
            // 
            // mnExportarParaPdf
            // 
            this.mnExportarParaPdf.Image = Resources.page_white_acrobat;
            this.mnExportarParaPdf.ImageScaling = ToolStripItemImageScaling.None;
            this.mnExportarParaPdf.Name = "mnExportarParaPdf";
            this.mnExportarParaPdf.ShortcutKeys = Keys.F7;
            this.mnExportarParaPdf.Size = new Size(118, 22);
            this.mnExportarParaPdf.Text = "Pdf";
            this.mnExportarParaPdf.Click += new EventHandler(this.mnExportarParaPdf_Click);
            // 
            // btConciliacaoSeparator
            // 
            this.btConciliacaoSeparator.Margin = new Padding(0, 1, 4, 0);
            this.btConciliacaoSeparator.Name = "btConciliacaoSeparator";
            this.btConciliacaoSeparator.Size = new Size(6, 41);
            // 
            // btConciliacao
            // 
            this.btConciliacao.DropDownItems.AddRange(new ToolStripItem[] {
            this.miMarcarComoConciliados,
            this.miMarcarComoNaoConciliados,
            this.miMarcarTodosComoNaoConciliados,
            this.toolStripMenuItem2,
            this.miMostraConciliados,
            this.miMostrarNaoConciliados,
            this.miMostrarTodosOsLancamentos,
            this.toolStripMenuItem1,
            this.miAutoConciliarPeloValor,
            this.miAutoConciliarPelaSomaDeValores,
            this.toolStripMenuItem3,
            this.miSalvarConciliacao});
            this.btConciliacao.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btConciliacao.Image = Resources.stock_list_enum_restart;
            this.btConciliacao.ImageScaling = ToolStripItemImageScaling.None;
            this.btConciliacao.ImageTransparentColor = Color.Magenta;
            this.btConciliacao.Margin = new Padding(0, 1, 4, 0);
            this.btConciliacao.Name = "btConciliacao";
            this.btConciliacao.Size = new Size(79, 41);
            this.btConciliacao.Text = "Conciliação";
            this.btConciliacao.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // miMarcarComoConciliados
            // 
            this.miMarcarComoConciliados.Name = "miMarcarComoConciliados";
            this.miMarcarComoConciliados.ShortcutKeyDisplayString = "C";
            this.miMarcarComoConciliados.Size = new Size(381, 22);
            this.miMarcarComoConciliados.Text = "Marcar lançamentos selecionados como conciliados";
            this.miMarcarComoConciliados.Click += new EventHandler(this.miMarcarComoConciliados_Click);
            // 
            // miMarcarComoNaoConciliados
            // 
            this.miMarcarComoNaoConciliados.Name = "miMarcarComoNaoConciliados";
            this.miMarcarComoNaoConciliados.ShortcutKeyDisplayString = "N";
            this.miMarcarComoNaoConciliados.Size = new Size(381, 22);
            this.miMarcarComoNaoConciliados.Text = "Marcar lançamentos selecionados como não conciliados";
            this.miMarcarComoNaoConciliados.Click += new EventHandler(this.miMarcarComoNaoConciliados_Click);
            // 
            // miMarcarTodosComoNaoConciliados
            // 
            this.miMarcarTodosComoNaoConciliados.Name = "miMarcarTodosComoNaoConciliados";
            this.miMarcarTodosComoNaoConciliados.ShortcutKeys = ((Keys)((Keys.Control | Keys.N)));
            this.miMarcarTodosComoNaoConciliados.Size = new Size(381, 22);
            this.miMarcarTodosComoNaoConciliados.Text = "Marcar todos os lançamentos como não conciliados";
            this.miMarcarTodosComoNaoConciliados.Click += new EventHandler(this.miMarcaTodosComoNaoConciliados_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(378, 6);
            // 
            // miMostraConciliados
            // 
            this.miMostraConciliados.Name = "miMostraConciliados";
            this.miMostraConciliados.Size = new Size(381, 22);
            this.miMostraConciliados.Text = "Mostrar lançamentos conciliados";
            this.miMostraConciliados.Click += new EventHandler(this.miMostraConciliados_Click);
            // 
            // miMostrarNaoConciliados
            // 
            this.miMostrarNaoConciliados.Name = "miMostrarNaoConciliados";
            this.miMostrarNaoConciliados.Size = new Size(381, 22);
            this.miMostrarNaoConciliados.Text = "Mostrar lançamentos não conciliados";
            this.miMostrarNaoConciliados.Click += new EventHandler(this.miMostrarNaoConciliados_Click);
            // 
            // miMostrarTodosOsLancamentos
            // 
            this.miMostrarTodosOsLancamentos.Name = "miMostrarTodosOsLancamentos";
            this.miMostrarTodosOsLancamentos.Size = new Size(381, 22);
            this.miMostrarTodosOsLancamentos.Text = "Mostrar todos os lançamentos";
            this.miMostrarTodosOsLancamentos.Click += new EventHandler(this.miMostrarTodosOsLancamentos_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(378, 6);
            // 
            // miAutoConciliarPeloValor
            // 
            this.miAutoConciliarPeloValor.ImageScaling = ToolStripItemImageScaling.None;
            this.miAutoConciliarPeloValor.Name = "miAutoConciliarPeloValor";
            this.miAutoConciliarPeloValor.Size = new Size(381, 22);
            this.miAutoConciliarPeloValor.Text = "Auto conciliar pelo valor";
            this.miAutoConciliarPeloValor.Click += new EventHandler(this.miAutoConciliarPeloValor_Click);
            // 
            // miAutoConciliarPelaSomaDeValores
            // 
            this.miAutoConciliarPelaSomaDeValores.Name = "miAutoConciliarPelaSomaDeValores";
            this.miAutoConciliarPelaSomaDeValores.Size = new Size(381, 22);
            this.miAutoConciliarPelaSomaDeValores.Text = "Auto conciliar pela soma de valores";
            this.miAutoConciliarPelaSomaDeValores.Click += new EventHandler(this.miAutoConciliarPelaSomaDeValores_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(378, 6);
            // 
            // miSalvarConciliacao
            // 
            this.miSalvarConciliacao.Name = "miSalvarConciliacao";
            this.miSalvarConciliacao.ShortcutKeys = ((Keys)((Keys.Control | Keys.S)));
            this.miSalvarConciliacao.Size = new Size(381, 22);
            this.miSalvarConciliacao.Text = "Salvar conciliação";
            this.miSalvarConciliacao.Click += new EventHandler(this.miSalvarConciliacao_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Margin = new Padding(0, 1, 4, 0);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(6, 41);
            // 
            // btMaisAcoes
            // 
            this.btMaisAcoes.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnSelecionarColunas,
            this.mnLancarSaldoInicial});
            this.btMaisAcoes.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btMaisAcoes.Image = Resources.baseline_menu_black_18dp;
            this.btMaisAcoes.ImageScaling = ToolStripItemImageScaling.None;
            this.btMaisAcoes.ImageTransparentColor = Color.Magenta;
            this.btMaisAcoes.Margin = new Padding(0, 1, 4, 0);
            this.btMaisAcoes.Name = "btMaisAcoes";
            this.btMaisAcoes.Size = new Size(77, 41);
            this.btMaisAcoes.Text = "Mais Ações";
            this.btMaisAcoes.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // mnSelecionarColunas
            // 
            this.mnSelecionarColunas.Image = Resources.text_columns;
            this.mnSelecionarColunas.ImageScaling = ToolStripItemImageScaling.None;
            this.mnSelecionarColunas.Name = "mnSelecionarColunas";
            this.mnSelecionarColunas.Size = new Size(180, 22);
            this.mnSelecionarColunas.Text = "Selecionar colunas...";
            this.mnSelecionarColunas.Click += new EventHandler(this.mnSelecionarColunas_Click);
            // 
            // mnLancarSaldoInicial
            // 
            this.mnLancarSaldoInicial.Image = Resources.money_dollar;
            this.mnLancarSaldoInicial.ImageScaling = ToolStripItemImageScaling.None;
            this.mnLancarSaldoInicial.Name = "mnLancarSaldoInicial";
            this.mnLancarSaldoInicial.Size = new Size(180, 22);
            this.mnLancarSaldoInicial.Text = "Lançar saldo inicial...";
            this.mnLancarSaldoInicial.Click += new EventHandler(this.mnLancarSaldoInicial_Click);
            // 
            // lbNomesDasUnidadesDeNegocio
            // 
            this.lbNomesDasUnidadesDeNegocio.Anchor = AnchorStyles.Left;
            this.lbNomesDasUnidadesDeNegocio.AutoSize = true;
            this.lbNomesDasUnidadesDeNegocio.Font = new Font("Tahoma", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lbNomesDasUnidadesDeNegocio.ForeColor = Color.Blue;
            this.lbNomesDasUnidadesDeNegocio.Location = new Point(119, 41);
            this.lbNomesDasUnidadesDeNegocio.Margin = new Padding(3);
            this.lbNomesDasUnidadesDeNegocio.Name = "lbNomesDasUnidadesDeNegocio";
            this.lbNomesDasUnidadesDeNegocio.Size = new Size(160, 13);
            this.lbNomesDasUnidadesDeNegocio.TabIndex = 12;
            this.lbNomesDasUnidadesDeNegocio.Text = "lbNomesDasUnidadesDeNegocio";
            this.lbNomesDasUnidadesDeNegocio.Click += new EventHandler(this.lbNomesDasUnidadesDeNegocio_Click);
            this.lbNomesDasUnidadesDeNegocio.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lbNomesDasUnidadesDeNegocio.MouseLeave += new EventHandler(this.label_MouseLeave);
            // 
            // lbNomesDosAnosAgricolas
            // 
            this.lbNomesDosAnosAgricolas.Anchor = AnchorStyles.Left;
            this.lbNomesDosAnosAgricolas.AutoSize = true;
            this.lbNomesDosAnosAgricolas.Font = new Font("Tahoma", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lbNomesDosAnosAgricolas.ForeColor = Color.Blue;
            this.lbNomesDosAnosAgricolas.Location = new Point(119, 98);
            this.lbNomesDosAnosAgricolas.Margin = new Padding(3);
            this.lbNomesDosAnosAgricolas.Name = "lbNomesDosAnosAgricolas";
            this.lbNomesDosAnosAgricolas.Size = new Size(39, 13);
            this.lbNomesDosAnosAgricolas.TabIndex = 14;
            this.lbNomesDosAnosAgricolas.Text = "lbAnos";
            this.lbNomesDosAnosAgricolas.Click += new EventHandler(this.lbNomesDosAnosAgricolas_Click);
            this.lbNomesDosAnosAgricolas.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lbNomesDosAnosAgricolas.MouseLeave += new EventHandler(this.label_MouseLeave);
            // 
            // lbAnosAgricolas
            // 
            this.lbAnosAgricolas.Anchor = AnchorStyles.Left;
            this.lbAnosAgricolas.AutoSize = true;
            this.lbAnosAgricolas.Location = new Point(3, 98);
            this.lbAnosAgricolas.Margin = new Padding(3);
            this.lbAnosAgricolas.Name = "lbAnosAgricolas";
            this.lbAnosAgricolas.Size = new Size(35, 13);
            this.lbAnosAgricolas.TabIndex = 13;
            this.lbAnosAgricolas.Text = "Anos:";
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.LightSteelBlue;
            this.label2.Location = new Point(787, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(55, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Localizar :";
            // 
            // tbLocalizar
            // 
            this.tbLocalizar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.tbLocalizar.Location = new Point(847, 15);
            this.tbLocalizar.Name = "tbLocalizar";
            this.tbLocalizar.Size = new Size(264, 21);
            this.tbLocalizar.TabIndex = 7;
            this.tbLocalizar.TextChanged += new EventHandler(this.tbLocalizar_TextChanged);
            this.tbLocalizar.KeyDown += new KeyEventHandler(this.tbLocalizar_KeyDown);
            // 
            // timer
            // 
            this.timer.Interval = 750;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // panelFiltros
            // 
            this.panelFiltros.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panelFiltros.AutoSize = true;
            this.panelFiltros.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelFiltros.ColumnCount = 2;
            this.panelFiltros.ColumnStyles.Add(new ColumnStyle());
            this.panelFiltros.ColumnStyles.Add(new ColumnStyle());
            this.panelFiltros.Controls.Add(this.lbNomesDosAnosAgricolas, 1, 5);
            this.panelFiltros.Controls.Add(this.lbPeriodo, 1, 4);
            this.panelFiltros.Controls.Add(this.lbNomesDosCentrosDeCustos, 1, 3);
            this.panelFiltros.Controls.Add(this.lbNomesDasUnidadesDeNegocio, 1, 2);
            this.panelFiltros.Controls.Add(this.lbNomesDasEmpresas, 1, 1);
            this.panelFiltros.Controls.Add(this.lbDescricaoDaConta, 1, 0);
            this.panelFiltros.Controls.Add(this.lbAnosAgricolas, 0, 5);
            this.panelFiltros.Controls.Add(this.label11, 0, 4);
            this.panelFiltros.Controls.Add(this.lbCentrosDeCustos, 0, 3);
            this.panelFiltros.Controls.Add(this.lbUnidadesDeNegocio, 0, 2);
            this.panelFiltros.Controls.Add(this.label14, 0, 1);
            this.panelFiltros.Controls.Add(this.label10, 0, 0);
            this.panelFiltros.Location = new Point(4, 61);
            this.panelFiltros.Margin = new Padding(4, 4, 4, 2);
            this.panelFiltros.Name = "panelFiltros";
            this.panelFiltros.RowCount = 6;
            this.panelFiltros.RowStyles.Add(new RowStyle());
            this.panelFiltros.RowStyles.Add(new RowStyle());
            this.panelFiltros.RowStyles.Add(new RowStyle());
            this.panelFiltros.RowStyles.Add(new RowStyle());
            this.panelFiltros.RowStyles.Add(new RowStyle());
            this.panelFiltros.RowStyles.Add(new RowStyle());
            this.panelFiltros.Size = new Size(282, 114);
            this.panelFiltros.TabIndex = 14;
            this.panelFiltros.SizeChanged += new EventHandler(this.panelFiltros_SizeChanged);
            // 
            // label11
            // 
            this.label11.Anchor = AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.Location = new Point(3, 79);
            this.label11.Margin = new Padding(3);
            this.label11.Name = "label11";
            this.label11.Size = new Size(47, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Período:";
            // 
            // lbCentrosDeCustos
            // 
            this.lbCentrosDeCustos.Anchor = AnchorStyles.Left;
            this.lbCentrosDeCustos.AutoSize = true;
            this.lbCentrosDeCustos.Location = new Point(3, 60);
            this.lbCentrosDeCustos.Margin = new Padding(3);
            this.lbCentrosDeCustos.Name = "lbCentrosDeCustos";
            this.lbCentrosDeCustos.Size = new Size(98, 13);
            this.lbCentrosDeCustos.TabIndex = 13;
            this.lbCentrosDeCustos.Text = "Centros de custos:";
            // 
            // lbUnidadesDeNegocio
            // 
            this.lbUnidadesDeNegocio.Anchor = AnchorStyles.Left;
            this.lbUnidadesDeNegocio.AutoSize = true;
            this.lbUnidadesDeNegocio.Location = new Point(3, 41);
            this.lbUnidadesDeNegocio.Margin = new Padding(3);
            this.lbUnidadesDeNegocio.Name = "lbUnidadesDeNegocio";
            this.lbUnidadesDeNegocio.Size = new Size(110, 13);
            this.lbUnidadesDeNegocio.TabIndex = 11;
            this.lbUnidadesDeNegocio.Text = "Unidades de negócio:";
            // 
            // label14
            // 
            this.label14.Anchor = AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Location = new Point(3, 22);
            this.label14.Margin = new Padding(3);
            this.label14.Name = "label14";
            this.label14.Size = new Size(57, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "Empresas:";
            // 
            // label10
            // 
            this.label10.Anchor = AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Location = new Point(3, 3);
            this.label10.Margin = new Padding(3);
            this.label10.Name = "label10";
            this.label10.Size = new Size(40, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "Conta:";
            // 
            // panelRodape
            // 
            this.panelRodape.Controls.Add(this.lbInfoRodape);
            this.panelRodape.Dock = DockStyle.Bottom;
            this.panelRodape.FlowDirection = FlowDirection.RightToLeft;
            this.panelRodape.Location = new Point(0, 583);
            this.panelRodape.Margin = new Padding(0);
            this.panelRodape.Name = "panelRodape";
            this.panelRodape.Size = new Size(1115, 20);
            this.panelRodape.TabIndex = 15;
            // 
            // lbInfoRodape
            // 
            this.lbInfoRodape.AutoSize = true;
            this.lbInfoRodape.ForeColor = Color.Black;
            this.lbInfoRodape.Location = new Point(1023, 3);
            this.lbInfoRodape.Margin = new Padding(3, 3, 20, 0);
            this.lbInfoRodape.Name = "lbInfoRodape";
            this.lbInfoRodape.Size = new Size(72, 13);
            this.lbInfoRodape.TabIndex = 0;
            this.lbInfoRodape.Text = "lbInfoRodape";
            this.lbInfoRodape.TextAlign = ContentAlignment.MiddleRight;
            // 
            // RazaoContabilView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1115, 603);
            this.Controls.Add(this.panelRodape);
            this.Controls.Add(this.ckIncluirPrevisoes);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panelFiltros);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbLocalizar);
            this.Controls.Add(this.toolBar);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "RazaoContabilView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "032 - Razão contábil";
            this.Load += new EventHandler(this.view_Load);
            this.KeyDown += new KeyEventHandler(this.view_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.panelFiltros.ResumeLayout(false);
            this.panelFiltros.PerformLayout();
            this.panelRodape.ResumeLayout(false);
            this.panelRodape.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
