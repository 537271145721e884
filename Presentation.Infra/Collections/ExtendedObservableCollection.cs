using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Infra.Type;

namespace Presentation.Infra.Collections
{
    /// <summary>
    /// ObservableCollection with a text search that hides the items that do not match. The
    /// collection holds the shown items; every item, shown or hidden by the search, is kept in a
    /// second list, and each change made through the collection is applied to both.
    /// </summary>
    public class ExtendedObservableCollection<T> : ObservableCollection<T>
    {
        private readonly List<T> todosOsItens = new List<T>();
        private bool isReconstruindo;

        /// <summary>
        /// Appends the item; it is shown even when it does not match the last search.
        /// </summary>
        public void AddItem(T item)
        {
            Add(item);
        }

        /// <summary>
        /// Removes the item whether it is shown or hidden by the search.
        /// </summary>
        public void RemoveItem(T item)
        {
            if (!Remove(item))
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
        /// Replaces the whole content with the given items, all shown, with a single reset
        /// notification.
        /// </summary>
        public void Replace(IEnumerable<T> itens)
        {
            // Materialised first: the sequence may be a query over this same collection.
            var novosItens = itens == null ? new List<T>() : itens.ToList();
            todosOsItens.Clear();
            todosOsItens.AddRange(novosItens);
            reconstroi(novosItens);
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

        #region ObservableCollection overrides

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
        /// Puts the given items in the shown collection without touching the full list, with one
        /// reset notification instead of one per item.
        /// </summary>
        private void reconstroi(List<T> itensVisiveis)
        {
            CheckReentrancy();
            isReconstruindo = true;
            try
            {
                Items.Clear();
                foreach (var item in itensVisiveis)
                    Items.Add(item);
            }
            finally
            {
                isReconstruindo = false;
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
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

        #endregion
    }
}
