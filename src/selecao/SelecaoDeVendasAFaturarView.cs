/*
 * Loads from the web service the sales still to be invoiced and shows them in a multi-select grid.
 * The second constructor filters them by harvest year and client; the parameterless one leaves
 * both filters null. OK, or a double click, maps the selected row indexes back into the loaded
 * list in ascending order, stores them in VendasSelecionadas and calls Fecha(true). With no row
 * selected it only shows a message. A load error is shown to the user, and the list stays empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using IxsaVan.generico;
using WebserviceClients.Services;

namespace IxsaVan.selecao
{
    /// <summary>
    /// Lists the sales not yet invoiced (of one harvest year and client, or all) and returns the
    /// selected rows through VendasSelecionadas.
    /// </summary>
    public class SelecaoDeVendasAFaturarView : GenericFormModal
    {
        /// <summary>
        /// Null with the parameterless constructor, and passed to ListaVendasAFaturar as it is.
        /// </summary>
        private readonly int? idAnoAgricola;
        private readonly int? idCliente;
        /// <summary>
        /// Grid rows index into this list by position. It starts empty, not null, for the case
        /// where the load fails.
        /// </summary>
        private List<VendasAFaturarDTO.Item> vendas = new List<VendasAFaturarDTO.Item>();

        private Label lbFiltro;
        private DataGridView grid;
        private Button btOk;
        private Button btCancelar;

        /// <summary>
        /// Null until OK accepts at least one row.
        /// </summary>
        public List<VendasAFaturarDTO.Item> VendasSelecionadas { get; private set; }

        public SelecaoDeVendasAFaturarView()
        {
            InitializeComponent();
            lbFiltro.Text = "Vendas a faturar de todos os clientes";
        }

        public SelecaoDeVendasAFaturarView(int idAnoAgricola, int idCliente, string nomeDoAnoAgricola, string nomeDoCliente)
        {
            InitializeComponent();
            this.idAnoAgricola = idAnoAgricola;
            this.idCliente = idCliente;
            lbFiltro.Text = $"Ano agrícola: {nomeDoAnoAgricola}    Cliente: {nomeDoCliente}";
        }

        private void view_Load(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                // The grid binds to the same list that btOk_Click indexes, so grid row i is
                // vendas[i].
                vendas = Services.Vendas.ListaVendasAFaturar(Login.SessionId, idAnoAgricola, idCliente);
                grid.DataSource = vendas;
                // Clears the row the grid selects on binding, so that no row starts selected and
                // the user must pick.
                grid.ClearSelection();
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Rows selected as 4 then 1 are ordered to [1, 4] and give vendas[1] and vendas[4], so
            // the result follows the grid order rather than the click order.
            var selecionadas = DataGridFacilities.SelectedIndexes(grid).OrderBy(i => i).Select(i => vendas[i]).ToList();
            if (!selecionadas.Any())
            {
                showMessage("Nenhuma venda selecionada!");
                return;
            }
            VendasSelecionadas = selecionadas;
            // Reached only with at least one sale stored.
            Fecha(true);
        }

        /// <summary>
        /// Builds a column bound to one property; a format string also right-aligns the cells.
        /// </summary>
        private static DataGridViewTextBoxColumn coluna(string propriedade, string titulo, int largura, string formato = null)
        {
            var coluna = new DataGridViewTextBoxColumn { DataPropertyName = propriedade, HeaderText = titulo, Name = propriedade, Width = largura };
            if (formato != null)
            {
                coluna.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight, Format = formato };
            }
            return coluna;
        }

        /// <summary>
        /// MultiSelect together with FullRowSelect lets the user pick several whole rows at once.
        /// </summary>
        private void InitializeComponent()
        {
            lbFiltro = new Label();
            grid = new DataGridView();
            btOk = new Button();
            btCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            SuspendLayout();

            lbFiltro.AutoSize = true;
            lbFiltro.Location = new Point(12, 12);

            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = Color.White;
            grid.Columns.AddRange(new DataGridViewColumn[]
            {
                coluna("DataDaOperacao", "Data", 80, "d"),
                coluna("NomeDoCliente", "Cliente", 180),
                coluna("TipoDeDocumento", "Documento", 90),
                coluna("NumeroDoDocumento", "Número", 70),
                coluna("NomeDoItemDeEstoque", "Produto", 140),
                coluna("Quantidade", "Quantidade", 90, "N2"),
                coluna("UnidadeDeMedida", "Un.", 40),
                coluna("PrecoUnitario", "Preço", 80, "N2"),
                coluna("ValorTotal", "Valor", 100, "N2")
            });
            grid.Location = new Point(12, 34);
            grid.MultiSelect = true;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new Size(876, 330);
            grid.CellDoubleClick += (s, e) => btOk_Click(btOk, null);

            btOk.Location = new Point(732, 374);
            btOk.Size = new Size(75, 23);
            btOk.Text = "&Ok";
            btOk.Click += btOk_Click;
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.Location = new Point(813, 374);
            btCancelar.Size = new Size(75, 23);
            btCancelar.Text = "&Cancelar";

            CancelButton = btCancelar;
            ClientSize = new Size(900, 408);
            Controls.Add(lbFiltro);
            Controls.Add(grid);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Seleção de vendas a faturar";
            Load += view_Load;
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
