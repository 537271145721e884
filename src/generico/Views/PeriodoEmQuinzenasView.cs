/*
 * Loads each Quinzena into a month picker showing MM/yyyy and a two-entry combo. On OK the two
 * choices are compared as integers, and they are written back only when the start is not later
 * than the end. The Quinzena objects are changed in place, so the caller reads the result from the
 * instances it passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Type;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// Edits a period made of two fortnights (month, year and 1st or 2nd half). On OK the choice is
    /// written into the two Quinzena objects given; a start after the end is refused.
    /// </summary>
    public class PeriodoEmQuinzenasView : GenericFormModal
    {
        private readonly Quinzena quinzenaInicial;
        private readonly Quinzena quinzenaFinal;

        public PeriodoEmQuinzenasView(Quinzena quinzenaInicial, Quinzena quinzenaFinal)
        {
            InitializeComponent();
            this.quinzenaInicial = quinzenaInicial;
            this.quinzenaFinal = quinzenaFinal;
            mostra(quinzenaInicial, tbMesInicial, cbQuinzenaInicial);
            mostra(quinzenaFinal, tbMesFinal, cbQuinzenaFinal);
        }

        private static void mostra(Quinzena quinzena, DateTimePicker mes, ComboBox numero)
        {
            // A fortnight not filled yet (year 0) starts at the current month.
            mes.Value = quinzena.Ano > 0 ? new DateTime(quinzena.Ano, quinzena.Mes, 1) : DateTime.Today;
            // Any Numero other than 2, including 0 on an unfilled fortnight, selects the first
            // half.
            numero.SelectedIndex = quinzena.Numero == 2 ? 1 : 0;
        }

        private static void atribui(Quinzena quinzena, DateTimePicker mes, ComboBox numero)
        {
            quinzena.Ano = mes.Value.Year;
            quinzena.Mes = mes.Value.Month;
            // Combo index 0 or 1 becomes Numero 1 or 2; only the picker's year and month are used.
            quinzena.Numero = numero.SelectedIndex + 1;
        }

        private static int ordem(DateTimePicker mes, ComboBox numero)
        {
            // Each month counts as two steps, so the second half of a month sorts just before the
            // first half of the next: year 10 month 12 2nd half gives (10*12+12)*2+1 = 265, year
            // 11 month 1 1st half gives (11*12+1)*2 = 266.
            return (mes.Value.Year * 12 + mes.Value.Month) * 2 + numero.SelectedIndex;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Equal values pass, so start and end may be the same fortnight.
            if (ordem(tbMesInicial, cbQuinzenaInicial) > ordem(tbMesFinal, cbQuinzenaFinal))
            {
                showMessage("Quinzena inicial maior que quinzena final!");
                return;
            }
            atribui(quinzenaInicial, tbMesInicial, cbQuinzenaInicial);
            atribui(quinzenaFinal, tbMesFinal, cbQuinzenaFinal);
            Fecha(true);
        }

        private Panel panel1;
        private Label lbInicial;
        private Label lbFinal;
        private DateTimePicker tbMesInicial;
        private DateTimePicker tbMesFinal;
        private ComboBox cbQuinzenaInicial;
        private ComboBox cbQuinzenaFinal;
        private Button btOk;
        private Button btCancelar;

        private void InitializeComponent()
        {
            panel1 = new Panel();
            lbInicial = new Label();
            lbFinal = new Label();
            tbMesInicial = new DateTimePicker();
            tbMesFinal = new DateTimePicker();
            cbQuinzenaInicial = new ComboBox();
            cbQuinzenaFinal = new ComboBox();
            btOk = new Button();
            btCancelar = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lbInicial
            // 
            lbInicial.AutoSize = true;
            lbInicial.Location = new Point(16, 20);
            lbInicial.Name = "lbInicial";
            lbInicial.Text = "De:";
            // 
            // cbQuinzenaInicial
            // 
            cbQuinzenaInicial.DropDownStyle = ComboBoxStyle.DropDownList;
            cbQuinzenaInicial.Items.AddRange(new object[] { "1ª quinzena", "2ª quinzena" });
            cbQuinzenaInicial.Location = new Point(60, 17);
            cbQuinzenaInicial.Name = "cbQuinzenaInicial";
            cbQuinzenaInicial.Size = new Size(110, 21);
            cbQuinzenaInicial.TabIndex = 0;
            // 
            // tbMesInicial
            // 
            tbMesInicial.CustomFormat = "MM/yyyy";
            tbMesInicial.Format = DateTimePickerFormat.Custom;
            tbMesInicial.Location = new Point(180, 17);
            tbMesInicial.Name = "tbMesInicial";
            tbMesInicial.ShowUpDown = true;
            tbMesInicial.Size = new Size(80, 21);
            tbMesInicial.TabIndex = 1;
            // 
            // lbFinal
            // 
            lbFinal.AutoSize = true;
            lbFinal.Location = new Point(16, 53);
            lbFinal.Name = "lbFinal";
            lbFinal.Text = "Até:";
            // 
            // cbQuinzenaFinal
            // 
            cbQuinzenaFinal.DropDownStyle = ComboBoxStyle.DropDownList;
            cbQuinzenaFinal.Items.AddRange(new object[] { "1ª quinzena", "2ª quinzena" });
            cbQuinzenaFinal.Location = new Point(60, 50);
            cbQuinzenaFinal.Name = "cbQuinzenaFinal";
            cbQuinzenaFinal.Size = new Size(110, 21);
            cbQuinzenaFinal.TabIndex = 2;
            // 
            // tbMesFinal
            // 
            tbMesFinal.CustomFormat = "MM/yyyy";
            tbMesFinal.Format = DateTimePickerFormat.Custom;
            tbMesFinal.Location = new Point(180, 50);
            tbMesFinal.Name = "tbMesFinal";
            tbMesFinal.ShowUpDown = true;
            tbMesFinal.Size = new Size(80, 21);
            tbMesFinal.TabIndex = 3;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lbInicial);
            panel1.Controls.Add(cbQuinzenaInicial);
            panel1.Controls.Add(tbMesInicial);
            panel1.Controls.Add(lbFinal);
            panel1.Controls.Add(cbQuinzenaFinal);
            panel1.Controls.Add(tbMesFinal);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(280, 90);
            panel1.TabIndex = 0;
            // 
            // btOk
            // 
            btOk.Location = new Point(136, 114);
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
            btCancelar.Location = new Point(217, 114);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(75, 23);
            btCancelar.TabIndex = 2;
            btCancelar.Text = "Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            // 
            // PeriodoEmQuinzenasView
            // 
            AcceptButton = btOk;
            CancelButton = btCancelar;
            ClientSize = new Size(304, 149);
            Controls.Add(panel1);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PeriodoEmQuinzenasView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Informe o período em quinzenas";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
