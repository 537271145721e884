/*
 * Shows the forecasts passed in, with a search box and two radio buttons bound to the view model's
 * AtualizarValor and Excluir. Typing restarts a 600 ms timer, and the text reaches TextoParaBusca
 * only when the timer ticks, so the search runs once per pause in typing rather than once per key.
 * On Load the grid gets its source, the radios get their bindings, and row 0 is selected. OK and a
 * double click pass the selected row to SelecionaPrevisao and then call AplicaSelecao; header
 * clicks reorder through OrdenaPrevisoes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using IxsaVan.generico;
using IxsaVan.viewModel;

namespace IxsaVan.selecao
{
    /// <summary>
    /// Picks the receivable forecast an installment settles, and whether the forecast's value is
    /// reduced or the forecast deleted; the choice comes back through PrevisaoSelecionada.
    /// </summary>
    public class SelecaoDePrevisaoDeContaAReceberView : GenericFormModal
    {
        /// <summary>
        /// Built in the constructor after the controls exist, because Load binds the controls to
        /// it.
        /// </summary>
        private readonly SelecaoDePrevisaoDeContaAReceberViewModel viewModel;

        private Label lbLocalizar;
        private TextBox tbLocalizar;
        private Timer timer;
        private DataGridView grid;
        private GroupBox groupBoxBaixa;
        private RadioButton rbAtualizarValor;
        private RadioButton rbExcluir;
        private Button btOk;
        private Button btCancelar;

        /// <summary>
        /// Set by the view model; the caller reads it after the dialog returns.
        /// </summary>
        public PrevisaoDeContaAReceberDTO PrevisaoSelecionada => viewModel.PrevisaoSelecionada;

        public SelecaoDePrevisaoDeContaAReceberView(List<PrevisaoDeContaAReceberDTO> previsoes)
        {
            InitializeComponent();
            viewModel = new SelecaoDePrevisaoDeContaAReceberViewModel(this, previsoes);
        }

        public override void AtribuiDataSources()
        {
            grid.DataSource = viewModel.Detalhes;
        }

        public override void AtribuiDataBindings()
        {
            // With OnPropertyChanged, each change in a radio's check goes to the view model at
            // once instead of waiting for validation.
            rbAtualizarValor.DataBindings.Add("Checked", viewModel, nameof(viewModel.AtualizarValor), true, DataSourceUpdateMode.OnPropertyChanged);
            rbExcluir.DataBindings.Add("Checked", viewModel, nameof(viewModel.Excluir), true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
            // Selecting row 0 gives OK a row to pass even before the user clicks one.
            DataGridFacilities.SelectRow(grid, 0);
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // The row is recorded first, because AplicaSelecao acts on the forecast chosen here.
            viewModel.SelecionaPrevisao(DataGridFacilities.SelectedIndex(grid));
            viewModel.AplicaSelecao();
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            viewModel.OrdenaPrevisoes(grid.Columns[e.ColumnIndex].DataPropertyName);
        }

        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            // Stop then Start resets the countdown. With keys at 0, 300 and 500 ms, a single tick
            // comes at 1100 ms.
            timer.Stop();
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each pause fire one tick; otherwise the timer would resend the
            // same text every 600 ms.
            timer.Stop();
            viewModel.TextoParaBusca = tbLocalizar.Text;
        }

        /// <summary>
        /// Builds a column bound by property name, with Programmatic sort so that only the header
        /// handler orders the rows. A format string such as "N2" or "d" also right-aligns the
        /// cells.
        /// </summary>
        private static DataGridViewTextBoxColumn coluna(string propriedade, string titulo, int largura, string formato = null)
        {
            var coluna = new DataGridViewTextBoxColumn { DataPropertyName = propriedade, HeaderText = titulo, Name = propriedade, Width = largura, SortMode = DataGridViewColumnSortMode.Programmatic };
            if (formato != null)
            {
                coluna.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight, Format = formato };
            }
            return coluna;
        }

        /// <summary>
        /// No AcceptButton is set, so Enter does not press OK. The double-click lambda passes no
        /// row, so OK uses whatever row the grid has selected.
        /// </summary>
        private void InitializeComponent()
        {
            lbLocalizar = new Label();
            tbLocalizar = new TextBox();
            timer = new Timer();
            grid = new DataGridView();
            groupBoxBaixa = new GroupBox();
            rbAtualizarValor = new RadioButton();
            rbExcluir = new RadioButton();
            btOk = new Button();
            btCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            groupBoxBaixa.SuspendLayout();
            SuspendLayout();

            lbLocalizar.AutoSize = true;
            lbLocalizar.Location = new Point(12, 15);
            lbLocalizar.Text = "Localizar:";
            tbLocalizar.Location = new Point(80, 12);
            tbLocalizar.Size = new Size(300, 20);
            tbLocalizar.TextChanged += tbLocalizar_TextChanged;
            timer.Interval = 600;
            timer.Tick += timer_Tick;

            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = Color.White;
            grid.Columns.AddRange(new DataGridViewColumn[]
            {
                coluna("Id", "Previsão", 70),
                coluna("NomeDaEmpresa", "Empresa", 150),
                coluna("DataVencimento", "Vencimento", 90, "d"),
                coluna("Observacoes", "Observações", 220),
                coluna("Valor", "Valor", 100, "N2")
            });
            grid.Location = new Point(12, 40);
            grid.MultiSelect = false;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new Size(656, 240);
            grid.CellDoubleClick += (s, e) => btOk_Click(btOk, null);
            grid.ColumnHeaderMouseClick += grid_ColumnHeaderMouseClick;

            groupBoxBaixa.Controls.Add(rbAtualizarValor);
            groupBoxBaixa.Controls.Add(rbExcluir);
            groupBoxBaixa.Location = new Point(12, 286);
            groupBoxBaixa.Size = new Size(400, 46);
            groupBoxBaixa.Text = "Baixa da previsão";
            rbAtualizarValor.AutoSize = true;
            rbAtualizarValor.Location = new Point(12, 19);
            rbAtualizarValor.Text = "Atualizar o valor";
            rbExcluir.AutoSize = true;
            rbExcluir.Location = new Point(200, 19);
            rbExcluir.Text = "Excluir";

            btOk.Location = new Point(512, 306);
            btOk.Size = new Size(75, 23);
            btOk.Text = "&Ok";
            btOk.Click += btOk_Click;
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.Location = new Point(593, 306);
            btCancelar.Size = new Size(75, 23);
            btCancelar.Text = "&Cancelar";

            CancelButton = btCancelar;
            ClientSize = new Size(680, 342);
            Controls.Add(lbLocalizar);
            Controls.Add(tbLocalizar);
            Controls.Add(grid);
            Controls.Add(groupBoxBaixa);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Seleção de previsão de conta a receber";
            Load += view_Load;
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            groupBoxBaixa.ResumeLayout(false);
            groupBoxBaixa.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
