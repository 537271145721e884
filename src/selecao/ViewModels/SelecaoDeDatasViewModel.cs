/*
 * Turns a list of selectable text options into a check-box tree for picking dates. Captions that
 * parse as dd/MM/yyyy in pt-BR are grouped into year, month and day nodes, and null or empty
 * captions become one "(Em branco)" node. DateTreeNode keeps tri-state check marks consistent:
 * checking a node pushes the value down to its children and recomputes its ancestors from their
 * children. A search builds filtered clone trees for VisibleNodes. Each clone writes check changes
 * back to the node it was copied from, so Nodes stays the single source of truth. SelectAll
 * mirrors the root nodes, and Salva copies the checked day and blank captions back onto the
 * options.
 */
namespace IxsaVan.selecao.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using Domain.selectable;

    public class SelecaoDeDatasViewModel : IxsaVan.viewModel.VmBase
    {
        /// <summary>
        /// The view services object, used by Salva to report errors and reset the cursor.
        /// </summary>
        private readonly ViewServices viewServices = default!;
        private readonly SelectableList opcoes = default!;
        private readonly CultureInfo culture = new("pt-BR");
        /// <summary>
        /// Filled by carregaOpcoes. In the code shown it is only used to find the blank-caption
        /// option.
        /// </summary>
        private Dictionary<string, SelectableItem> byCaption = default!;

        public ObservableCollection<DateTreeNode> Nodes
        {
            get => nodes;
            set
            {
                if (Equals(nodes, value))
                    return;
                nodes = value;
                notify(nameof(Nodes));
            }
        }

        public ObservableCollection<DateTreeNode> VisibleNodes
        {
            get => visibleNodes;
            set
            {
                if (Equals(visibleNodes, value))
                    return;
                visibleNodes = value;
                notify(nameof(VisibleNodes));
            }
        }

        /// <summary>
        /// Tri-state value: true when every root is checked, false when every root is unchecked,
        /// null when the roots differ.
        /// </summary>
        public bool? SelectAll
        {
            get => selectAll;
            set
            {
                if (Nullable.Equals(selectAll, value))
                    return;
                selectAll = value;
                OnSelectAllChanged();
                notify(nameof(SelectAll));
            }
        }

        public string SearchText
        {
            get => searchText;
            set
            {
                if (string.Equals(searchText, value, StringComparison.Ordinal))
                    return;
                searchText = value;
                OnSearchTextChanged();
                notify(nameof(SearchText));
            }
        }

        private ObservableCollection<DateTreeNode> nodes = new();
        private ObservableCollection<DateTreeNode> visibleNodes = new();
        /// <summary>
        /// Guard flag. While true, changes to SelectAll made by the view model itself neither push
        /// down into the tree nor trigger a recount.
        /// </summary>
        private bool? selectAll = true;
        private bool isUpdatingSelectAll = false;
        private string searchText = string.Empty;

        public SelecaoDeDatasViewModel(ViewServices view, SelectableList opcoes) : base()
        {
            this.viewServices = view;
            this.opcoes = opcoes;
            // Order matters: the tree must exist before the filter copies roots into VisibleNodes,
            // and before SelectAll is derived from the roots.
            carregaOpcoes();
            aplicaFiltro();
            recalculaSelectAll();
        }

        private void OnSelectAllChanged()
        {
            if (isUpdatingSelectAll)
                return;

            // A null value, such as from a three-state check box cycling to indeterminate, is
            // treated as false. The whole tree is then unchecked.
            var value = SelectAll ?? false;
            foreach (var n in Nodes)
                n.SetIsChecked(value, updateChildren: true, updateParent: false);
            // Rebuilds the filtered clones so that they show the new check state.
            aplicaFiltro();

            // Forces SelectAll to the value actually applied, so a null request ends as false. The
            // flag stops this assignment from running this method again.
            isUpdatingSelectAll = true;
            SelectAll = value;
            isUpdatingSelectAll = false;
        }
        private void OnSearchTextChanged()
        {
            aplicaFiltro();
        }
        public bool Salva()
        {
            try
            {
                // Case-insensitive, so it matches the way the options are compared below.
                var selecionados = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                // Walks the full tree in Nodes, not VisibleNodes, so an active search does not
                // change what is saved. Only day and blank leaves count; year and month check
                // marks are derived from them.
                foreach (var n in Nodes
                    .SelectMany(n => n.Flatten())
                    .Where(n => n.Kind == DateTreeNodeKind.Day || n.Kind == DateTreeNodeKind.Blanks))
                {
                    if (n.IsChecked == true && !string.IsNullOrWhiteSpace(n.Caption))
                        selecionados.Add(n.Caption);

                    // The blank node's caption is empty and is skipped by the check above. It is
                    // added here explicitly as the empty string.
                    if (n.Kind == DateTreeNodeKind.Blanks && n.IsChecked == true && n.Caption == string.Empty)
                        selecionados.Add(string.Empty);
                }

                // Every option is overwritten. Options whose captions are neither a parsed date
                // nor null or empty have no node in the tree, so they always end up deselected. A
                // null caption matches the blank node through the empty string.
                foreach (var o in opcoes)
                    o.Selected = selecionados.Contains(o.Caption ?? string.Empty);

                return true;
            }
            catch (Exception ex)
            {
                viewServices.ShowError(ex);
                return false;
            }
            finally
            {
                // The cursor is restored whether saving succeeds or fails.
                viewServices.ShowDefaultCursor();
            }
        }
        private void carregaOpcoes()
        {
            Nodes.Clear();
            // Captions equal ignoring case, and null and empty, share one key: the first such
            // option stands for them.
            byCaption = opcoes.GroupBy(o => o.Caption ?? string.Empty, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

            // The blank node is added first, so it sits above the years.
            if (byCaption.TryGetValue(string.Empty, out var empty)) // Em branco
            {
                var blanks = new DateTreeNode { Kind = DateTreeNodeKind.Blanks, Text = "(Em branco)", Caption = string.Empty };
                blanks.IsChecked = empty.Selected;
                blanks.PropertyChanged += node_PropertyChanged;
                Nodes.Add(blanks);
            }

            var parsed = new List<(DateTime Date, string Caption, bool Selected)>();
            foreach (var o in opcoes)
            {
                var caption = o.Caption ?? string.Empty;
                // Parsing is exact and uses pt-BR, so "05/03/2024" is 5 March 2024. Captions in
                // any other format, or whitespace-only captions, get no node at all.
                if (!string.IsNullOrWhiteSpace(caption) && DateTime.TryParseExact(caption, "dd/MM/yyyy", culture, DateTimeStyles.None, out var d))
                    parsed.Add((d.Date, caption, o.Selected));
            }

            // Years are ordered newest first, while months and days inside a year are ordered
            // ascending.
            foreach (var byYear in parsed.GroupBy(p => p.Date.Year).OrderByDescending(g => g.Key))
            {
                var yearNode = new DateTreeNode { Kind = DateTreeNodeKind.Year, Text = byYear.Key.ToString() };
                yearNode.PropertyChanged += node_PropertyChanged;
                foreach (var byMonth in byYear.GroupBy(p => p.Date.Month).OrderBy(g => g.Key))
                {
                    string monthName = culture.DateTimeFormat.GetMonthName(byMonth.Key);
                    // Month names come from the pt-BR calendar and have their first letter
                    // capitalised, so "março" becomes "Março".
                    monthName = char.ToUpper(monthName[0]) + monthName.Substring(1);
                    var monthNode = new DateTreeNode { Kind = DateTreeNodeKind.Month, Text = monthName };
                    monthNode.PropertyChanged += node_PropertyChanged;
                    foreach (var p in byMonth.OrderBy(p => p.Date.Day))
                    {
                        var dayNode = new DateTreeNode
                        {
                            Kind = DateTreeNodeKind.Day,
                            Text = p.Date.Day.ToString("00"),
                            Caption = p.Caption,
                            IsChecked = p.Selected
                        };
                        dayNode.PropertyChanged += node_PropertyChanged;
                        monthNode.AddChild(dayNode);
                    }
                    // Parent nodes start checked by default. They are recomputed from their
                    // children once the children are added, so a month with mixed days shows as
                    // indeterminate.
                    monthNode.RefreshFromChildren();
                    yearNode.AddChild(monthNode);
                }
                yearNode.RefreshFromChildren();
                Nodes.Add(yearNode);
            }
            aplicaFiltro();
        }
        private void aplicaFiltro()
        {
            VisibleNodes.Clear();
            // The query is trimmed, so a search of only spaces shows the full tree.
            var query = (SearchText ?? string.Empty).Trim();
            if (query.Length == 0)
            {
                foreach (var n in Nodes)
                    VisibleNodes.Add(n);
                return;
            }

            foreach (var n in Nodes)
            {
                // Each root returns a pruned clone, or null when nothing under it matches. With
                // "03/2024", for example, only the March 2024 days are kept, together with clones
                // of their month and year.
                var filtered = n.FilterByText(query);
                if (filtered != null)
                    VisibleNodes.Add(filtered);
            }
        }
        /// <summary>
        /// Subscribed only on the original nodes. Check changes made on filtered clones reach here
        /// through the clone's source node.
        /// </summary>
        private void node_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(DateTreeNode.IsChecked))
                return;
            recalculaSelectAll();
        }
        private void recalculaSelectAll()
        {
            if (isUpdatingSelectAll)
                return;

            if (Nodes.Count == 0)
            {
                isUpdatingSelectAll = true;
                SelectAll = false;
                isUpdatingSelectAll = false;
                return;
            }

            var states = Nodes.Select(n => n.IsChecked).ToList();// Considera o estado de todos os nós raiz
            bool todosTrue = states.All(s => s == true);
            bool todosFalse = states.All(s => s == false);

            isUpdatingSelectAll = true;
            SelectAll = todosTrue ? true : todosFalse ? false : null;
            isUpdatingSelectAll = false;
        }
    }
    /// <summary>
    /// One node of the date tree with a tri-state check mark. Setting IsChecked to true or false
    /// copies the value to all descendants and recomputes each ancestor as true, false or null from
    /// its children. A node built by FilterByText also remembers its source node and forwards
    /// IsChecked changes to it.
    /// </summary>
    public class DateTreeNode : INotifyPropertyChanged
    {
        private DateTreeNodeKind kind;
        private string text = default!;
        private string caption = default!;
        private ObservableCollection<DateTreeNode> children = new();
        private DateTreeNode parent = default!;
        public DateTreeNodeKind Kind
        {
            get => kind;
            set
            {
                if (kind == value)
                    return;
                kind = value;
                OnPropertyChanged(nameof(Kind));
            }
        }
        public string Text
        {
            get => text;
            set
            {
                if (string.Equals(text, value, StringComparison.Ordinal))
                    return;
                text = value;
                OnPropertyChanged(nameof(Text));
            }
        }
        public string Caption
        {
            get => caption;
            set
            {
                if (string.Equals(caption, value, StringComparison.Ordinal))
                    return;
                caption = value;
                OnPropertyChanged(nameof(Caption));
            }
        }
        public ObservableCollection<DateTreeNode> Children
        {
            get => children;
            set
            {
                if (Equals(children, value))
                    return;
                children = value;
                OnPropertyChanged(nameof(Children));
            }
        }
        public DateTreeNode Parent
        {
            get => parent;
            set
            {
                if (Equals(parent, value))
                    return;
                parent = value;
                OnPropertyChanged(nameof(Parent));
            }
        }
        public bool? IsChecked
        {
            get => isChecked;
            set
            {
                if (Nullable.Equals(isChecked, value))
                    return;
                // Setting null leaves the children as they are and only refreshes the ancestors.
                SetIsChecked(value, updateChildren: true, updateParent: true);
                // Only filtered clones have a source. This line keeps the original tree in step
                // with the check box the user clicked.
                if (source != null)
                    source.IsChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public void AddChild(DateTreeNode child)
        {
            child.Parent = this;
            Children.Add(child);
        }
        public void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // A node that is already updating ignores nested calls, which stops a change from
            // bouncing between a node and its relatives.
            if (isUpdating)
                return;
            if (isChecked == value)
                return;
            isUpdating = true;
            isChecked = value;
            OnPropertyChanged(nameof(IsChecked));

            if (updateChildren && value != null)
            {
                foreach (var c in Children)
                    c.SetIsChecked(value, updateChildren: true, updateParent: false);
            }

            if (updateParent)
                Parent?.RefreshFromChildren();// Atualiza os ascendentes

            isUpdating = false;
        }
        /// <summary>
        /// Worked example: children true, true give true; true, false give false only if all are
        /// false, so here they give null. The result then moves up through SetIsChecked. A leaf has
        /// no children and is left unchanged.
        /// </summary>
        public void RefreshFromChildren()
        {
            if (Children == null || Children.Count == 0)
                return;

            var states = Children.Select(c => c.IsChecked).ToList();
            bool allTrue = states.All(s => s == true);
            bool allFalse = states.All(s => s == false);
            bool? newState = allTrue ? true : allFalse ? false : null;

            SetIsChecked(newState, updateChildren: false, updateParent: true);
        }
        /// <summary>
        /// Depth-first, each node before its descendants, starting with this node.
        /// </summary>
        public IEnumerable<DateTreeNode> Flatten()
        {
            yield return this;
            foreach (var c in Children)
            {
                foreach (var x in c.Flatten())
                    yield return x;
            }
        }
        /// <summary>
        /// Matches the query case-insensitively against Text (for example "2024", "Março" or "05")
        /// or Caption. A node is kept if it matches or if any descendant matches. Only descendants
        /// that match are kept, so a matching month with no matching days comes back without
        /// children. The result is a new clone tree; the original nodes are not changed.
        /// </summary>
        public DateTreeNode? FilterByText(string query)
        {
            query = (query ?? string.Empty).Trim();
            if (query.Length == 0)
                return this; // por segurança, mas o caller normalmente não chama com vazio

            bool selfMatches =
                (Text ?? string.Empty).IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0 ||
                (Caption ?? string.Empty).IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0;

            var keptChildren = new List<DateTreeNode>();
            foreach (var c in Children)
            {
                var kept = c.FilterByText(query);
                if (kept != null)
                    keptChildren.Add(kept);
            }

            bool keepThisNode = selfMatches || keptChildren.Count > 0;
            if (!keepThisNode)
                return null;

            var clone = new DateTreeNode { Kind = this.Kind, Text = this.Text, Caption = this.Caption, Parent = null };

            clone.isChecked = this.isChecked;// // preserva o estado visual do nó (evita "perder" seleção por causa do filtro)
            clone.source = this;

            // injeta apenas os filhos filtrados
            foreach (var k in keptChildren)
            {
                // The kept child is already a clone, so re-parenting it only links it into the
                // clone tree. Checking it refreshes the cloned ancestors.
                k.Parent = clone;
                clone.Children.Add(k);
            }

            return clone;
        }
        private void OnPropertyChanged(string name)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        private bool? isChecked = true;
        private bool isUpdating = false;
        private DateTreeNode? source;
    }

    public enum DateTreeNodeKind
    {
        /// <summary>
        /// Blanks is the node for null or empty captions. Day and Blanks are the only kinds Salva
        /// reads.
        /// </summary>
        Blanks, Year, Month, Day
    }
}
