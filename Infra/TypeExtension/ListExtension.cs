using System.Collections.Generic;

namespace Infra.TypeExtension
{
    public static class ListExtension
    {
        /// <summary>
        /// Joins the texts with the separator: ["a", "b"].ToSeparatedString() gives "a, b".
        /// </summary>
        public static string ToSeparatedString(this IEnumerable<string> textos, string separador = ", ")
        {
            return textos == null ? string.Empty : string.Join(separador, textos);
        }

        /// <summary>
        /// Joins the list's texts with the separator: ["Ins-Inclui", "Del-Exclui"] and "   " give
        /// "Ins-Inclui   Del-Exclui".
        /// </summary>
        public static string FromList(this List<string> lista, string separador)
        {
            return lista == null ? string.Empty : string.Join(separador, lista);
        }
    }
}
