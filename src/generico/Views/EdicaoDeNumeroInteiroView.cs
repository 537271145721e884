/*
 * Dialog that edits one int. The constructor fills the box with the start value formatted for the
 * current culture. btOk_Click parses it back with that same culture and then checks the optional
 * limits. Numero is set only when every check passes, so it stays null after Cancel.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using IxsaVan.components;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// Asks for a whole number between optional limits, under the caller's title; a number outside
    /// them is refused on OK. Numero holds the number typed once the dialog closes with OK.
    /// </summary>
    public class EdicaoDeNumeroInteiroView : GenericFormModal
    {
        private readonly int? limiteInferior;
        private readonly int? limiteSuperior;

        public int? Numero { get; private set; }

        public EdicaoDeNumeroInteiroView(string titulo, int numero, int? limiteInferior, int? limiteSuperior)
        {
            InitializeComponent();
            Text = titulo;
            this.limiteInferior = limiteInferior;
            this.limiteSuperior = limiteSuperior;
            // AllowNegative is true only when there is no lower limit or the lower limit is below
            // zero.
            tbNumero.AllowNegative = !limiteInferior.HasValue || limiteInferior < 0;
            tbNumero.Text = numero.ToString("N0", CultureInfo.CurrentCulture);
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // NumberStyles.Number accepts group separators, so the "N0" text from the constructor
            // parses back. A value beyond int's range also fails here.
            if (!int.TryParse(tbNumero.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var numero))
            {
                showMessage("Número inválido!");
                return;
            }
            // A null limit makes the lifted comparison false, so it sets no bound. With a lower
            // limit of 1, a typed 0 is refused.
            if (numero < limiteInferior)
            {
                showMessage(String.Format("O número não pode ser menor que {0}!", limiteInferior));
                return;
            }
            if (numero > limiteSuperior)
            {
                showMessage(String.Format("O número não pode ser maior que {0}!", limiteSuperior));
                return;
            }
            Numero = numero;
            Fecha(true);
        }

        private Panel panel1;
        private Label lbNumero;
        private NumericTextBox tbNumero;
        private Button btOk;
        private Button btCancelar;

        private void InitializeComponent()
        {
            panel1 = new Panel();
            lbNumero = new Label();
            tbNumero = new NumericTextBox();
            btOk = new Button();
            btCancelar = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lbNumero
            // 
            lbNumero.AutoSize = true;
            lbNumero.Location = new Point(50, 33);
            lbNumero.Name = "lbNumero";
            lbNumero.Text = "Número:";
            // 
            // tbNumero
            // 
            tbNumero.Location = new Point(105, 30);
            tbNumero.Name = "tbNumero";
            tbNumero.Size = new Size(110, 21);
            tbNumero.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lbNumero);
            panel1.Controls.Add(tbNumero);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(275, 85);
            panel1.TabIndex = 0;
            // 
            // btOk
            // 
            btOk.Location = new Point(131, 109);
            btOk.Name = "btOk";
            btOk.Size = new Size(75, 23);
            btOk.TabIndex = 1;
            btOk.Text = "&Ok";
            btOk.UseVisualStyleBackColor = true;
            btOk.Click += btOk_Click;
            // 
            // btCancelar
            // 
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.Location = new Point(212, 109);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(75, 23);
            btCancelar.TabIndex = 2;
            btCancelar.Text = "Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            // 
            // EdicaoDeNumeroInteiroView
            // 
            AcceptButton = btOk;
            CancelButton = btCancelar;
            ClientSize = new Size(299, 144);
            Controls.Add(panel1);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EdicaoDeNumeroInteiroView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
