/*
 * Lets the user pick one account of the chart of accounts and returns it in ContaSelecionada. The
 * rows live in an ExtendedBindingList of Detalhe wrappers; carregaContas refills it and reapplies
 * the search text, and typing reruns the search once the timer elapses. After an editor closes
 * with OK, recarrega resets the account cache, reloads the analytic accounts and selects the
 * edited account. OK, Enter and a row double click share one path, and that path needs a selected
 * row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using Infra.Type;
using IxsaVan.cadastro.Views;
using IxsaVan.generico;
using IxsaVan.selecao.Interfaces;
using IxsaVan.selecao.ViewModels;
using Newtonsoft.Json;

namespace IxsaVan.selecao.Views
{
    /// <summary>
    /// Picks one account of the chart of accounts. Opened with the cache's chart, it lists the
    /// analytic accounts (active ones unless told otherwise) and lets the user add an account or
    /// see and change one in its editor; opened with a list, it offers only that list.
    /// </summary>
    public class SelecaoDeContaContabilView : GenericFormModal, ISelecaoDeContaContabilView
    {
        /// <summary>
        /// Set as the grid's data source once on Load; reloads replace its contents instead of
        /// rebinding.
        /// </summary>
        private readonly ExtendedBindingList<SelecaoDeContasContabeisViewModel.Detalhe> contas = new ExtendedBindingList<SelecaoDeContasContabeisViewModel.Detalhe>();
        /// <summary>
        /// Read by contasDoPlano on every reload, not only in the constructor.
        /// </summary>
        private readonly bool mostrarContasInativas;

        public ContaContabilDTO ContaSelecionada { get; private set; }

        public SelecaoDeContaContabilView(bool mostrarContasInativas)
        {
            InitializeComponent();
            this.mostrarContasInativas = mostrarContasInativas;
            carregaContas(contasDoPlano());
        }

        /// <summary>
        /// Without permission for synthetic accounts only the analytic accounts of the list are
        /// offered. The list is the caller's, so it is not reloaded and offers no editing.
        /// </summary>
        public SelecaoDeContaContabilView(List<ContaContabilDTO> contas, bool permitirSelecaoDeContasSinteticas)
        {
            InitializeComponent();
            // With synthetic accounts allowed, maiorGrau is never compared because the predicate
            // short-circuits. Otherwise, with MaiorGrau 5 only grade-5 accounts are kept.
            var maiorGrau = permitirSelecaoDeContasSinteticas ? 0 : Cache.ContaContabilCache.MaiorGrau;
            carregaContas(contas.Where(c => permitirSelecaoDeContasSinteticas || c.Grau == maiorGrau));
            // Both hidden because recarrega reloads from the cache's chart, which would replace
            // the caller's list.
            btIncluir.Visible = false;
            btVerMais.Visible = false;
        }

        public bool EditaConta(ContaContabilDTO conta)
        {
            var view = new ContaContabilView(conta);
            view.ShowDialog(this);
            // True only when the editor ended with OK; the callers reload only then.
            return view.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Shows the whole account in its editor. The editor works on a copy, so cancelling leaves
        /// the cached account as it was.
        /// </summary>
        public bool VerMais(ContaContabilDTO conta)
        {
            return EditaConta(JsonConvert.DeserializeObject<ContaContabilDTO>(JsonConvert.SerializeObject(conta)));
        }

        private List<ContaContabilDTO> contasDoPlano()
        {
            // Filtering again on each call keeps inactive accounts hidden after a reload when they
            // are not wanted.
            return Cache.ContaContabilCache.ContasAnaliticas.Where(c => mostrarContasInativas || c.Ativa).ToList();
        }

        private void carregaContas(IEnumerable<ContaContabilDTO> lista)
        {
            contas.Replace(lista.Select(c => new SelecaoDeContasContabeisViewModel.Detalhe(c)));
            // Reapplying the typed text keeps the user's filter across reloads.
            contas.Search(tbLocalizar.Text);
        }

        /// <summary>
        /// Drops the cached chart, so the saved account comes back from the server, and selects it.
        /// </summary>
        private void recarrega(int idConta)
        {
            Cache.ContaContabilCache.Reinicia();
            carregaContas(contasDoPlano());
            // FindIndex gives -1 when the saved account is not loaded, such as an inactive account
            // while inactive ones are hidden.
            grid.SelectRow(contas.ToList().FindIndex(d => d.Conta.Id == idConta));
        }

        private void view_Load(object sender, EventArgs e)
        {
            grid.DataSource = contas;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            var indice = grid.SelectedIndex();
            // A negative index means no row is selected; the dialog stays open.
            if (indice < 0)
            {
                showMessage("Nenhuma conta selecionada!");
                return;
            }
            // The grid row index is used directly as a position in contas.
            ContaSelecionada = contas[indice].Conta;
            Fecha(true);
        }

        private void btIncluir_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts at the deepest grade, so the editor asks for the parent account.
                var conta = new ContaContabilDTO { Ativa = true, Grau = Cache.ContaContabilCache.MaiorGrau };
                // Any error from the editor or the reload is shown in a message instead of
                // escaping the click handler.
                if (EditaConta(conta))
                    recarrega(conta.Id);
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
        }

        private void btVerMais_Click(object sender, EventArgs e)
        {
            try
            {
                var indice = grid.SelectedIndex();
                // With no selection the button does nothing, unlike OK, which warns.
                if (indice < 0)
                    return;
                var conta = contas[indice].Conta;
                if (VerMais(conta))
                    recarrega(conta.Id);
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            // Suppressing the key stops the grid from moving the current row down before OK reads
            // the selection.
            e.SuppressKeyPress = true;
            btOk_Click(btOk, e);
        }

        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            // Restarted on every keystroke, so the search runs once typing pauses.
            timer.Stop();
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes one pause give one search, run 600 ms after the last keystroke.
            timer.Stop();
            contas.Search(tbLocalizar.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private Label lbLocalizar;
        private TextBox tbLocalizar;
        private DataGridView grid;
        private DataGridViewTextBoxColumn Classificacao;
        private DataGridViewTextBoxColumn CodigoReduzido;
        private DataGridViewTextBoxColumn Nome;
        private Button btIncluir;
        private Button btVerMais;
        private Button btOk;
        private Button btCancelar;
        private Timer timer;

        private void InitializeComponent()
        {
            components = new Container();
            lbLocalizar = new Label();
            tbLocalizar = new TextBox();
            grid = new DataGridView();
            Classificacao = new DataGridViewTextBoxColumn();
            CodigoReduzido = new DataGridViewTextBoxColumn();
            Nome = new DataGridViewTextBoxColumn();
            btIncluir = new Button();
            btVerMais = new Button();
            btOk = new Button();
            btCancelar = new Button();
            timer = new Timer(components);
            ((ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            // 
            // lbLocalizar
            // 
            lbLocalizar.AutoSize = true;
            lbLocalizar.Location = new Point(12, 15);
            lbLocalizar.Name = "lbLocalizar";
            lbLocalizar.Text = "Localizar:";
            // 
            // tbLocalizar
            // 
            tbLocalizar.Location = new Point(70, 12);
            tbLocalizar.Name = "tbLocalizar";
            tbLocalizar.Size = new Size(320, 21);
            tbLocalizar.TabIndex = 0;
            tbLocalizar.TextChanged += tbLocalizar_TextChanged;
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = Color.White;
            grid.Columns.AddRange(new DataGridViewColumn[] { Classificacao, CodigoReduzido, Nome });
            grid.Location = new Point(12, 40);
            grid.MultiSelect = false;
            grid.Name = "grid";
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.RowTemplate.Height = 18;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new Size(660, 420);
            grid.TabIndex = 1;
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btOk_Click(btOk, e); };
            grid.KeyDown += grid_KeyDown;
            // 
            // Classificacao
            // 
            Classificacao.DataPropertyName = "Classificacao";
            Classificacao.HeaderText = "Classificação";
            Classificacao.Name = "Classificacao";
            Classificacao.Width = 120;
            // 
            // CodigoReduzido
            // 
            CodigoReduzido.DataPropertyName = "CodigoReduzido";
            CodigoReduzido.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            CodigoReduzido.HeaderText = "Código";
            CodigoReduzido.Name = "CodigoReduzido";
            CodigoReduzido.Width = 70;
            // 
            // Nome
            // 
            Nome.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Nome.DataPropertyName = "Nome";
            Nome.HeaderText = "Nome";
            Nome.Name = "Nome";
            // 
            // btIncluir
            // 
            btIncluir.Location = new Point(12, 468);
            btIncluir.Name = "btIncluir";
            btIncluir.Size = new Size(74, 22);
            btIncluir.TabIndex = 4;
            btIncluir.Text = "&Incluir...";
            btIncluir.Click += btIncluir_Click;
            // 
            // btVerMais
            // 
            btVerMais.Location = new Point(92, 468);
            btVerMais.Name = "btVerMais";
            btVerMais.Size = new Size(74, 22);
            btVerMais.TabIndex = 5;
            btVerMais.Text = "&Ver mais...";
            btVerMais.Click += btVerMais_Click;
            // 
            // btOk
            // 
            btOk.Location = new Point(518, 468);
            btOk.Name = "btOk";
            btOk.Size = new Size(74, 22);
            btOk.TabIndex = 2;
            btOk.Text = "&Ok";
            btOk.Click += btOk_Click;
            // 
            // btCancelar
            // 
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.Location = new Point(598, 468);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new Size(74, 22);
            btCancelar.TabIndex = 3;
            btCancelar.Text = "&Cancelar";
            // 
            // timer
            // 
            timer.Interval = 600;
            timer.Tick += timer_Tick;
            // 
            // SelecaoDeContaContabilView
            // 
            AcceptButton = btOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancelar;
            ClientSize = new Size(684, 500);
            Controls.Add(lbLocalizar);
            Controls.Add(tbLocalizar);
            Controls.Add(grid);
            Controls.Add(btIncluir);
            Controls.Add(btVerMais);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelecaoDeContaContabilView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Seleção de conta contábil";
            Load += view_Load;
            ((ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
