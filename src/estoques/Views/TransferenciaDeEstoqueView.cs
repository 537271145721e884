/*
 * Stock transfer dialog that hands its values and actions to a TransferenciaDeEstoqueViewModel,
 * created in the constructor with this form and the incoming DTO. On Load it first assigns the
 * lookup and combo data sources and then binds the controls to view-model properties, so bound ids
 * and selected values have lists to match against. Button clicks either call view-model methods
 * (save, pick a lot) or reset view-model properties directly. The form also exposes
 * SelecionaLoteDeEstoque, which shows a modal lot picker and returns its choice.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Interop;
using DataTransfer.DTO;
using IxsaVan.components;
using IxsaVan.estoques.ViewModels;
using IxsaVan.generico;
using IxsaVan.Views;

namespace IxsaVan.estoques.Views
{
    public partial class TransferenciaDeEstoqueView : GenericFormModal, Interfaces.ITransferenciaDeEstoqueView, IView
    {
        private readonly TransferenciaDeEstoqueViewModel viewModel;

        public TransferenciaDeEstoqueView(TransferenciaDeEstoqueDTO transferencia)
        {
            InitializeComponent();
            // InitializeComponent runs first so the controls exist before anything touches them;
            // the view-model receives this form as its view.
            viewModel = new TransferenciaDeEstoqueViewModel(this, transferencia);
        }

        public override void AtribuiDataSources()
        {
            lookupLocalDeOrigem.DataSource = viewModel.LocaisDeOrigem;
            lookupLocalDeDestino.DataSource = viewModel.LocaisDeDestino;
            lookupItemDeEstoque.DataSource = viewModel.ItensDeEstoque;
            cbAnoAgricola.DataSource = viewModel.AnosAgricolas;
            cbSafra.DataSource = viewModel.Safras;
        }


        public override void AtribuiDataBindings()
        {
            // Selected ids write back to the view-model on every change, while the paired name
            // bindings use Never, so they only display text and never write it back.
            lookupLocalDeOrigem.DataBindings.Add("SelectedId", viewModel, "IdLocalDeOrigem", true,
                DataSourceUpdateMode.OnPropertyChanged);
            lookupLocalDeOrigem.TextBox.DataBindings.Add("Text", viewModel, "NomeDoLocalDeOrigem", true,
                DataSourceUpdateMode.Never);
            lookupLocalDeDestino.DataBindings.Add("SelectedId", viewModel, "IdLocalDeDestino", true,
                DataSourceUpdateMode.OnPropertyChanged);
            lookupLocalDeDestino.TextBox.DataBindings.Add("Text", viewModel, "NomeDoLocalDeDestino", true,
                DataSourceUpdateMode.Never);
            lookupItemDeEstoque.DataBindings.Add("SelectedId", viewModel, "IdItemDeEstoque", true,
                DataSourceUpdateMode.OnPropertyChanged);
            lookupItemDeEstoque.TextBox.DataBindings.Add("Text", viewModel, "NomeDoItemDeEstoque", true,
                DataSourceUpdateMode.Never);
            tbDescricaoDoLote.DataBindings.Add("Text", viewModel, "DescricaoDoLote", true, DataSourceUpdateMode.Never);
            tbDataReferencia.TextBox.DataBindings.Add("Text", viewModel, "DataReferencia", true,
                DataSourceUpdateMode.OnPropertyChanged);
            tbNumeroDocumento.DataBindings.Add("Text", viewModel, "NumeroDocumento", true,
                DataSourceUpdateMode.OnPropertyChanged);
            // Quantity writes back only on validation and is displayed with grouping and at most
            // four decimals, e.g. 1234.5 shows as 1,234.5 under a culture that groups with commas.
            tbQuantidade.DataBindings.Add("Text", viewModel, "Quantidade", true, DataSourceUpdateMode.OnValidation, null,
                "#,##0.####");
            cbAnoAgricola.DataBindings.Add("SelectedValue", viewModel, "IdAnoAgricola", true,
                DataSourceUpdateMode.OnPropertyChanged);
            // Safra binds SelectedItem, while the year combo binds SelectedValue, which resolves
            // through its Id value member.
            cbSafra.DataBindings.Add("SelectedItem", viewModel, "Safra", true, DataSourceUpdateMode.OnPropertyChanged);
            tbObservacoes.DataBindings.Add("Text", viewModel, "Observacoes", true, DataSourceUpdateMode.OnValidation);
            lbNumeroDeCaracteresDocumento.DataBindings.Add("Text", viewModel, "NumeroDeCaracteresDocumento");
            // Each label and its panel bind to the same flag, so they show or hide together.
            lbLote.DataBindings.Add("Visible", viewModel, "IsLoteLoteVisivel");
            panelLote.DataBindings.Add("Visible", viewModel, "IsLoteLoteVisivel");
            lbAnoAgricola.DataBindings.Add("Visible", viewModel, "IsAnoESafraVisiveis");
            panelAnoAgricola.DataBindings.Add("Visible", viewModel, "IsAnoESafraVisiveis");
            lbSafra.DataBindings.Add("Visible", viewModel, "IsAnoESafraVisiveis");
            panelSafra.DataBindings.Add("Visible", viewModel, "IsAnoESafraVisiveis");
        }

        public LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque)
        {
            var selecaoLote = new SelecaoDeLoteDeEstoqueView(itemDeEstoque);

            // The picker is a WPF window, so its owner is set through the interop helper to this
            // form's window handle before it is shown modally.
            new WindowInteropHelper(selecaoLote).Owner = Handle;
            selecaoLote.ShowDialog();

            // DialogResult is nullable here: null and false both mean no lot was chosen and yield
            // null.
            if (!selecaoLote.DialogResult.GetValueOrDefault())
            {
                return null;
            }

            return selecaoLote.LoteSelecionado;
        }

        #region Eventos

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            viewModel.Salva();
        }

        private void tbQuantidade_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(tbQuantidade.Text))
            {
                // Empty text is replaced with 0 so the on-validation binding to Quantidade
                // receives a number instead of an empty string.
                tbQuantidade.Text = "0";
            }
        }

        private void btSelecionarLote_Click(object sender, EventArgs e)
        {
            viewModel.SelecionaLoteDeEstoque();
        }

        private void btLimparAnoAgricola_Click(object sender, EventArgs e)
        {
            // The year is cleared through the view-model property rather than through the combo
            // itself.
            viewModel.IdAnoAgricola = null;
        }

        private void btLimparSafra_Click(object sender, EventArgs e)
        {
            // Safra is reset to an empty string, not to null.
            viewModel.Safra = string.Empty;
        }

        #endregion
    }
}
