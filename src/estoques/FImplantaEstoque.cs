/*
 * Records an opening stock balance for an item held in a DTO passed in by the caller. The
 * constructor sets the DTO's reference date to today. Load binds the form's fields to the DTO. On
 * save, the quantity and total value are checked and the DTO is sent to the service, and the
 * dialog closes with OK only if that call succeeds.
 */
using Domain.dto;
using Facilities.classes;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WebserviceClients.Services;
using IxsaVan.components;
using IxsaVan.generico;

namespace IxsaVan.estoques
{
    public class FImplantaEstoque : GenericFormModal
    {
        private readonly ImplantacaoDeEstoqueDTO implantacao;

        public FImplantaEstoque(ImplantacaoDeEstoqueDTO implanteDeEstoqueDTO)
        {
            InitializeComponent();

            implantacao = implanteDeEstoqueDTO;

            // This changes the caller's DTO directly, so the date defaults to today even if it
            // already held a value.
            implantacao.DataReferencia = DateTime.Today;
        }

        /// <summary>
        /// Item and unit are shown in disabled boxes for display only. The display formats match
        /// the input controls: dd/MM/yyyy matches the 00/00/0000 mask, and the 4- and 2-decimal
        /// patterns match each NumericTextBox's AllowedDecimalPlaces. For example, a quantity of
        /// 1234.5 is shown as 1,234.5000 using the current culture's separators.
        /// </summary>
        public override void AtribuiDataBindings()
        {
            tbItem.DataBindings.Add("Text", implantacao, "NomeDoItem", true, DataSourceUpdateMode.OnPropertyChanged);
            tbUnidade.DataBindings.Add("Text", implantacao, "Unidade", true, DataSourceUpdateMode.OnPropertyChanged);

            tbData.DataBindings.Add("Text", implantacao, "DataReferencia", true, DataSourceUpdateMode.OnPropertyChanged, null, "dd/MM/yyyy");
            tbQuantidade.DataBindings.Add("Text", implantacao, "Quantidade", true, DataSourceUpdateMode.OnPropertyChanged, null, "#,##0.0000");
            tbValorUnitario.DataBindings.Add("Text", implantacao, "CustoMedio", true, DataSourceUpdateMode.OnPropertyChanged, null, "#,##0.0000");
            tbValorTotal.DataBindings.Add("Text", implantacao, "Valor", true, DataSourceUpdateMode.OnPropertyChanged, null, "#,##0.00");
        }

        /// <summary>
        /// Collects every failure before throwing, so if quantity and total are both zero the user
        /// sees two lines in one message. The unit cost is not checked.
        /// </summary>
        private void valida()
        {
            StringBuilder sb = new StringBuilder();
            if (implantacao.Quantidade <= 0)
            {
                sb.AppendLine("Quantidade não informada!");
            }
            if (implantacao.Valor <= 0)
            {
                sb.AppendLine("Valor total não informado!");
            }

            if (sb.Length > 0)
                throw new Exception(sb.ToString());
        }

        #region Eventos

        private void FImplantaEstoque_Load(object sender, EventArgs e)
        {
            AtribuiDataBindings();
        }

        /// <summary>
        /// The finally block restores the cursor even when validation throws before the wait cursor
        /// is shown. DialogResult is set only after the service call returns, so any exception
        /// leaves the dialog open with the message shown.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                valida();

                showWaitCursor();

                Estoques.SalvaImplantacaoDeEstoque(Login.SessionId, implantacao);

                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                showMessage(ex.Message);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        #endregion Eventos

        #region Designer

        private System.ComponentModel.IContainer components;
        private Button btCancelar;
        private Button btSalvar;
        private NumericTextBox tbValorTotal;
        private NumericTextBox tbValorUnitario;
        private NumericTextBox tbQuantidade;
        private TextBox tbUnidade;
        private TextBox tbItem;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label lbEmpresa;
        private Label label1;
        private MaskedTextBox tbData;
        private Label label8;
        private GroupBox groupBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btCancelar = new Button();
            btSalvar = new Button();
            tbValorTotal = new NumericTextBox();
            tbValorUnitario = new NumericTextBox();
            tbQuantidade = new NumericTextBox();
            tbUnidade = new TextBox();
            tbItem = new TextBox();
            label5 = new Label();
            label4 = new Label();
            label3 = new Label();
            lbEmpresa = new Label();
            label1 = new Label();
            tbData = new MaskedTextBox();
            label8 = new Label();
            groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // btCancelar
            // 
            btCancelar.AutoSize = true;
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.ImageAlign = ContentAlignment.MiddleLeft;
            btCancelar.Location = new Point(487, 203);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(75, 23);
            btCancelar.TabIndex = 2;
            btCancelar.Text = "&Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            // 
            // btSalvar
            // 
            btSalvar.AutoSize = true;
            btSalvar.ImageAlign = ContentAlignment.MiddleLeft;
            btSalvar.Location = new Point(406, 203);
            btSalvar.Name = "btSalvar";
            btSalvar.Size = new Size(75, 23);
            btSalvar.TabIndex = 1;
            btSalvar.Text = "&Salvar";
            btSalvar.UseVisualStyleBackColor = true;
            btSalvar.Click += new EventHandler(btSalvar_Click);
            // 
            // tbValorTotal
            // 
            tbValorTotal.AllowedDecimalPlaces = 2;
            tbValorTotal.AllowGroupSeparator = true;
            tbValorTotal.AllowNegative = false;
            tbValorTotal.AllowSpace = false;
            tbValorTotal.CustomFormat = null;
            tbValorTotal.Location = new Point(95, 151);
            tbValorTotal.Name = "tbValorTotal";
            tbValorTotal.Size = new Size(81, 21);
            tbValorTotal.TabIndex = 11;
            tbValorTotal.TextAlign = HorizontalAlignment.Right;
            // 
            // tbValorUnitario
            // 
            tbValorUnitario.AllowedDecimalPlaces = 4;
            tbValorUnitario.AllowGroupSeparator = true;
            tbValorUnitario.AllowNegative = false;
            tbValorUnitario.AllowSpace = false;
            tbValorUnitario.CustomFormat = null;
            tbValorUnitario.Location = new Point(95, 125);
            tbValorUnitario.Name = "tbValorUnitario";
            tbValorUnitario.Size = new Size(81, 21);
            tbValorUnitario.TabIndex = 9;
            tbValorUnitario.TextAlign = HorizontalAlignment.Right;
            // 
            // tbQuantidade
            // 
            tbQuantidade.AllowedDecimalPlaces = 4;
            tbQuantidade.AllowGroupSeparator = true;
            tbQuantidade.AllowNegative = false;
            tbQuantidade.AllowSpace = false;
            tbQuantidade.CustomFormat = null;
            tbQuantidade.Location = new Point(95, 99);
            tbQuantidade.Name = "tbQuantidade";
            tbQuantidade.Size = new Size(81, 21);
            tbQuantidade.TabIndex = 7;
            tbQuantidade.TextAlign = HorizontalAlignment.Right;
            // 
            // tbUnidade
            // 
            tbUnidade.Enabled = false;
            tbUnidade.Location = new Point(95, 47);
            tbUnidade.Name = "tbUnidade";
            tbUnidade.Size = new Size(81, 21);
            tbUnidade.TabIndex = 3;
            // 
            // tbItem
            // 
            tbItem.Enabled = false;
            tbItem.Location = new Point(95, 20);
            tbItem.Name = "tbItem";
            tbItem.Size = new Size(449, 21);
            tbItem.TabIndex = 1;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(20, 155);
            label5.Name = "label5";
            label5.Size = new Size(69, 13);
            label5.TabIndex = 10;
            label5.Text = "Valor total: *";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(6, 129);
            label4.Name = "label4";
            label4.Size = new Size(83, 13);
            label4.TabIndex = 8;
            label4.Text = "Valor unitário: *";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(13, 103);
            label3.Name = "label3";
            label3.Size = new Size(76, 13);
            label3.TabIndex = 6;
            label3.Text = "Quantidade: *";
            // 
            // lbEmpresa
            // 
            lbEmpresa.AutoSize = true;
            lbEmpresa.Location = new Point(39, 51);
            lbEmpresa.Name = "lbEmpresa";
            lbEmpresa.Size = new Size(50, 13);
            lbEmpresa.TabIndex = 2;
            lbEmpresa.Text = "Unidade:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = Color.Black;
            label1.Location = new Point(56, 24);
            label1.Name = "label1";
            label1.Size = new Size(33, 13);
            label1.TabIndex = 0;
            label1.Text = "Item:";
            // 
            // tbData
            // 
            tbData.HideSelection = false;
            tbData.Location = new Point(95, 72);
            tbData.Mask = "00/00/0000";
            tbData.Name = "tbData";
            tbData.PromptChar = ' ';
            tbData.Size = new Size(81, 21);
            tbData.TabIndex = 5;
            tbData.ValidatingType = typeof(DateTime);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.ForeColor = Color.Black;
            label8.Location = new Point(46, 76);
            label8.Name = "label8";
            label8.Size = new Size(43, 13);
            label8.TabIndex = 4;
            label8.Text = "Data: *";
            label8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(tbData);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(lbEmpresa);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(tbValorTotal);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(tbValorUnitario);
            groupBox1.Controls.Add(tbItem);
            groupBox1.Controls.Add(tbQuantidade);
            groupBox1.Controls.Add(tbUnidade);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(550, 185);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // FImplantaEstoque
            // 
            AcceptButton = btSalvar;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancelar;
            ClientSize = new Size(574, 235);
            Controls.Add(groupBox1);
            Controls.Add(btCancelar);
            Controls.Add(btSalvar);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FImplantaEstoque";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "043 - Implantação de saldo";
            Load += new EventHandler(FImplantaEstoque_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
