/*
 * Lets the user pick which field to search and the text to look for, working on the caller's
 * ArgumentosParaBuscaDTO in place. The constructor loads the options into the combo box and shows
 * the DTO's current values. Only the OK handler writes back into the DTO, so Cancel leaves it as
 * it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Constants.VO;
using DataTransfer.DTO;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// Chooses the field to search among the options given and the text to look for; both are
    /// written into the ArgumentosParaBuscaDTO on OK.
    /// </summary>
    public class ArgumentosParaBuscaView : GenericFormModal
    {
        private readonly ArgumentosParaBuscaDTO argumentos;

        public ArgumentosParaBuscaView(List<CampoDeBuscaVO> opcoesDeCampos, ArgumentosParaBuscaDTO argumentos)
        {
            InitializeComponent();
            this.argumentos = argumentos;
            cbCampo.DisplayMember = "Descricao";
            cbCampo.ValueMember = "Nome";
            // DisplayMember and ValueMember are set before DataSource, so the binding shows each
            // option's Descricao and yields its Nome. FindIndex returns -1 when no option's Nome
            // matches, and Math.Max lifts that to 0.
            cbCampo.DataSource = opcoesDeCampos;
            // The field of the arguments given starts selected; with none, the first option.
            cbCampo.SelectedIndex = Math.Max(0, opcoesDeCampos.FindIndex(c => c.Nome == argumentos.Campo));
            tbTexto.Text = argumentos.Texto;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // SelectedValue is the Nome of the chosen option because ValueMember is "Nome".
            argumentos.Campo = (string)cbCampo.SelectedValue;
            argumentos.Texto = tbTexto.Text;
            Fecha(true);
        }

        private Panel panel1;
        private Label lbCampo;
        private Label lbTexto;
        private ComboBox cbCampo;
        private TextBox tbTexto;
        private Button btOk;
        private Button btCancelar;

        private void InitializeComponent()
        {
            panel1 = new Panel();
            lbCampo = new Label();
            lbTexto = new Label();
            cbCampo = new ComboBox();
            tbTexto = new TextBox();
            btOk = new Button();
            btCancelar = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lbCampo
            // 
            lbCampo.AutoSize = true;
            lbCampo.Location = new Point(12, 20);
            lbCampo.Name = "lbCampo";
            lbCampo.Text = "Buscar em:";
            // 
            // cbCampo
            // 
            cbCampo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCampo.Location = new Point(85, 17);
            cbCampo.Name = "cbCampo";
            cbCampo.Size = new Size(220, 21);
            cbCampo.TabIndex = 0;
            // 
            // lbTexto
            // 
            lbTexto.AutoSize = true;
            lbTexto.Location = new Point(12, 53);
            lbTexto.Name = "lbTexto";
            lbTexto.Text = "Texto:";
            // 
            // tbTexto
            // 
            tbTexto.Location = new Point(85, 50);
            tbTexto.Name = "tbTexto";
            tbTexto.Size = new Size(220, 21);
            tbTexto.TabIndex = 1;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lbCampo);
            panel1.Controls.Add(cbCampo);
            panel1.Controls.Add(lbTexto);
            panel1.Controls.Add(tbTexto);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(325, 90);
            panel1.TabIndex = 0;
            // 
            // btOk
            // 
            btOk.Location = new Point(181, 114);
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
            btCancelar.Location = new Point(262, 114);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(75, 23);
            btCancelar.TabIndex = 2;
            btCancelar.Text = "Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            // 
            // ArgumentosParaBuscaView
            // 
            AcceptButton = btOk;
            CancelButton = btCancelar;
            ClientSize = new Size(349, 149);
            Controls.Add(panel1);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ArgumentosParaBuscaView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Argumentos para busca";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
