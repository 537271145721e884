/*
 * Modal dialog for choosing paper and orientation, which closes with a positive result on OK and
 * through Cancel's DialogResult otherwise.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IxsaVan.generico
{
    /// <summary>
    /// Paper and orientation for a PDF export. The callers read the public combo boxes after OK:
    /// cbPapel's index is the paper of PdfBuilder.Build (0 A4, 1 Carta, 2 Ofício) and
    /// cbOrientacao's text tells "Paisagem".
    /// </summary>
    public class FConfiguraImpressao : GenericFormModal
    {
        public ComboBox cbPapel;
        public ComboBox cbOrientacao;
        private Label lbPapel;
        private Label lbOrientacao;
        private Panel panel1;
        private Button btOk;
        private Button btCancelar;

        public FConfiguraImpressao()
        {
            InitializeComponent();
            // Starting at index 0 preselects A4 and Retrato, so a caller never reads an index of
            // -1.
            cbPapel.SelectedIndex = 0;
            cbOrientacao.SelectedIndex = 0;
        }

        private void btOk_Click(object sender, System.EventArgs e)
        {
            Fecha(true);
        }

        private void InitializeComponent()
        {
            cbPapel = new ComboBox();
            cbOrientacao = new ComboBox();
            lbPapel = new Label();
            lbOrientacao = new Label();
            panel1 = new Panel();
            btOk = new Button();
            btCancelar = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lbPapel
            // 
            lbPapel.AutoSize = true;
            lbPapel.Location = new Point(16, 19);
            lbPapel.Name = "lbPapel";
            lbPapel.Text = "Papel:";
            // 
            // cbPapel
            // 
            cbPapel.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPapel.Items.AddRange(new object[] { "A4", "Carta", "Ofício" });
            cbPapel.Location = new Point(92, 16);
            cbPapel.Name = "cbPapel";
            cbPapel.Size = new Size(150, 21);
            cbPapel.TabIndex = 0;
            // 
            // lbOrientacao
            // 
            lbOrientacao.AutoSize = true;
            lbOrientacao.Location = new Point(16, 52);
            lbOrientacao.Name = "lbOrientacao";
            lbOrientacao.Text = "Orientação:";
            // 
            // cbOrientacao
            // 
            cbOrientacao.DropDownStyle = ComboBoxStyle.DropDownList;
            cbOrientacao.Items.AddRange(new object[] { "Retrato", "Paisagem" });
            cbOrientacao.Location = new Point(92, 49);
            cbOrientacao.Name = "cbOrientacao";
            cbOrientacao.Size = new Size(150, 21);
            cbOrientacao.TabIndex = 1;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lbPapel);
            panel1.Controls.Add(cbPapel);
            panel1.Controls.Add(lbOrientacao);
            panel1.Controls.Add(cbOrientacao);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(275, 90);
            panel1.TabIndex = 0;
            // 
            // btOk
            // 
            btOk.Location = new Point(131, 114);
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
            btCancelar.Location = new Point(212, 114);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(75, 23);
            btCancelar.TabIndex = 2;
            btCancelar.Text = "Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            // 
            // FConfiguraImpressao
            // 
            AcceptButton = btOk;
            CancelButton = btCancelar;
            ClientSize = new Size(299, 149);
            Controls.Add(panel1);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FConfiguraImpressao";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Configuração da impressão";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
