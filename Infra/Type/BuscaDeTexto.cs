using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Infra.Type
{
    /// <summary>
    /// The text search of the extended lists: an item matches when its public properties of
    /// simple type (text, numbers, dates) contain every word of the text, ignoring case and
    /// accents.
    /// </summary>
    public static class BuscaDeTexto<T>
    {
        private static List<PropertyDescriptor> propriedadesPesquisaveis;

        public static string[] Termos(string texto)
        {
            return (Normaliza(texto) ?? string.Empty).Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Value types are the same item when equal; other items only when they are the same
        /// instance.
        /// </summary>
        public static bool MesmoItem(T a, T b)
        {
            if (a is ValueType || b is ValueType)
                return EqualityComparer<T>.Default.Equals(a, b);

            return ReferenceEquals(a, b);
        }

        public static bool Atende(T item, string[] termos)
        {
            var textos = propriedadesDeBusca()
                .Select(p => Normaliza(textoDoValor(LeValor(p, item))))
                .Where(t => !string.IsNullOrEmpty(t))
                .ToList();

            return termos.All(termo => textos.Any(t => t.Contains(termo)));
        }

        private static List<PropertyDescriptor> propriedadesDeBusca()
        {
            return propriedadesPesquisaveis ?? (propriedadesPesquisaveis = TypeDescriptor.GetProperties(typeof(T))
                .Cast<PropertyDescriptor>()
                .Where(p => p.IsBrowsable && isTipoSimples(p.PropertyType))
                .ToList());
        }

        private static bool isTipoSimples(System.Type tipo)
        {
            tipo = Nullable.GetUnderlyingType(tipo) ?? tipo;
            return tipo == typeof(string) || tipo == typeof(decimal) || tipo == typeof(DateTime) || tipo.IsEnum || (tipo.IsPrimitive && tipo != typeof(bool));
        }

        /// <summary>
        /// A property whose getter throws (e.g. over missing data) counts as empty.
        /// </summary>
        public static object LeValor(PropertyDescriptor propriedade, T item)
        {
            try
            {
                return item == null ? null : propriedade.GetValue(item);
            }
            catch
            {
                return null;
            }
        }

        private static string textoDoValor(object valor)
        {
            switch (valor)
            {
                case null:
                    return null;
                case DateTime data:
                    return data.TimeOfDay == TimeSpan.Zero ? data.ToString("dd/MM/yyyy") : data.ToString("dd/MM/yyyy HH:mm");
                case IFormattable formatavel:
                    return formatavel.ToString(null, CultureInfo.CurrentCulture);
                default:
                    return valor.ToString();
            }
        }

        /// <summary>
        /// Upper case without accents, so "acucar" finds "Açúcar".
        /// </summary>
        public static string Normaliza(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return texto;

            var decomposto = texto.Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder(decomposto.Length);
            foreach (var c in decomposto)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            }

            return sb.ToString().Normalize(NormalizationForm.FormC).ToUpperInvariant();
        }
    }
}
