/*
 * Fetches the services still to be invoiced from the web service when the form loads and shows
 * them in a read-only, multi-select grid. On OK or a double-click it returns every selected row in
 * ServicosSelecionados and closes with DialogResult.OK.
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
    /// Lists the debit notes and service receipts not yet invoiced (of one client, or of all when
    /// the client is null) and returns the selected rows through ServicosSelecionados.
    /// </summary>
    public class FSelecionaServicosAFaturar : GenericFormModal
    {
        private readonly int? idCliente;
        /// <summary>
        /// Starts empty, so a failed load leaves OK with nothing to map.
        /// </summary>
        private List<ServicoAFaturarDTO> servicos = new List<ServicoAFaturarDTO>();

        private DataGridView grid;
        private Button btOk;
        private Button btCancelar;

        public List<ServicoAFaturarDTO> ServicosSelecionados { get; private set; }

        public FSelecionaServicosAFaturar(int? idCliente)
        {
            InitializeComponent();
            this.idCliente = idCliente;
        }

        private void FSelecionaServicosAFaturar_Load(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                servicos = Servicos2.ListaServicosAFaturar(Login.SessionId, idCliente);
                grid.DataSource = servicos;
                // Binding selects the first row by default; clearing it makes the user choose
                // explicitly.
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
            // Row indexes equal positions in servicos because the grid is bound to that same list.
            var selecionados = DataGridFacilities.SelectedIndexes(grid).Select(i => servicos[i]).ToList();
            if (!selecionados.Any())
            {
                showMessage("Nenhum serviço selecionado!");
                return;
            }
            ServicosSelecionados = selecionados;
            // Setting DialogResult on the modal form closes it. On cancel, ServicosSelecionados
            // stays null.
            DialogResult = DialogResult.OK;
        }

        private static DataGridViewTextBoxColumn coluna(string propriedade, string titulo, int largura, string formato = null)
        {
            var coluna = new DataGridViewTextBoxColumn { DataPropertyName = propriedade, HeaderText = titulo, Name = propriedade, Width = largura };
            if (formato != null)
            {
                // With a format the cell is right-aligned. The "#,000" format pads to three
                // digits, so 7 shows as 007.
                coluna.DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight, Format = formato };
            }
            return coluna;
        }

        /// <summary>
        /// There is no AcceptButton, so Enter does not confirm. The double-click lambda passes null
        /// args, which btOk_Click ignores, and it fires even on a header.
        /// </summary>
        private void InitializeComponent()
        {
            grid = new DataGridView();
            btOk = new Button();
            btCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            SuspendLayout();

            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = Color.White;
            grid.Columns.AddRange(new DataGridViewColumn[]
            {
                coluna("Origem", "Origem", 150),
                coluna("NumeroDoDocumento", "Número", 70, "#,000"),
                coluna("NomeDoCliente", "Cliente", 260),
                coluna("ValorAFaturar", "Valor a faturar", 110, "N2")
            });
            grid.Location = new Point(12, 12);
            grid.MultiSelect = true;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new Size(616, 300);
            grid.CellDoubleClick += (s, e) => btOk_Click(btOk, null);

            btOk.Location = new Point(472, 322);
            btOk.Size = new Size(75, 23);
            btOk.Text = "&Ok";
            btOk.Click += btOk_Click;
            btCancelar.DialogResult = DialogResult.Cancel;
            btCancelar.Location = new Point(553, 322);
            btCancelar.Size = new Size(75, 23);
            btCancelar.Text = "&Cancelar";

            CancelButton = btCancelar;
            ClientSize = new Size(640, 356);
            Controls.Add(grid);
            Controls.Add(btOk);
            Controls.Add(btCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Seleção de serviços a faturar";
            Load += FSelecionaServicosAFaturar_Load;
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
        }
    }
}
