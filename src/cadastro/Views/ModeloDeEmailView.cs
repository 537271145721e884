/*
 * Binds the account combo, subject and text to ModeloDeEmailViewModel on load, and each pushes
 * every change at once. campoDaVariavel follows the Enter event of the subject and text boxes,
 * starting at the text box, and insereVariavel writes the chosen variable's name there. The
 * variable list and its button follow the view model's IsTextoDinamicoHabilitado flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.cadastro.ViewModels;
using IxsaVan.generico;

namespace IxsaVan.cadastro.Views
{
    /// <summary>
    /// Edits an e-mail template: the sending account, the subject and the text. The chosen
    /// variable is inserted at the caret of the subject or of the text, whichever had the focus
    /// last.
    /// </summary>
    public class ModeloDeEmailView : GenericFormModal
    {
        private readonly ModeloDeEmailViewModel viewModel;
        /// <summary>
        /// Starts as tbTexto and changes only through campoDeTexto_Enter, so moving focus to the
        /// variable list keeps the last text field as the target.
        /// </summary>
        private TextBox campoDaVariavel;

        public ModeloDeEmailView(List<ContaDeEmailDTO> contas, ModeloDeEmailDTO modelo, List<Constants.Constants.Variavel> variaveis)
        {
            InitializeComponent();
            viewModel = new ModeloDeEmailViewModel(this, contas, modelo, variaveis);
            campoDaVariavel = tbTexto;
        }

        public override void AtribuiDataSources()
        {
            cbConta.DataSource = viewModel.Contas;
            lbVariaveis.DataSource = viewModel.Variaveis;
        }

        public override void AtribuiDataBindings()
        {
            // With ValueMember Id, the view model holds the account's Id rather than the DTO,
            // while the combo shows Usuario.
            cbConta.DataBindings.Add("SelectedValue", viewModel, nameof(ModeloDeEmailViewModel.IdConta), true, DataSourceUpdateMode.OnPropertyChanged);
            tbAssunto.DataBindings.Add("Text", viewModel, nameof(ModeloDeEmailViewModel.Assunto), true, DataSourceUpdateMode.OnPropertyChanged);
            tbTexto.DataBindings.Add("Text", viewModel, nameof(ModeloDeEmailViewModel.Texto), true, DataSourceUpdateMode.OnPropertyChanged);
            lbVariaveis.DataBindings.Add("Enabled", viewModel, nameof(ModeloDeEmailViewModel.IsTextoDinamicoHabilitado));
            btInserirVariavel.DataBindings.Add("Enabled", viewModel, nameof(ModeloDeEmailViewModel.IsTextoDinamicoHabilitado));
        }

        private void insereVariavel()
        {
            // Nothing selected, or an item of another type, inserts nothing.
            if (!(lbVariaveis.SelectedItem is Constants.Constants.Variavel variavel))
            {
                return;
            }
            // SelectedText replaces any highlighted text, or inserts at the caret when none is
            // highlighted.
            campoDaVariavel.SelectedText = variavel.Nome;
            // Focus goes back to the field so typing continues after the inserted name.
            campoDaVariavel.Focus();
        }

        #region Eventos

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            viewModel.Salva();
        }

        private void campoDeTexto_Enter(object sender, EventArgs e)
        {
            // Only the two text boxes are wired to this handler, so the cast holds.
            campoDaVariavel = (TextBox)sender;
        }

        private void btInserirVariavel_Click(object sender, EventArgs e)
        {
            insereVariavel();
        }

        private void lbVariaveis_DoubleClick(object sender, EventArgs e)
        {
            insereVariavel();
        }

        #endregion

        #region Designer

        private Label lbConta;
        private ComboBox cbConta;
        private Label lbAssunto;
        private TextBox tbAssunto;
        private Label lbTexto;
        private TextBox tbTexto;
        private Label lbTituloVariaveis;
        private ListBox lbVariaveis;
        private Button btInserirVariavel;
        private Button btSalvar;
        private Button btCancelar;

        private void InitializeComponent()
        {
            this.lbConta = new Label();
            this.cbConta = new ComboBox();
            this.lbAssunto = new Label();
            this.tbAssunto = new TextBox();
            this.lbTexto = new Label();
            this.tbTexto = new TextBox();
            this.lbTituloVariaveis = new Label();
            this.lbVariaveis = new ListBox();
            this.btInserirVariavel = new Button();
            this.btSalvar = new Button();
            this.btCancelar = new Button();
            this.SuspendLayout();
            // 
            // lbConta
            // 
            this.lbConta.AutoSize = true;
            this.lbConta.Location = new System.Drawing.Point(12, 15);
            this.lbConta.Name = "lbConta";
            this.lbConta.Text = "Conta de envio: *";
            // 
            // cbConta
            // 
            this.cbConta.DisplayMember = "Usuario";
            this.cbConta.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbConta.Location = new System.Drawing.Point(120, 12);
            this.cbConta.Name = "cbConta";
            this.cbConta.Size = new System.Drawing.Size(320, 21);
            this.cbConta.TabIndex = 0;
            this.cbConta.ValueMember = "Id";
            // 
            // lbAssunto
            // 
            this.lbAssunto.AutoSize = true;
            this.lbAssunto.Location = new System.Drawing.Point(12, 44);
            this.lbAssunto.Name = "lbAssunto";
            this.lbAssunto.Text = "Assunto: *";
            // 
            // tbAssunto
            // 
            this.tbAssunto.Location = new System.Drawing.Point(120, 41);
            this.tbAssunto.Name = "tbAssunto";
            this.tbAssunto.Size = new System.Drawing.Size(470, 21);
            this.tbAssunto.TabIndex = 1;
            this.tbAssunto.Enter += new EventHandler(this.campoDeTexto_Enter);
            // 
            // lbTexto
            // 
            this.lbTexto.AutoSize = true;
            this.lbTexto.Location = new System.Drawing.Point(12, 73);
            this.lbTexto.Name = "lbTexto";
            this.lbTexto.Text = "Texto:";
            // 
            // tbTexto
            // 
            this.tbTexto.AcceptsReturn = true;
            this.tbTexto.Location = new System.Drawing.Point(120, 70);
            this.tbTexto.Multiline = true;
            this.tbTexto.Name = "tbTexto";
            this.tbTexto.ScrollBars = ScrollBars.Vertical;
            this.tbTexto.Size = new System.Drawing.Size(470, 260);
            this.tbTexto.TabIndex = 2;
            this.tbTexto.Enter += new EventHandler(this.campoDeTexto_Enter);
            // 
            // lbTituloVariaveis
            // 
            this.lbTituloVariaveis.AutoSize = true;
            this.lbTituloVariaveis.Location = new System.Drawing.Point(600, 44);
            this.lbTituloVariaveis.Name = "lbTituloVariaveis";
            this.lbTituloVariaveis.Text = "Variáveis:";
            // 
            // lbVariaveis
            // 
            this.lbVariaveis.DisplayMember = "Nome";
            this.lbVariaveis.Location = new System.Drawing.Point(600, 70);
            this.lbVariaveis.Name = "lbVariaveis";
            this.lbVariaveis.Size = new System.Drawing.Size(160, 225);
            this.lbVariaveis.TabIndex = 3;
            this.lbVariaveis.DoubleClick += new EventHandler(this.lbVariaveis_DoubleClick);
            // 
            // btInserirVariavel
            // 
            this.btInserirVariavel.Location = new System.Drawing.Point(600, 305);
            this.btInserirVariavel.Name = "btInserirVariavel";
            this.btInserirVariavel.Size = new System.Drawing.Size(160, 25);
            this.btInserirVariavel.TabIndex = 4;
            this.btInserirVariavel.Text = "Inserir variável";
            this.btInserirVariavel.UseVisualStyleBackColor = true;
            this.btInserirVariavel.Click += new EventHandler(this.btInserirVariavel_Click);
            // 
            // btSalvar
            // 
            this.btSalvar.Location = new System.Drawing.Point(604, 345);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(75, 23);
            this.btSalvar.TabIndex = 5;
            this.btSalvar.Text = "&Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new EventHandler(this.btSalvar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.Location = new System.Drawing.Point(685, 345);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 6;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // ModeloDeEmailView
            // 
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(772, 380);
            this.Controls.Add(this.lbConta);
            this.Controls.Add(this.cbConta);
            this.Controls.Add(this.lbAssunto);
            this.Controls.Add(this.tbAssunto);
            this.Controls.Add(this.lbTexto);
            this.Controls.Add(this.tbTexto);
            this.Controls.Add(this.lbTituloVariaveis);
            this.Controls.Add(this.lbVariaveis);
            this.Controls.Add(this.btInserirVariavel);
            this.Controls.Add(this.btSalvar);
            this.Controls.Add(this.btCancelar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModeloDeEmailView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Modelo de e-mail";
            this.Load += new EventHandler(this.view_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
