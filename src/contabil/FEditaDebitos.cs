/*
 * Edits the debit entries of an accounting entry in a modal dialog. The constructor stores the
 * list returned by ClonaPartidas, and on Load the grid is bound to a separate BindingList that
 * holds only the entries with a debit value. Both lists hold the same objects, so insert and
 * delete update both, while edits to an item show up in both. The keys F5, F6, Insert and Delete
 * pick an account, pick a cost center, add a line or remove a line, and typed codes are resolved
 * when a cell edit ends. Ok validates every debit and closes the dialog only when no messages were
 * collected.
 */
using Infra.TypeExtension;
using IxsaVan.generico;
using IxsaVan.selecao.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxsaVan.contabil
{
    public class FEditaDebitos : GenericFormModal
    {
        private List<DataTransfer.DTO.LancamentoContabilDTO.Partida> partidas;
        private IContainer components;
        private Button btCancelar;
        private Button btOk;
        private Label label7;
        private BindingSource PartidasBindingSource;
        private DataGridView grid;
        private DataGridViewTextBoxColumn CodigoENomeDaContaContabil;
        private DataGridViewTextBoxColumn NomeDaContaContabil;
        private DataGridViewTextBoxColumn NomeDaUnidadeOuCentro;
        private DataGridViewTextBoxColumn ValorDebito;

        public List<DataTransfer.DTO.LancamentoContabilDTO.Partida> Partidas
        {
            get => partidas;
            set
            {
                // List<T> does not override Equals, so the change notice fires whenever a
                // different list instance is assigned.
                if (Equals(partidas, value))
                    return;
                partidas = value;
                NotifyPropertyChanged("Partidas");
            }
        }
        public FEditaDebitos(List<DataTransfer.DTO.LancamentoContabilDTO.Partida> partidas)
        {
            InitializeComponent();
            Partidas = new Domain.service.LancamentoContabilFacilities().ClonaPartidas(partidas);
        }
        private void inicializa()
        {
            try
            {
                showWaitCursor();
                // Entries whose ValorDebito is null are left out of the grid but stay in Partidas.
                grid.DataSource = new BindingList<DataTransfer.DTO.LancamentoContabilDTO.Partida>(Partidas.Where(partida => partida.ValorDebito != null).ToList());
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
        /// <summary>
        /// Gathers every problem first and shows them together. Debits with no account are reported
        /// once, and debits with a zero value are reported once. Then, for each debit that has an
        /// account, the cached account decides whether a cost center is required (missing or 0 is
        /// an error) or forbidden (any value above 0 is an error).
        /// </summary>
        private bool valida()
        {
            var debitos = Partidas.Where(partida => partida.ValorDebito != null).ToList();
            if (debitos.Where(debito => debito.IdContaContabil == 0).Any())
            {
                addMessage("Há débitos sem informação de conta contábil!");
            }
            if (debitos.Where(debito => debito.ValorDebito == 0).Any())
            {
                addMessage("Há débito(s) sem informação de valor!");
            }
            foreach (var debito in debitos)
            {
                if (debito.IdContaContabil != 0)
                {
                    var conta = Facilities.Caches.Cache.ContaContabilCache.ConsultaContaPorId(debito.IdContaContabil);
                    if (conta.ExigeCentroDeCustos)
                    {
                        if (!debito.IdCentroDeCustos.HasValue || debito.IdCentroDeCustos.Value == 0)
                        {
                            addMessage("É necessário informar o centro de custos para a conta " + conta.Nome + "!");
                        }
                    }
                    if (!conta.ExigeCentroDeCustos)
                    {
                        if (debito.IdCentroDeCustos.HasValue)
                        {
                            if (debito.IdCentroDeCustos.Value > 0)
                            {
                                addMessage("Não é permitida informação de centro de custos para a conta " + conta.Nome + "!");
                            }
                        }
                    }
                }
            }
            if (hasMessages())
            {
                showMessages();
                return false;
            }
            return true;
        }
        private void selecionaConta()
        {
            if (grid.CurrentCell.RowIndex < 0)
                return;
            var debito = grid.Rows[grid.CurrentCell.RowIndex].DataBoundItem as DataTransfer.DTO.LancamentoContabilDTO.Partida;
            // F5 picks the account of any line, new lines with no account included.
            if (debito == null)
                return;
            var selecionaView = new SelecaoDeContaContabilView(false);
            selecionaView.ShowDialog();
            if (selecionaView.DialogResult != DialogResult.OK)
                return;
            var contaSelecionada = selecionaView.ContaSelecionada;
            debito.IdContaContabil = contaSelecionada.Id;
            // Stores the id and shows the account as "reduced code - name"; ResetItem then redraws
            // the row, because the bound object was changed outside the grid.
            debito.NomeDaContaContabil = string.Format("{0} - {1}", contaSelecionada.CodigoReduzido, contaSelecionada.Nome);
            (grid.DataSource as BindingList<DataTransfer.DTO.LancamentoContabilDTO.Partida>).ResetItem(grid.SelectedCells[0].RowIndex);
        }
        private void selecionaCentroDeCustos()
        {
            if (grid.CurrentCell.RowIndex < 0)
                return;
            var debito = grid.Rows[grid.CurrentCell.RowIndex].DataBoundItem as DataTransfer.DTO.LancamentoContabilDTO.Partida;
            // A cost center can only be picked after the line has an account.
            if (debito.IdContaContabil == 0)
                return;
            var selecionaView = new SelecaoDeCentroDeCustoView();
            selecionaView.ShowDialog();
            if (selecionaView.DialogResult != DialogResult.OK)
                return;
            var centroSelecionado = selecionaView.CentroDeCustoSelecionado;
            // The business unit, cost center id and display text are set together from the chosen
            // center.
            debito.IdUnidadeDeNegocios = centroSelecionado.IdUnidade;
            debito.IdCentroDeCustos = centroSelecionado.Id;
            debito.NomeDaUnidadeOuCentro = centroSelecionado.CodigoENome;
            (grid.DataSource as BindingList<DataTransfer.DTO.LancamentoContabilDTO.Partida>).ResetItem(grid.SelectedCells[0].RowIndex);
        }
        private void incluiDebito()
        {
            // ValorDebito starts at 0 rather than null so the new line counts as a debit in the
            // grid filter and in valida, which reports it until a value is typed.
            var debito = new DataTransfer.DTO.LancamentoContabilDTO.Partida()
            {
                ValorDebito = 0,
            };
            // The entry is appended to Partidas but inserted into the grid at the selected row, or
            // at 0 when nothing is selected.
            Partidas.Add(debito);
            var indice = grid.SelectedCells.Count > 0 ? grid.SelectedCells[0].RowIndex : 0;
            (grid.DataSource as BindingList<DataTransfer.DTO.LancamentoContabilDTO.Partida>).Insert(indice, debito);
            (grid.DataSource as BindingList<DataTransfer.DTO.LancamentoContabilDTO.Partida>).ResetBindings();
            Facilities.classes.DataGridFacilities.SelectRow(grid, grid.SelectedCells.Count > 0 ? grid.SelectedCells[0].RowIndex - 1 : 0);
        }
        private void excluiDebito()
        {
            if (grid.CurrentCell.RowIndex < 0)
                return;
            var debito = grid.Rows[grid.CurrentCell.RowIndex].DataBoundItem as DataTransfer.DTO.LancamentoContabilDTO.Partida;
            // Delete is ignored while a cell is being edited so the key only affects the text.
            if (debito == null || grid.IsCurrentCellInEditMode)
                return;
            // Removed from both lists, because they are separate collections.
            Partidas.Remove(debito);
            (grid.DataSource as BindingList<DataTransfer.DTO.LancamentoContabilDTO.Partida>).Remove(debito);
            (grid.DataSource as BindingList<DataTransfer.DTO.LancamentoContabilDTO.Partida>).ResetBindings();
        }
        private void FEditaDebitos_Load(object sender, EventArgs e)
        {
            inicializa();
        }
        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var column = grid.Columns[e.ColumnIndex];
            var debito = grid.Rows[e.RowIndex].DataBoundItem as DataTransfer.DTO.LancamentoContabilDTO.Partida;
            // The account cell takes a reduced code. The id is reset to 0 first, so non-numeric
            // text or an unknown code leaves the line without an account for valida to report;
            // typing 1203 looks up code 1203 and, if found, replaces the text with "1203 - name".
            if (column.DataPropertyName == "NomeDaContaContabil")
            {
                debito.IdContaContabil = 0;
                if (!debito.NomeDaContaContabil.IsNumeric())
                    return;
                var codigoReduzido = Convert.ToInt32(debito.NomeDaContaContabil);
                var conta = Facilities.Caches.Cache.ContaContabilCache.ConsultaContaPorCodigo(codigoReduzido);
                if (conta == null)
                    return;
                debito.IdContaContabil = conta.Id;
                debito.NomeDaContaContabil = string.Format("{0} - {1}", conta.CodigoReduzido, conta.Nome);
                (grid.DataSource as BindingList<DataTransfer.DTO.LancamentoContabilDTO.Partida>).ResetItem(grid.SelectedCells[0].RowIndex);
            }
            else if (column.DataPropertyName == "NomeDaUnidadeOuCentro")
            {
                // The cost center cell takes the center's Id, looked up among the active centers
                // in the local cache; both ids are cleared first, so an unmatched entry leaves the
                // line with no center.
                debito.IdCentroDeCustos = null;
                debito.IdUnidadeDeNegocios = null;
                if (!debito.NomeDaUnidadeOuCentro.IsNumeric())
                    return;
                var idCentroDeCustos = Convert.ToInt32(debito.NomeDaUnidadeOuCentro);
                var centroDeCustos = Facilities.Caches.CacheLocal.CentrosDeCustosAtivos.Where(c => c.Id == idCentroDeCustos).FirstOrDefault();
                if (centroDeCustos == null)
                    return;
                debito.IdCentroDeCustos = centroDeCustos.Id;
                debito.NomeDaUnidadeOuCentro = centroDeCustos.CodigoENome;
                debito.IdUnidadeDeNegocios = centroDeCustos.IdUnidade;
                (grid.DataSource as BindingList<DataTransfer.DTO.LancamentoContabilDTO.Partida>).ResetItem(grid.SelectedCells[0].RowIndex);
            }
        }
        private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            showMessage("Valor incorreto!");
            // Stops the grid from throwing on text it cannot convert, such as letters in the Valor
            // column, after telling the user.
            e.ThrowException = false;
        }
        private void grid_KeyUp(object sender, KeyEventArgs e)
        {
            // Only unmodified keys act, and each handled key returns at once.
            if (e.KeyCode == Keys.F5 && e.Modifiers == Keys.None)
            {
                selecionaConta();
                return;
            }
            else if (e.KeyCode == Keys.F6 && e.Modifiers == Keys.None)
            {
                selecionaCentroDeCustos();
                return;
            }
            else if (e.KeyCode == Keys.Insert && e.Modifiers == Keys.None)
            {
                incluiDebito();
                return;
            }
            else if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                excluiDebito();
                return;
            }
        }
        private void btOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (!valida())
                    return;
                // Setting DialogResult on the modal form closes it with OK; exceptions raised
                // during validation are shown instead.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// AutoGenerateColumns is off and AllowUserToAddRows is false, so the grid shows only the
        /// columns added here and gets new rows only from Insert. Its DataSource starts as the
        /// binding source, and FEditaDebitos_Load replaces it with the filtered BindingList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var headerStyle = new DataGridViewCellStyle();
            var defaultStyle = new DataGridViewCellStyle();
            var codigoENomeStyle = new DataGridViewCellStyle();
            var contaStyle = new DataGridViewCellStyle();
            var centroStyle = new DataGridViewCellStyle();
            var valorStyle = new DataGridViewCellStyle();
            this.btOk = new Button();
            this.label7 = new Label();
            this.btCancelar = new Button();
            this.PartidasBindingSource = new BindingSource(this.components);
            this.grid = new DataGridView();
            this.CodigoENomeDaContaContabil = new DataGridViewTextBoxColumn();
            this.NomeDaContaContabil = new DataGridViewTextBoxColumn();
            this.NomeDaUnidadeOuCentro = new DataGridViewTextBoxColumn();
            this.ValorDebito = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.PartidasBindingSource).BeginInit();
            ((ISupportInitialize)this.grid).BeginInit();
            this.SuspendLayout();
            this.btOk.AutoSize = true;
            this.btOk.ImageAlign = ContentAlignment.MiddleLeft;
            this.btOk.Location = new Point(629, 355);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(75, 23);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = Color.Gray;
            this.label7.Location = new Point(10, 346);
            this.label7.Name = "label7";
            this.label7.Size = new Size(399, 11);
            this.label7.TabIndex = 12;
            this.label7.Text = "[Ins] Inclui débito    [Del] Exclui débito    [F5] Seleciona conta    [F6] Seleciona centro de custos";
            this.btCancelar.AutoSize = true;
            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btCancelar.Location = new Point(711, 355);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(75, 23);
            this.btCancelar.TabIndex = 2;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            this.PartidasBindingSource.DataSource = typeof(DataTransfer.DTO.LancamentoContabilDTO.Partida);
            this.PartidasBindingSource.Filter = "";
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.AutoGenerateColumns = false;
            this.grid.BackgroundColor = Color.White;
            this.grid.BorderStyle = BorderStyle.Fixed3D;
            this.grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.WhiteSmoke;
            headerStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = headerStyle;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new DataGridViewColumn[] {
            this.NomeDaContaContabil,
            this.NomeDaUnidadeOuCentro,
            this.ValorDebito});
            this.grid.DataSource = this.PartidasBindingSource;
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = SystemColors.Window;
            defaultStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultStyle.ForeColor = SystemColors.ControlText;
            defaultStyle.SelectionBackColor = Color.Blue;
            defaultStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultStyle.WrapMode = DataGridViewTriState.False;
            this.grid.DefaultCellStyle = defaultStyle;
            this.grid.GridColor = SystemColors.ControlLight;
            this.grid.Location = new Point(9, 9);
            this.grid.Margin = new Padding(0);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.RowHeadersVisible = false;
            this.grid.RowHeadersWidth = 16;
            this.grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grid.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.grid.RowTemplate.Height = 18;
            this.grid.RowTemplate.Resizable = DataGridViewTriState.False;
            this.grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.grid.ShowEditingIcon = false;
            this.grid.Size = new Size(777, 332);
            this.grid.TabIndex = 0;
            this.grid.CellEndEdit += new DataGridViewCellEventHandler(this.grid_CellEndEdit);
            this.grid.DataError += new DataGridViewDataErrorEventHandler(this.grid_DataError);
            this.grid.KeyUp += new KeyEventHandler(this.grid_KeyUp);
            this.CodigoENomeDaContaContabil.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.CodigoENomeDaContaContabil.DataPropertyName = "CodigoENomeDaContaContabil";
            codigoENomeStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.CodigoENomeDaContaContabil.DefaultCellStyle = codigoENomeStyle;
            this.CodigoENomeDaContaContabil.HeaderText = "Conta";
            this.CodigoENomeDaContaContabil.Name = "CodigoENomeDaContaContabil";
            this.NomeDaContaContabil.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDaContaContabil.DataPropertyName = "NomeDaContaContabil";
            contaStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.NomeDaContaContabil.DefaultCellStyle = contaStyle;
            this.NomeDaContaContabil.HeaderText = "Conta";
            this.NomeDaContaContabil.Name = "NomeDaContaContabil";
            this.NomeDaUnidadeOuCentro.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDaUnidadeOuCentro.DataPropertyName = "NomeDaUnidadeOuCentro";
            centroStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.NomeDaUnidadeOuCentro.DefaultCellStyle = centroStyle;
            this.NomeDaUnidadeOuCentro.HeaderText = "Centro de Custos";
            this.NomeDaUnidadeOuCentro.Name = "NomeDaUnidadeOuCentro";
            this.ValorDebito.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ValorDebito.DataPropertyName = "ValorDebito";
            valorStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            valorStyle.Format = "#,##0.00";
            this.ValorDebito.DefaultCellStyle = valorStyle;
            this.ValorDebito.HeaderText = "Valor";
            this.ValorDebito.Name = "ValorDebito";
            this.ValorDebito.Width = 120;
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(795, 391);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btCancelar);
            this.Controls.Add(this.btOk);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FEditaDebitos";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "034 - Lançamento de débitos";
            this.Load += new EventHandler(this.FEditaDebitos_Load);
            ((ISupportInitialize)this.PartidasBindingSource).EndInit();
            ((ISupportInitialize)this.grid).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
