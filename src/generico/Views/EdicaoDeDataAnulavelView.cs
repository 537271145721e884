/*
 * Asks for a date that may be cleared, in the same way as the required-date dialog. The
 * constructor shows the given date as dd/MM/yyyy, or an empty box for null. Data stays null until
 * OK accepts the text, so after Cancel it is still null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.TypeExtension;
using IxsaVan.components;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// Asks for a date that may be left empty, under the caller's title; Data holds the date typed,
    /// or null for an empty box, once the dialog closes with OK.
    /// </summary>
    public class EdicaoDeDataAnulavelView : GenericFormModal
    {
        public DateTime? Data { get; private set; }

        public EdicaoDeDataAnulavelView(string titulo, DateTime? data)
        {
            InitializeComponent();
            Text = titulo;
            // The dd/MM/yyyy text is the form the OK handler parses back.
            tbData.TextBox.Text = data.HasValue ? data.Value.ToString("dd/MM/yyyy") : String.Empty;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            var data = tbData.TextBox.Text.FormatAndParseNull();
            // An empty box clears the date; text that is not a date is refused.
            if (data == null && !String.IsNullOrWhiteSpace(tbData.TextBox.Text))
            {
                showMessage("Data inválida!");
                return;
            }
            Data = data;
            Fecha(true);
        }

        private Panel panel1;
        private Label lbData;
        private DateTextBox tbData;
        private Button btOk;
        private Button btCancelar;

        private void InitializeComponent()
        {
            panel1 = new Panel();
            lbData = new Label();
            tbData = new DateTextBox();
            btOk = new Button();
            btCancelar = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lbData
            // 
            lbData.AutoSize = true;
            lbData.Location = new Point(60, 33);
            lbData.Name = "lbData";
            lbData.Text = "Data:";
            // 
            // tbData
            // 
            tbData.Location = new Point(100, 30);
            tbData.Name = "tbData";
            tbData.Size = new Size(90, 21);
            tbData.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lbData);
            panel1.Controls.Add(tbData);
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
            // EdicaoDeDataAnulavelView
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
            Name = "EdicaoDeDataAnulavelView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Informe a data";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
