using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Infra.Type
{
    /// <summary>
    /// BindingList that grids bind to, with a text search that hides the rows that do not match
    /// and sorting by property name. The list shows the matching items; every item, shown or
    /// hidden by the search, is kept in a second list, and each change made through the list
    /// (Add, Insert, Remove, Clear, the indexer) is applied to both. Only Sort reorders the items:
    /// the list does not offer IBindingList sorting, so a grid's header click never reorders rows
    /// that screens keep index-aligned with other lists.
    /// </summary>
    public class ExtendedBindingList<T> : BindingList<T>
    {
        private readonly List<T> todosOsItens = new List<T>();
        private bool isReconstruindo;

        public ExtendedBindingList()
        {
        }

        /// <summary>
        /// Copies the items; the list passed in is not wrapped, so later changes to either do not
        /// reach the other.
        /// </summary>
        public ExtendedBindingList(IEnumerable<T> itens)
        {
            if (itens == null)
                return;

            var raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            foreach (var item in itens)
                Add(item);
            RaiseListChangedEvents = raise;
        }

        /// <summary>
        /// Index of the last shown item, or -1 when nothing is shown.
        /// </summary>
        public int LastIndex => Count - 1;

        /// <summary>
        /// Appends the item at the end; it is shown even when it does not match the last search.
        /// </summary>
        public void AddItem(T item)
        {
            Add(item);
        }

        /// <summary>
        /// Appends the items and refreshes the bound controls once.
        /// </summary>
        public void Add(IEnumerable<T> itens)
        {
            if (itens == null)
                return;

            var novosItens = itens.ToList();
            var raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                foreach (var item in novosItens)
                    Add(item);
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }

            if (raise)
                ResetBindings();
        }

        /// <summary>
        /// Inserts the item at the given position of the shown list; in the full list it goes just
        /// before the item that was shown at that position.
        /// </summary>
        public void InsertNewItem(int index, T item)
        {
            Insert(index, item);
        }

        /// <summary>
        /// Removes the item whether it is shown or hidden by the search.
        /// </summary>
        public void RemoveItem(T item)
        {
            var indice = IndexOf(item);
            if (indice >= 0)
            {
                RemoveAt(indice);
                return;
            }

            todosOsItens.Remove(item);
        }

        /// <summary>
        /// Removes every item, shown or hidden.
        /// </summary>
        public void ClearAll()
        {
            Clear();
        }

        /// <summary>
        /// Replaces the whole content with the given items, all shown, and refreshes the bound
        /// controls once.
        /// </summary>
        public void Replace(IEnumerable<T> itens)
        {
            // Materialised first: the sequence may be a query over this same list.
            var novosItens = itens == null ? new List<T>() : itens.ToList();
            var raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                ClearAll();
                foreach (var item in novosItens)
                    Add(item);
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }

            if (raise)
                ResetBindings();
        }

        /// <summary>
        /// Shows only the items whose public properties of simple type (text, numbers, dates)
        /// contain every word of the text, ignoring case and accents; an empty text shows all
        /// items. The search always starts from the full list. Returns the number of items shown.
        /// </summary>
        public int Search(string texto)
        {
            var termos = BuscaDeTexto<T>.Termos(texto);

            var itensVisiveis = termos.Length == 0
                ? todosOsItens.ToList()
                : todosOsItens.Where(item => BuscaDeTexto<T>.Atende(item, termos)).ToList();

            reconstroi(itensVisiveis);
            return Count;
        }

        /// <summary>
        /// Stable sort of all items by the named property, ascending unless told otherwise; the
        /// items hidden by the search stay hidden. Texts made only of digits sort as numbers ("9"
        /// before "10"). An unknown name leaves the list as it is. The bound controls get one reset.
        /// </summary>
        public void Sort(string nomeDaPropriedade, ListSortDirection direcao = ListSortDirection.Ascending)
        {
            if (string.IsNullOrEmpty(nomeDaPropriedade))
                return;

            var propriedade = TypeDescriptor.GetProperties(typeof(T)).Find(nomeDaPropriedade, false);
            if (propriedade == null)
                return;

            var comparador = new ComparadorDeValores();
            var ordenados = direcao == ListSortDirection.Ascending
                ? todosOsItens.OrderBy(i => BuscaDeTexto<T>.LeValor(propriedade, i), comparador).ToList()
                : todosOsItens.OrderByDescending(i => BuscaDeTexto<T>.LeValor(propriedade, i), comparador).ToList();

            var visiveis = new List<T>(this);
            todosOsItens.Clear();
            todosOsItens.AddRange(ordenados);

            reconstroi(ordenados.Where(i => contemERetira(visiveis, i)).ToList());
        }

        #region BindingList overrides

        protected override void InsertItem(int index, T item)
        {
            if (!isReconstruindo)
            {
                var posicao = index < Count ? indiceNaListaCompleta(this[index]) : -1;
                if (posicao < 0)
                    todosOsItens.Add(item);
                else
                    todosOsItens.Insert(posicao, item);
            }

            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            if (!isReconstruindo)
            {
                var posicao = indiceNaListaCompleta(this[index]);
                if (posicao >= 0)
                    todosOsItens.RemoveAt(posicao);
            }

            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            if (!isReconstruindo)
            {
                var posicao = indiceNaListaCompleta(this[index]);
                if (posicao >= 0)
                    todosOsItens[posicao] = item;
            }

            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            if (!isReconstruindo)
                todosOsItens.Clear();

            base.ClearItems();
        }

        #endregion

        #region Private

        /// <summary>
        /// Puts the given items in the shown list without touching the full list, then raises one
        /// reset if change events are on.
        /// </summary>
        private void reconstroi(List<T> itensVisiveis)
        {
            var raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            isReconstruindo = true;
            try
            {
                Clear();
                foreach (var item in itensVisiveis)
                    Add(item);
            }
            finally
            {
                isReconstruindo = false;
                RaiseListChangedEvents = raise;
            }

            if (raise)
                ResetBindings();
        }

        private int indiceNaListaCompleta(T item)
        {
            for (var i = 0; i < todosOsItens.Count; i++)
            {
                if (BuscaDeTexto<T>.MesmoItem(todosOsItens[i], item))
                    return i;
            }

            return -1;
        }

        private static bool contemERetira(List<T> lista, T item)
        {
            for (var i = 0; i < lista.Count; i++)
            {
                if (BuscaDeTexto<T>.MesmoItem(lista[i], item))
                {
                    lista.RemoveAt(i);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Nulls first; texts made only of digits compare as numbers ("9" before "10"), other
        /// texts by the current culture ignoring case; other values through IComparable.
        /// </summary>
        private class ComparadorDeValores : IComparer<object>
        {
            public int Compare(object x, object y)
            {
                if (x == null)
                    return y == null ? 0 : -1;
                if (y == null)
                    return 1;

                if (x is string sx && y is string sy)
                {
                    if (isNumero(sx) && isNumero(sy))
                    {
                        var nx = sx.Trim().TrimStart('0');
                        var ny = sy.Trim().TrimStart('0');
                        var porTamanho = nx.Length.CompareTo(ny.Length);
                        return porTamanho != 0 ? porTamanho : string.CompareOrdinal(nx, ny);
                    }

                    return string.Compare(sx, sy, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
                }

                if (x is IComparable cx && x.GetType() == y.GetType())
                    return cx.CompareTo(y);

                return string.Compare(x.ToString(), y.ToString(), CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
            }

            private static bool isNumero(string s)
            {
                var t = s.Trim();
                return t.Length > 0 && t.All(c => c >= '0' && c <= '9');
            }
        }

        #endregion
    }
}
