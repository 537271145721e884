/*
 * In its constructor, fetches the transactions logged for one record of a screen. It posts the
 * screen name, the record id and an optional list of kinds to the server. The result is wrapped in
 * a TransacoesPorOrigemViewModel, which supplies the title and the rows of a read-only grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.viewModel;
using WebserviceClients.Rest;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// Read-only list of the transactions the server logged for one record of a screen, optionally
    /// only those of the given kinds.
    /// </summary>
    public class FHistoricoDeTransacoesPorObjeto : GenericFormModal
    {
        private readonly TransacoesPorOrigemViewModel viewModel;

        /// <summary>
        /// Passes null as the list of kinds.
        /// </summary>
        public FHistoricoDeTransacoesPorObjeto(string tela, int id, string subtitulo)
            : this(tela, id, subtitulo, null)
        {
        }

        public FHistoricoDeTransacoesPorObjeto(string tela, int id, string subtitulo, IEnumerable<string> tiposDeTransacoes)
        {
            InitializeComponent();
            // The call runs synchronously before the form is shown. If it throws, the constructor
            // throws and no dialog is built.
            var transacoes = RestClient.Post<TransacoesRealizadasDTO>("CadastrosAPI/Transacoes/PorOrigem", new { Tela = tela, IdOrigem = id, TiposDeTransacoes = tiposDeTransacoes });
            viewModel = new TransacoesPorOrigemViewModel(transacoes, subtitulo);
            AtribuiDataBindings();
        }

        public override void AtribuiDataBindings()
        {
            lbTitulo.Text = viewModel.Titulo;
            // AutoGenerateColumns is off, so only the four designed columns show, each reading the
            // property named in its DataPropertyName.
            grid.DataSource = viewModel.TransacoesVM;
        }

        private Label lbTitulo;
        private DataGridView grid;
        private DataGridViewTextBoxColumn colDataEHora;
        private DataGridViewTextBoxColumn colUsuario;
        private DataGridViewTextBoxColumn colTransacao;
        private DataGridViewTextBoxColumn colDescricao;
        private Button btFechar;

        private void InitializeComponent()
        {
            lbTitulo = new Label();
            grid = new DataGridView();
            colDataEHora = new DataGridViewTextBoxColumn();
            colUsuario = new DataGridViewTextBoxColumn();
            colTransacao = new DataGridViewTextBoxColumn();
            colDescricao = new DataGridViewTextBoxColumn();
            btFechar = new Button();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            // 
            // lbTitulo
            // 
            lbTitulo.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lbTitulo.Location = new Point(12, 12);
            lbTitulo.Name = "lbTitulo";
            lbTitulo.Size = new Size(660, 18);
            // 
            // colDataEHora
            // 
            colDataEHora.DataPropertyName = "DataEHora";
            colDataEHora.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
            colDataEHora.HeaderText = "Data e hora";
            colDataEHora.Name = "colDataEHora";
            colDataEHora.Width = 110;
            // 
            // colUsuario
            // 
            colUsuario.DataPropertyName = "NomeDoUsuario";
            colUsuario.HeaderText = "Usuário";
            colUsuario.Name = "colUsuario";
            colUsuario.Width = 120;
            // 
            // colTransacao
            // 
            colTransacao.DataPropertyName = "Transacao";
            colTransacao.HeaderText = "Transação";
            colTransacao.Name = "colTransacao";
            colTransacao.Width = 180;
            // 
            // colDescricao
            // 
            colDescricao.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colDescricao.DataPropertyName = "Descricao";
            colDescricao.HeaderText = "Descrição";
            colDescricao.Name = "colDescricao";
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.Columns.AddRange(new DataGridViewColumn[] { colDataEHora, colUsuario, colTransacao, colDescricao });
            grid.Location = new Point(12, 36);
            grid.Name = "grid";
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new Size(660, 300);
            grid.TabIndex = 0;
            // 
            // btFechar
            // 
            btFechar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btFechar.DialogResult = DialogResult.Cancel;
            btFechar.Location = new Point(597, 348);
            btFechar.Name = "btFechar";
            btFechar.Size = new Size(75, 23);
            btFechar.TabIndex = 1;
            btFechar.Text = "&Fechar";
            btFechar.UseVisualStyleBackColor = true;
            // 
            // FHistoricoDeTransacoesPorObjeto
            // 
            CancelButton = btFechar;
            ClientSize = new Size(684, 383);
            Controls.Add(lbTitulo);
            Controls.Add(grid);
            Controls.Add(btFechar);
            MinimizeBox = false;
            Name = "FHistoricoDeTransacoesPorObjeto";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Histórico de transações";
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
        }
    }
}
