/*
 * Shows one invoice item in a modal form whose boxes are bound to an ItemDeFaturaViewModel built
 * from that item. The bindings are added on Load, and then query mode, if set, locks the fields
 * panel and hides OK. The numeric boxes write their text to the view model when validated, with
 * blank text turned into zero first. The net value box only displays. OK validates every box and
 * closes with a positive result, while Cancel closes through its DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.components;
using IxsaVan.faturamento.ViewModels;
using IxsaVan.generico;

namespace IxsaVan.faturamento.Views
{
    /// <summary>
    /// Edits one invoice item in place through ItemDeFaturaViewModel; the caller keeps a copy to
    /// restore when the dialog is cancelled.
    /// </summary>
    public class ItemDeFaturaView : GenericFormModal
    {
        private readonly ItemDeFaturaViewModel viewModel;

        private Panel panelCampos;
        private Label lbEspecificacao;
        private TextBox tbEspecificacao;
        private Label lbUnidadeDeMedida;
        private TextBox tbUnidadeDeMedida;
        private Label lbQuantidade;
        private NumericTextBox tbQuantidade;
        private Label lbPrecoUnitario;
        private NumericTextBox tbPrecoUnitario;
        private Label lbValorBruto;
        private NumericTextBox tbValorBruto;
        private Label lbValorAcrescimosEDescontos;
        private NumericTextBox tbValorAcrescimosEDescontos;
        private Label lbValorLiquido;
        private TextBox tbValorLiquido;
        private Button btOk;
        private Button btCancelar;

        public ItemDeFaturaView(FaturaDTO.Item item, bool modoConsulta)
        {
            InitializeComponent();
            viewModel = new ItemDeFaturaViewModel(item, modoConsulta);
        }

        public override void AtribuiDataBindings()
        {
            tbEspecificacao.DataBindings.Add("Text", viewModel, nameof(viewModel.Especificacao));
            tbUnidadeDeMedida.DataBindings.Add("Text", viewModel, nameof(viewModel.UnidadeDeMedida));
            // OnValidation writes a box's value to the view model only when the box is validated.
            // The N2 and N6 formats match the decimal places each box allows.
            tbQuantidade.DataBindings.Add("Text", viewModel, nameof(viewModel.Quantidade), true, DataSourceUpdateMode.OnValidation, 0, "N2");
            tbPrecoUnitario.DataBindings.Add("Text", viewModel, nameof(viewModel.PrecoUnitario), true, DataSourceUpdateMode.OnValidation, 0, "N6");
            tbValorBruto.DataBindings.Add("Text", viewModel, nameof(viewModel.ValorBruto), true, DataSourceUpdateMode.OnValidation, 0, "N2");
            tbValorAcrescimosEDescontos.DataBindings.Add("Text", viewModel, nameof(viewModel.ValorAcrescimosEDescontos), true, DataSourceUpdateMode.OnValidation, 0, "N2");
            tbValorLiquido.DataBindings.Add("Text", viewModel, nameof(viewModel.ValorLiquido), true, DataSourceUpdateMode.Never, 0, "N2");
        }

        public override void AplicaModoConsulta()
        {
            AplicaModoConsulta(panelCampos);
            btOk.Visible = false;
            btCancelar.Text = "Fechar";
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataBindings();
            if (viewModel.IsModoConsulta)
            {
                AplicaModoConsulta();
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Validating the focused box first pushes a value still being typed to the item.
            ValidateChildren();
            Fecha(true);
        }

        /// <summary>
        /// This handler is subscribed in InitializeComponent, before the binding subscribes on
        /// Load, so it runs first and the binding parses "0" instead of an empty string.
        /// </summary>
        private void numericTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var textBox = (NumericTextBox)sender;
            if (string.IsNullOrWhiteSpace(textBox.Text))
            {
                textBox.Text = "0";
            }
        }

        /// <summary>
        /// The campo helper lays out rows 28 pixels apart starting at y = 12, with each label 3
        /// pixels lower. After the seven rows linha is 208, which sets the panel height, puts the
        /// buttons at 216 and makes the client area 250 high.
        /// </summary>
        private void InitializeComponent()
        {
            panelCampos = new Panel();
            lbEspecificacao = new Label();
            tbEspecificacao = new TextBox();
            lbUnidadeDeMedida = new Label();
            tbUnidadeDeMedida = new TextBox();
            lbQuantidade = new Label();
            tbQuantidade = new NumericTextBox();
            lbPrecoUnitario = new Label();
            tbPrecoUnitario = new NumericTextBox();
            lbValorBruto = new Label();
            tbValorBruto = new NumericTextBox();
            lbValorAcrescimosEDescontos = new Label();
            tbValorAcrescimosEDescontos = new NumericTextBox();
            lbValorLiquido = new Label();
            tbValorLiquido = new TextBox();
            btOk = new Button();
            btCancelar = new Button();
            panelCampos.SuspendLayout();
            SuspendLayout();

            var linha = 12;
            Action<Label, string, Control, int> campo = (rotulo, texto, controle, largura) =>
            {
                rotulo.AutoSize = true;
                rotulo.Location = new Point(12, linha + 3);
                rotulo.Text = texto;
                controle.Location = new Point(150, linha);
                controle.Size = new Size(largura, 20);
                panelCampos.Controls.Add(rotulo);
                panelCampos.Controls.Add(controle);
                linha += 28;
            };

            tbEspecificacao.ReadOnly = true;
            tbEspecificacao.TabStop = false;
            campo(lbEspecificacao, "Especificação:", tbEspecificacao, 360);
            tbUnidadeDeMedida.ReadOnly = true;
            tbUnidadeDeMedida.TabStop = false;
            campo(lbUnidadeDeMedida, "Unidade de medida:", tbUnidadeDeMedida, 80);
            tbQuantidade.AllowedDecimalPlaces = 2;
            tbQuantidade.AllowGroupSeparator = true;
            campo(lbQuantidade, "Quantidade:", tbQuantidade, 120);
            tbPrecoUnitario.AllowedDecimalPlaces = 6;
            tbPrecoUnitario.AllowGroupSeparator = true;
            campo(lbPrecoUnitario, "Preço unitário:", tbPrecoUnitario, 120);
            tbValorBruto.AllowedDecimalPlaces = 2;
            tbValorBruto.AllowGroupSeparator = true;
            campo(lbValorBruto, "Valor bruto:", tbValorBruto, 120);
            tbValorAcrescimosEDescontos.AllowedDecimalPlaces = 2;
            tbValorAcrescimosEDescontos.AllowGroupSeparator = true;
            tbValorAcrescimosEDescontos.AllowNegative = true;
            campo(lbValorAcrescimosEDescontos, "Acréscimos/descontos:", tbValorAcrescimosEDescontos, 120);
            tbValorLiquido.ReadOnly = true;
            tbValorLiquido.TabStop = false;
            tbValorLiquido.TextAlign = HorizontalAlignment.Right;
            campo(lbValorLiquido, "Valor líquido:", tbValorLiquido, 120);

            tbQuantidade.Validating += numericTextBox_Validating;
            tbPrecoUnitario.Validating += numericTextBox_Validating;
            tbValorBruto.Validating += numericTextBox_Validating;
            tbValorAcrescimosEDescontos.Validating += numericTextBox_Validating;

            panelCampos.Location = new Point(0, 0);
            panelCampos.Size = new Size(530, linha);

            btOk.Location = new Point(360, linha + 8);
            btOk.Size = new Size(75, 23);
            btOk.Text = "&Ok";
            btOk.Click += btOk_Click;
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.Location = new Point(441, linha + 8);
            btCancelar.Size = new Size(75, 23);
            btCancelar.Text = "&Cancelar";

            AcceptButton = btOk;
            CancelButton = btCancelar;
            ClientSize = new Size(530, linha + 42);
            Controls.Add(panelCampos);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Item da fatura";
            Load += view_Load;
            panelCampos.ResumeLayout(false);
            panelCampos.PerformLayout();
            ResumeLayout(false);
        }
    }
}
