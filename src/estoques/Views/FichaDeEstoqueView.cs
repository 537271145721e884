/*
 * Shows a stock movement card for a storage location, an item and an optional lot, and leaves the
 * data and the operations to FichaDeEstoqueViewModel. The view model is built with this form and
 * calls back through IFichaDeEstoqueView to open editing dialogs and to rebuild or select the
 * navigation tree. On load the form applies permissions and bindings, builds the location/item/lot
 * tree and selects the node matching the view model's ids. Selecting a tree node writes the ids
 * back into the view model and reloads the card. Toolbar buttons, menu items and keys forward to
 * the view model, except the address actions and exports, which call services directly.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Domain.dto;
using Domain.entity;
using Facilities.classes;
using IxsaVan.cadastro.Views;
using IxsaVan.generico;
using IxsaVan.Properties;
using IxsaVan.selecao;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExcelUtility;
using IxsaVan.estoques.Interfaces;
using IxsaVan.estoques.ViewModels;
using DataGridFacilities = Facilities.classes.DataGridFacilities;
using Presentation.Infra.Context;
using WebserviceClients.Services;

namespace IxsaVan.estoques.Views
{
    /// <summary>
    /// Implements IFichaDeEstoqueView so that the view model can open modal editors and refresh the
    /// tree without knowing the concrete controls.
    /// </summary>
    public class FichaDeEstoqueView : GenericFormChild, IFichaDeEstoqueView
    {
        /// <summary>
        /// Holds the selected ids, the period, the detail rows and the permission flags; each
        /// constructor creates it once and nothing replaces it.
        /// </summary>
        private readonly FichaDeEstoqueViewModel viewModel;
        #region Construtores

        /// <summary>
        /// The designer leaves the navigation toggle checked, so the tree panel starts expanded
        /// here.
        /// </summary>
        public FichaDeEstoqueView()
        {
            InitializeComponent();
            viewModel = new FichaDeEstoqueViewModel(this);
        }

        /// <summary>
        /// Opens on a given location, item and lot with the tree panel collapsed; Checked must be
        /// cleared together with the panel, because btExpandirPainelDeNavegacao_Click derives the
        /// collapsed state from Checked.
        /// </summary>
        public FichaDeEstoqueView(int idLocal, int idItem, int? idLote, string numeroDoLote)
        {
            InitializeComponent();
            viewModel = new FichaDeEstoqueViewModel(this, idLocal, idItem, idLote, numeroDoLote);

            btExpandirPainelDeNavegacao.Checked = false;
            splitContainer.Panel1Collapsed = true;
        }

        /// <summary>
        /// Same as the previous constructor, but it also passes a date range to the view model.
        /// </summary>
        public FichaDeEstoqueView(int idLocal, int idItem, string numeroDoLote, DateTime dataInicial, DateTime dataFinal)
        {
            InitializeComponent();
            viewModel = new FichaDeEstoqueViewModel(this, idLocal, idItem, numeroDoLote, dataInicial, dataFinal);

            btExpandirPainelDeNavegacao.Checked = false;
            splitContainer.Panel1Collapsed = true;
        }

        #endregion Construtores

        #region IView

        /// <summary>
        /// Reads the view model's flags once, when view_Load calls it; a disabled button also
        /// blocks its keyboard shortcut in view_KeyDown.
        /// </summary>
        public override void AtribuiPermissoes()
        {
            mnImplantarEstoque.Enabled = viewModel.IsImplantacaoDeSaldoPermitida;
            btTransferir.Enabled = viewModel.IsTransferenciaPermitida;
            btAjustar.Enabled = viewModel.IsInclusaoDeAjustePermitida;
            mnExcluir.Enabled = viewModel.IsExclusaoDeAjustePermitida;
            mnAlterarEndereco.Enabled = viewModel.IsAlteracaoDeEnderecoPermitida;
            mnRemoverEndereco.Enabled = viewModel.IsExclusaoDeEnderecoPermitida;
            btRecalcular.Enabled = viewModel.IsRecalculoPermitido;
        }

        public override void AtribuiDataSources()
        {
            // Replaces the designer's bindingSource with the view model's detail list.
            grid.DataSource = viewModel.Detalhes;
        }

        public override void AtribuiDataBindings()
        {
            // The property names are strings and must match the view model; adding the same
            // binding twice throws, so this must run only once per form.
            lbNomeDoLocalDeArmazenagem.DataBindings.Add("Text", viewModel, "NomeDoLocalDeArmazenagem");
            lbNomeDoItemDeEstoque.DataBindings.Add("Text", viewModel, "NomeDoItemDeEstoque");
            lkPeriodo.DataBindings.Add("Text", viewModel, "DescricaoDoPeriodo");
        }

        #endregion IView

        #region IFichaDeEstoqueView

        /// <summary>
        /// Runs modally and returns true only when the dialog closes with OK; the view model
        /// decides what to do with the edited DTO. EditaAjuste and EditaTransferencia follow the
        /// same pattern.
        /// </summary>
        public bool EditaImplantacaoDeSaldo(ImplantacaoDeEstoqueDTO implantacao)
        {
            FImplantaEstoque editor = new FImplantaEstoque(implantacao);
            editor.ShowDialog();
            return editor.DialogResult == DialogResult.OK;
        }

        public bool EditaAjuste(AjusteDeEstoqueDTO ajuste)
        {
            AjusteDeEstoqueView editor = new AjusteDeEstoqueView(ajuste);
            editor.ShowDialog();
            return editor.DialogResult == DialogResult.OK;
        }

        public bool EditaTransferencia(TransferenciaDeEstoqueDTO transferencia)
        {
            TransferenciaDeEstoqueView editor = new TransferenciaDeEstoqueView(transferencia);
            editor.ShowDialog();
            return editor.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Builds four levels: root "Fichas" (level 0), locations (1), items (2) and lots (3); each
        /// Tag holds an int id that SelecionaNode and treeView_AfterSelect cast back.
        /// </summary>
        public void CarregaArvore()
        {
            // The tree is rebuilt from scratch on every call, so the old nodes go first.
            treeView.Nodes.Clear();
            TreeNode parentNode = treeView.Nodes.Add("Fichas");

            foreach(ArvoreDeEstoqueDTO.Local local in viewModel.ArvoreDeEstoque.Locais)
            {
                TreeNode localNode = criaNode(parentNode, local.Nome, local.Id, 0);
                // A location with a null item list stays as a leaf node with the folder image.
                if(local.Itens==null)
                {
                    continue;
                }
                foreach(ArvoreDeEstoqueDTO.Item item in local.Itens)
                {
                    TreeNode itemNode = criaNode(localNode, item.Nome, item.Id, 1);
                    if(item.Lotes==null)
                    {
                        continue;
                    }
                    // Items start with the bullet image and switch to the folder image only when
                    // their lot list is not null, even if it is empty.
                    itemNode.ImageIndex = 0;
                    foreach(ArvoreDeEstoqueDTO.Lote lote in item.Lotes)
                    {
                        // Lots without a validity date show only their number; otherwise the date
                        // follows in day/month/two-digit-year form.
                        string texto = lote.DataDeValidade == null ? lote.Numero : string.Format("{0} - Validade {1:dd/MM/yy}", lote.Numero, lote.DataDeValidade);
                        criaNode(itemNode, texto, lote.Id, 1);
                    }
                }
            }
            // Sorting is by node text at every level, so the order of the DTO lists is lost;
            // lookups by Tag are unaffected.
            treeView.Sorted = true;
            parentNode.Expand();
        }

        /// <summary>
        /// Walks root, location, item and lot, matching Tags to the view model's ids. Setting
        /// SelectedNode raises treeView_AfterSelect, which loads the card for that node.
        /// </summary>
        public void SelecionaNode()
        {
            // Every exception here is discarded, so a failed lookup never shows a message.
            try
            {
                TreeNode localNode = treeView.Nodes[0].Nodes.Cast<TreeNode>().Where(node => (int) node.Tag == viewModel.IdLocalDeArmazenagem).FirstOrDefault();
                if(localNode==null)
                {
                    return;
                }

                TreeNode itemNode = localNode.Nodes.Cast<TreeNode>().Where(node => (int)node.Tag == viewModel.IdItemDeEstoque).FirstOrDefault();
                if(itemNode==null)
                {
                    return;
                }

                // An item with no lot children is selected itself, which makes AfterSelect clear
                // IdLote.
                if(itemNode.GetNodeCount(false)==0)
                {
                    treeView.SelectedNode = itemNode;
                    itemNode.EnsureVisible();
                    return;
                }

                // Without an IdLote the first lot in sorted text order is chosen.
                TreeNode node = viewModel.IdLote==null ? 
                    itemNode.Nodes[0] : 
                    itemNode.Nodes.Cast<TreeNode>().Where(n => (int)n.Tag == viewModel.IdLote).FirstOrDefault();
                treeView.SelectedNode = node;
                node.EnsureVisible();
            }
            catch
            { }
        }

        /// <summary>
        /// Returns null when the dialog is cancelled; unlike the other editors, this one gets the
        /// form as its owner.
        /// </summary>
        public FichaDeEstoqueProxy SelecionaFicha(List<FichaDeEstoqueProxy> fichas)
        {
            SelecaoDeFichaDeEstoqueView editor = new SelecaoDeFichaDeEstoqueView(fichas);
            editor.ShowDialog(this);
            if(editor.DialogResult!=DialogResult.OK)
            {
                return null;
            }
            return editor.FichaSelecionada;
        }

        /// <summary>
        /// modoConsulta is handed to the dialog unchanged; the result is true only on OK.
        /// </summary>
        public bool EditaBeneficiamento(BeneficiamentoDTO beneficiamento, bool modoConsulta)
        {
            BeneficiamentoView editor = new BeneficiamentoView(beneficiamento, modoConsulta);
            editor.ShowDialog();
            return editor.DialogResult == DialogResult.OK;
        }

        #endregion IFichaDeEstoqueView

        #region Private methods

        /// <summary>
        /// Sets both image indexes so the icon does not change on selection; in the images list,
        /// index 0 is the folder and index 1 the bullet.
        /// </summary>
        private TreeNode criaNode(TreeNode parentNode, string texto, object tag, int imageIndex)
        {
            TreeNode node = parentNode.Nodes.Add(texto);
            node.Tag = tag;
            node.ImageIndex = imageIndex;
            node.SelectedImageIndex = imageIndex;
            return node;
        }

        #endregion Private methods

        #region Eventos de controle

        /// <summary>
        /// The order matters: the tree must exist before SelecionaNode searches it, and that
        /// selection triggers the first card load. Column preferences are keyed by the type name,
        /// the same key used by mnSelecionarColunas_Click.
        /// </summary>
        private void view_Load(object sender, EventArgs e)
        {
            AtribuiPermissoes();
            AtribuiDataSources();
            AtribuiDataBindings();
            CarregaArvore();
            SelecionaNode();
            DataGridFacilities.WrapColumnHeaders(grid);
            PreferenciasDeColunasCache.AplicaPreferencias(GetType().Name, grid.Columns);
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form sees keys before the focused control. F2 and
        /// F4 check Enabled so permissions hold; F5 and Ctrl+F always run, and F3 does nothing.
        /// Delete, F6 and F7 come from the menu ShortcutKeys.
        /// </summary>
        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            switch(e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;
                case Keys.F2:
                    if(btAlterar.Enabled)
                    {
                        btAlterar_Click(btAlterar, e);
                    }
                    break;
                case Keys.F3:
                    break;
                case Keys.F4:
                    if(btRecalcular.Enabled)
                    {
                        btRecalcular_Click(btRecalcular, e);
                    }
                    break;
                case Keys.F5:
                    btAtualizar_Click(btAtualizar, null);
                    break;
                case Keys.F:
                    if(e.Control)
                    {
                        btProcurar_Click(btProcurar, null);
                    }
                    break;
            }
        }

        #endregion Eventos de controle

        #region Eventos do grid

        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // RowIndex is negative for the header row, which has no bound item.
            if(e.RowIndex<0)
            {
                return;
            }
            FichaDeEstoqueDTO.DetalheDTO detalhe = grid.Rows[e.RowIndex].DataBoundItem as FichaDeEstoqueDTO.DetalheDTO;
            // Rows whose detail has IdMovimento 0 are painted bold; the Bold check avoids
            // reassigning a font that is already bold.
            if(detalhe.IdMovimento==0 && !e.CellStyle.Font.Bold)
            {
                e.CellStyle.Font = Fontes.Bold;
            }
        }

        #endregion Eventos do grid

        #region Botões da barra de ferramentas

        /// <summary>
        /// Saves the first visible row and the selected index before Altera reloads the rows, then
        /// restores both. The scroll index is checked against the new row count: with 30 rows left,
        /// a saved 40 is skipped. FirstDisplayedScrollingRowIndex is -1 when the grid is empty.
        /// </summary>
        private void btAlterar_Click(object sender, EventArgs e)
        {
            int scrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
            int index = DataGridFacilities.SelectedIndex(grid);

            viewModel.Altera(index);

            DataGridFacilities.SelectRow(grid, index);
            if(scrollingRowIndex >= 0 && scrollingRowIndex < grid.RowCount)
            {
                grid.FirstDisplayedScrollingRowIndex = scrollingRowIndex;
            }
            grid.Focus();
        }

        /// <summary>
        /// Recalculates through the view model and returns focus to the grid.
        /// </summary>
        private void btRecalcular_Click(object sender, EventArgs e)
        {
            viewModel.RecalculaFicha();
            grid.Focus();
        }

        /// <summary>
        /// Same save-and-restore of selection and scroll as btAlterar_Click, around AtualizaView.
        /// </summary>
        private void btAtualizar_Click(object sender, EventArgs e)
        {
            int scrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
            int index = DataGridFacilities.SelectedIndex(grid);

            viewModel.AtualizaView();

            DataGridFacilities.SelectRow(grid, index);
            if(scrollingRowIndex >= 0 && scrollingRowIndex < grid.RowCount)
            {
                grid.FirstDisplayedScrollingRowIndex = scrollingRowIndex;
            }
            grid.Focus();
        }

        #endregion Botões da barra de ferramentas

        #region Eventos de ligação

        /// <summary>
        /// Double-click acts as Alterar, and only while that button is enabled.
        /// </summary>
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if(btAlterar.Enabled)
            {
                btAlterar_Click(btAlterar, null);
            }
        }


        #endregion Eventos de ligação

        #region Eventos do link

        /// <summary>
        /// Attached only to lkPeriodo in the designer, to make the label look like a link on hover.
        /// </summary>
        private void label_MouseEnter(object sender, EventArgs e)
        {
            (sender as Label).ForeColor = Color.Red;
            (sender as Label).Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Restores the link colour and the default cursor.
        /// </summary>
        private void label_MouseLeave(object sender, EventArgs e)
        {
            (sender as Label).ForeColor = Color.Blue;
            (sender as Label).Cursor = Cursors.Default;
        }

        /// <summary>
        /// A null view model date is shown as today with its Considerar flag off. On OK each flag
        /// decides whether the date is kept or set back to null, read from the same periodo object
        /// passed to the dialog. If the start is null and the user leaves it unchecked, it stays
        /// null. Cancel changes nothing.
        /// </summary>
        private void lkPeriodo_Click(object sender, EventArgs e)
        {
            PeriodoDTO periodo = new PeriodoDTO
            {
                DataInicial = viewModel.DataInicial ?? DateTime.Today,
                DataFinal = viewModel.DataFinal ?? DateTime.Today,
                ConsiderarDataInicial = viewModel.DataInicial != null,
                ConsiderarDataFinal = viewModel.DataFinal != null
            };

            PeriodoView editor = new PeriodoView(periodo);
            editor.ShowDialog();
            if(editor.DialogResult!=DialogResult.OK)
            {
                return;
            }

            viewModel.DataInicial = periodo.ConsiderarDataInicial ? (DateTime?)periodo.DataInicial : null;
            viewModel.DataFinal = periodo.ConsiderarDataFinal ? (DateTime?)periodo.DataFinal : null;

            viewModel.CarregaFicha();
        }

        #endregion Eventos do link

        #region Eventos da treeView

        /// <summary>
        /// Each case sets all three ids so that nothing stays from the previous selection: root
        /// clears everything, and deeper levels take the ids from their own Tag and their
        /// ancestors' Tags.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode node = treeView.SelectedNode;

                switch(node.Level)
                {
                    case 0:
                        viewModel.IdLocalDeArmazenagem = 0;
                        viewModel.IdItemDeEstoque = 0;
                        viewModel.IdLote = null;
                        break;
                    case 1:
                        viewModel.IdLocalDeArmazenagem = (int)node.Tag;
                        viewModel.IdItemDeEstoque = 0;
                        viewModel.IdLote = null;
                        break;
                    case 2:
                        viewModel.IdLocalDeArmazenagem = (int)node.Parent.Tag;
                        viewModel.IdItemDeEstoque = (int)node.Tag;
                        viewModel.IdLote = null;
                        break;
                    case 3:
                        viewModel.IdLocalDeArmazenagem = (int)node.Parent.Parent.Tag;
                        viewModel.IdItemDeEstoque = (int)node.Parent.Tag;
                        viewModel.IdLote = (int)node.Tag;
                        break;
                }
                // Reloads for every level, including the root with ids 0.
                viewModel.CarregaFicha();
                grid.Focus();
            }
            catch(Exception ex)
            {
                showMessage(ex);
            }
        }

        #endregion Eventos da treeView

        #region Eventos dos botões da barra de ferramentas

        /// <summary>
        /// CheckOnClick flips Checked before Click is raised, so the panel collapses when the
        /// toggle ends unchecked.
        /// </summary>
        private void btExpandirPainelDeNavegacao_Click(object sender, EventArgs e)
        {
            splitContainer.Panel1Collapsed = !btExpandirPainelDeNavegacao.Checked;
        }

        /// <summary>
        /// Also reached by Ctrl+F through view_KeyDown.
        /// </summary>
        private void btProcurar_Click(object sender, EventArgs e)
        {
            viewModel.SelecionaFicha();
        }

        /// <summary>
        /// The wait cursor is restored in finally, so a failed export does not leave it on. The
        /// window title is passed along with the application name.
        /// </summary>
        private void mnExportarParaExcel_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                XlsViewer.View(grid, Context.NomeDoAplicativo, Text);
            }
            catch(Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnExportarParaPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // The keys are printed labels, so their spacing is kept exactly as typed.
                Dictionary<string, string> filtros = new Dictionary<string, string>();
                filtros.Add("Local: ", viewModel.NomeDoLocalDeArmazenagem);
                filtros.Add("Item: ", viewModel.NomeDoItemDeEstoque);
                filtros.Add("Período:   ", viewModel.DescricaoDoPeriodo);

                FConfiguraImpressao dialog = new FConfiguraImpressao();
                // Cancel returns before the wait cursor appears; finally still restores the
                // default cursor.
                if(dialog.ShowDialog() !=DialogResult.OK)
                {
                    return;
                }
                showWaitCursor();

                int papel = dialog.cbPapel.SelectedIndex;
                // Landscape is chosen by comparing the combo's text with "Paisagem"; the paper
                // type is the combo's selected index.
                bool paisagem = dialog.cbOrientacao.Text == "Paisagem";

                // Builds the PDF from the grid, writes it to a file and opens the result.
                PdfUtility.PdfViewer.View(FileWriter.Write(PdfUtility.PdfBuilder.Build(papel, grid, Text, filtros, Context.NomeDoAplicativo, paisagem)));
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Looks up the address for the current item and location. The cursor is reset before the
        /// dialog opens, and a missing address becomes a new entity carrying the two ids, so the
        /// same dialog both creates and edits. The card reloads only on OK.
        /// </summary>
        private void mnAlterarEndereco_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                EnderecoDeEstoque endereco = Estoques2.ConsultaEnderecoDeEstoque(Login.SessionId, viewModel.IdItemDeEstoque, viewModel.IdLocalDeArmazenagem);
                showDefaultCursor();
                if(endereco == null)
                {
                    endereco = new EnderecoDeEstoque();
                    endereco.IdItem = viewModel.IdItemDeEstoque;
                    endereco.IdLocal = viewModel.IdLocalDeArmazenagem;
                }
                FEditaEnderecoDeEstoque editor = new FEditaEnderecoDeEstoque(endereco);
                editor.ShowDialog();
                if(editor.DialogResult!=DialogResult.OK)
                {
                    return;
                }
                viewModel.CarregaFicha();
            }
            catch(Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// A missing address is raised as an exception so the shared catch shows its message.
        /// Deletion happens only after confirmation and is followed by a reload.
        /// </summary>
        private void mnRemoverEndereco_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                EnderecoDeEstoque endereco = Estoques2.ConsultaEnderecoDeEstoque(Login.SessionId, viewModel.IdItemDeEstoque, viewModel.IdLocalDeArmazenagem);
                showDefaultCursor();

                if (endereco==null)
                {
                    throw new Exception("Item de estoque não endereçado!");
                }
                if(!Confirma("Confirma exclusão?"))
                {
                    return;
                }
                Estoques2.ExcluiEnderecoDeEstoque(Login.SessionId, endereco);
                viewModel.CarregaFicha();
            }
            catch(Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnImplantarEstoque_Click(object sender, EventArgs e)
        {
            viewModel.ImplantaSaldo();
        }

        /// <summary>
        /// Reselects the same row index after deletion; unlike Alterar, it does not restore the
        /// scroll position.
        /// </summary>
        private void mnExcluir_Click(object sender, EventArgs e)
        {
            int index = DataGridFacilities.SelectedIndex(grid);

            viewModel.Exclui(index);

            DataGridFacilities.SelectRow(grid, index);
            grid.Focus();
        }

        /// <summary>
        /// Uses the same type-name key as view_Load; the grid is repainted only on OK.
        /// </summary>
        private void mnSelecionarColunas_Click(object sender, EventArgs e)
        {
            FSelecionaColunas dialog = new FSelecionaColunas(GetType().Name, grid.Columns);
            if(dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            grid.Refresh();
        }


        private void btAjustar_Click(object sender, EventArgs e)
        {
            viewModel.IncluiAjuste();
        }

        private void btTransferir_Click(object sender, EventArgs e)
        {
            viewModel.IncluiTransferencia();
        }

        /// <summary>
        /// Reloads only the card through CarregaFicha, unlike btAtualizar, which calls AtualizaView
        /// and keeps the grid position.
        /// </summary>
        private void btAtualizarFicha_Click(object sender, EventArgs e)
        {
            viewModel.CarregaFicha();
            grid.Focus();
        }
        #endregion Eventos dos botões da barra de ferramentas

        #region Designer

        /// <summary>
        /// Container for images, toolTip and bindingSource; it is disposed in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Typed to DetalheDTO at design time so the columns can be laid out; AtribuiDataSources
        /// replaces it at runtime.
        /// </summary>
        private BindingSource bindingSource;
        private Panel pnFiltro;
        private DataGridView grid;
        private Label lkPeriodo;
        private ToolStrip toolBar;
        private ToolStripSeparator spAjuste;
        private ToolStripButton btRecalcular;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btAlterar;
        private ToolStripButton btAtualizar;
        private SplitContainer splitContainer;
        private TreeView treeView;
        private ImageList images;
        private Label lbPeriodo;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lbLocal;
        private Label lbItem;
        private Label lbNomeDoLocalDeArmazenagem;
        private Label lbNomeDoItemDeEstoque;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btExpandirPainelDeNavegacao;
        private Button btProcurar;
        private ToolTip toolTip;
        private ToolStripDropDownButton btExportar;
        private ToolStripMenuItem mnExportarParaExcel;
        private ToolStripMenuItem mnExportarParaPdf;
        private ToolStripDropDownButton btMaisAcoes;
        private ToolStripMenuItem mnAlterarEndereco;
        private ToolStripMenuItem mnRemoverEndereco;
        private ToolStripMenuItem mnImplantarEstoque;
        private ToolStripMenuItem mnExcluir;
        private ToolStripMenuItem mnSelecionarColunas;
        private ToolStripButton btTransferir;
        private ToolStripButton btAjustar;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// AutoGenerateColumns is false, so only these columns appear, and each DataPropertyName
        /// must match a DetalheDTO property.
        /// </summary>
        private DataGridViewTextBoxColumn DataReferencia;
        private DataGridViewTextBoxColumn IdMovimento;
        private DataGridViewTextBoxColumn NumeroDocumento;
        private DataGridViewTextBoxColumn NomeDoUsuario;
        private DataGridViewTextBoxColumn Historico;
        private DataGridViewTextBoxColumn QuantidadeEntrada;
        private DataGridViewTextBoxColumn QuantidadeSaida;
        private DataGridViewTextBoxColumn QuantidadeSaldo;
        private DataGridViewTextBoxColumn ValorEntrada;
        private DataGridViewTextBoxColumn ValorSaida;
        private DataGridViewTextBoxColumn ValorSaldo;
        private DataGridViewTextBoxColumn CustoMedio;
        private Button btAtualizarFicha;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new IxsaVan.Properties.RecursosDeFormulario(typeof(FichaDeEstoqueView));
            this.grid = new System.Windows.Forms.DataGridView();
            this.pnFiltro = new System.Windows.Forms.Panel();
            this.lkPeriodo = new System.Windows.Forms.Label();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btTransferir = new System.Windows.Forms.ToolStripButton();
            this.btAjustar = new System.Windows.Forms.ToolStripButton();
            this.btAlterar = new System.Windows.Forms.ToolStripButton();
            this.spAjuste = new System.Windows.Forms.ToolStripSeparator();
            this.btRecalcular = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btAtualizar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btExpandirPainelDeNavegacao = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btExportar = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnExportarParaExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExportarParaPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.btMaisAcoes = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnSelecionarColunas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExcluir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAlterarEndereco = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRemoverEndereco = new System.Windows.Forms.ToolStripMenuItem();
            this.mnImplantarEstoque = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.images = new System.Windows.Forms.ImageList(this.components);
            this.btAtualizarFicha = new System.Windows.Forms.Button();
            this.btProcurar = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbLocal = new System.Windows.Forms.Label();
            this.lbPeriodo = new System.Windows.Forms.Label();
            this.lbItem = new System.Windows.Forms.Label();
            this.lbNomeDoLocalDeArmazenagem = new System.Windows.Forms.Label();
            this.lbNomeDoItemDeEstoque = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.DataReferencia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdMovimento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroDocumento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoUsuario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Historico = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeEntrada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeSaida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeSaldo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValorEntrada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValorSaida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValorSaldo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustoMedio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.toolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.AutoGenerateColumns = false;
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.ColumnHeadersHeight = 32;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataReferencia,
            this.IdMovimento,
            this.NumeroDocumento,
            this.NomeDoUsuario,
            this.Historico,
            this.QuantidadeEntrada,
            this.QuantidadeSaida,
            this.QuantidadeSaldo,
            this.ValorEntrada,
            this.ValorSaida,
            this.ValorSaldo,
            this.CustoMedio});
            this.grid.DataSource = this.bindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle2;
            this.grid.GridColor = System.Drawing.SystemColors.ControlLight;
            this.grid.Location = new System.Drawing.Point(4, 77);
            this.grid.Margin = new System.Windows.Forms.Padding(5);
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.RowHeadersVisible = false;
            this.grid.RowHeadersWidth = 18;
            this.grid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grid.RowTemplate.Height = 18;
            this.grid.RowTemplate.ReadOnly = true;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowEditingIcon = false;
            this.grid.Size = new System.Drawing.Size(752, 541);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 9;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grid_CellPainting);
            // 
            // pnFiltro
            // 
            this.pnFiltro.AutoSize = true;
            this.pnFiltro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnFiltro.Location = new System.Drawing.Point(0, 50);
            this.pnFiltro.Name = "pnFiltro";
            this.pnFiltro.Size = new System.Drawing.Size(1003, 0);
            this.pnFiltro.TabIndex = 7;
            // 
            // lkPeriodo
            // 
            this.lkPeriodo.AutoSize = true;
            this.lkPeriodo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lkPeriodo.ForeColor = System.Drawing.Color.Blue;
            this.lkPeriodo.Location = new System.Drawing.Point(56, 46);
            this.lkPeriodo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lkPeriodo.Name = "lkPeriodo";
            this.lkPeriodo.Size = new System.Drawing.Size(43, 13);
            this.lkPeriodo.TabIndex = 32;
            this.lkPeriodo.Text = "Período";
            this.lkPeriodo.Click += new System.EventHandler(this.lkPeriodo_Click);
            this.lkPeriodo.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.lkPeriodo.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            // 
            // toolBar
            // 
            this.toolBar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btTransferir,
            this.btAjustar,
            this.btAlterar,
            this.spAjuste,
            this.btRecalcular,
            this.toolStripSeparator2,
            this.btAtualizar,
            this.toolStripSeparator1,
            this.btExpandirPainelDeNavegacao,
            this.toolStripSeparator3,
            this.btExportar,
            this.btMaisAcoes});
            this.toolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Margin = new System.Windows.Forms.Padding(6);
            this.toolBar.MinimumSize = new System.Drawing.Size(0, 50);
            this.toolBar.Name = "toolBar";
            this.toolBar.Padding = new System.Windows.Forms.Padding(4);
            this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolBar.Size = new System.Drawing.Size(1003, 50);
            this.toolBar.TabIndex = 31;
            // 
            // btTransferir
            // 
            this.btTransferir.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btTransferir.Image = global::IxsaVan.Properties.Resources.link_go;
            this.btTransferir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btTransferir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btTransferir.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btTransferir.Name = "btTransferir";
            this.btTransferir.Size = new System.Drawing.Size(59, 41);
            this.btTransferir.Text = "Transferir";
            this.btTransferir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btTransferir.Click += new System.EventHandler(this.btTransferir_Click);
            // 
            // btAjustar
            // 
            this.btAjustar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAjustar.Image = global::IxsaVan.Properties.Resources.database_edit;
            this.btAjustar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAjustar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAjustar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAjustar.Name = "btAjustar";
            this.btAjustar.Size = new System.Drawing.Size(47, 41);
            this.btAjustar.Text = "Ajustar";
            this.btAjustar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAjustar.Click += new System.EventHandler(this.btAjustar_Click);
            // 
            // btAlterar
            // 
            this.btAlterar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAlterar.Image = ((System.Drawing.Image)(resources.GetObject("btAlterar.Image")));
            this.btAlterar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAlterar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAlterar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAlterar.Name = "btAlterar";
            this.btAlterar.Size = new System.Drawing.Size(45, 41);
            this.btAlterar.Text = "Alterar";
            this.btAlterar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAlterar.ToolTipText = "Alterar ajuste ou transferência (F2)";
            this.btAlterar.Click += new System.EventHandler(this.btAlterar_Click);
            // 
            // spAjuste
            // 
            this.spAjuste.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.spAjuste.Name = "spAjuste";
            this.spAjuste.Size = new System.Drawing.Size(6, 42);
            // 
            // btRecalcular
            // 
            this.btRecalcular.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btRecalcular.Image = ((System.Drawing.Image)(resources.GetObject("btRecalcular.Image")));
            this.btRecalcular.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btRecalcular.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRecalcular.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btRecalcular.Name = "btRecalcular";
            this.btRecalcular.Size = new System.Drawing.Size(63, 41);
            this.btRecalcular.Text = "Recalcular";
            this.btRecalcular.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btRecalcular.ToolTipText = "Recalcular a ficha (F4)";
            this.btRecalcular.Click += new System.EventHandler(this.btRecalcular_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 42);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAtualizar.Image = ((System.Drawing.Image)(resources.GetObject("btAtualizar.Image")));
            this.btAtualizar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAtualizar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAtualizar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new System.Drawing.Size(56, 41);
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAtualizar.ToolTipText = "Atualizar (F5)";
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 42);
            // 
            // btExpandirPainelDeNavegacao
            // 
            this.btExpandirPainelDeNavegacao.Checked = true;
            this.btExpandirPainelDeNavegacao.CheckOnClick = true;
            this.btExpandirPainelDeNavegacao.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btExpandirPainelDeNavegacao.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExpandirPainelDeNavegacao.Image = global::IxsaVan.Properties.Resources.application_side_expand;
            this.btExpandirPainelDeNavegacao.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btExpandirPainelDeNavegacao.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btExpandirPainelDeNavegacao.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btExpandirPainelDeNavegacao.Name = "btExpandirPainelDeNavegacao";
            this.btExpandirPainelDeNavegacao.Size = new System.Drawing.Size(56, 41);
            this.btExpandirPainelDeNavegacao.Text = "Expandir";
            this.btExpandirPainelDeNavegacao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btExpandirPainelDeNavegacao.ToolTipText = "Expandir/recolher painel de navegação";
            this.btExpandirPainelDeNavegacao.Click += new System.EventHandler(this.btExpandirPainelDeNavegacao_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 42);
            // 
            // btExportar
            // 
            this.btExportar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnExportarParaExcel,
            this.mnExportarParaPdf});
            this.btExportar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExportar.Image = global::IxsaVan.Properties.Resources.baseline_get_app_black_18dp;
            this.btExportar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btExportar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btExportar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btExportar.Name = "btExportar";
            this.btExportar.Size = new System.Drawing.Size(63, 41);
            this.btExportar.Text = "Exportar";
            this.btExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // mnExportarParaExcel
            // 
            this.mnExportarParaExcel.Image = global::IxsaVan.Properties.Resources.excel;
            this.mnExportarParaExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExportarParaExcel.Name = "mnExportarParaExcel";
            this.mnExportarParaExcel.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.mnExportarParaExcel.Size = new System.Drawing.Size(118, 22);
            this.mnExportarParaExcel.Text = "Excel";
            this.mnExportarParaExcel.Click += new System.EventHandler(this.mnExportarParaExcel_Click);
            // 
            // mnExportarParaPdf
            // 
            this.mnExportarParaPdf.Image = global::IxsaVan.Properties.Resources.page_white_acrobat;
            this.mnExportarParaPdf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExportarParaPdf.Name = "mnExportarParaPdf";
            this.mnExportarParaPdf.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.mnExportarParaPdf.Size = new System.Drawing.Size(118, 22);
            this.mnExportarParaPdf.Text = "Pdf";
            this.mnExportarParaPdf.Click += new System.EventHandler(this.mnExportarParaPdf_Click);
            // 
            // btMaisAcoes
            // 
            this.btMaisAcoes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnSelecionarColunas,
            this.mnExcluir,
            this.mnAlterarEndereco,
            this.mnRemoverEndereco,
            this.mnImplantarEstoque});
            this.btMaisAcoes.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btMaisAcoes.Image = global::IxsaVan.Properties.Resources.baseline_menu_black_18dp;
            this.btMaisAcoes.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btMaisAcoes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btMaisAcoes.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btMaisAcoes.Name = "btMaisAcoes";
            this.btMaisAcoes.Size = new System.Drawing.Size(77, 41);
            this.btMaisAcoes.Text = "Mais Ações";
            this.btMaisAcoes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // mnSelecionarColunas
            // 
            this.mnSelecionarColunas.Image = global::IxsaVan.Properties.Resources.text_columns;
            this.mnSelecionarColunas.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnSelecionarColunas.Name = "mnSelecionarColunas";
            this.mnSelecionarColunas.Size = new System.Drawing.Size(179, 22);
            this.mnSelecionarColunas.Text = "Selecionar colunas...";
            this.mnSelecionarColunas.Click += new System.EventHandler(this.mnSelecionarColunas_Click);
            // 
            // mnExcluir
            // 
            this.mnExcluir.Image = global::IxsaVan.Properties.Resources.page_white_delete;
            this.mnExcluir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExcluir.Name = "mnExcluir";
            this.mnExcluir.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnExcluir.Size = new System.Drawing.Size(179, 22);
            this.mnExcluir.Text = "Excluir";
            this.mnExcluir.Click += new System.EventHandler(this.mnExcluir_Click);
            // 
            // mnAlterarEndereco
            // 
            this.mnAlterarEndereco.Image = global::IxsaVan.Properties.Resources.drive_edit;
            this.mnAlterarEndereco.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnAlterarEndereco.Name = "mnAlterarEndereco";
            this.mnAlterarEndereco.Size = new System.Drawing.Size(179, 22);
            this.mnAlterarEndereco.Text = "Alterar endereço...";
            this.mnAlterarEndereco.Click += new System.EventHandler(this.mnAlterarEndereco_Click);
            // 
            // mnRemoverEndereco
            // 
            this.mnRemoverEndereco.Image = global::IxsaVan.Properties.Resources.drive_delete;
            this.mnRemoverEndereco.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnRemoverEndereco.Name = "mnRemoverEndereco";
            this.mnRemoverEndereco.Size = new System.Drawing.Size(179, 22);
            this.mnRemoverEndereco.Text = "Remover endereço";
            this.mnRemoverEndereco.Click += new System.EventHandler(this.mnRemoverEndereco_Click);
            // 
            // mnImplantarEstoque
            // 
            this.mnImplantarEstoque.Image = global::IxsaVan.Properties.Resources.adiciona_linha;
            this.mnImplantarEstoque.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnImplantarEstoque.Name = "mnImplantarEstoque";
            this.mnImplantarEstoque.Size = new System.Drawing.Size(179, 22);
            this.mnImplantarEstoque.Text = "Implantar estoque...";
            this.mnImplantarEstoque.Click += new System.EventHandler(this.mnImplantarEstoque_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 50);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.treeView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.btAtualizarFicha);
            this.splitContainer.Panel2.Controls.Add(this.btProcurar);
            this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer.Panel2.Controls.Add(this.grid);
            this.splitContainer.Size = new System.Drawing.Size(1003, 623);
            this.splitContainer.SplitterDistance = 238;
            this.splitContainer.TabIndex = 33;
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView.FullRowSelect = true;
            this.treeView.HideSelection = false;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.images;
            this.treeView.Location = new System.Drawing.Point(3, 0);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.Size = new System.Drawing.Size(235, 618);
            this.treeView.TabIndex = 7;
            this.treeView.TabStop = false;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // images
            // 
            this.images.Images.AddRange(new[] { (System.Drawing.Image)resources.GetObject("outline_folder_black_18dp.png"), (System.Drawing.Image)resources.GetObject("bullet_black.png") });
            this.images.TransparentColor = System.Drawing.Color.Transparent;
            this.images.Images.SetKeyName(0, "outline_folder_black_18dp.png");
            this.images.Images.SetKeyName(1, "bullet_black.png");
            // 
            // btAtualizarFicha
            // 
            this.btAtualizarFicha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAtualizarFicha.Image = global::IxsaVan.Properties.Resources.baseline_refresh_black_18dp;
            this.btAtualizarFicha.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAtualizarFicha.Location = new System.Drawing.Point(642, 50);
            this.btAtualizarFicha.Margin = new System.Windows.Forms.Padding(0);
            this.btAtualizarFicha.Name = "btAtualizarFicha";
            this.btAtualizarFicha.Size = new System.Drawing.Size(114, 25);
            this.btAtualizarFicha.TabIndex = 35;
            this.btAtualizarFicha.TabStop = false;
            this.btAtualizarFicha.Text = "Atualizar Ficha";
            this.btAtualizarFicha.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.btAtualizarFicha, "Procurar ficha (Ctrl+F)");
            this.btAtualizarFicha.UseVisualStyleBackColor = true;
            this.btAtualizarFicha.Click += new System.EventHandler(this.btAtualizarFicha_Click);
            // 
            // btProcurar
            // 
            this.btProcurar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btProcurar.Image = global::IxsaVan.Properties.Resources.search_16;
            this.btProcurar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btProcurar.Location = new System.Drawing.Point(524, 50);
            this.btProcurar.Margin = new System.Windows.Forms.Padding(0);
            this.btProcurar.Name = "btProcurar";
            this.btProcurar.Size = new System.Drawing.Size(114, 25);
            this.btProcurar.TabIndex = 9;
            this.btProcurar.TabStop = false;
            this.btProcurar.Text = "Procurar Ficha...";
            this.btProcurar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.btProcurar, "Procurar ficha (Ctrl+F)");
            this.btProcurar.UseVisualStyleBackColor = true;
            this.btProcurar.Click += new System.EventHandler(this.btProcurar_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lbLocal, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbPeriodo, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lkPeriodo, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbItem, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbNomeDoLocalDeArmazenagem, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbNomeDoItemDeEstoque, 1, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(219, 63);
            this.tableLayoutPanel1.TabIndex = 34;
            // 
            // lbLocal
            // 
            this.lbLocal.AutoSize = true;
            this.lbLocal.ForeColor = System.Drawing.Color.DimGray;
            this.lbLocal.Location = new System.Drawing.Point(3, 4);
            this.lbLocal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbLocal.Name = "lbLocal";
            this.lbLocal.Size = new System.Drawing.Size(35, 13);
            this.lbLocal.TabIndex = 0;
            this.lbLocal.Text = "Local:";
            // 
            // lbPeriodo
            // 
            this.lbPeriodo.AutoSize = true;
            this.lbPeriodo.ForeColor = System.Drawing.Color.DimGray;
            this.lbPeriodo.Location = new System.Drawing.Point(3, 46);
            this.lbPeriodo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbPeriodo.Name = "lbPeriodo";
            this.lbPeriodo.Size = new System.Drawing.Size(47, 13);
            this.lbPeriodo.TabIndex = 33;
            this.lbPeriodo.Text = "Período:";
            // 
            // lbItem
            // 
            this.lbItem.AutoSize = true;
            this.lbItem.ForeColor = System.Drawing.Color.DimGray;
            this.lbItem.Location = new System.Drawing.Point(3, 25);
            this.lbItem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbItem.Name = "lbItem";
            this.lbItem.Size = new System.Drawing.Size(33, 13);
            this.lbItem.TabIndex = 1;
            this.lbItem.Text = "Item:";
            // 
            // lbNomeDoLocalDeArmazenagem
            // 
            this.lbNomeDoLocalDeArmazenagem.AutoSize = true;
            this.lbNomeDoLocalDeArmazenagem.Location = new System.Drawing.Point(56, 4);
            this.lbNomeDoLocalDeArmazenagem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbNomeDoLocalDeArmazenagem.Name = "lbNomeDoLocalDeArmazenagem";
            this.lbNomeDoLocalDeArmazenagem.Size = new System.Drawing.Size(160, 13);
            this.lbNomeDoLocalDeArmazenagem.TabIndex = 2;
            this.lbNomeDoLocalDeArmazenagem.Text = "lbNomeDoLocalDeArmazenagem";
            // 
            // lbNomeDoItemDeEstoque
            // 
            this.lbNomeDoItemDeEstoque.AutoSize = true;
            this.lbNomeDoItemDeEstoque.Location = new System.Drawing.Point(56, 25);
            this.lbNomeDoItemDeEstoque.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbNomeDoItemDeEstoque.Name = "lbNomeDoItemDeEstoque";
            this.lbNomeDoItemDeEstoque.Size = new System.Drawing.Size(129, 13);
            this.lbNomeDoItemDeEstoque.TabIndex = 3;
            this.lbNomeDoItemDeEstoque.Text = "lbNomeDoItemDeEstoque";
            // 
            // DataReferencia
            // 
            this.DataReferencia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DataReferencia.DataPropertyName = "DataReferencia";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DataReferencia.DefaultCellStyle = dataGridViewCellStyle4;
            this.DataReferencia.HeaderText = "Data";
            this.DataReferencia.Name = "DataReferencia";
            this.DataReferencia.ReadOnly = true;
            this.DataReferencia.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataReferencia.Width = 70;
            // 
            // IdMovimento
            // 
            this.IdMovimento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IdMovimento.DataPropertyName = "IdMovimento";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Format = "#,###";
            dataGridViewCellStyle5.NullValue = null;
            this.IdMovimento.DefaultCellStyle = dataGridViewCellStyle5;
            this.IdMovimento.HeaderText = "Lanc.";
            this.IdMovimento.Name = "IdMovimento";
            this.IdMovimento.ReadOnly = true;
            this.IdMovimento.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdMovimento.Width = 60;
            // 
            // NumeroDocumento
            // 
            this.NumeroDocumento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.NumeroDocumento.DataPropertyName = "NumeroDocumento";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.NumeroDocumento.DefaultCellStyle = dataGridViewCellStyle6;
            this.NumeroDocumento.HeaderText = "Documento";
            this.NumeroDocumento.Name = "NumeroDocumento";
            this.NumeroDocumento.ReadOnly = true;
            this.NumeroDocumento.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NomeDoUsuario
            // 
            this.NomeDoUsuario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.NomeDoUsuario.DataPropertyName = "NomeDoUsuario";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.NomeDoUsuario.DefaultCellStyle = dataGridViewCellStyle7;
            this.NomeDoUsuario.HeaderText = "Usuário";
            this.NomeDoUsuario.Name = "NomeDoUsuario";
            this.NomeDoUsuario.ReadOnly = true;
            this.NomeDoUsuario.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Historico
            // 
            this.Historico.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Historico.DataPropertyName = "Historico";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Historico.DefaultCellStyle = dataGridViewCellStyle8;
            this.Historico.HeaderText = "Histórico";
            this.Historico.MinimumWidth = 100;
            this.Historico.Name = "Historico";
            this.Historico.ReadOnly = true;
            this.Historico.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Historico.Width = 350;
            // 
            // QuantidadeEntrada
            // 
            this.QuantidadeEntrada.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.QuantidadeEntrada.DataPropertyName = "QuantidadeEntrada";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "#,##0.00##";
            dataGridViewCellStyle9.NullValue = null;
            this.QuantidadeEntrada.DefaultCellStyle = dataGridViewCellStyle9;
            this.QuantidadeEntrada.HeaderText = "Quantidade_Entrada";
            this.QuantidadeEntrada.Name = "QuantidadeEntrada";
            this.QuantidadeEntrada.ReadOnly = true;
            this.QuantidadeEntrada.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.QuantidadeEntrada.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.QuantidadeEntrada.Width = 90;
            // 
            // QuantidadeSaida
            // 
            this.QuantidadeSaida.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.QuantidadeSaida.DataPropertyName = "QuantidadeSaida";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "#,##0.00##";
            dataGridViewCellStyle10.NullValue = null;
            this.QuantidadeSaida.DefaultCellStyle = dataGridViewCellStyle10;
            this.QuantidadeSaida.HeaderText = "Quantidade_Saída";
            this.QuantidadeSaida.Name = "QuantidadeSaida";
            this.QuantidadeSaida.ReadOnly = true;
            this.QuantidadeSaida.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.QuantidadeSaida.Width = 90;
            // 
            // QuantidadeSaldo
            // 
            this.QuantidadeSaldo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.QuantidadeSaldo.DataPropertyName = "QuantidadeSaldo";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "#,##0.00##";
            dataGridViewCellStyle11.NullValue = null;
            this.QuantidadeSaldo.DefaultCellStyle = dataGridViewCellStyle11;
            this.QuantidadeSaldo.HeaderText = "Quantidade_Saldo";
            this.QuantidadeSaldo.Name = "QuantidadeSaldo";
            this.QuantidadeSaldo.ReadOnly = true;
            this.QuantidadeSaldo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.QuantidadeSaldo.Width = 90;
            // 
            // ValorEntrada
            // 
            this.ValorEntrada.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ValorEntrada.DataPropertyName = "ValorEntrada";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "#,##0.00";
            dataGridViewCellStyle12.NullValue = null;
            this.ValorEntrada.DefaultCellStyle = dataGridViewCellStyle12;
            this.ValorEntrada.HeaderText = "Valor_Entrada";
            this.ValorEntrada.Name = "ValorEntrada";
            this.ValorEntrada.ReadOnly = true;
            this.ValorEntrada.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ValorSaida
            // 
            this.ValorSaida.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ValorSaida.DataPropertyName = "ValorSaida";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "#,##0.00";
            dataGridViewCellStyle13.NullValue = null;
            this.ValorSaida.DefaultCellStyle = dataGridViewCellStyle13;
            this.ValorSaida.HeaderText = "Valor_Saída";
            this.ValorSaida.Name = "ValorSaida";
            this.ValorSaida.ReadOnly = true;
            this.ValorSaida.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ValorSaldo
            // 
            this.ValorSaldo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ValorSaldo.DataPropertyName = "ValorSaldo";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "#,##0.00";
            dataGridViewCellStyle14.NullValue = null;
            this.ValorSaldo.DefaultCellStyle = dataGridViewCellStyle14;
            this.ValorSaldo.HeaderText = "Valor_Saldo";
            this.ValorSaldo.Name = "ValorSaldo";
            this.ValorSaldo.ReadOnly = true;
            this.ValorSaldo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CustoMedio
            // 
            this.CustoMedio.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CustoMedio.DataPropertyName = "CustoMedio";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "#,##0.0000";
            dataGridViewCellStyle15.NullValue = null;
            this.CustoMedio.DefaultCellStyle = dataGridViewCellStyle15;
            this.CustoMedio.HeaderText = "Custo_Médio";
            this.CustoMedio.Name = "CustoMedio";
            this.CustoMedio.ReadOnly = true;
            this.CustoMedio.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Domain.dto.FichaDeEstoqueDTO.DetalheDTO);
            // 
            // FichaDeEstoqueView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1003, 673);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.pnFiltro);
            this.Controls.Add(this.toolBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FichaDeEstoqueView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "043 - Fichas de movimentação do estoque";
            this.Load += new System.EventHandler(this.view_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Designer
    }
}
