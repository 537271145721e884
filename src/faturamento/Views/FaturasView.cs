/*
 * Shows invoices in a month tree beside a grid, with all data work done by FaturasViewModel. The
 * form implements IFaturasView so the view model can call back into it to open modal dialogs (edit
 * invoice, e-mail template, e-mail sending, sale/service selection, remittance file) and get their
 * results. On load it builds the tree, binds the grid, applies permissions, then column
 * preferences. Selecting a tree node passes a month/year pair to the view model. Toolbar buttons,
 * keys and menu items pass the selected grid row indexes to the matching view-model method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.entity;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.cadastro.Views;
using IxsaVan.faturamento.Interfaces;
using IxsaVan.faturamento.ViewModels;
using IxsaVan.financeiro.Views;
using IxsaVan.generico;
using IxsaVan.selecao;
using Presentation.Infra.Context;

namespace IxsaVan.faturamento.Views
{
	public partial class FaturasView : GenericFormChild, IFaturasView
	{
		/// <summary>
		/// Built right after InitializeComponent, so the controls already exist by the time the
		/// view model receives this form as its view.
		/// </summary>
		private readonly FaturasViewModel viewModel;

		public FaturasView() {
			InitializeComponent();
			viewModel = new FaturasViewModel( this );
		}

		public override void AtribuiDataSources() {
			base.AtribuiDataSources();
			// Replaces the designer's binding source with the view model's invoice list.
			grid.DataSource = viewModel.Faturas;
		}

		public override void AtribuiPermissoes() {
			base.AtribuiPermissoes();
			btIncluir.Enabled = viewModel.IsInclusaoPermitida;
			btAlterar.Enabled = viewModel.IsAlteracaoPermitida;
			btExcluir.Enabled = viewModel.IsExclusaoPermitida;
			mConsultarLancamentoContabil.Visible = viewModel.IsConsultaDoLancamentoContabilPermitida;
			// The separator stands in front of the three e-mail/remittance buttons, so it shows
			// whenever at least one of them is visible.
			separador4.Visible = viewModel.IsEdicaoDoModeloDeEmailPermitida ||
									 viewModel.IsEnvioDeEmailPermitido ||
									 viewModel.IsGeracaoDeArquivoDeRemessaPermitido;
			btAlterarModeloDeEmail.Visible = viewModel.IsEdicaoDoModeloDeEmailPermitida;
			btEnviarPorEmail.Visible = viewModel.IsEnvioDeEmailPermitido;
			btGerarArquivoDeRemessa.Visible = viewModel.IsGeracaoDeArquivoDeRemessaPermitido;

			if ( !viewModel.IsVerticalServicos ) {
				// Columns are looked up by DataPropertyName, which works because each column's
				// Name equals its DataPropertyName in the designer.
				grid.Columns.Remove( grid.Columns[FormaDeCobranca.DataPropertyName] );
			}

			if ( !viewModel.IsVerticalAgricola ) {
				grid.Columns.Remove( grid.Columns[NomeDoAnoAgricola.DataPropertyName] );
				grid.Columns.Remove( grid.Columns[Produto.DataPropertyName] );
				grid.Columns.Remove( grid.Columns[Quantidade.DataPropertyName] );
				grid.Columns.Remove( grid.Columns[Unidade.DataPropertyName] );
			}
		}

		/// <summary>
		/// Node depth carries meaning for treeView_AfterSelect: level 0 is the root, level 1 a year
		/// whose Tag is the int year, level 2 a month whose Tag is the int month number and which
		/// uses image 1 instead of the folder image.
		/// </summary>
		public void CarregaArvore() {
			treeView.Nodes.Clear();

			var raiz = treeView.Nodes.Add( "Faturas emitidas" );

			foreach( var itAno in viewModel.ArvoreDeMeses.Anos ) {
				var ano = raiz.Nodes.Add( itAno.Value.Ano.ToString( "0000" ) );
				ano.Tag = itAno.Value.Ano;
				foreach( var itMes in itAno.Value.Meses ) {
					var mes = ano.Nodes.Add( Constants.VO.MesVO.Mes( itMes.Value ).Nome );
					mes.Tag = itMes.Value;
					mes.ImageIndex = 1;
					mes.SelectedImageIndex = 1;
				}
			}

			raiz.Expand();
		}

		/// <summary>
		/// Opens the invoice form modally; true only when it closes with OK.
		/// </summary>
		public bool EditaFatura(FaturaDTO faturaDTO,bool isModoConsulta) {
			var f = new FaturaView( faturaDTO , isModoConsulta );

			f.ShowDialog();

			return f.DialogResult == DialogResult.OK;
		}

		public void EditaModeloDeEmail(List<ContaDeEmailDTO> contas, ModeloDeEmailDTO modelo) {
			var f = new ModeloDeEmailView( contas , modelo , Constants.Constants.VariaveisDeFaturaDeServicos.Variaveis );

			f.ShowDialog();
		}

		public bool ApresentaTelaDeEnvioDeFaturasPorEmail(List<int> idsFaturas, int idEmpresa) {
			var f = new FEnviaFaturaDeServicosPorEmail( idsFaturas , idEmpresa );
			f.ShowDialog();

			return f.DialogResult == DialogResult.OK;
		}

		public List<VendasAFaturarDTO.Item> SelecionaVendasAFaturar() {
			var f = new SelecaoDeVendasAFaturarView();
			f.ShowDialog();

			// Returns null, not an empty list, when the dialog is cancelled.
			return f.DialogResult == DialogResult.OK ? f.VendasSelecionadas : null;
		}

		public List<ServicoAFaturarDTO> SelecionaServicosAFaturar() {
			var f = new FSelecionaServicosAFaturar(null);

			f.ShowDialog();

			List<ServicoAFaturarDTO> resultado = f.DialogResult == DialogResult.OK ? f.ServicosSelecionados : null;

			// The result list is read before Dispose.
			f.Dispose();

			return resultado;
		}

		/// <summary>
		/// Expects the root node made by CarregaArvore to exist; finds or adds the year and month
		/// nodes by their display text, so an emission month missing from the tree gets added.
		/// </summary>
		public void SelecionaMes(DateTime dataDeEmissao) {
			var ano = buscaOuCriaNode( treeView.Nodes[0] , dataDeEmissao.Year.ToString( "0000" ) );

			// An existing year node keeps its Tag; only a newly created node gets the year.
			ano.Tag = ano.Tag ?? dataDeEmissao.Year;

			var mes = buscaOuCriaNode( ano , Constants.VO.MesVO.Mes( dataDeEmissao.Month ).Nome );
			mes.ImageIndex = 1;
			mes.SelectedImageIndex = 1;
			mes.Tag = dataDeEmissao.Month;

			treeView.SelectedNode = mes;
			mes.EnsureVisible();

			// The handler reads treeView.SelectedNode rather than its arguments, so passing null
			// is enough to reload the grid for this month.
			treeView_AfterSelect( treeView , null );
		}

		public void ApresentaTelaDeGeracaoDeArquivoDeRemessa(int idEmpresa, List<ContaAReceber> contasAReceber) {
			var f = new GeracaoDeArquivoDeRemessaView( idEmpresa , contasAReceber );

			f.ShowDialog();
		}

		/// <summary>
		/// Linear search that returns the first child whose text matches exactly; otherwise adds
		/// and returns a new child with that text.
		/// </summary>
		TreeNode buscaOuCriaNode(TreeNode parentNode, string texto) {
			foreach( TreeNode node in parentNode.Nodes ) {
				if ( node.Text == texto ) {
					return node;
				}
			}

			return parentNode.Nodes.Add( texto );
		}

		/// <summary>
		/// Data sources must be set before permissions, because permissions remove grid columns,
		/// and before the column preferences are applied.
		/// </summary>
		void view_Load(object sender, EventArgs e) {
			CarregaArvore();
			AtribuiDataSources();
			AtribuiPermissoes();
			PreferenciasDeColunasCache.AplicaPreferencias( GetType().Name , grid.Columns );
			DataGridFacilities.WrapColumnHeaders( grid );
		}

		/// <summary>
		/// KeyPreview is on, so the form sees these keys before the focused control does.
		/// </summary>
		void view_KeyDown(object sender, KeyEventArgs e) {
			switch ( e.KeyCode ) {
				case Keys.Insert: {
					if ( btIncluir.Enabled ) {
						btIncluir_Click( btIncluir , null );
					}
					break;
				}
				case Keys.Delete: {
					// Delete acts only while the grid has focus, so Delete typed in the search box
					// still edits text.
					if ( grid.Focused && btExcluir.Enabled ) {
						btExcluir_Click( btExcluir , null );
					}
					break;
				}
				case Keys.F2: {
					if ( btAlterar.Enabled ) {
						btAlterar_Click( btAlterar , null );
					}
					break;
				}
				case Keys.F5: {
					btAtualizar_Click( btAtualizar , null );
					break;
				}
				case Keys.Escape: {
					Close();
					break;
				}
			}
		}

		void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
			viewModel.OrdenaFaturas( grid.Columns[e.ColumnIndex].DataPropertyName );
		}

		/// <summary>
		/// Opens the edit form when editing is allowed, otherwise the read-only consultation.
		/// </summary>
		void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
			if ( btAlterar.Enabled ) {
				btAlterar_Click( btAlterar , null );
			}else {
				mnConsultar_Click( mnConsultar , null );
			}
		}

		/// <summary>
		/// Only the last row of the grid is drawn in bold; every other row keeps its default style.
		/// </summary>
		void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
			if ( grid.RowCount == 0 ) {
				return;
			}

			if ( e.RowIndex != grid.Rows.Count - 1 ) {
				return;
			}

			e.CellStyle.Font = Fontes.Bold;
		}

		void treeView_AfterSelect(object sender, TreeViewEventArgs e) {
			try {
				showWaitCursor();

				var node = treeView.SelectedNode;

				// The root passes (0, 0), a year passes (0, year), a month passes (month, year);
				// for example a month node with Tag 3 under a year node with Tag 2023 gives (3,
				// 2023).
				switch ( node.Level ) {
					case 0: {
						viewModel.AtribuiMesEAno( 0 , 0 );
						break;
					}
					case 1: {
						viewModel.AtribuiMesEAno( 0 , (int)node.Tag );
						break;
					}
					case 2: {
						viewModel.AtribuiMesEAno( (int)node.Tag , (int)node.Parent.Tag );
						break;
					}
				}

				// After each reload the first row is selected.
				DataGridFacilities.SelectRow( grid , 0 );
			}
			catch( Exception ex ) {
				showMessage( ex );
			}
			finally {
				showDefaultCursor();
			}
		}

		void grid_Leave(object sender, EventArgs e) {
			grid.ClearSelection();
		}

		void grid_Enter(object sender, EventArgs e) {
			DataGridFacilities.SelectRow(grid, 0);
		}

		void btIncluir_Click(object sender, EventArgs e) {
			viewModel.IncluiFatura();
		}

		void btAlterar_Click(object sender, EventArgs e) {
			viewModel.AlteraFatura( DataGridFacilities.SelectedIndexes( grid ) );
		}

		void btExcluir_Click(object sender, EventArgs e) {
			// Keeps the scroll position across the delete, clamped to the new row count: if row 40
			// was first shown and only 30 rows remain, row 29 becomes the first shown.
			int scrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;

			viewModel.ExcluiFatura( DataGridFacilities.SelectedIndexes( grid ) );

			if ( scrollingRowIndex >= 0 && grid.RowCount > 0 ) {
				grid.FirstDisplayedScrollingRowIndex = Math.Min( scrollingRowIndex , grid.RowCount - 1 );
			}
		}

		void mnConsultar_Click(object sender, EventArgs e) {
			viewModel.ConsultaFatura( DataGridFacilities.SelectedIndexes( grid ) );
		}

		private void btAtualizar_Click(object sender, EventArgs e) {
			try {
				showWaitCursor();
				// Reloads the shared caches and clears the local invoice and e-mail account caches
				// before the view model reloads its data.
				Cache.Atualiza( new List<CacheBase>() {
					Cache.EmpresaCache,
					Cache.AnoAgricolaCache,
					Cache.UnidadeDeNegocioCache
				} );
				CacheLocal.FaturasPadrao = null;
				CacheLocal.ContasDeEmail = null;
				viewModel.Atualiza();
			}
			catch( Exception ex ) {
				showMessage( ex );
			}
			finally {
				showDefaultCursor();
			}
		}


		private void mnExcel_Click(object sender, EventArgs e) {
			try {
				MesEAnoDTO mesEAno = null;

				// The month/year suffix is added to the export title only when the selected node
				// is a month whose Tag is a MesEAnoDTO.
				if ( treeView.SelectedNode != null && treeView.SelectedNode.Level == 2 ) {
					mesEAno = treeView.SelectedNode.Tag as MesEAnoDTO;
				}

				var nomeDaTela = Text;

				if ( mesEAno != null ) {
					nomeDaTela += " - " + mesEAno.MesAsString + "/" + mesEAno.AnoAsString;
				}

				ExcelUtility.XlsViewer.View( grid , Context.NomeDoAplicativo , nomeDaTela );
			}
			catch( Exception ex ) {
				showMessage( ex );
			}
			finally {
				showDefaultCursor();
			}
		}

		void mConsultarLancamentoContabil_Click(object sender, EventArgs e) {
			viewModel.ConsultaLancamentoContabil( DataGridFacilities.SelectedIndexes( grid ) );
		}

		void btAlterarModeloDeEmail_Click(object sender, EventArgs e) {
			viewModel.AlteraModeloDeEmail();
		}

		void btEnviarPorEmail_Click(object sender, EventArgs e) {
			viewModel.EnviaFaturasPorEmail( DataGridFacilities.SelectedIndexes( grid ) );
		}

		private void mnConsultarLog_Click(object sender, EventArgs e) {
			viewModel.ConsultaLog( DataGridFacilities.SelectedIndexes( grid ) );
		}

		void miListaFaturas_Click(object sender, EventArgs e) {
			try {
				MesEAnoDTO mesEAno = null;

				if ( treeView.SelectedNode != null && treeView.SelectedNode.Level == 2 ) {
					mesEAno = treeView.SelectedNode.Tag as MesEAnoDTO;
				}

				var nomeDaTela = Text;

				if ( mesEAno != null ) {
					nomeDaTela += " - " + mesEAno.MesAsString + "/" + mesEAno.AnoAsString;
				}

				exportToPdf( grid , nomeDaTela , null , Context.NomeDoAplicativo , false );
			}
			catch( Exception ex ) {
				showMessage( ex );
			}
			finally {
				showDefaultCursor();
			}
		}

		void miFaturaDetalhada_Click(object sender, EventArgs e) {
			viewModel.ExportaFaturaParaPdf( DataGridFacilities.SelectedIndexes( grid ) );
		}

		void btGerarArquivoDeRemessa_Click(object sender, EventArgs e) {
			viewModel.GeraArquivoDeRemessa( DataGridFacilities.SelectedIndexes( grid ) );
		}

		private void mnSelecionarColunas_Click(object sender, EventArgs e) {
			var f = new FSelecionaColunas( GetType().Name , grid.Columns );

			if ( f.ShowDialog() != DialogResult.OK ) {
				return;
			}

			grid.Refresh();
		}

		/// <summary>
		/// Tick fires once after typing pauses for the timer interval; the timer is stopped first
		/// so one pause gives one search.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e) {
			try {
				timer.Stop();
				showWaitCursor();
				viewModel.TextoParaBusca = tbLocalizar.Text;
			}
			catch( Exception ex ) {
				showMessage( ex );
			}
			finally {
				showDefaultCursor();
			}
		}

		private void tbLocalizar_KeyDown(object sender, KeyEventArgs e) {

			// With no rows there is nothing to move to, so the keys stay with the text box.
			if ( grid.RowCount == 0 ) {
				return;
			}

			switch ( e.KeyCode ) {
				case Keys.Up: {
					grid.Focus();
					// Focus moves to the grid and the arrow is re-sent so that it moves the grid's
					// row selection instead of the caret.
					SendKeys.Send( "{UP}" );
					break;
				}
				case Keys.Down: {
					grid.Focus();
					SendKeys.Send( "{DOWN}" );
					break;
				}
			}

			e.Handled = false;
		}

		/// <summary>
		/// Every keystroke restarts the countdown, so typing quickly runs a single search with the
		/// final text rather than one per character.
		/// </summary>
		private void tbLocalizar_TextChanged(object sender, EventArgs e) {
			timer.Stop();
			timer.Start();
		}
	}
}
