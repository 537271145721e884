/*
 * Fills two text boxes from the DTO, with the file name always read-only. In consultation mode OK
 * is also hidden, and no AcceptButton is set, so the DTO is only changed through the OK handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// A linked document's file name and description; the description is written into the DTO on
    /// OK. In consultation mode it is shown only.
    /// </summary>
    public class PropriedadesDeDocumentoView : GenericFormModal
    {
        private readonly PropriedadesDeDocumentoCompartilhadoDTO propriedades;

        public PropriedadesDeDocumentoView(PropriedadesDeDocumentoCompartilhadoDTO propriedades, bool isModoConsulta)
        {
            InitializeComponent();
            this.propriedades = propriedades;
            tbArquivo.Text = propriedades.NomeDoArquivo;
            tbDescricao.Text = propriedades.Descricao;
            tbDescricao.ReadOnly = isModoConsulta;
            btOk.Visible = !isModoConsulta;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Only the description is copied back; the file name shown is never written to the
            // DTO.
            propriedades.Descricao = tbDescricao.Text;
            Fecha(true);
        }

        private Panel panel1;
        private Label lbArquivo;
        private Label lbDescricao;
        private TextBox tbArquivo;
        private TextBox tbDescricao;
        private Button btOk;
        private Button btCancelar;

        private void InitializeComponent()
        {
            panel1 = new Panel();
            lbArquivo = new Label();
            lbDescricao = new Label();
            tbArquivo = new TextBox();
            tbDescricao = new TextBox();
            btOk = new Button();
            btCancelar = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lbArquivo
            // 
            lbArquivo.AutoSize = true;
            lbArquivo.Location = new Point(12, 17);
            lbArquivo.Name = "lbArquivo";
            lbArquivo.Text = "Arquivo:";
            // 
            // tbArquivo
            // 
            tbArquivo.Location = new Point(80, 14);
            tbArquivo.Name = "tbArquivo";
            tbArquivo.ReadOnly = true;
            tbArquivo.Size = new Size(280, 21);
            tbArquivo.TabStop = false;
            // 
            // lbDescricao
            // 
            lbDescricao.AutoSize = true;
            lbDescricao.Location = new Point(12, 47);
            lbDescricao.Name = "lbDescricao";
            lbDescricao.Text = "Descrição:";
            // 
            // tbDescricao
            // 
            tbDescricao.Location = new Point(80, 44);
            tbDescricao.Multiline = true;
            tbDescricao.Name = "tbDescricao";
            tbDescricao.Size = new Size(280, 60);
            tbDescricao.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lbArquivo);
            panel1.Controls.Add(tbArquivo);
            panel1.Controls.Add(lbDescricao);
            panel1.Controls.Add(tbDescricao);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(376, 120);
            panel1.TabIndex = 0;
            // 
            // btOk
            // 
            btOk.Location = new Point(232, 144);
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
            btCancelar.Location = new Point(313, 144);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(75, 23);
            btCancelar.TabIndex = 2;
            btCancelar.Text = "Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            // 
            // PropriedadesDeDocumentoView
            // 
            CancelButton = btCancelar;
            ClientSize = new Size(400, 179);
            Controls.Add(panel1);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PropriedadesDeDocumentoView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Propriedades do documento";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
