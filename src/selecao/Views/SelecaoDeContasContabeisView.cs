/*
 * A two-list dialog whose state lives entirely in SelecaoDeContasContabeisViewModel; the view only
 * binds grids and forwards clicks. view_Load calls AtribuiDataSources to bind each grid to one of
 * the view model's lists. The move buttons and double-clicks pass the selected row indexes, or
 * nothing for the "all" moves, to the view model's methods. The search box feeds TextoBusca after
 * a 600 ms pause, and Ok hands control to AplicaSelecao.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using IxsaVan.generico;
using IxsaVan.presenter.Generico;
using IxsaVan.selecao.ViewModels;

namespace IxsaVan.selecao.Views
{
    /// <summary>
    /// Picks several accounts over SelecaoDeContasContabeisViewModel: accounts move between the
    /// available list (left) and the selected list (right); OK returns the selected list's ids.
    /// </summary>
    public class SelecaoDeContasContabeisView : GenericFormModal, ISelecaoDeContasContabeisView
    {
        /// <summary>
        /// Built with this view, so the view model can reach the form through
        /// ISelecaoDeContasContabeisView.
        /// </summary>
        private readonly SelecaoDeContasContabeisViewModel viewModel;

        /// <summary>
        /// The ids are read from the view model on each access; the view keeps no copy of its own.
        /// </summary>
        public List<int> IdsContasSelecionadas => viewModel.IdsContasSelecionadas;

        /// <summary>
        /// The two constructors differ only in whether an account list is handed to the view model.
        /// </summary>
        public SelecaoDeContasContabeisView(List<int> idsContasSelecionadas)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the controls already exist when the view model
            // receives this.
            viewModel = new SelecaoDeContasContabeisViewModel(this, idsContasSelecionadas);
        }

        public SelecaoDeContasContabeisView(List<ContaContabilDTO> contasContabeis, List<int> idsContasSelecionadas)
        {
            InitializeComponent();
            viewModel = new SelecaoDeContasContabeisViewModel(this, contasContabeis, idsContasSelecionadas);
        }

        /// <summary>
        /// Assigns whatever list objects the view model holds at the moment of the call; calling it
        /// again rebinds both grids to the view model's current lists.
        /// </summary>
        public override void AtribuiDataSources()
        {
            gridParaSelecao.DataSource = viewModel.ContasParaSelecao;
            gridSelecionadas.DataSource = viewModel.ContasSelecionadas;
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
        }

        private void btIncluir_Click(object sender, EventArgs e)
        {
            // These grids keep the DataGridView default MultiSelect = true, so several rows can
            // move in one click.
            viewModel.IncluiContasNaSelecao(gridParaSelecao.SelectedIndexes());
        }

        private void btIncluirTodas_Click(object sender, EventArgs e)
        {
            viewModel.IncluiTodasAsContasNaSelecao();
        }

        private void btExcluir_Click(object sender, EventArgs e)
        {
            viewModel.ExcluiContasDaSelecao(gridSelecionadas.SelectedIndexes());
        }

        private void btExcluirTodas_Click(object sender, EventArgs e)
        {
            viewModel.ExcluiTodasAsContasDaSelecao();
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            // Refreshing is left wholly to the view model; no grid is rebound here.
            viewModel.Atualiza();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Ok neither closes the form nor sets DialogResult here; what happens next depends on
            // AplicaSelecao.
            viewModel.AplicaSelecao();
        }

        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            // Restarted on every keystroke, so the search runs once typing pauses.
            timer.Stop();
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            // Setting TextoBusca is the only search step the view takes; the filtering happens in
            // the view model.
            viewModel.TextoBusca = tbLocalizar.Text;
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
        private Label lbParaSelecao;
        private Label lbSelecionadas;
        private DataGridView gridParaSelecao;
        private DataGridView gridSelecionadas;
        private Button btIncluir;
        private Button btIncluirTodas;
        private Button btExcluir;
        private Button btExcluirTodas;
        private Button btAtualizar;
        private Button btOk;
        private Button btCancelar;
        private Timer timer;

        /// <summary>
        /// Both lists show the same columns of SelecaoDeContasContabeisViewModel.Detalhe.
        /// </summary>
        private static DataGridView gridDeContas(string nome, Point posicao, DataGridViewCellEventHandler duploClique)
        {
            var grid = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AutoGenerateColumns = false,
                BackgroundColor = Color.White,
                Location = posicao,
                Name = nome,
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                Size = new Size(400, 420)
            };
            grid.RowTemplate.Height = 18;
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Classificacao", HeaderText = "Classificação", Name = "Classificacao", Width = 100 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "CodigoReduzido", HeaderText = "Código", Name = "CodigoReduzido", Width = 60 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Nome", HeaderText = "Nome", Name = "Nome", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            // The handlers passed in skip RowIndex -1, so a double-click on the header moves
            // nothing.
            grid.CellDoubleClick += duploClique;
            return grid;
        }

        /// <summary>
        /// Every button built here is 74x22.
        /// </summary>
        private static Button botao(string nome, string texto, Point posicao, EventHandler clique)
        {
            var botao = new Button { Name = nome, Text = texto, Location = posicao, Size = new Size(74, 22) };
            botao.Click += clique;
            return botao;
        }

        /// <summary>
        /// Layout from left to right: the available grid at x=12 ends at 412, the move buttons sit
        /// at x=420, and the selected grid starts at 502. Cancelar leaves through
        /// DialogResult.Cancel and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            timer = new Timer(components) { Interval = 600 };
            timer.Tick += timer_Tick;
            lbLocalizar = new Label { AutoSize = true, Location = new Point(12, 15), Text = "Localizar:" };
            tbLocalizar = new TextBox { Location = new Point(70, 12), Name = "tbLocalizar", Size = new Size(320, 21) };
            tbLocalizar.TextChanged += tbLocalizar_TextChanged;
            lbParaSelecao = new Label { AutoSize = true, Location = new Point(12, 42), Text = "Contas disponíveis" };
            lbSelecionadas = new Label { AutoSize = true, Location = new Point(502, 42), Text = "Contas selecionadas" };
            gridParaSelecao = gridDeContas("gridParaSelecao", new Point(12, 60), (s, e) => { if (e.RowIndex >= 0) btIncluir_Click(s, e); });
            gridSelecionadas = gridDeContas("gridSelecionadas", new Point(502, 60), (s, e) => { if (e.RowIndex >= 0) btExcluir_Click(s, e); });
            btIncluir = botao("btIncluir", ">", new Point(420, 180), btIncluir_Click);
            btIncluirTodas = botao("btIncluirTodas", ">>", new Point(420, 208), btIncluirTodas_Click);
            btExcluir = botao("btExcluir", "<", new Point(420, 250), btExcluir_Click);
            btExcluirTodas = botao("btExcluirTodas", "<<", new Point(420, 278), btExcluirTodas_Click);
            btAtualizar = botao("btAtualizar", "A&tualizar", new Point(12, 490), btAtualizar_Click);
            btOk = botao("btOk", "&Ok", new Point(748, 490), btOk_Click);
            btCancelar = new Button { Name = "btCancelar", Text = "&Cancelar", Location = new Point(828, 490), Size = new Size(74, 22), DialogResult = DialogResult.Cancel };
            ((ISupportInitialize)gridParaSelecao).BeginInit();
            ((ISupportInitialize)gridSelecionadas).BeginInit();
            SuspendLayout();
            AcceptButton = btOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancelar;
            ClientSize = new Size(914, 522);
            Controls.AddRange(new Control[] { lbLocalizar, tbLocalizar, lbParaSelecao, lbSelecionadas, gridParaSelecao, gridSelecionadas, btIncluir, btIncluirTodas, btExcluir, btExcluirTodas, btAtualizar, btOk, btCancelar });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelecaoDeContasContabeisView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Seleção de contas contábeis";
            Load += view_Load;
            ((ISupportInitialize)gridParaSelecao).EndInit();
            ((ISupportInitialize)gridSelecionadas).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
