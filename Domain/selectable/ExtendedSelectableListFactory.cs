using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Domain.selectable
{
    /// <summary>
    /// Turns a list of entities or DTOs into picker options. Each option takes the object's Id and,
    /// as its caption, the first of Caption, Nome, Descricao or AnoFormatado that the object has,
    /// or else its ToString().
    /// </summary>
    public class ExtendedSelectableListFactory
    {
        private static readonly string[] propriedadesDeTitulo = { "Caption", "Nome", "Descricao", "AnoFormatado" };

        /// <summary>
        /// Keeps the order of the list. Options whose Id is in idsSelecionados start selected; a
        /// null list selects none.
        /// </summary>
        public ExtendedSelectableList Create<T>(IEnumerable<T> itens, IEnumerable<int> idsSelecionados = null)
        {
            var selecionados = new HashSet<int>(idsSelecionados ?? Enumerable.Empty<int>());
            var lista = new ExtendedSelectableList();
            if (itens == null)
                return lista;

            foreach (var item in itens)
            {
                if (item == null)
                    continue;
                var id = leId(item);
                lista.Add(new SelectableItem
                {
                    Id = id,
                    Caption = leTitulo(item),
                    Selected = selecionados.Contains(id)
                });
            }
            return lista;
        }

        private static int leId(object item)
        {
            var propriedade = item.GetType().GetProperty("Id", BindingFlags.Public | BindingFlags.Instance);
            if (propriedade == null)
                throw new ArgumentException($"O tipo {item.GetType().Name} não tem a propriedade Id.");
            var valor = propriedade.GetValue(item);
            return valor == null ? 0 : Convert.ToInt32(valor);
        }

        private static string leTitulo(object item)
        {
            foreach (var nome in propriedadesDeTitulo)
            {
                var propriedade = item.GetType().GetProperty(nome, BindingFlags.Public | BindingFlags.Instance);
                if (propriedade != null)
                    return propriedade.GetValue(item)?.ToString();
            }
            return item.ToString();
        }
    }
}
