/*
 * Lets the user edit the section and shelf of a stock address. On Load it fetches the section and
 * shelf names for the address's storage location, then feeds them to two combo boxes whose text is
 * bound to the entity. On save it checks that both fields are filled in, sends the entity to the
 * service and replaces the held entity with the one the service returns. The dialog closes with OK
 * only after that call succeeds.
 */
using Domain.entity;
using Facilities.classes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WebserviceClients.Services;
using IxsaVan.generico;

namespace IxsaVan.estoques
{
    public class FEditaEnderecoDeEstoque : GenericFormModal
    {
        private List<string> secoes;
        private List<string> prateleiras;

        private EnderecoDeEstoque enderecoDeEstoque;
        public EnderecoDeEstoque EnderecoDeEstoque
        {
            get { return enderecoDeEstoque; }
            // Raises the change notification only when a different instance is assigned, so
            // setting the same object again triggers nothing.
            private set
            {
                if (Equals(enderecoDeEstoque, value))
                    return;
                enderecoDeEstoque = value;
                NotifyPropertyChanged("EnderecoDeEstoque");
            }
        }

        public FEditaEnderecoDeEstoque(Domain.entity.EnderecoDeEstoque enderecoDeEstoque)
        {
            InitializeComponent();

            EnderecoDeEstoque = enderecoDeEstoque;
        }

        /// <summary>
        /// Both lists are filtered by the address's IdLocal and requested with the current session,
        /// so the entity must be set before Load runs.
        /// </summary>
        private void inicializa()
        {
            secoes = Estoques2.ListaSecoesPorLocalDeArmazenagem(Login.SessionId, EnderecoDeEstoque.IdLocal).ToList();
            prateleiras = Estoques2.ListaPrateleirasPorLocalDeArmazenagem(Login.SessionId, EnderecoDeEstoque.IdLocal).ToList();
        }

        /// <summary>
        /// Must run after inicializa, or the combos would be given unfilled lists. Each combo's
        /// Text is bound on every keystroke, so the user can also type a value that is not in the
        /// list.
        /// </summary>
        private void ligaDados()
        {
            cbSecoes.DataSource = secoes;
            cbSecoes.DataBindings.Add("Text", EnderecoDeEstoque, "Secao", true, DataSourceUpdateMode.OnPropertyChanged);

            cbPrateleiras.DataSource = prateleiras;
            cbPrateleiras.DataBindings.Add("Text", EnderecoDeEstoque, "Prateleira", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Checks both fields before showing anything, so a blank section and a blank shelf produce
        /// two messages in one display. A value made only of spaces counts as blank because it is
        /// trimmed first.
        /// </summary>
        private bool dadosValidos()
        {
            if (EnderecoDeEstoque.Secao == null || EnderecoDeEstoque.Secao.Trim().Length == 0)
            {
                addMessage("É necessário informar a seção!");
            }
            if (EnderecoDeEstoque.Prateleira == null || EnderecoDeEstoque.Prateleira.Trim().Length == 0)
            {
                addMessage("É necessário informar a prateleira!");
            }

            if (hasMessages())
            {
                showMessages();
                return false;
            }

            return true;
        }

        #region Eventos

        private void FEditaEnderecoDeEstoque_Load(object sender, EventArgs e)
        {
            inicializa();

            ligaDados();
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            if (!dadosValidos())
                return;

            try
            {
                // The service's returned entity replaces the edited one, so callers reading
                // EnderecoDeEstoque after OK get the saved version.
                EnderecoDeEstoque = Estoques2.SalvaEnderecoDeEstoque(Login.SessionId, EnderecoDeEstoque);
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open and keeps the user's edits, so they can try
                // again.
                addMessage(ex.Message);
                showMessages();
                return;
            }

            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private Button btSalvar;
        private Button btCancelar;
        private ComboBox cbSecoes;
        private Label label24;
        private ComboBox cbPrateleiras;
        private Label label1;
        private Panel panel1;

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
            btSalvar = new Button();
            btCancelar = new Button();
            cbSecoes = new ComboBox();
            label24 = new Label();
            cbPrateleiras = new ComboBox();
            label1 = new Label();
            panel1 = new Panel();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // btSalvar
            // 
            btSalvar.Location = new Point(266, 126);
            btSalvar.Name = "btSalvar";
            btSalvar.Size = new Size(75, 23);
            btSalvar.TabIndex = 1;
            btSalvar.Text = "Salvar";
            btSalvar.UseVisualStyleBackColor = true;
            btSalvar.Click += new EventHandler(btSalvar_Click);
            // 
            // btCancelar
            // 
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.Location = new Point(347, 126);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(75, 23);
            btCancelar.TabIndex = 2;
            btCancelar.Text = "Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            // 
            // cbSecoes
            // 
            cbSecoes.AutoCompleteMode = AutoCompleteMode.Suggest;
            cbSecoes.AutoCompleteSource = AutoCompleteSource.ListItems;
            cbSecoes.DisplayMember = "Caption";
            cbSecoes.FormattingEnabled = true;
            cbSecoes.Location = new Point(82, 28);
            cbSecoes.MaxLength = 30;
            cbSecoes.Name = "cbSecoes";
            cbSecoes.Size = new Size(306, 21);
            cbSecoes.TabIndex = 1;
            cbSecoes.ValueMember = "Id";
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.ForeColor = Color.Black;
            label24.Location = new Point(27, 31);
            label24.Name = "label24";
            label24.Size = new Size(49, 13);
            label24.TabIndex = 0;
            label24.Text = "Seção: *";
            // 
            // cbPrateleiras
            // 
            cbPrateleiras.AutoCompleteMode = AutoCompleteMode.Suggest;
            cbPrateleiras.AutoCompleteSource = AutoCompleteSource.ListItems;
            cbPrateleiras.DisplayMember = "Caption";
            cbPrateleiras.FormattingEnabled = true;
            cbPrateleiras.Location = new Point(82, 55);
            cbPrateleiras.MaxLength = 30;
            cbPrateleiras.Name = "cbPrateleiras";
            cbPrateleiras.Size = new Size(306, 21);
            cbPrateleiras.TabIndex = 3;
            cbPrateleiras.ValueMember = "Id";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = Color.Black;
            label1.Location = new Point(10, 58);
            label1.Name = "label1";
            label1.Size = new Size(66, 13);
            label1.TabIndex = 2;
            label1.Text = "Prateleira: *";
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(cbSecoes);
            panel1.Controls.Add(cbPrateleiras);
            panel1.Controls.Add(label24);
            panel1.Controls.Add(label1);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(410, 105);
            panel1.TabIndex = 0;
            // 
            // FEditaEnderecoDeEstoque
            // 
            AcceptButton = btSalvar;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancelar;
            ClientSize = new Size(434, 158);
            Controls.Add(panel1);
            Controls.Add(btSalvar);
            Controls.Add(btCancelar);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FEditaEnderecoDeEstoque";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "043 - Manutenção de endereço de estoque";
            Load += new EventHandler(FEditaEnderecoDeEstoque_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
