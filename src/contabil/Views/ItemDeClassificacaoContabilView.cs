/*
 * A modal dialog edits one accounting classification item. The constructor builds the controls and
 * passes this form, the item and the company id to a view model. On Load, text boxes are bound to
 * the view model's descriptions and value, and the optional rows' visibility is bound to its
 * flags. Buttons and Alt shortcuts forward to view-model methods, and Finaliza is the commit path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.contabil.ViewModels;
using IxsaVan.generico;

namespace IxsaVan.contabil.Views
{
    public partial class ItemDeClassificacaoContabilView : GenericFormModal
    {
        private readonly ItemDeClassificacaoContabilViewModel viewModel;
        
        /// <summary>
        /// The controls are created before the view model, which receives this form together with
        /// the item and the company id.
        /// </summary>
        public ItemDeClassificacaoContabilView(ClassificacaoContabilDTO.Item item, int idEmpresa)
        {
            InitializeComponent();
            viewModel = new ItemDeClassificacaoContabilViewModel(this, item, idEmpresa);
        }

        /// <summary>
        /// Runs once from Load; a second call would throw, because a control cannot hold two
        /// bindings for the same property.
        /// </summary>
        public override void AtribuiDataBindings()
        {
            tbContaContabil.DataBindings.Add("Text", viewModel, "DescricaoDaContaContabil");
            tbCentroDeCustos.DataBindings.Add("Text", viewModel, "DescricaoDoCentroDeCustos");
            tbUnidadeDeNegocio.DataBindings.Add("Text", viewModel, "DescricaoDaUnidadeDeNegocio");
            tbImovelRural.DataBindings.Add("Text", viewModel, "DescricaoDoImovelRural");
            // Valor is written back only when the box validates, and it is shown with two
            // decimals, so 1234.5 appears as 1234.50 plus the culture's group separator.
            tbValor.DataBindings.Add("Text", viewModel, "Valor", true, DataSourceUpdateMode.OnValidation, null, "#,##0.00");
            // The label and panel of each optional row bind to the same flag, so they show and
            // hide together.
            lbCentroDeCustos.DataBindings.Add("Visible", viewModel, "IsCentroDeCustosVisivel");
            panelCentroDeCustos.DataBindings.Add("Visible", viewModel, "IsCentroDeCustosVisivel");
            lbUnidadeDeNegocio.DataBindings.Add("Visible", viewModel, "IsUnidadeDeNegocioVisivel");
            panelUnidadeDeNegocio.DataBindings.Add("Visible", viewModel, "IsUnidadeDeNegocioVisivel");
            lbImovelRural.DataBindings.Add("Visible", viewModel, "IsImovelRuralVisivel");
            panelImovelRural.DataBindings.Add("Visible", viewModel, "IsImovelRuralVisivel");
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataBindings();
        }

        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Alt combinations are handled; Alt+C closes the dialog without calling Finaliza.
            if (!e.Alt) return;
            switch (e.KeyCode)
            {
                case Keys.C:
                    Close();
                    break;

                case Keys.O:
                    // Alt+O goes through the same handler as the button, so both paths run
                    // Finaliza; the focused box is validated first, as a click would, so its
                    // binding writes the typed value back.
                    if (Validate()) btOk_Click(btOk, null);
                    break;
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            viewModel.Finaliza();
        }

        private void btSelecionarContaContabil_Click(object sender, EventArgs e)
        {
            viewModel.SelecionaContaContabil();
        }

        private void btSelecionarCentroDeCustos_Click(object sender, EventArgs e)
        {
            viewModel.SelecionaCentroDeCustos();
        }

        private void btSelecionarUnidadeDeNegocio_Click(object sender, EventArgs e)
        {
            viewModel.SelecionaUnidadeDeNegocio();
        }

        /// <summary>
        /// This handler is attached in InitializeComponent, before Load adds the Valor binding, so
        /// it runs first and turns blank or whitespace text into "0" for the binding to parse.
        /// </summary>
        private void numericTextBox_Validating(object sender, CancelEventArgs e)
        {
            var tb = sender as components.NumericTextBox;
            if (tb.Text != null && tb.Text.Trim().Length != 0) return;
            tb.Text = "0";
        }

        private void btSelecionarImovelRural_Click(object sender, EventArgs e)
        {
            viewModel.SelecionaImovelRural();
        }

        private void btDesvincularImovelRural_Click(object sender, EventArgs e)
        {
            viewModel.DesvinculaImovelRural();
        }
    }
}
