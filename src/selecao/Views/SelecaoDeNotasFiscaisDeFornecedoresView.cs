/*
 * A WinForms modal dialog for supplier invoices. Its state lives in a view model that receives the
 * form itself, the invoices, the ids already chosen and whether choosing is required. Both grids
 * come from one helper and are bound on Load through AtribuiDataSources. Search text reaches the
 * view model only after 600 ms with no typing. A header click asks the view model to sort by that
 * column's property. The arrow buttons and double-clicks pass selected row indexes, and the two
 * parameterless calls serve the ">>" and "<<" buttons. Ok only calls AplicaSelecao and sets no
 * DialogResult itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.Proxy;
using Facilities.classes;
using IxsaVan.generico;
using IxsaVan.selecao.ViewModels;

namespace IxsaVan.selecao.Views
{
    /// <summary>
    /// Moves supplier invoices between the list to choose from and the chosen list; the ids of the
    /// chosen ones come back through IdsSelecionados.
    /// </summary>
    public class SelecaoDeNotasFiscaisDeFornecedoresView : GenericFormModal
    {
        private readonly SelecaoDeNotasFiscaisDeFornecedoresViewModel viewModel;

        private Label lbLocalizar;
        private TextBox tbLocalizar;
        private Timer timer;
        private Label lbParaSelecao;
        private DataGridView gridParaSelecao;
        private Label lbSelecionados;
        private DataGridView gridSelecionados;
        private Button btIncluir;
        private Button btIncluirTodos;
        private Button btRemover;
        private Button btRemoverTodos;
        private Button btOk;
        private Button btCancelar;

        public List<int> IdsSelecionados => viewModel.IdsSelecionados;

        public SelecaoDeNotasFiscaisDeFornecedoresView(List<NotaFiscalDeFornecedorProxy> notas, List<int> idsSelecionados, bool isSelecaoObrigatoria)
        {
            InitializeComponent();
            // The lambdas wired in InitializeComponent read the viewModel field only when they
            // run, so assigning it after InitializeComponent is enough.
            viewModel = new SelecaoDeNotasFiscaisDeFornecedoresViewModel(this, notas, idsSelecionados, isSelecaoObrigatoria);
        }

        public override void AtribuiDataSources()
        {
            // This runs on Load, after the constructor has built the view model, and points each
            // grid at the list the view model currently holds.
            gridParaSelecao.DataSource = viewModel.ItensParaSelecao;
            gridSelecionados.DataSource = viewModel.ItensSelecionados;
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
        }

        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke restarts the 600 ms countdown; typing "123" quickly gives one search,
            // not three.
            timer.Stop();
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so that each pause in typing gives exactly one search.
            timer.Stop();
            viewModel.TextoBusca = tbLocalizar.Text;
        }

        private static DataGridView cria(Point posicao, Action<string> ordena)
        {
            Func<string, string, int, string, DataGridViewTextBoxColumn> coluna = (propriedade, titulo, largura, formato) =>
            {
                // With Programmatic sort mode the grid never sorts itself; a header click only
                // raises ColumnHeaderMouseClick, which is passed on to the view model.
                var c = new DataGridViewTextBoxColumn { DataPropertyName = propriedade, HeaderText = titulo, Name = propriedade, Width = largura, SortMode = DataGridViewColumnSortMode.Programmatic };
                if (formato != null)
                {
                    // Only columns with a format get one, and they are right-aligned: "d" gives a
                    // short date and "N2" gives two decimals.
                    c.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight, Format = formato };
                }
                return c;
            };

            var grid = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AutoGenerateColumns = false,
                BackgroundColor = Color.White,
                Location = posicao,
                MultiSelect = true,
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                Size = new Size(400, 300)
            };
            grid.Columns.AddRange(new DataGridViewColumn[]
            {
                coluna("Numero", "Número", 70, null),
                coluna("DataDeEntrada", "Entrada", 80, "d"),
                coluna("NomeDoFornecedor", "Fornecedor", 150, null),
                coluna("ValorLiquido", "Valor líquido", 95, "N2")
            });
            // The column's property name is passed, not its header text; a click on "Valor
            // líquido" sends "ValorLiquido".
            grid.ColumnHeaderMouseClick += (s, e) => ordena(grid.Columns[e.ColumnIndex].DataPropertyName);
            return grid;
        }

        private static Button botao(string texto, Point posicao, EventHandler clique)
        {
            var botao = new Button { Location = posicao, Size = new Size(40, 23), Text = texto };
            botao.Click += clique;
            return botao;
        }

        private void InitializeComponent()
        {
            lbLocalizar = new Label { AutoSize = true, Location = new Point(12, 15), Text = "Localizar:" };
            tbLocalizar = new TextBox { Location = new Point(80, 12), Size = new Size(332, 20) };
            tbLocalizar.TextChanged += tbLocalizar_TextChanged;
            timer = new Timer { Interval = 600 };
            timer.Tick += timer_Tick;
            lbParaSelecao = new Label { AutoSize = true, Location = new Point(12, 42), Text = "Notas fiscais" };
            gridParaSelecao = cria(new Point(12, 60), p => viewModel.OrdenaItensParaSelecao(p));
            gridParaSelecao.CellDoubleClick += (s, e) => viewModel.IncluiItensNaSelecao(DataGridFacilities.SelectedIndexes(gridParaSelecao));
            lbSelecionados = new Label { AutoSize = true, Location = new Point(470, 42), Text = "Notas fiscais selecionadas" };
            gridSelecionados = cria(new Point(470, 60), p => viewModel.OrdenaItensSelecionados(p));
            gridSelecionados.CellDoubleClick += (s, e) => viewModel.RemoveItensDaSelecao(DataGridFacilities.SelectedIndexes(gridSelecionados));
            btIncluir = botao(">", new Point(420, 140), (s, e) => viewModel.IncluiItensNaSelecao(DataGridFacilities.SelectedIndexes(gridParaSelecao)));
            btIncluirTodos = botao(">>", new Point(420, 170), (s, e) => viewModel.IncluiItensNaSelecao());
            btRemover = botao("<", new Point(420, 220), (s, e) => viewModel.RemoveItensDaSelecao(DataGridFacilities.SelectedIndexes(gridSelecionados)));
            btRemoverTodos = botao("<<", new Point(420, 250), (s, e) => viewModel.RemoveItensDaSelecao());
            btOk = new Button { Location = new Point(714, 370), Size = new Size(75, 23), Text = "&Ok" };
            btOk.Click += (s, e) => viewModel.AplicaSelecao();
            btCancelar = new Button { DialogResult = DialogResult.Cancel, Location = new Point(795, 370), Size = new Size(75, 23), Text = "&Cancelar" };

            SuspendLayout();
            CancelButton = btCancelar;
            ClientSize = new Size(882, 404);
            Controls.AddRange(new Control[] { lbLocalizar, tbLocalizar, lbParaSelecao, gridParaSelecao, lbSelecionados, gridSelecionados, btIncluir, btIncluirTodos, btRemover, btRemoverTodos, btOk, btCancelar });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Seleção de notas fiscais de devolução";
            Load += view_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
