/*
 * Edit dialog for a beneficiamento record that owns a BeneficiamentoViewModel, created in the
 * constructor with this form as its view. On Load the form first points the lookups and grid at
 * the view model's collections, then binds the controls to its properties, and only then applies
 * consultation mode if asked. Buttons, link labels and grid events forward to view-model methods.
 * The public selection and edit methods open WPF windows owned by this form and report a cancelled
 * window as null or false.
 */
using IxsaVan.components;
using IxsaVan.estoques.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static IxsaVan.estoques.ViewModels.BeneficiamentoViewModel;

namespace IxsaVan.estoques.Views {
    public partial class BeneficiamentoView : generico.GenericFormModal, Interfaces.IBeneficiamentoView {
        private readonly BeneficiamentoViewModel viewModel;

        public BeneficiamentoView(DataTransfer.DTO.BeneficiamentoDTO beneficiamento, bool modoConsulta) {
            InitializeComponent();
            // The view model is built after InitializeComponent and receives this form as its
            // view, so controls exist before it can use them.
            this.viewModel = new BeneficiamentoViewModel(this, beneficiamento, modoConsulta);
        }

        public override void AtribuiDataSources() {
            tbNomeDoLocalDeArmazenagemDaMateriaPrima.DataSource = viewModel.OpcoesDeLocaisDeArmazenagem;
            tbNomeDaMateriaPrima.DataSource = viewModel.OpcoesDeMateriasPrimas;
            // This replaces the designer's bindingSource; grid columns find their data through
            // DataPropertyName matching ProdutoVM properties.
            gridProdutos.DataSource = viewModel.Produtos;
        }

        public override void AtribuiDataBindings() {
            lbId.DataBindings.Add("Text", viewModel, "Id");
            tbDataReferencia.TextBox.DataBindings.Add("Text", viewModel, "Data", true, DataSourceUpdateMode.OnPropertyChanged);
            // Name texts never write back; the chosen record reaches the view model only through
            // the SelectedId bindings further down.
            tbNomeDoLocalDeArmazenagemDaMateriaPrima.TextBox.DataBindings.Add("Text", viewModel, "NomeDoLocalDeArmazenagemDaMateriaPrima", true, DataSourceUpdateMode.Never);
            tbNomeDaMateriaPrima.TextBox.DataBindings.Add("Text", viewModel, "NomeDaMateriaPrima", true, DataSourceUpdateMode.Never);
            tbDescricaoDoLoteDeProduto.DataBindings.Add("Text", viewModel, "DescricaoDoLoteDeMateriaPrima", true, DataSourceUpdateMode.Never);
            // Writes back only when the box validates, parsed and shown with the two-decimal
            // "#,##0.00" format.
            tbQuantidadeDeMateriaPrima.DataBindings.Add("Text", viewModel, "QuantidadeDeMateriaPrima", true, DataSourceUpdateMode.OnValidation, null, "#,##0.00");
            lbRendimentoTotalDeProduto.DataBindings.Add("Text", viewModel, "RendimentoTotalDeProduto", true, DataSourceUpdateMode.OnPropertyChanged, null, "#,##0.00");
            lbQuantidadeTotalDeProduto.DataBindings.Add("Text", viewModel, "QuantidadeTotalDeProduto", true, DataSourceUpdateMode.OnPropertyChanged, null, "#,##0.00");
            tbNomeDaMateriaPrima.DataBindings.Add("SelectedId", viewModel, "IdMateriaPrima", true, DataSourceUpdateMode.OnPropertyChanged);
            tbNomeDoLocalDeArmazenagemDaMateriaPrima.DataBindings.Add("SelectedId", viewModel, "IdLocalDeArmazenagemDaMateriaPrima", true, DataSourceUpdateMode.OnPropertyChanged);

            lbRotuloId.DataBindings.Add("Visible", viewModel, "IsIdVisivel");
            lbId.DataBindings.Add("Visible", viewModel, "IsIdVisivel");

            lbLoteDeProduto.DataBindings.Add("Visible", viewModel, "IsLoteDeMateriaPrimaVisivel");
            panelLoteDeProduto.DataBindings.Add("Visible", viewModel, "IsLoteDeMateriaPrimaVisivel");
        }

        public override void AplicaModoConsulta() {
            // Calls the generic consultation routine on the whole form, then forces the cancel
            // button visible and relabels it so a read-only dialog can still be closed.
            AplicaModoConsulta(this);
            btCancelar.Visible = true;
            btCancelar.Text = "Fechar";
        }

        public List<DataTransfer.DTO.ItemDeEstoqueDTO> SelecionaItensDeEstoque(List<DataTransfer.DTO.ItemDeEstoqueDTO> itensDeEstoque) {
            var view = new selecao.Views.SelecaoDeItensDeEstoqueView(itensDeEstoque);
            // These are WPF windows, so ownership is set through the WinForms handle, which keeps
            // them modal over this form.
            new System.Windows.Interop.WindowInteropHelper(view).Owner = this.Handle;
            view.ShowDialog();

            // DialogResult is a nullable bool; a window closed without a result gives null, read
            // here as false, and the method returns null.
            if(!view.DialogResult.GetValueOrDefault())
                return null;

            return view.ItensSelecionados;
        }

        public DataTransfer.DTO.LoteDeEstoqueDTO SelecionaLoteDeEstoque(DataTransfer.DTO.ItemDeEstoqueDTO itemDeEstoque) {
            var view = new IxsaVan.Views.SelecaoDeLoteDeEstoqueView(itemDeEstoque);
            new System.Windows.Interop.WindowInteropHelper(view).Owner = this.Handle;
            view.ShowDialog();

            if(!view.DialogResult.GetValueOrDefault())
                return null;

            return view.LoteSelecionado;
        }

        public bool EditaLoteDeEstoque(DataTransfer.DTO.LoteDeEstoqueDTO lote, bool isModoConsulta) {
            var view = new IxsaVan.Views.LoteDeEstoqueView(lote, isModoConsulta);
            new System.Windows.Interop.WindowInteropHelper(view).Owner = this.Handle;
            view.ShowDialog();

            return view.DialogResult.GetValueOrDefault();
        }
        private void view_Load(object sender, EventArgs e) {
            AtribuiDataSources();
            // Bindings come after data sources so the lookup SelectedId bindings have their option
            // lists.
            AtribuiDataBindings();

            if(viewModel.IsModoConsulta)
                AplicaModoConsulta();
        }

        private void btSalvar_Click(object sender, EventArgs e) {
            viewModel.Salva();
        }
        private void tbQuantidadeBeneficiada_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            // An empty box becomes "0" instead of being left empty for the OnValidation binding.
            if(String.IsNullOrEmpty(tbQuantidadeDeMateriaPrima.Text))
                tbQuantidadeDeMateriaPrima.Text = "0";
        }

        private void gridProdutos_KeyDown(object sender, KeyEventArgs e) {
            if(gridProdutos.SelectedCells.Count == 0)
                return;

            if(e.KeyCode == Keys.Delete)
                lbExcluir_Click(lbExcluir, null);
        }
        private void lbIncluir_Click(object sender, EventArgs e) {
            viewModel.IncluiProdutos();

            // Selects the new last row, e.g. with 3 rows it selects index 2, then focuses the
            // grid.
            Facilities.classes.DataGridFacilities.SelectRow(gridProdutos, gridProdutos.RowCount - 1);
            gridProdutos.Focus();
        }

        private void lbExcluir_Click(object sender, EventArgs e) {
            if(gridProdutos.SelectedCells.Count == 0)
                return;

            // Only the first selected cell counts, since MultiSelect is off and selection is by
            // cell.
            int rowIndex = gridProdutos.SelectedCells[0].RowIndex;

            if(rowIndex < 0)
                return;

            viewModel.ExcluiProduto(rowIndex);
        }

        private void gridProdutos_Leave(object sender, EventArgs e) {
            // Clearing on leave means Excluir does nothing until a cell is chosen again.
            gridProdutos.ClearSelection();
        }

        private void btSelecionarLoteDeMateriaPrima_Click(object sender, EventArgs e) {
            viewModel.SelecionaLoteDeEstoqueDeMateriaPrima();
        }

        private void gridProdutos_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if(e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            var column = gridProdutos.Columns[e.ColumnIndex];
            // The grid row index is used directly as the index into Produtos, so both must stay in
            // the same order.
            var produtoVM = viewModel.Produtos[e.RowIndex];

            if(produtoVM == null)
                return;

            // Only the three link columns open a selection; clicks in Quantidade or Rendimento
            // fall through with no action, and focus returns to the grid after each dialog.
            switch(column.DataPropertyName) {
                case "NomeDoItemDeEstoque":
                    produtoVM.SelecionaItemDeEstoque();
                    gridProdutos.Focus();
                    break;
                case "NomeDoLocalDeArmazenagem":
                    produtoVM.SelecionaLocalDeArmazenagem();
                    gridProdutos.Focus();
                    break;
                case "NumeroDoLote":
                    produtoVM.SelecionaLoteDeEstoque();
                    gridProdutos.Focus();
                    break;
            }
        }
    }
}
