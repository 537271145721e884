/*
 * Modal review of an e-mail held by FEnviaDocumentoPorEmailVM. The three text boxes are bound to
 * its recipient, subject and body, and btEnviar_Click asks it to send. A send error keeps the
 * dialog open with the text entered, so the user can correct it and retry.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// Shows the e-mail of a FEnviaDocumentoPorEmailVM for review and sends it with its file
    /// attached.
    /// </summary>
    public class FEnviaDocumentoPorEmail : GenericFormModal
    {
        private readonly FEnviaDocumentoPorEmailVM viewModel;

        public FEnviaDocumentoPorEmail(FEnviaDocumentoPorEmailVM viewModel)
        {
            InitializeComponent();
            this.viewModel = viewModel;
            AtribuiDataBindings();
        }

        public override void AtribuiDataBindings()
        {
            // OnPropertyChanged writes each edit to the view model as it is typed, so Envia reads
            // the current text. Adding the same binding twice throws, and this method runs once,
            // from the constructor.
            tbDestinatario.DataBindings.Add("Text", viewModel, "Destinatario", true, DataSourceUpdateMode.OnPropertyChanged);
            tbAssunto.DataBindings.Add("Text", viewModel, "Assunto", true, DataSourceUpdateMode.OnPropertyChanged);
            tbCorpo.DataBindings.Add("Text", viewModel, "Corpo", true, DataSourceUpdateMode.OnPropertyChanged);
            // Only the file name is shown, while the full path stays in the view model for the
            // attachment.
            lbArquivo.Text = Path.GetFileName(viewModel.NomeDoArquivo);
        }

        private void btEnviar_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                viewModel.Envia();
                // The cursor is reset here before the info box, and again in the catch, so neither
                // path leaves the wait cursor on.
                showDefaultCursor();
                showInfo("E-mail enviado!");
                Fecha(true);
            }
            catch (Exception ex)
            {
                showDefaultCursor();
                showMessage(ex);
            }
        }

        private Panel panel1;
        private Label lbDestinatario;
        private Label lbDica;
        private Label lbAssunto;
        private Label lbAnexo;
        private Label lbArquivo;
        private TextBox tbDestinatario;
        private TextBox tbAssunto;
        private TextBox tbCorpo;
        private Button btEnviar;
        private Button btCancelar;

        private void InitializeComponent()
        {
            panel1 = new Panel();
            lbDestinatario = new Label();
            lbDica = new Label();
            lbAssunto = new Label();
            lbAnexo = new Label();
            lbArquivo = new Label();
            tbDestinatario = new TextBox();
            tbAssunto = new TextBox();
            tbCorpo = new TextBox();
            btEnviar = new Button();
            btCancelar = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lbDestinatario
            // 
            lbDestinatario.AutoSize = true;
            lbDestinatario.Location = new Point(12, 17);
            lbDestinatario.Name = "lbDestinatario";
            lbDestinatario.Text = "Para:";
            // 
            // tbDestinatario
            // 
            tbDestinatario.Location = new Point(80, 14);
            tbDestinatario.Name = "tbDestinatario";
            tbDestinatario.Size = new Size(420, 21);
            tbDestinatario.TabIndex = 0;
            // 
            // lbDica
            // 
            lbDica.AutoSize = true;
            lbDica.ForeColor = SystemColors.GrayText;
            lbDica.Location = new Point(80, 38);
            lbDica.Name = "lbDica";
            lbDica.Text = "Separe os endereços com ponto e vírgula (;)";
            // 
            // lbAssunto
            // 
            lbAssunto.AutoSize = true;
            lbAssunto.Location = new Point(12, 62);
            lbAssunto.Name = "lbAssunto";
            lbAssunto.Text = "Assunto:";
            // 
            // tbAssunto
            // 
            tbAssunto.Location = new Point(80, 59);
            tbAssunto.Name = "tbAssunto";
            tbAssunto.Size = new Size(420, 21);
            tbAssunto.TabIndex = 1;
            // 
            // lbAnexo
            // 
            lbAnexo.AutoSize = true;
            lbAnexo.Location = new Point(12, 90);
            lbAnexo.Name = "lbAnexo";
            lbAnexo.Text = "Anexo:";
            // 
            // lbArquivo
            // 
            lbArquivo.Location = new Point(80, 90);
            lbArquivo.Name = "lbArquivo";
            lbArquivo.Size = new Size(420, 16);
            // 
            // tbCorpo
            // 
            tbCorpo.AcceptsReturn = true;
            tbCorpo.Location = new Point(12, 114);
            tbCorpo.Multiline = true;
            tbCorpo.Name = "tbCorpo";
            tbCorpo.ScrollBars = ScrollBars.Vertical;
            tbCorpo.Size = new Size(488, 200);
            tbCorpo.TabIndex = 2;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lbDestinatario);
            panel1.Controls.Add(tbDestinatario);
            panel1.Controls.Add(lbDica);
            panel1.Controls.Add(lbAssunto);
            panel1.Controls.Add(tbAssunto);
            panel1.Controls.Add(lbAnexo);
            panel1.Controls.Add(lbArquivo);
            panel1.Controls.Add(tbCorpo);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(514, 328);
            panel1.TabIndex = 0;
            // 
            // btEnviar
            // 
            btEnviar.Location = new Point(370, 352);
            btEnviar.Name = "btEnviar";
            btEnviar.Size = new Size(75, 23);
            btEnviar.TabIndex = 1;
            btEnviar.Text = "&Enviar";
            btEnviar.UseVisualStyleBackColor = true;
            btEnviar.Click += btEnviar_Click;
            // 
            // btCancelar
            // 
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.Location = new Point(451, 352);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(75, 23);
            btCancelar.TabIndex = 2;
            btCancelar.Text = "Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            // 
            // FEnviaDocumentoPorEmail
            // 
            CancelButton = btCancelar;
            ClientSize = new Size(538, 387);
            Controls.Add(panel1);
            Controls.Add(btEnviar);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FEnviaDocumentoPorEmail";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Envio de documento por e-mail";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
