/*
 * Serves as a base Windows Forms window that screens derive from, gathering shared helpers for
 * user messages, wait cursors, grid selection, filtering and sorting, read-only mode, and modal
 * pickers and editors. Validation messages build up in one string field through addMessage, and
 * showMessages displays them together and then resets the field. Filters and RemoveRow build a
 * fresh BindingList and pass it to RefreshDataSouce, which restores the first displayed cell.
 * Sorting instead reorders the BindingList already bound to the grid, in place, and then sets the
 * header sort glyphs. Most dialog helpers build a view, show it modally and return its chosen
 * value only when its DialogResult is OK, and return null or a default otherwise. Setting
 * InterceptTabKey makes the next Tab press be swallowed once, and DoTab moves focus forward on
 * demand.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Infra.TypeExtension;
using Infra.Type;
using Presentation.Infra.Context;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxsaVan.components;
using IxsaVan.generico.Views;
using IxsaVan.Views;
using IxsaVan.selecao;
using Domain.selectable;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Diagnostics;
using IxsaVan.cadastro.Views;
using IxsaVan.selecao.Views;
using IxsaVan.contabil.Views;
using Facilities.classes;
using PdfUtility;
using Constants.VO;

namespace IxsaVan.generico
{
    public partial class GenericForm : Form, INotifyPropertyChanged, IView
    {
        /// <summary>
        /// Backing flag for InterceptTabKey. While it is true, the next Tab handled by
        /// ProcessTabKey is consumed and the flag is cleared.
        /// </summary>
        private bool interceptTabKey;
        /// <summary>
        /// Within this class, only the InterceptTabKey setter raises this event, through
        /// NotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public GenericForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raises PropertyChanged with the given property name when at least one handler is
        /// subscribed, and does nothing when there are none. It is protected so derived screens can
        /// notify changes to their own bound properties.
        /// </summary>
        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public Boolean InterceptTabKey
        {
            set
            {
                // Returns early when the value is unchanged, so bindings are not told about
                // assignments that change nothing. For example, setting true twice raises the
                // event once.
                if (interceptTabKey == value) return;
                interceptTabKey = value;
                NotifyPropertyChanged("InterceptTabKey");
            }
            get { return interceptTabKey; }
        }

        /// <summary>
        /// Holds pending messages joined by newlines. An empty string means there are none.
        /// addMessage fills it, and showMessages or clearMessages empty it.
        /// </summary>
        private string messages = "";

        #region IResourceManager Members

        /// <summary>
        /// When the buffer holds only whitespace, the new message replaces it instead of being
        /// appended, so the result never starts with a separator. For example, adding "A" and then
        /// "B" gives "A\nB".
        /// </summary>
        public void addMessage(string message)
        {
            if (messages.Trim().Length == 0) messages = message;
            else
                messages += "\n" + message;
        }

        /// <summary>
        /// Checks the raw length without trimming. Together with addMessage and showMessages, it
        /// lets a caller collect several validation errors and show them in one box.
        /// </summary>
        public bool hasMessages()
        {
            return messages.Length > 0;
        }

        /// <summary>
        /// Shows every collected message in a single error box, then empties the buffer so the next
        /// validation round starts fresh.
        /// </summary>
        public void showMessages()
        {
            MessageBox.Show(messages, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            messages = string.Empty;
        }

        public void clearMessages()
        {
            messages = string.Empty;
        }

        public void showMessage(string message, MessageBoxIcon icon)
        {
            MessageBox.Show(message, "Atenção", MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);
        }

        public void showMessage(string message)
        {
            MessageBox.Show(message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Shows the message of the innermost exception, found through GetBaseException, instead of
        /// the message of the outer wrapper.
        /// </summary>
        public void showMessage(Exception exception)
        {
            MessageBox.Show(exception.GetBaseException().Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public void showInfo(string message)
        {
            MessageBox.Show(message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Sets the application-wide wait-cursor flag, which affects every open form.
        /// showWaitCursor, by contrast, only sets Cursor.Current.
        /// </summary>
        public void AppUseWaitCursor(bool useWait)
        {
            Application.UseWaitCursor = useWait;
        }

        /// <summary>
        /// The history, accounting-entry, PDF-viewing and PDF-export helpers below pair this with
        /// showDefaultCursor in a finally block, so the cursor is reset even when an error occurs.
        /// </summary>
        public void showWaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void showDefaultCursor()
        {
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// An MDI child closes itself directly. Any other form instead gets DialogResult OK or
        /// Cancel from sucesso, and for a form shown with ShowDialog, setting DialogResult ends the
        /// modal loop.
        /// </summary>
        public void Fecha(bool sucesso)
        {
            if (IsMdiChild)
            {
                Close();
                return;
            }
            DialogResult = sucesso ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// Clears the current selection, then selects each visible row whose bound item equals o.
        /// The current cell moves into that row but stays in the column index of the previous
        /// current cell.
        /// </summary>
        public void SelectRow(DataGridView grid, Object o)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
                row.Selected = false;
            // Matching uses Equals on the bound item, so an Equals override in the item type
            // decides which rows match. If several rows match, the current cell ends on the last
            // one.
            foreach (DataGridViewRow r in grid.Rows)
                if (r.DataBoundItem.Equals(o) && r.Visible)
                {
                    r.Selected = true;
                    r.Cells[0].Selected = true;
                    // CurrentCellAddress.X is the column index of the current cell before the
                    // move, so the column position is kept while the row changes.
                    Point p = grid.CurrentCellAddress;
                    grid.CurrentCell = r.Cells[p.X];
                }
        }

        /// <summary>
        /// Works like SelectRow for a set of items, matched with Contains on the array. It does not
        /// check row visibility and does not move the current cell.
        /// </summary>
        public void SelectRows(DataGridView grid, Object[] o)
        {
            foreach (DataGridViewRow row in grid.SelectedRows)
                row.Selected = false;

            foreach (DataGridViewRow r in grid.Rows)
                if (o.Contains(r.DataBoundItem))
                {
                    r.Selected = true;
                    r.Cells[0].Selected = true;
                }
        }

        /// <summary>
        /// Removes o from the backing list, rebinds the grid to a copy, and then selects the row
        /// now at the removed item's old index, or the new last row when the removed item was last.
        /// Example: removing index 4 of 5 items leaves 4 items, so i becomes 3.
        /// </summary>
        public void RemoveRow<T>(DataGridView grid, BindingList<T> originalSource, Object o)
        {
            // The index is captured before removal so that the neighbour sliding into that slot
            // can be selected.
            int i = originalSource.IndexOf((T)o);
            originalSource.Remove((T)o);
            IEnumerable<T> l = originalSource;

            // The grid receives a new BindingList copy, so originalSource is no longer the grid's
            // DataSource after this call.
            RefreshDataSouce(grid, new BindingList<T>(l.ToList()));

            if (l.Any() == false) return;
            // When the removed item was the last one, its old index now equals the count, so step
            // back one.
            if (l.Count() <= i) i--;
            Object o2 = grid.Rows[i].DataBoundItem;
            SelectRow(grid, o2);
            return;
        }

        /// <summary>
        /// Rebinding resets the scroll position, so the column and row of the first displayed cell
        /// are recorded first and restored afterwards if they are still in range. Example: if row
        /// 20, column 2 was at the top and the new source has 15 rows, the position is not
        /// restored.
        /// </summary>
        public void RefreshDataSouce(DataGridView grid, Object dataSource)
        {
            // Falls back to 0,0 when nothing is displayed, but the flag on the next line decides
            // whether any restore happens.
            Point cell = new Point(grid.FirstDisplayedCell?.ColumnIndex ?? 0, grid.FirstDisplayedCell?.RowIndex ?? 0);
            bool haviaCelulaExibida = grid.FirstDisplayedCell != null;
            grid.DataSource = dataSource;
            if (!haviaCelulaExibida) return;
            if (cell.Y >= grid.Rows.Count) return;
            if (cell.X >= grid.Rows[cell.Y].Cells.Count) return;
            // Assigns the same cell to both FirstDisplayedCell and CurrentCell, so it becomes
            // visible and current.
            grid.FirstDisplayedCell = grid.CurrentCell = grid.Rows[cell.Y].Cells[cell.X];
        }

        public void ApplyFilter<T>(DataGridView grid, BindingList<T> originalSource, string texto) where T : new()
        {
            // Filters with no trailing rows held back.
            ApplyFilter(grid, originalSource, texto, 0);
        }

        /// <summary>
        /// Filters all but the last lastRowsToIgnore items by matching the text against every grid
        /// column, then appends those trailing items unfiltered so they always stay visible.
        /// Example: with 10 items and lastRowsToIgnore 2, items 0 to 7 are filtered and items 8 and
        /// 9 are always kept.
        /// </summary>
        public void ApplyFilter<T>(DataGridView grid, BindingList<T> originalSource, string texto, int lastRowsToIgnore) where T : new()
        {
            List<T> l = originalSource.Take(originalSource.Count - lastRowsToIgnore).ToList();
            // A null or empty text keeps every leading item.
            if (String.IsNullOrEmpty(texto) == false)
                l = l.Where(c => compare(grid, c, texto)).ToList();
            if (lastRowsToIgnore > 0)
                l.AddRange(originalSource.Reverse().Take(lastRowsToIgnore).Reverse());
            RefreshDataSouce(grid, new BindingList<T>(l));
        }

        /// <summary>
        /// Chooses the string test used by the column-specific ApplyFilter. Both sides are compared
        /// in upper case, so the test ignores case.
        /// </summary>
        public enum FilterMode
        {
            CONTAINS,
            START_WITH,
            END_WITH
        }
        /// <summary>
        /// Follows the same flow as the overload that searches all columns, but tests only the
        /// column at columnIndex, using the chosen FilterMode.
        /// </summary>
        public void ApplyFilter<T>(DataGridView grid, BindingList<T> originalSource, int columnIndex, string texto, FilterMode filterMode, int lastRowsToIgnore) where T : new()
        {
            List<T> l = originalSource.Take(originalSource.Count - lastRowsToIgnore).ToList();
            if (String.IsNullOrEmpty(texto) == false)
                l = l.Where(c => compare(grid, c, texto, columnIndex, filterMode)).ToList();
            if (lastRowsToIgnore > 0)
                l.AddRange(originalSource.Reverse().Take(lastRowsToIgnore).Reverse());
            RefreshDataSouce(grid, new BindingList<T>(l));
        }

        /// <summary>
        /// Returns true when the bound property of any grid column, converted with
        /// MyString.ToString and upper-cased, contains the upper-cased text. The property is looked
        /// up by name on the runtime type of T, so each column's DataPropertyName is expected to
        /// name a public property of T.
        /// </summary>
        private bool compare<T>(DataGridView grid, T c, String texto) where T : new()
        {
            // A new T is created only to reach its runtime type for reflection, which is why the
            // filters require the new() constraint.
            T m = new T();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (MyString.ToString(m.GetType().GetProperties().FirstOrDefault(p => p.Name.Equals(column.DataPropertyName)).GetValue(c, null)).ToUpper().Contains(MyString.ToString(texto).ToUpper()))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up the property behind the chosen column once, then applies the FilterMode test.
        /// Any value outside the three modes returns false.
        /// </summary>
        private bool compare<T>(DataGridView grid, T c, string texto, int columnIndex, FilterMode filterMode) where T : new()
        {
            T m = new T();
            DataGridViewColumn column = grid.Columns[columnIndex];
            var prop = m.GetType().GetProperties().FirstOrDefault(p => p.Name.Equals(column.DataPropertyName));
            switch (filterMode)
            {
                case FilterMode.CONTAINS:
                    if (MyString.ToString(prop.GetValue(c, null)).ToUpper().Contains(MyString.ToString(texto).ToUpper()))
                        return true;
                    break;
                case FilterMode.START_WITH:
                    if (MyString.ToString(prop.GetValue(c, null)).ToUpper().StartsWith(MyString.ToString(texto).ToUpper()))
                        return true;
                    break;
                case FilterMode.END_WITH:
                    if (MyString.ToString(prop.GetValue(c, null)).ToUpper().EndsWith(MyString.ToString(texto).ToUpper()))
                        return true;
                    break;
            }

            return false;
        }

        /// <summary>
        /// Returns null when the grid is bound to something other than a BindingList&lt;T&gt;, for
        /// example a list of a different item type.
        /// </summary>
        public BindingList<T> CurrentSource<T>(DataGridView grid) 
        {
            return grid.DataSource as BindingList<T>;
        }

        /// <summary>
        /// Sorts with no trailing rows held back.
        /// </summary>
        public void SortGrid<T>(DataGridView grid, string propertyName)
        {
            SortGrid<T>(grid, propertyName, 0);
        }

        /// <summary>
        /// Verifica qual coluna do grid está ordenado e recria a ordenação.
        /// Utilizado em casos onde um filtro é aplicado após a ordenação.
        /// </summary>
        public void SortGrid<T>(DataGridView grid, int lastRowsToIgnore)
        {
            // Takes the first column whose header shows a sort glyph. When none does, the first
            // column is used, so the grid ends up sorted ascending by it.
            var column = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.HeaderCell.SortGlyphDirection != SortOrder.None)
                .FirstOrDefault();
            if (column == null)
                column = grid.Columns[0];
            SortGrid<T>(grid, column.DataPropertyName, lastRowsToIgnore);
        }


        /// <summary>
        /// Reorders the bound list ascending by propertyName, then puts an ascending glyph only on
        /// the matching column's header. The glyph-reading overload relies on that glyph later.
        /// </summary>
        public void SortGrid<T>(DataGridView grid, string propertyName, int lastRowsToIgnore)
        {
            applyOrder<T>(grid, propertyName, lastRowsToIgnore);

            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.HeaderCell.SortGlyphDirection =
                    column.DataPropertyName == propertyName
                        ? SortOrder.Ascending
                        : SortOrder.None;

                // Setting AutoSizeMode to None and then back to its saved value reapplies the
                // column's sizing mode after the glyph changes.
                DataGridViewAutoSizeColumnMode oldMode = column.AutoSizeMode;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                column.AutoSizeMode = oldMode;
            }
        }

        /// <summary>
        /// Clears bindings only on the form's direct child controls, not on nested ones. The
        /// overload that takes a control walks the whole tree.
        /// </summary>
        public void ClearBindings()
        {
            foreach (var ctrl in Controls)
            {
                if (ctrl is Control)
                    ((Control)ctrl).DataBindings.Clear();
            }
        }

        /// <summary>
        /// Recurses depth-first into the children before clearing the control's own bindings.
        /// </summary>
        public void ClearBindings(Control controle)
        {
            foreach (Control ctrl in controle.Controls)
            {
                ClearBindings(ctrl);
            }

            controle.DataBindings.Clear();
        }

        /// <summary>
        /// Puts a control tree into view-only mode. Every control loses its tab stop, editable
        /// inputs become read-only or disabled, and buttons, link labels and picture boxes are
        /// hidden. Children are then processed recursively.
        /// </summary>
        public void AplicaModoConsulta(Control controle)
        {
            controle.TabStop = false;

            // The comparison uses the exact type, not is, so a subclass is handled only when it is
            // listed itself, as NumericTextBox is. Any other control gets only TabStop cleared.
            if (controle.GetType() == typeof(TextBox))
                ((TextBox)controle).ReadOnly = true;
            else if (controle.GetType() == typeof(NumericTextBox))
                ((NumericTextBox)controle).ReadOnly = true;
            else if (controle.GetType() == typeof(ComboBox))
                ((ComboBox)controle).Enabled = false;
            else if (controle.GetType() == typeof(RadioButton))
                ((RadioButton)controle).Enabled = false;
            else if (controle.GetType() == typeof(DataGridView))
                ((DataGridView)controle).ReadOnly = true;
            else if (controle.GetType() == typeof(LinkLabel))
                ((LinkLabel)controle).Visible = false;
            else if (controle.GetType() == typeof(Button))
                ((Button)controle).Visible = false;
            else if (controle.GetType() == typeof(MaskedTextBox))
                ((MaskedTextBox)controle).ReadOnly = true;
            else if (controle.GetType() == typeof(CheckBox))
                ((CheckBox)controle).Enabled = false;
            else if (controle.GetType() == typeof(DateTimePicker))
                ((DateTimePicker)controle).Enabled = false;
            else if (controle.GetType() == typeof(NumericUpDown))
                ((NumericUpDown)controle).Enabled = false;
            else if (controle.GetType() == typeof(PictureBox))
                ((PictureBox)controle).Visible = false;
            else if (controle.GetType() == typeof(RichTextBox))
                ((RichTextBox)controle).Enabled = false;

            foreach (Control ctrl in controle.Controls)
                AplicaModoConsulta(ctrl);
        }

        /// <summary>
        /// Virtual, so a derived screen can change which controls stay usable. By default it
        /// applies view-only mode to the whole form.
        /// </summary>
        public virtual void AplicaModoConsulta()
        {
            AplicaModoConsulta(this);
        }

        /// <summary>
        /// Asks a Yes/No question with the application name from Context as the title. Returns true
        /// only on Yes.
        /// </summary>
        public Boolean Confirma(string mensagem)
        {
            return MessageBox.Show(mensagem, Context.NomeDoAplicativo, MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        public Boolean ConfirmaComAlerta(String mensagem)
        {
            return MessageBox.Show(mensagem, Context.NomeDoAplicativo, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        /// <summary>
        /// Shows the confirmation view modally and returns nothing to the caller.
        /// </summary>
        public void Confirma(ConfirmacaoDTO confirmacao)
        {
            var view = new ConfirmacaoView(confirmacao);
            view.ShowDialog();
        }

        /// <summary>
        /// Returns the chosen ids on OK and null otherwise. The view is owned by this form and is
        /// disposed after its result is read.
        /// </summary>
        public List<int> SelecionaMultiplosItens(string titulo, ExtendedSelectableList opcoes, List<int> idsSelecionados = null, bool selecaoObrigatoria = false)
        {
            SelecaoDeMultiplosItensView view = new SelecaoDeMultiplosItensView(titulo, opcoes, idsSelecionados, selecaoObrigatoria);
            view.ShowDialog(this);
            var ids = view.DialogResult == DialogResult.OK ? view.IdsSelecionados : null;
            view.Dispose();
            return ids;
        }

        /// <summary>
        /// Returns the chosen item only on OK, and default(SelectableItem) otherwise. The overloads
        /// below follow the same pattern.
        /// </summary>
        public SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes)
        {
            var view = new SelecionaItemView(titulo, opcoes);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.ItemSelecionado : default(SelectableItem);
        }

        public SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes, int idItemDefault)
        {
            var view = new SelecionaItemView(titulo, opcoes, idItemDefault);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.ItemSelecionado : default(SelectableItem);
        }

        public SelectableItem SelecionaItem(string titulo, string mensagem, ExtendedSelectableList opcoes, bool isIdVisivel, bool isCabecalhoVisivel)
        {
            var view = new SelecionaItemView(titulo, mensagem, opcoes, isIdVisivel, isCabecalhoVisivel);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.ItemSelecionado : default(SelectableItem);
        }

        /// <summary>
        /// Returns null when the dialog is cancelled. idPasta is passed through to the view.
        /// </summary>
        public PastaProxy SelecionaPasta(IEnumerable<PastaProxy> pastas, int idPasta)
        {
            var view = new SelecionaPastaView(pastas, idPasta);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.PastaSelecionada : null;
        }

        public PastaProxy SelecionaPasta(string titulo, IEnumerable<PastaProxy> pastas, int idPasta)
        {
            var view = new SelecionaPastaView(titulo, pastas, idPasta);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.PastaSelecionada : null;
        }

        public EmpresaDTO SelecionaEmpresa()
        {
            var view = new IxsaVan.selecao.Views.SelecaoDeEmpresaView();
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.EmpresaSelecionada : null;
        }

        public List<EmpresaDTO> SelecionaEmpresas(List<EmpresaDTO> empresas, List<int> idsEmpresas)
        {
            var view = new FSelecionaEmpresas(empresas, idsEmpresas);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.EmpresasSelecionadas : default(List<EmpresaDTO>);
        }

        public List<int> SelecionaCentrosDeCustos(List<int> idsCentrosDeCustos)
        {
            var view = new IxsaVan.selecao.Views.SelecaoDeCentrosDeCustosView(idsCentrosDeCustos);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.IdsSelecionados : default(List<int>);
        }

        public UnidadeDeMedidaDTO SelecionaUnidadeDeMedida(List<UnidadeDeMedidaDTO> unidadesDeMedida)
        {
            var view = new FSelecionaUnidadeDeMedida(unidadesDeMedida);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.UnidadeSelecionada : default(UnidadeDeMedidaDTO);
        }

        public ContaContabilDTO SelecionaContaContabil(bool mostrarContasInativas)
        {
            var view = new SelecaoDeContaContabilView(mostrarContasInativas);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.ContaSelecionada : default(ContaContabilDTO);
        }

        public ContaContabilDTO SelecionaContaContabil(List<ContaContabilDTO> contas, bool permitirSelecaoDeContasSinteticas)
        {
            var view = new SelecaoDeContaContabilView(contas, permitirSelecaoDeContasSinteticas);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.ContaSelecionada : default(ContaContabilDTO);
        }

        public List<int> SelecionaContasContabeis(List<int> idsContasSelecionadas)
        {
            var view = new SelecaoDeContasContabeisView(idsContasSelecionadas);
            view.ShowDialog();
            var ids = view.DialogResult == DialogResult.OK ? view.IdsContasSelecionadas : null;
            view.Dispose();
            return ids;
        }

        public List<int> SelecionaContasContabeis(List<ContaContabilDTO> contasContabeis, List<int> idsContasSelecionadas)
        {
            var view = new SelecaoDeContasContabeisView(contasContabeis, idsContasSelecionadas);
            view.ShowDialog();
            var ids = view.DialogResult == DialogResult.OK ? view.IdsContasSelecionadas : null;
            view.Dispose();
            return ids;
        }

        public ContaIRPFDTO SelecionaContaIRPF(bool mostrarContasInativas, bool mostrarContasSinteticas, bool mostrarContasAnaliticas)
        {
            var view = new SelecaoDeContaIRPFView(mostrarContasInativas, mostrarContasSinteticas, mostrarContasAnaliticas);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.ContaSelecionada : default(ContaIRPFDTO);
        }

        public CentroDeCustoDTO SelecionaCentroDeCusto()
        {
            var view = new SelecaoDeCentroDeCustoView();
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.CentroDeCustoSelecionado : default(CentroDeCustoDTO);
        }

        public UnidadeDeNegocioDTO SelecionaUnidadeDeNegocio(List<UnidadeDeNegocioDTO> unidades)
        {
            var view = new IxsaVan.selecao.FSelecionaUnidadeDeNegocio(unidades);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.UnidadeSelecionada : default(UnidadeDeNegocioDTO);
        }

        public ClienteFornecedorDTO SelecionaClienteFornecedor(IEnumerable<ClienteFornecedorDTO> clifors)
        {
            var view = new FSelecionaClienteFornecedor(clifors);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.ClienteFornecedorSelecionado : default(ClienteFornecedorDTO);
        }

        public List<int> SelecionaClientesFornecedores(List<ClienteFornecedorDTO> clientesFornecedores, List<int> idsSelecionados)
        {
            var view = new SelecaoDeClientesFornecedoresView(clientesFornecedores, idsSelecionados);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.IdsSelecionados : null;
        }

        public List<int> SelecionaItensDoImobilizado(List<ItemDeImobilizadoProxy> itens, List<int> idsSelecionados)
        {
            var view = new SelecaoDeItensDeImobilizadoView(itens, idsSelecionados);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.IdsSelecionados : null;
        }

        /// <summary>
        /// Chooses the dialog from the DataType of the first option: "date" and "numeric" get
        /// dedicated views. A null or empty list, a blank DataType or any other value gets the
        /// generic options view. Returns true only when the user confirms.
        /// </summary>
        public bool SelecionaOpcoesDeAutoFiltro(SelectableList opcoes)
        {
            switch (opcoes != null && opcoes.Count > 0 && !String.IsNullOrWhiteSpace(opcoes[0].DataType) ? opcoes[0].DataType : "default")
            {
                case "date":
                    var fDatas = new SelecaoDeDatasView(opcoes);
                    // ShowDialog on these views returns a nullable bool, so a null result counts
                    // as not confirmed.
                    return fDatas.ShowDialog().GetValueOrDefault();
                case "numeric":
                    var fNumeros = new SelecaoDeIntervaloNumericoView(opcoes);
                    return fNumeros.ShowDialog().GetValueOrDefault();
                case "default":
                    var f = new FSelecionaOpcoes(opcoes);
                    f.ShowDialog();
                    return f.DialogResult == DialogResult.OK;
            }
            //default
            FSelecionaOpcoes frm = new FSelecionaOpcoes(opcoes);
            frm.ShowDialog();
            return frm.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Edits a clone, so cancelling leaves periodo untouched. On OK, the clone's values are
        /// copied back into the caller's object and true is returned.
        /// </summary>
        public bool EditaPeriodo(PeriodoDTO periodo)
        {
            var tempCopy = periodo.Clone();
            var view = new PeriodoView(tempCopy);
            view.ShowDialog();
            if (view.DialogResult != DialogResult.OK) return false;
            // Copies the edited clone back into the instance the caller holds, so the caller's
            // reference stays valid.
            PeriodoDTO.Copy(tempCopy, periodo);
            return true;
        }

        public bool EditaPeriodo(PeriodoDTO periodo, int numeroMaximoDeDias)
        {
            var tempCopy = periodo.Clone();
            var view = new PeriodoView(tempCopy, numeroMaximoDeDias);
            view.ShowDialog();
            if (view.DialogResult != DialogResult.OK) return false;
            PeriodoDTO.Copy(tempCopy, periodo);
            return true;
        }

        /// <summary>
        /// Moves the four fields of the basic type into a temporary PeriodoDTO for the view, and
        /// copies them back only on OK. Both dates are truncated to midnight through Date.
        /// </summary>
        public bool EditaPeriodo(BasicPeriodoDTO periodo)
        {
            var tempPeriodo = new PeriodoDTO()
            {
                ConsiderarDataFinal = periodo.ConsiderarDataFinal,
                ConsiderarDataInicial = periodo.ConsiderarDataInicial,
                DataFinal = periodo.DataFinal,
                DataInicial = periodo.DataInicial
            };
            var view = new PeriodoView(tempPeriodo);
            view.ShowDialog();
            if (view.DialogResult != DialogResult.OK) return false;
            // Example: an edited start with a time of 14:30 is stored at 00:00 on the same day.
            periodo.DataInicial = tempPeriodo.DataInicial.Date;
            periodo.DataFinal = tempPeriodo.DataFinal.Date;
            periodo.ConsiderarDataInicial = tempPeriodo.ConsiderarDataInicial;
            periodo.ConsiderarDataFinal = tempPeriodo.ConsiderarDataFinal;
            return true;
        }

        public bool EditaPeriodo(BasicPeriodoDTO periodo, int numeroMaximoDeDias)
        {
            var tempPeriodo = new PeriodoDTO()
            {
                ConsiderarDataFinal = periodo.ConsiderarDataFinal,
                ConsiderarDataInicial = periodo.ConsiderarDataInicial,
                DataFinal = periodo.DataFinal,
                DataInicial = periodo.DataInicial
            };
            var view = new PeriodoView(tempPeriodo, numeroMaximoDeDias);
            view.ShowDialog();
            if (view.DialogResult != DialogResult.OK) return false;
            periodo.DataInicial = tempPeriodo.DataInicial.Date;
            periodo.DataFinal = tempPeriodo.DataFinal.Date;
            periodo.ConsiderarDataFinal = tempPeriodo.ConsiderarDataFinal;
            periodo.ConsiderarDataInicial = tempPeriodo.ConsiderarDataInicial;
            return true;
        }

        /// <summary>
        /// Returns true only on OK. Unlike the PeriodoDTO overloads, no copy is made here before
        /// the view receives the arguments.
        /// </summary>
        public bool EditaPeriodo(Quinzena quinzenaInicial, Quinzena quinzenaFinal)
        {
            var view = new PeriodoEmQuinzenasView(quinzenaInicial, quinzenaFinal);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Returns the edited date on OK, otherwise null.
        /// </summary>
        public DateTime? EditaData(DateTime data, DateTime? menorData, DateTime? maiorData)
        {
            var view = new FEditaData(data, menorData, maiorData);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.Data : default(DateTime?);
        }

        public DateTime? EditaMes(DateTime data)
        {
            var view = new MesView(data);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.Mes : default(DateTime?);
        }

        public DateTime? EditaDataAnulavel(string titulo, DateTime? data)
        {
            var view = new EdicaoDeDataAnulavelView(titulo, data);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.Data : default(DateTime?);
        }

        /// <summary>
        /// Unlike the nullable overloads, a cancel is reported as DateTime.MinValue, so callers
        /// must compare the result against it.
        /// </summary>
        public DateTime EditaData(string titulo, DateTime data)
        {
            var view = new EdicaoDeDataView(titulo, data);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK ? view.Data : DateTime.MinValue;
        }

        public int? EditaNumeroInteiro(string titulo, int numero, int? limiteInferior, int? limiteSuperior)
        {
            var view = new EdicaoDeNumeroInteiroView(titulo, numero, limiteInferior, limiteSuperior);
            view.ShowDialog();
            // The value is read before Dispose, so it is null on cancel and the entered number on
            // OK.
            var valor = (view.DialogResult == DialogResult.OK ? view.Numero : default(int?));
            view.Dispose();
            return valor;
        }

        public decimal? EditaNumeroDecimal(string titulo, decimal numero, decimal? limiteInferior, decimal? limiteSuperior)
        {
            var view = new EdicaoDeNumeroDecimalView(titulo, numero, limiteInferior, limiteSuperior);
            view.ShowDialog();
            var valor = (view.DialogResult == DialogResult.OK ? view.Numero : default(decimal?));
            view.Dispose();
            return valor;
        }

        public bool EditaUnidadeDeMedida(UnidadeDeMedidaDTO unidade)
        {
            var view = new UnidadeDeMedidaView(unidade);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK;
        }

        public bool EditaClienteFornecedor(ClienteFornecedorDTO clienteFornecedor, bool modoConsulta)
        {
            var view = new ClienteFornecedorView(clienteFornecedor, modoConsulta);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// The wait cursor stays on while the view is built and shown. Any exception is reported in
        /// a message box, and the default cursor is restored in finally.
        /// </summary>
        public void ApresentaHistoricoDeTransacoes(string tela, int id, string subtitulo)
        {
            try
            {
                showWaitCursor();
                var view = new FHistoricoDeTransacoesPorObjeto(tela, id, subtitulo);
                view.ShowDialog();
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

        public void ApresentaHistoricoDeTransacoes(string tela, int id, string subtitulo, IEnumerable<string> tiposDeTransacoes)
        {
            try
            {
                showWaitCursor();
                var view = new FHistoricoDeTransacoesPorObjeto(tela, id, subtitulo, tiposDeTransacoes);
                view.ShowDialog();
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
        /// Opens the entry read-only unless Login.PodeAcessar grants the permission with this code.
        /// Returns true only on OK, and returns false after an exception has been shown.
        /// </summary>
        public bool ApresentaLancamentoContabil(LancamentoContabilDTO lancamento)
        {
            try
            {
                showWaitCursor();
                bool podeEditar = Login.PodeAcessar(252);
                var view = new LancamentoContabilView(lancamento, !podeEditar);
                view.ShowDialog();
                return view.DialogResult == DialogResult.OK;
            }
            catch (Exception ex)
            {
                showMessage(ex);
                return false;
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Empty hooks for derived screens to override. Nothing in this class calls them, so the
        /// subclasses decide when they run and in what order.
        /// </summary>
        public virtual void AtribuiDataSources()
        {

        }

        public virtual void AtribuiDataBindings()
        {

        }

        public virtual void AtribuiPermissoes()
        {
            
        }

        /// <summary>
        /// Errors from the viewer are shown to the user instead of propagating to the caller.
        /// </summary>
        public void ApresentaDocumentoPdf(string fileName)
        {
            try
            {
                PdfViewer.View(fileName);
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
        }

        public void ApresentaDocumentoExcel(string fileName)
        {
            try
            {
                // Opens the file with the desktop's viewer. Failures are shown to the user.
                Infra.Service.VisualizadorDeArquivos.Abre(fileName);
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
        }

        /// <summary>
        /// Wraps the arguments in a view model and shows the e-mail view modally. No result is
        /// returned.
        /// </summary>
        public void EnviaDocumentoPorEmail(ContaDeEmailDTO conta, string remetente, string destinatario, string assunto, string corpo, string nomeDoArquivo)
        {
            var view = new FEnviaDocumentoPorEmail(new FEnviaDocumentoPorEmailVM(conta, remetente, destinatario, assunto, corpo, nomeDoArquivo));
            view.ShowDialog();
        }

        public bool EditaClassificacaoContabil(bool isModoConsulta, ClassificacaoContabilDTO classificacao)
        {
            var view = new ClassificacaoContabilView(isModoConsulta, classificacao);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK;
        }

        public bool EditaClassificacaoContabil(string titulo, bool isModoConsulta, ClassificacaoContabilDTO classificacao)
        {
            var view = new ClassificacaoContabilView(titulo, isModoConsulta, classificacao);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK;
        }

        public bool EditaDivisaoContabil(bool isModoConsulta, ClassificacaoContabilDTO classificacao, decimal valorDeReferencia)
        {
            var view = new DivisaoContabilView(isModoConsulta, classificacao, valorDeReferencia);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK;
        }

        public void ConsultaDocumentosVinculados(string titulo, string origem, int idOrigem)
        {
            var view = new DocumentosVinculadosView(titulo, origem, idOrigem);
            view.ShowDialog();
        }

        public bool EditaArgumentosParaBusca(List<CampoDeBuscaVO> opcoesDeCampos, ArgumentosParaBuscaDTO argumentos)
        {
            var view = new ArgumentosParaBuscaView(opcoesDeCampos, argumentos);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Control.Update synchronously redraws only the areas already invalidated. Unlike Refresh,
        /// it does not invalidate first.
        /// </summary>
        public void Atualiza()
        {
            Update();
        }

        public void VisualizaArquivoPdf(string nomeDoArquivo)
        {
            try
            {
                showWaitCursor();
                PdfViewer.View(nomeDoArquivo);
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
        /// Returns the chosen account on OK, otherwise null. grauPermitido is passed through to the
        /// view.
        /// </summary>
        public HierarquiaDeContasDoBudgetDTO.Conta SelecionaContaDoBudget(HierarquiaDeContasDoBudgetDTO hierarquiaDeContas, int grauPermitido)
        {
            var view = new SelecaoDeContaDoBudgetView(hierarquiaDeContas, grauPermitido);
            view.ShowDialog();
            return (view.DialogResult == DialogResult.OK ? view.ContaSelecionada : null);
        }

        /// <summary>
        /// Sets this form as Owner before showing the view. Returns the adjusted date on OK,
        /// otherwise null.
        /// </summary>
        public DateTime? AjustaDataDeVencimento(DateTime dataDeVencimento)
        {
            var view = new AjusteDeDataDeVencimentoView(dataDeVencimento);
            view.Owner = this;
            view.ShowDialog();
            return (view.DialogResult == DialogResult.OK ? view.DataDeVencimento : default(DateTime?));
        }

        #endregion

        /// <summary>
        /// Asks for paper and orientation first and stops if that dialog is cancelled. Otherwise it
        /// builds a PDF from the grid with PdfBuilder, writes it with FileWriter and opens the
        /// written result with PdfViewer.
        /// </summary>
        protected void exportToPdf(DataGridView grid, string reportTitle, Dictionary<string, string> filterDescriptions, string textFooter, bool rotate)
        {
            try
            {
                FConfiguraImpressao frm = new FConfiguraImpressao();
                if (frm.ShowDialog() != DialogResult.OK) return;

                showWaitCursor();
                var paperId = frm.cbPapel.SelectedIndex;
                // Landscape is used only when the orientation combo's text is exactly "Paisagem".
                // The paper combo's selected index is passed on as the paper id.
                var paisagem = frm.cbOrientacao.Text == "Paisagem";
                PdfViewer.View(Facilities.classes.FileWriter.Write(PdfBuilder.Build(paperId, grid, reportTitle, filterDescriptions, textFooter, paisagem)));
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
        /// Sorts the leading items ascending by the named property through reflection and keeps the
        /// trailing lastRowsToIgnore items at the end, in their order. It refills the grid's own
        /// BindingList in place rather than rebinding. Example: with lastRowsToIgnore 1 and items
        /// C, A, B, T, the list becomes A, B, C, T.
        /// </summary>
        private void applyOrder<T>(DataGridView grid, string propertyName, int lastRowsToIgnore)
        {
            var source = CurrentSource<T>(grid).ToList();
            var l = source.Take(source.Count - lastRowsToIgnore).ToList();
            Type t = typeof(T);
            PropertyInfo pi = t.GetProperty(propertyName);
            // OrderBy compares the boxed property values with the default comparer, so the
            // property type must be comparable at run time.
            l = l.OrderBy(c => pi.GetValue(c, null)).ToList();

            if (lastRowsToIgnore > 0)
                l.AddRange(source.AsEnumerable().Reverse().Take(lastRowsToIgnore).Reverse());

            // Refilling this same instance keeps the grid's DataSource object unchanged, so
            // references held by callers through CurrentSource stay current.
            var dataSource = (grid.DataSource as BindingList<T>);

            // BindingList raises list-change notifications on Clear and on each Add, and the bound
            // grid redraws from them.
            dataSource.Clear();
            foreach (var item in l)
                dataSource.Add(item);
        }

        /// <summary>
        /// Sets the grid background and the style color of every existing cell. Rows added later
        /// keep their default style.
        /// </summary>
        protected void applyBackColor(DataGridView grid, Color color)
        {
            grid.BackgroundColor = color;
            foreach (DataGridViewRow row in grid.Rows)
                row.Cells.Cast<DataGridViewCell>().ToList().ForEach(c => c.Style.BackColor = color);
        }

        /// <summary>
        /// Returns the member name from a lambda such as () =&gt; Cliente.Nome, giving "Nome". The
        /// body must be a member access, otherwise the cast throws.
        /// </summary>
        protected string propertyName<T>(Expression<Func<T>> expression)
        {
            return ((MemberExpression)expression.Body).Member.Name;
        }

        /// <summary>
        /// Removes the first binding on the named control property, if one exists, and does nothing
        /// otherwise.
        /// </summary>
        protected void removeDataBinding(Control control, string propertyName)
        {
            var binding = control.DataBindings.Cast<Binding>().Where(b => b.PropertyName == propertyName).FirstOrDefault();
            if (binding == null) return;
            control.DataBindings.Remove(binding);
        }

        /// <summary>
        /// Paints a linear gradient at the control's current size into a bitmap and sets it as a
        /// stretched background. After a resize, that bitmap is stretched rather than painted
        /// again.
        /// </summary>
        public void Gradient(Control control, Color color1, Color color2, LinearGradientMode mode)
        {
            LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, control.Width, control.Height), color1, color2, mode);
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            Graphics g = Graphics.FromImage(bitmap);
            g.FillRectangle(brush, new Rectangle(0, 0, control.Width, control.Height));
            control.BackgroundImage = bitmap;
            control.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// When InterceptTabKey is set, the Tab is reported as handled without moving focus and the
        /// flag is reset, so one setting swallows one Tab. The reset also raises PropertyChanged.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            if (!InterceptTabKey)
                return base.ProcessTabKey(forward);
            InterceptTabKey = false;
            return true;
        }

        /// <summary>
        /// Moves focus forward through the base handler, bypassing the interception in the
        /// override, then repaints the form.
        /// </summary>
        public void DoTab()
        {
            base.ProcessTabKey(true);
            Refresh();
        }
    }
}
