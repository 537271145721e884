/*
 * Edits one accounting entry by binding its controls to a LancamentoContabilViewModel that is
 * built in the constructor from the DTO and the query-mode flag. On Load the lists are assigned
 * before the bindings, and query mode is applied last, over the bound controls. Line actions go to
 * the view model with the grid row index, which matches the line's index in Partidas because
 * columns cannot be sorted. Where the view changes a line object directly, as for a counter-entry
 * or a frequent account, it resets the list's bindings so the grid redraws. The view model calls
 * back into this form through ILancamentoContabilView, as in SelecionaContratoDeServicos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.classes;
using IxsaVan.components;
using IxsaVan.contabil.Interfaces;
using IxsaVan.contabil.ViewModels;
using IxsaVan.generico;
using IxsaVan.selecao;

namespace IxsaVan.contabil.Views
{
    /// <summary>
    /// Journal entry editor over LancamentoContabilViewModel: the header fields and the grid of
    /// debit and credit lines, with the keyboard shortcuts the view model lists. OK saves through
    /// the view model, which closes the dialog once the server has the entry.
    /// </summary>
    public class LancamentoContabilView : GenericFormModal, ILancamentoContabilView
    {
        private readonly LancamentoContabilViewModel viewModel;
        /// <summary>
        /// Kept beside the view model because selecionaContaFrequente reads its Origem directly.
        /// </summary>
        private readonly LancamentoContabilDTO lancamento;

        public LancamentoContabilView(LancamentoContabilDTO lancamento, bool isModoConsulta)
        {
            InitializeComponent();
            this.lancamento = lancamento;
            // The view model gets this form as its ILancamentoContabilView, and the controls
            // already exist because InitializeComponent ran above.
            viewModel = new LancamentoContabilViewModel(this, lancamento, isModoConsulta);
        }

        public ContratoDeServicosProxy SelecionaContratoDeServicos(List<ContratoDeServicosProxy> contratos)
        {
            var view = new FSelecionaContratoDeServicos(contratos);
            view.ShowDialog(this);
            // Gives null unless the dialog ended with OK, so a cancelled choice yields no
            // contract.
            return view.DialogResult == DialogResult.OK ? view.ContratoSelecionado : null;
        }

        /// <summary>
        /// Display and value members are set before each DataSource, so the items are listed by
        /// name and matched by Id from the start. The grid shows only the hand-built columns
        /// because AutoGenerateColumns is off.
        /// </summary>
        public override void AtribuiDataSources()
        {
            cbEmpresa.DisplayMember = "Nome";
            cbEmpresa.ValueMember = "Id";
            cbEmpresa.DataSource = viewModel.Empresas;
            cbAnoAgricola.DisplayMember = "AnoFormatado";
            cbAnoAgricola.ValueMember = "Id";
            cbAnoAgricola.DataSource = viewModel.AnosAgricolas;
            grid.DataSource = viewModel.Partidas;
        }

        public override void AtribuiDataBindings()
        {
            // Text fields write to the view model on validation, that is, when focus leaves or
            // ValidateChildren runs. The combo boxes and the check box write on every change. The
            // true argument turns formatting on, so the date text is converted to and from the
            // view model's value.
            tbData.TextBox.DataBindings.Add("Text", viewModel, "DataReferencia", true, DataSourceUpdateMode.OnValidation);
            cbEmpresa.DataBindings.Add("SelectedValue", viewModel, "IdEmpresa", true, DataSourceUpdateMode.OnPropertyChanged);
            cbAnoAgricola.DataBindings.Add("SelectedValue", viewModel, "IdAnoAgricola", true, DataSourceUpdateMode.OnPropertyChanged);
            tbNumeroDocumento.DataBindings.Add("Text", viewModel, "NumeroDocumento", true, DataSourceUpdateMode.OnValidation);
            ckTransferenciaDeSaldo.DataBindings.Add("Checked", viewModel, "IsTransferenciaDeSaldo", true, DataSourceUpdateMode.OnPropertyChanged);
            tbHistorico.DataBindings.Add("Text", viewModel, "Historico", true, DataSourceUpdateMode.OnValidation);
            tbHistorico.DataBindings.Add("Enabled", viewModel, "IsHistoricoHabilitado");
            lbOrigem.DataBindings.Add("Text", viewModel, "DescricaoOrigem");
            lbOrigem.DataBindings.Add("Visible", viewModel, "IsOrigemVisivel");
            lbEtapaDeProducao.DataBindings.Add("Text", viewModel, "NomeDaEtapaDeProducao");
            lbEtapaDeProducao.DataBindings.Add("Visible", viewModel, "IsEtapaDeProducaoVisivel");
            // The totals are display only, since Never writes nothing back. Their format uses the
            // current culture's separators, so 1234.5 shows as 1,234.50 in an English culture.
            lbTotalDebitos.DataBindings.Add("Text", viewModel, "TotalDebitos", true, DataSourceUpdateMode.Never, null, "#,##0.00");
            lbTotalCreditos.DataBindings.Add("Text", viewModel, "TotalCreditos", true, DataSourceUpdateMode.Never, null, "#,##0.00");
            lbTeclas.DataBindings.Add("Text", viewModel, "DescricaoTeclasDeAtalho");
            // Column visibility is read once here and is not bound, so later changes in the view
            // model neither show nor hide these columns.
            IdImovelRural.Visible = viewModel.IsImoveisVisiveis;
            NumeroDoContratoDeServicos.Visible = viewModel.IsContratoDeServicosVisivel;
        }

        /// <summary>
        /// Everything read-only; Cancel stays, as "Fechar".
        /// </summary>
        public override void AplicaModoConsulta()
        {
            AplicaModoConsulta(this);
            // The Cancel button is made visible after the base call, so it can still close the
            // form.
            btCancelar.Visible = true;
            btCancelar.Text = "Fechar";
        }

        private void view_Load(object sender, EventArgs e)
        {
            // Sources come before bindings because binding SelectedValue needs the combo items to
            // be present before it can select the bound Id.
            AtribuiDataSources();
            AtribuiDataBindings();
            // Query mode comes last, so it acts on controls that are already bound and filled.
            if (viewModel.IsModoConsulta)
                AplicaModoConsulta();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Ends the cell and field being typed, so their text reaches the view model first.
            grid.EndEdit();
            ValidateChildren();
            viewModel.Salva();
        }

        /// <summary>
        /// The grid's shortcuts. Insert and Delete act on lines only while no cell is being typed;
        /// the function keys first end the cell being typed.
        /// </summary>
        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees keys before the grid. Keys pressed outside the
            // grid, or any key in query mode, are left to the focused control.
            if (viewModel.IsModoConsulta || !grid.ContainsFocus)
                return;
            if (grid.IsCurrentCellInEditMode && (e.KeyCode == Keys.Insert || e.KeyCode == Keys.Delete))
                return;

            Action acao;
            // The row index is read before EndEdit and captured by the lambdas below, so every
            // action uses the row that was current when the key was pressed.
            var indice = grid.SelectedIndex();
            // KeyData includes modifiers, so Ctrl+F5 reaches its own case while plain F5 opens the
            // frequent accounts. Shift+Insert and other combinations fall to default and are
            // ignored.
            switch (e.KeyData)
            {
                case Keys.Insert: acao = incluiPartida; break;
                case Keys.Delete: acao = () => viewModel.ExcluiPartida(indice); break;
                case Keys.F3: acao = () => viewModel.SelecionaImovelRural(indice); break;
                case Keys.F5: acao = () => selecionaContaFrequente(indice); break;
                case Keys.Control | Keys.F5: acao = () => viewModel.SelecionaConta(indice); break;
                case Keys.F6: acao = () => viewModel.SelecionaUnidadeDeNegocioOuCentroDeCustos(indice); break;
                case Keys.F7:
                    // When the contract column is hidden, F7 returns before being marked handled,
                    // so the key passes on unchanged.
                    if (!viewModel.IsContratoDeServicosVisivel) return;
                    acao = () => viewModel.SelecionaContratoDeServicos(indice);
                    break;
                case Keys.F8: acao = () => viewModel.SelecionaClienteFornecedor(indice); break;
                case Keys.F9: acao = incluiContraPartida; break;
                default: return;
            }
            // Marking the key handled and suppressing the key press keeps the grid from also
            // processing the key.
            e.Handled = true;
            e.SuppressKeyPress = true;
            grid.EndEdit();
            acao();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on a header give an index of -1 and are ignored. Columns with no case below,
            // such as the two value columns, open no picker.
            if (viewModel.IsModoConsulta || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            switch (grid.Columns[e.ColumnIndex].Name)
            {
                case "NomeDaContaContabil": viewModel.SelecionaConta(e.RowIndex); break;
                case "NomeDaUnidadeOuCentro": viewModel.SelecionaUnidadeDeNegocioOuCentroDeCustos(e.RowIndex); break;
                case "IdImovelRural": viewModel.SelecionaImovelRural(e.RowIndex); break;
                case "NumeroDoContratoDeServicos": viewModel.SelecionaContratoDeServicos(e.RowIndex); break;
                case "NomeDoClienteFornecedor": viewModel.SelecionaClienteFornecedor(e.RowIndex); break;
            }
        }

        /// <summary>
        /// Rejects typed values that do not convert (text in a value column) instead of showing the
        /// grid's error box.
        /// </summary>
        private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        private void incluiPartida()
        {
            viewModel.IncluiPartida();
            // The new line is the last row, so it is selected for typing.
            grid.SelectRow(grid.LastRowIndex());
        }

        /// <summary>
        /// Adds a line that balances the entry: a credit of the debits' excess, or a debit of the
        /// credits' excess. A balanced entry gets no line.
        /// </summary>
        private void incluiContraPartida()
        {
            // Debits 1,500.00 and credits 1,200.00 give 300.00, which becomes the new line's
            // credit. Debits 800.00 and credits 1,000.00 give -200.00, which becomes a debit of
            // 200.00.
            var diferenca = viewModel.TotalDebitos - viewModel.TotalCreditos;
            if (diferenca == 0)
                return;
            viewModel.IncluiPartida();
            // IncluiPartida appends the new line, so the last index of Partidas is the line just
            // added.
            var partida = viewModel.Partidas[viewModel.Partidas.LastIndex];
            if (diferenca > 0)
                partida.ValorCredito = diferenca;
            else
                partida.ValorDebito = -diferenca;
            // The value is set on the line object itself, so the bindings are reset for the grid
            // to show it.
            viewModel.Partidas.ResetBindings();
            grid.SelectRow(grid.LastRowIndex());
        }

        /// <summary>
        /// The frequent accounts of the entry's origin, for the side of the current column.
        /// </summary>
        private void selecionaContaFrequente(int indice)
        {
            try
            {
                // With no selected row, or with an entry that has no origin, no list is shown.
                if (indice < 0 || lancamento.Origem == null)
                    return;
                // Any column other than ValorCredito counts as the debit side.
                var posicao = grid.CurrentCell.OwningColumn.Name == "ValorCredito" ? "CREDITO" : "DEBITO";
                var frm = new FSelecionaContaFrequente(posicao, lancamento.Origem);
                frm.ShowDialog(this);
                if (frm.DialogResult != DialogResult.OK)
                    return;
                ContaContabilDTO conta = frm.ContaSelecionada;
                viewModel.Partidas[indice].AtribuiConta(conta);
                // AtribuiConta changes the line object directly, so the grid needs a reset to show
                // the new account.
                viewModel.Partidas.ResetBindings();
            }
            catch (Exception ex)
            {
                // Errors from the dialog or from AtribuiConta are shown as a message instead of
                // escaping the key handler.
                showMessage(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private Label lbData;
        private DateTextBox tbData;
        private Label lbEmpresa;
        private ComboBox cbEmpresa;
        private Label lbAnoAgricola;
        private ComboBox cbAnoAgricola;
        private Label lbNumeroDocumento;
        private TextBox tbNumeroDocumento;
        private CheckBox ckTransferenciaDeSaldo;
        private Label lbHistorico;
        private TextBox tbHistorico;
        private Label lbOrigem;
        private Label lbEtapaDeProducao;
        private DataGridView grid;
        private DataGridViewTextBoxColumn NomeDaContaContabil;
        private DataGridViewTextBoxColumn NomeDaUnidadeOuCentro;
        private DataGridViewTextBoxColumn IdImovelRural;
        private DataGridViewTextBoxColumn NumeroDoContratoDeServicos;
        private DataGridViewTextBoxColumn NomeDoClienteFornecedor;
        private DataGridViewTextBoxColumn ValorDebito;
        private DataGridViewTextBoxColumn ValorCredito;
        private Label lbTeclas;
        private Label lbTotalDebitos;
        private Label lbTotalCreditos;
        private Button btOk;
        private Button btCancelar;

        /// <summary>
        /// DataPropertyName and Name are the same, so the names tested in grid_CellDoubleClick are
        /// the bound property names. The columns are not sortable, so each grid row index stays the
        /// index of its line in Partidas.
        /// </summary>
        private static DataGridViewTextBoxColumn coluna(string nome, string titulo, int largura)
        {
            return new DataGridViewTextBoxColumn
            {
                DataPropertyName = nome,
                HeaderText = titulo,
                Name = nome,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                Width = largura
            };
        }

        private static Label total(Point posicao)
        {
            return new Label
            {
                BackColor = Color.WhiteSmoke,
                BorderStyle = BorderStyle.FixedSingle,
                Location = posicao,
                Size = new Size(90, 18),
                TextAlign = ContentAlignment.MiddleRight
            };
        }

        /// <summary>
        /// Builds every control in code. KeyPreview sends the grid's keys to view_KeyDown first.
        /// Escape acts as btCancelar, whose DialogResult closes the form. btOk sets no
        /// DialogResult, so its click does not close the form by itself.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lbData = new Label { AutoSize = true, Location = new Point(12, 15), Text = "Data:" };
            tbData = new DateTextBox { Location = new Point(110, 12), Width = 80, Name = "tbData" };
            lbEmpresa = new Label { AutoSize = true, Location = new Point(210, 15), Text = "Empresa:" };
            cbEmpresa = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(270, 12), Width = 300, Name = "cbEmpresa" };
            lbAnoAgricola = new Label { AutoSize = true, Location = new Point(590, 15), Text = "Ano agrícola:" };
            cbAnoAgricola = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(670, 12), Width = 110, Name = "cbAnoAgricola" };
            lbNumeroDocumento = new Label { AutoSize = true, Location = new Point(12, 42), Text = "Documento:" };
            tbNumeroDocumento = new TextBox { Location = new Point(110, 39), Width = 160, Name = "tbNumeroDocumento" };
            ckTransferenciaDeSaldo = new CheckBox { AutoSize = true, Location = new Point(290, 41), Text = "Transferência de saldo" };
            lbOrigem = new Label { AutoSize = true, Location = new Point(470, 42), ForeColor = Color.Gray };
            lbEtapaDeProducao = new Label { AutoSize = true, Location = new Point(620, 42), ForeColor = Color.Gray };
            lbHistorico = new Label { AutoSize = true, Location = new Point(12, 69), Text = "Histórico:" };
            tbHistorico = new TextBox { Location = new Point(110, 66), Size = new Size(670, 40), Multiline = true, Name = "tbHistorico" };
            NomeDaContaContabil = coluna("NomeDaContaContabil", "Conta", 100);
            NomeDaContaContabil.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            NomeDaUnidadeOuCentro = coluna("NomeDaUnidadeOuCentro", "Centro de custos / Unidade", 100);
            NomeDaUnidadeOuCentro.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            IdImovelRural = coluna("IdImovelRural", "Imóvel", 60);
            IdImovelRural.ReadOnly = true;
            NumeroDoContratoDeServicos = coluna("NumeroDoContratoDeServicos", "Contrato", 110);
            NomeDoClienteFornecedor = coluna("NomeDoClienteFornecedor", "Cliente / fornecedor", 160);
            ValorDebito = coluna("ValorDebito", "Débito", 90);
            ValorDebito.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ValorDebito.DefaultCellStyle.Format = "N2";
            ValorCredito = coluna("ValorCredito", "Crédito", 90);
            ValorCredito.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ValorCredito.DefaultCellStyle.Format = "N2";
            grid = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AutoGenerateColumns = false,
                BackgroundColor = Color.White,
                Location = new Point(12, 114),
                MultiSelect = false,
                Name = "grid",
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                Size = new Size(768, 260)
            };
            grid.RowTemplate.Height = 18;
            grid.Columns.AddRange(new DataGridViewColumn[] { NomeDaContaContabil, NomeDaUnidadeOuCentro, IdImovelRural, NumeroDoContratoDeServicos, NomeDoClienteFornecedor, ValorDebito, ValorCredito });
            grid.CellDoubleClick += grid_CellDoubleClick;
            grid.DataError += grid_DataError;
            lbTeclas = new Label { AutoSize = true, Location = new Point(12, 402), ForeColor = Color.Gray, Font = new Font("Tahoma", 6.75F) };
            lbTotalDebitos = total(new Point(598, 378));
            lbTotalCreditos = total(new Point(690, 378));
            btOk = new Button { Text = "&Ok", Location = new Point(626, 420), Size = new Size(74, 22), Name = "btOk" };
            btOk.Click += btOk_Click;
            btCancelar = new Button { Text = "&Cancelar", Location = new Point(706, 420), Size = new Size(74, 22), Name = "btCancelar", DialogResult = DialogResult.Cancel };
            ((ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancelar;
            ClientSize = new Size(792, 454);
            Controls.AddRange(new Control[] { lbData, tbData, lbEmpresa, cbEmpresa, lbAnoAgricola, cbAnoAgricola, lbNumeroDocumento, tbNumeroDocumento, ckTransferenciaDeSaldo, lbOrigem, lbEtapaDeProducao, lbHistorico, tbHistorico, grid, lbTeclas, lbTotalDebitos, lbTotalCreditos, btOk, btCancelar });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LancamentoContabilView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Lançamento contábil";
            KeyDown += view_KeyDown;
            Load += view_Load;
            ((ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
