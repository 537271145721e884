/*
 * Drives the invoice form through a FaturaViewModel that holds all of its state. On Load, the
 * grids, combo and lookups get their lists from the view model, and the controls are bound to
 * view-model or Fatura properties. Columns are then shown or hidden for sale invoices, and query
 * mode is applied when needed. Clicks, shortcut keys and context-menu entries go to view-model
 * methods. The view model gets this form and, through the public Edita/Seleciona methods, opens
 * modal dialogs that return the user's choice, or null/false when cancelled. The current row of
 * each grid is copied back into the view model so its operations know which item or installment to
 * act on.
 */
using DataTransfer.DTO; // FaturaDTO
using Facilities.classes; // DataGridFacilities
using IxsaVan.components; // NumericTextBox
using IxsaVan.faturamento.Interfaces; // IFaturaView
using IxsaVan.faturamento.ViewModels; // FaturaViewModel
using IxsaVan.generico; // GenericFormModal, IView
using IxsaVan.selecao; // FSelecionaServicosAFaturar
using IxsaVan.Views; // JustificativaView
using System; // EventArgs
using System.Collections.Generic; // List
using System.ComponentModel; // CancelEventArgs
using System.Windows.Forms; // DataGridViewCellStyle, DataGridViewHeaderBorderStyle, DataGridViewSelectionMode

namespace IxsaVan.faturamento.Views
{
    public partial class FaturaView : GenericFormModal, IFaturaView, IView
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every binding made in
        /// AtribuiDataBindings stays attached to this same instance.
        /// </summary>
        private readonly FaturaViewModel viewModel;

        public FaturaView(FaturaDTO faturaDTO, bool modoConsulta)
        {
            InitializeComponent();
            // The view model is built after InitializeComponent and receives this form, giving it
            // a reference to the dialog methods below. Load fires only after the constructor
            // returns, so view_Load always finds this field set.
            viewModel = new FaturaViewModel(this, faturaDTO, modoConsulta);
        }

        /// <summary>
        /// Replaces the designer's binding sources: items go straight to viewModel.Itens and
        /// installments to viewModel.Fatura.Duplicatas. Both grids have AutoGenerateColumns off, so
        /// only the designer columns appear, matched to properties by DataPropertyName.
        /// </summary>
        public override void AtribuiDataSources()
        {
            cbAnoAgricola.DataSource = viewModel.AnosAgricolas;
            lookupUnidadesDeNegocios.DataSource = viewModel.UnidadesDeNegocios;
            lookupFaturaPadrao.DataSource = viewModel.FaturasPadrao;
            gridItens.DataSource = viewModel.Itens;
            gridDuplicatas.DataSource = viewModel.Fatura.Duplicatas;
        }

        public override void AtribuiDataBindings()
        {
            // Bindings without an update mode only display view-model values; the ones with
            // OnPropertyChanged below push each edit back to the view model as it happens.
            lbIdFatura.DataBindings.Add("Text", viewModel, "IdFatura");
            lbTipoDeFatura.DataBindings.Add("Text", viewModel, "TipoDeFatura");

            lbNomeDaEmpresa.DataBindings.Add("Text", viewModel, "NomeDaEmpresa");
            // SelectedValue is resolved through the combo's ValueMember "Id", which is why the
            // DataSource has to be in place before this binding is added.
            cbAnoAgricola.DataBindings.Add("SelectedValue", viewModel, "IdAnoAgricola", true, DataSourceUpdateMode.OnPropertyChanged);
            lbNomeDoCliente.DataBindings.Add("Text", viewModel, "NomeDoCliente");
            lbImovelRural.DataBindings.Add("Text", viewModel, "RotuloImovelRural");
            tbImovelRural.DataBindings.Add("Text", viewModel, "DescricaoDoImovelRural");
            // The custom date and lookup controls are bound through their inner TextBox for the
            // displayed text, while SelectedId on the lookup carries the chosen identifier
            // separately.
            tbDataDeEmissao.TextBox.DataBindings.Add("Text", viewModel, "DataDeEmissao", true, DataSourceUpdateMode.OnPropertyChanged);
            lookupUnidadesDeNegocios.TextBox.DataBindings.Add("Text", viewModel, "NomeDaUnidadeDeNegocio", true, DataSourceUpdateMode.OnPropertyChanged);
            lookupUnidadesDeNegocios.DataBindings.Add("SelectedId", viewModel, "IdUnidadeDeNegocio", true, DataSourceUpdateMode.OnPropertyChanged);
            lookupFaturaPadrao.TextBox.DataBindings.Add("Text", viewModel, "NomeDaFaturaPadrao", true, DataSourceUpdateMode.OnPropertyChanged);
            lookupFaturaPadrao.DataBindings.Add("SelectedId", viewModel, "IdFaturaPadrao", true, DataSourceUpdateMode.OnPropertyChanged);

            // Money fields use format "###,##0.00" with a null shown as 0; for example 1234.5 is
            // displayed as 1,234.50 under en-US, and the separators follow the current culture.
            // Some read from viewModel.Fatura and others from viewModel directly.
            tbValorLiquidoDosItens.DataBindings.Add("Text", viewModel.Fatura, "ValorLiquidoDosItens", true, DataSourceUpdateMode.OnPropertyChanged, 0, "###,##0.00");
            tbValorDescontoComercial.DataBindings.Add("Text", viewModel, "ValorDescontoComercial", true, DataSourceUpdateMode.OnPropertyChanged, 0, "###,##0.00");
            tbValorDevolucoes.DataBindings.Add("Text", viewModel, "ValorDevolucoes", true, DataSourceUpdateMode.OnPropertyChanged, 0, "###,##0.00");
            tbValorDescontoCalculado.DataBindings.Add("Text", viewModel.Fatura, "ValorDescontoCalculado", true, DataSourceUpdateMode.OnPropertyChanged, 0, "###,##0.00");
            tbValorTotalLiquido.DataBindings.Add("Text", viewModel.Fatura, "ValorTotalLiquido", true, DataSourceUpdateMode.OnPropertyChanged, 0, "###,##0.00");
            tbObservacoes.DataBindings.Add("Text", viewModel, "Observacoes", true, DataSourceUpdateMode.OnPropertyChanged);

            // This label uses the string "0.00" as its null value, so an invoice with no
            // installment total shows 0.00 instead of an empty box.
            lbValorTotalDasDuplicatas.DataBindings.Add("Text", viewModel.Fatura, "ValorTotalDasDuplicatas", true, DataSourceUpdateMode.OnPropertyChanged, "0.00", "#,##0.00");
            tbValorDoFrete.DataBindings.Add("Text", viewModel, "ValorDoFrete", true, DataSourceUpdateMode.OnPropertyChanged, 0, "###,##0.00");

            // Each Visible binding follows a flag on the view model, so sections appear or
            // disappear as the view model raises changes to those flags.
            lbIdFatura.DataBindings.Add("Visible", viewModel, "IsIdFaturaVisivel");
            lbAno.DataBindings.Add("Visible", viewModel, "IsUnidadeDeNegocioEFaturaPadraoVisivel");
            cbAnoAgricola.DataBindings.Add("Visible", viewModel, "IsUnidadeDeNegocioEFaturaPadraoVisivel");
            lbImovelRural.DataBindings.Add("Visible", viewModel, "IsImovelRuralVisivel");
            panelImovelRural.DataBindings.Add("Visible", viewModel, "IsImovelRuralVisivel");
            lbPadrao.DataBindings.Add("Visible", viewModel, "IsUnidadeDeNegocioEFaturaPadraoVisivel");
            lookupFaturaPadrao.DataBindings.Add("Visible", viewModel, "IsUnidadeDeNegocioEFaturaPadraoVisivel");
            lbUnidadeDeNegocio.DataBindings.Add("Visible", viewModel, "IsUnidadeDeNegocioVisivel");
            lookupUnidadesDeNegocios.DataBindings.Add("Visible", viewModel, "IsUnidadeDeNegocioVisivel");

            // These controls, covering item editing, item totals, commercial discount and
            // withholdings, are shown only for a sale invoice.
            btAlterarItem.DataBindings.Add("Visible", viewModel, "IsFaturaDeVenda");
            lbValorTotalDosItens.DataBindings.Add("Visible", viewModel, "IsFaturaDeVenda");
            lbValorDescontoComercial.DataBindings.Add("Visible", viewModel, "IsFaturaDeVenda");
            lbValorDasRetencoes.DataBindings.Add("Visible", viewModel, "IsFaturaDeVenda");
            tbValorLiquidoDosItens.DataBindings.Add("Visible", viewModel, "IsFaturaDeVenda");
            tbValorDescontoCalculado.DataBindings.Add("Visible", viewModel, "IsFaturaDeVenda");
            tbValorDescontoComercial.DataBindings.Add("Visible", viewModel, "IsFaturaDeVenda");
            btAlterarDescontos.DataBindings.Add("Visible", viewModel, "IsFaturaDeVenda");

            // Save and Cancel share one flag, so both are enabled or disabled together.
            btSalvar.DataBindings.Add("Enabled", viewModel, "IsBotaoSalvarHabilitado");
            btCancelar.DataBindings.Add("Enabled", viewModel, "IsBotaoSalvarHabilitado");

            lkIncluirDuplicata.DataBindings.Add("Enabled", viewModel, "IsInclusaoDeDuplicatasHabilitada");
            lkExcluirDuplicata.DataBindings.Add("Enabled", viewModel, "IsExclusaoDeDuplicatasHabilitada");
        }

        /// <summary>
        /// Columns are looked up by their designer Name, so renaming a column in the designer
        /// breaks these lines at run time. For a non-sale invoice only Especificacao and
        /// ValorLiquido stay visible.
        /// </summary>
        public override void AtribuiPermissoes()
        {
            miAlterar.Enabled = viewModel.IsFaturaDeVenda;
            gridItens.Columns["Quantidade"].Visible = viewModel.IsFaturaDeVenda;
            gridItens.Columns["UnidadeDeMedida"].Visible = viewModel.IsFaturaDeVenda;
            gridItens.Columns["PrecoUnitario"].Visible = viewModel.IsFaturaDeVenda;
            gridItens.Columns["ValorBruto"].Visible = viewModel.IsFaturaDeVenda;
            gridItens.Columns["ValorDesconto"].Visible = viewModel.IsFaturaDeVenda;
            gridDuplicatas.ReadOnly = !viewModel.IsAlteracaoDeDuplicatasHabilitada;
        }

        /// <summary>
        /// Cancel keeps DialogResult.Cancel and stays the form's CancelButton, so "Fechar" and Esc
        /// still close the form.
        /// </summary>
        public override void AplicaModoConsulta()
        {
            btSalvar.Visible = false;
            btCancelar.Text = "Fechar";
        }

        /// <summary>
        /// Returns true only when the item editor closes with OK; any other close counts as no
        /// change.
        /// </summary>
        public bool EditaItem(FaturaDTO.Item item, bool modoConsulta)
        {
            ItemDeFaturaView view = new ItemDeFaturaView(item, modoConsulta);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// The discount editor receives the list and the calculation base; true means the user
        /// confirmed with OK.
        /// </summary>
        public bool EditaDescontos(List<FaturaDTO.Desconto> descontos, decimal baseDeCalculoDosDescontos, bool isModoConsulta)
        {
            DescontosEmFaturaView view = new DescontosEmFaturaView(descontos, baseDeCalculoDosDescontos, isModoConsulta);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Returns null on cancel, so a caller can tell a cancelled selection apart from a
        /// confirmed one.
        /// </summary>
        public List<VendasAFaturarDTO.Item> SelecionaVendasAFaturar(int idAnoAgricola, int idCliente, string nomeDoAnoAgricola, string nomeDoCliente)
        {
            SelecaoDeVendasAFaturarView view = new SelecaoDeVendasAFaturarView
                (idAnoAgricola, idCliente, nomeDoAnoAgricola, nomeDoCliente);
            view.ShowDialog();
            if (view.DialogResult != DialogResult.OK)
            {
                return null;
            }
            return view.VendasSelecionadas;
        }

        /// <summary>
        /// The result is read before Dispose, because the selected list is taken from the dialog
        /// instance.
        /// </summary>
        public List<ServicoAFaturarDTO> SelecionaServicosAFaturar(int idCliente)
        {
            FSelecionaServicosAFaturar selecao = new FSelecionaServicosAFaturar(idCliente);
            selecao.ShowDialog();
            List<ServicoAFaturarDTO> resultado = selecao.DialogResult == DialogResult.OK ? selecao.ServicosSelecionados : null;
            selecao.Dispose();
            return resultado;
        }

        /// <summary>
        /// Gives back the chosen note ids on OK or null on cancel; isSelecaoObrigatoria is handed
        /// unchanged to the selection dialog.
        /// </summary>
        public List<int> SelecionaNotasFiscaisDeDevolucao(List<DataTransfer.Proxy.NotaFiscalDeFornecedorProxy> notas, List<int> idsSelecionados, bool isSelecaoObrigatoria)
        {
            selecao.Views.SelecaoDeNotasFiscaisDeFornecedoresView view 
                = new selecao.Views.SelecaoDeNotasFiscaisDeFornecedoresView(notas, idsSelecionados, isSelecaoObrigatoria);
            view.ShowDialog();
            if (view.DialogResult != DialogResult.OK)
            {
                return null;
            }
            return view.IdsSelecionados;
        }

        public bool EditaJustificativa(JustificativaDTO justificativa)
        {
            JustificativaView view = new JustificativaView(justificativa);
            // JustificativaView is a WPF window, so ownership is set through WindowInteropHelper
            // using this form's handle.
            new System.Windows.Interop.WindowInteropHelper(view).Owner = Handle; // para que seja exibida dentro da tela de fatura
            view.ShowDialog();
            // The WPF DialogResult is a nullable bool; a window closed without setting it counts
            // as false.
            return view.DialogResult ?? false;
        }

        /// <summary>
        /// Returns the chosen forecast, or null if the dialog is not confirmed with OK.
        /// </summary>
        public PrevisaoDeContaAReceberDTO SelecionaPrevisao(List<PrevisaoDeContaAReceberDTO> previsoes)
        {
            SelecaoDePrevisaoDeContaAReceberView view = new SelecaoDePrevisaoDeContaAReceberView(previsoes);
            view.ShowDialog();
            if (view.DialogResult != DialogResult.OK)
            {
                return null;
            }
            return view.PrevisaoSelecionada;
        }

        #region Eventos

        #region Eventos de controle da tela

        /// <summary>
        /// Lists are assigned before bindings so list-based bindings have data to resolve against;
        /// permissions come next, and query mode is applied last so it overrides earlier
        /// visibility.
        /// </summary>
        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
            AtribuiPermissoes();

            if (viewModel.IsModoConsulta)
            {
                AplicaModoConsulta();
            }
        }

        /// <summary>
        /// Clearing selection on Shown, after the grids are filled and displayed, avoids a first
        /// row that looks selected; focus then starts on the issue date.
        /// </summary>
        private void view_Shown(object sender, EventArgs e)
        {
            gridItens.ClearSelection();
            gridDuplicatas.ClearSelection();
            tbDataDeEmissao.Focus();
        }

        #endregion

        #region Eventos de controle dos itens de fatura

        /// <summary>
        /// Shortcuts go to the same handlers as the links, but only while the matching link is
        /// visible and enabled, so a key never does more than a click could. The handlers ignore
        /// their event args, which is why null is passed.
        /// </summary>
        private void gridItens_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert: if (btIncluirItem.Visible && btIncluirItem.Enabled) btIncluirItem_Click(btIncluirItem, null); break;
                case Keys.Delete: if (btExcluirItem.Visible && btExcluirItem.Enabled) btExcluirItem_Click(btExcluirItem, null); break;
                case Keys.F2: if (btAlterarItem.Visible && btAlterarItem.Enabled) btAlterarItem_Click(btAlterarItem, null); break;
            }
        }

        private void gridItens_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // ignora se o botão Alterar estiver invisível ou desabilitado
            if (!btAlterarItem.Visible || !btAlterarItem.Enabled)
            {
                return;
            }

            btAlterarItem_Click(btAlterarItem, null);
        }

        private void gridItens_SelectionChanged(object sender, EventArgs e)
        {
            // preserva na ViewModel o endereço da linha atual do grid, util para recuperar o endereço depois que tiver passado pelo editor de itens
            viewModel.IndiceDoItemSelecionado = DataGridFacilities.SelectedIndex(gridItens);
        }

        /// <summary>
        /// Only rows at or past the index returned by LastRowIndex are painted in Fontes.Bold;
        /// header cells have RowIndex -1 and return early whenever that index is zero or more.
        /// </summary>
        private void gridItens_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < DataGridFacilities.LastRowIndex(gridItens))
            {
                return;
            }
            e.CellStyle.Font = Fontes.Bold;
        }

        #endregion

        #region Eventos de controle dos campos numéricos

        /// <summary>
        /// An empty or blank entry is replaced with "0" before validation ends, so the bound
        /// decimal never receives empty text. In the designer it is wired only to the commercial
        /// discount box.
        /// </summary>
        private void numericTextBox_Validating(object sender, CancelEventArgs e)
        {
            NumericTextBox textBox = sender as NumericTextBox;
            if (textBox.Text == null || textBox.Text.Trim().Length == 0)
            {
                textBox.Text = "0";
            }
        }

        #endregion

        #region Eventos de controle dos botões da tela

        /// <summary>
        /// The three button handlers below only delegate; any dialogs are opened by the view model
        /// through the methods above.
        /// </summary>
        private void btSelecionarDevolucoes_Click(object sender, EventArgs e)
        {
            viewModel.SelecionaNotasFiscaisDeDevolucao();
        }

        private void btAlterarDescontos_Click(object sender, EventArgs e)
        {
            viewModel.AlteraDescontos();
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            viewModel.SalvaFatura();
        }

        #endregion

        #region Eventos de controle dos LinkLabels de operações em itens

        private void btIncluirItem_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            viewModel.IncluiItem();
            gridItens.Focus(); // atribui o foco para que o grid seja atualizado, pois os itens foram manipulados em segundo plano
        }

        private void btAlterarItem_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            viewModel.AlteraItem();
            gridItens.Focus(); // atribui o foco para que o grid seja atualizado, pois os itens foram manipulados em segundo plano
        }

        /// <summary>
        /// After the delete, the row at the index the view model holds is selected again, so the
        /// cursor stays in place within the shortened list.
        /// </summary>
        private void btExcluirItem_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            viewModel.ExcluiItem();
            DataGridFacilities.SelectRow(gridItens, viewModel.IndiceDoItemSelecionado);
            gridItens.Focus(); // atribui o foco para que o grid seja atualizado, pois os itens foram manipulados em segundo plano
        }

        #endregion

        #region Eventos de controle dos LinkLabels de operações em duplicatas

        /// <summary>
        /// The strong highlight is used only while the grid has focus; on Leave the selection is
        /// shown in pale colors so it stays visible without looking active.
        /// </summary>
        private void gridDuplicatas_Enter(object sender, EventArgs e)
        {
            gridDuplicatas.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            gridDuplicatas.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
        }

        private void gridDuplicatas_Leave(object sender, EventArgs e)
        {
            gridDuplicatas.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.GhostWhite;
            gridDuplicatas.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Unlike the items grid, these keys act only with no modifier, so for example Shift+Insert
        /// or Ctrl+Delete do nothing here.
        /// </summary>
        private void gridDuplicatas_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert: if (e.Modifiers == 0 && lkIncluirDuplicata.Visible && lkIncluirDuplicata.Enabled) lkIncluirDuplicata_LinkClicked(lkIncluirDuplicata, null); break;
                case Keys.Delete: if (e.Modifiers == 0 && lkExcluirDuplicata.Visible && lkExcluirDuplicata.Enabled) lkExcluirDuplicata_LinkClicked(lkExcluirDuplicata, null); break;
            }
        }

        /// <summary>
        /// Handling this event stops the grid from showing its default error dialog when a typed
        /// value cannot be converted, and Cancel marks the failed operation as not accepted.
        /// </summary>
        private void gridDuplicatas_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        private void gridDuplicatas_SelectionChanged(object sender, EventArgs e)
        {
            // When no cell is current, -1 is stored.
            viewModel.IndiceDaDuplicataSelecionada = gridDuplicatas.CurrentCell?.RowIndex ?? -1;
        }

        private void lkIncluirDuplicata_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The check is repeated because this handler is also called directly by keyboard code.
            if (!lkIncluirDuplicata.Enabled)
            {
                return;
            }

            viewModel.IncluiDuplicata();

            // The new installment is assumed to be the last row; for example, with three rows
            // after the insert the cursor goes to the Parcela cell of row index 2, ready for
            // typing.
            int indiceColuna = gridDuplicatas.Columns["NumeroParcela"].Index;
            int indiceLinha = gridDuplicatas.RowCount - 1;
            gridDuplicatas.CurrentCell = gridDuplicatas[indiceColuna, indiceLinha];

            gridDuplicatas.Focus();

            // Read after Focus so the stored index matches the cell the grid ended up on.
            viewModel.IndiceDaDuplicataSelecionada = gridDuplicatas.CurrentCell?.RowIndex ?? -1;
        }

        private void lkExcluirDuplicata_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            viewModel.ExcluiDuplicata();
            gridDuplicatas.Focus();
            // After removal the grid picks its own current cell, and that row, or -1 when the grid
            // is empty, is passed back to the view model.
            viewModel.IndiceDaDuplicataSelecionada = gridDuplicatas.CurrentCell?.RowIndex ?? -1;
        }

        #endregion

        #region Eventos de controle do menu de itens de fatura

        private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Menu entries reuse the link handlers; "Alterar" is already disabled for non-sale
            // invoices by AtribuiPermissoes, and repeating the price goes straight to the view
            // model.
            if (e.ClickedItem == miExcluir) btExcluirItem_Click(btExcluirItem, null);
            else if (e.ClickedItem == miIncluir) btIncluirItem_Click(btIncluirItem, null);
            else if (e.ClickedItem == miAlterar) btAlterarItem_Click(btAlterarItem, null);
            else if (e.ClickedItem == miRepetirPreco) viewModel.RepetePrecoUnitario();
        }

        #endregion

        #region Eventos de controle do imóvel rural

        private void btSelecionarImovelRural_Click(object sender, EventArgs e)
        {
            viewModel.SelecionaImovelRural();
        }

        private void btDesvincularImovelRural_Click(object sender, EventArgs e)
        {
            viewModel.DesvinculaImovelRural();
        }

        #endregion

        #region Eventos de controle das previsões

        private void gridDuplicatas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // ignora se o clique for no cabeçalho
            if (e.RowIndex < 0)
            {
                return;
            }

            // ignora se o clique não for em uma coluna
            if (e.ColumnIndex < 0)
            {
                return;
            }

            // ignora se o clique não for na coluna Previsões 
            if (gridDuplicatas.Columns[e.ColumnIndex].DataPropertyName != "IdPrevisaoAsText")
            {
                return;
            }

            // se chegou aqui é porque o usuário clicou no link da previsão, então trata de selecionar a previsão
            viewModel.SelecionaPrevisaoABaixar(gridDuplicatas.CurrentCell.RowIndex);
        }

        #endregion

        #endregion
    }
}
