using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Presentation.Infra.Lookup
{
    /// <summary>
    /// Builds lookup options from a list of objects (DTOs of items, storage places, business
    /// units...): the id comes from the object's "Id" property and the text from "Nome", or from
    /// "Descricao" when there is no "Nome".
    /// </summary>
    public class LookupItemsFactory
    {
        /// <summary>
        /// One option per object, in the order given. An object without an "Id" property, or with
        /// a null id, is an error.
        /// </summary>
        public List<LookupItem> Cria<T>(IEnumerable<T> objetos)
        {
            var itens = new List<LookupItem>();
            if (objetos == null)
                return itens;

            foreach (var objeto in objetos)
            {
                if (objeto == null)
                    continue;

                var tipo = objeto.GetType();
                var propriedadeId = tipo.GetProperty("Id", BindingFlags.Public | BindingFlags.Instance)
                    ?? throw new InvalidOperationException($"{tipo.Name} não tem a propriedade Id.");
                var id = propriedadeId.GetValue(objeto, null)
                    ?? throw new InvalidOperationException($"{tipo.Name} sem Id.");

                var propriedadeTexto = tipo.GetProperty("Nome", BindingFlags.Public | BindingFlags.Instance)
                    ?? tipo.GetProperty("Descricao", BindingFlags.Public | BindingFlags.Instance);
                var texto = propriedadeTexto == null
                    ? objeto.ToString()
                    : Convert.ToString(propriedadeTexto.GetValue(objeto, null), CultureInfo.CurrentCulture);

                itens.Add(new LookupItem { Id = Convert.ToInt32(id, CultureInfo.InvariantCulture), Descricao = texto });
            }

            return itens;
        }
    }
}
