using System;
using System.Collections.Generic;
using System.Linq;

namespace Constants.VO
{
    /// <summary>
    /// Crop season names. The model is the text of the MODELO_SAFRAS system parameter: the season
    /// names separated by ';' (e.g. "Safra;Safrinha").
    /// </summary>
    public class SafraVO
    {
        /// <summary>
        /// A new list on every call, in the model's order, without blank or repeated names. An
        /// empty model gives an empty list.
        /// </summary>
        public static List<string> Nomes(string modelo)
        {
            if (string.IsNullOrWhiteSpace(modelo))
                return new List<string>();

            return modelo.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                         .Select(n => n.Trim())
                         .Where(n => n.Length > 0)
                         .Distinct(StringComparer.OrdinalIgnoreCase)
                         .ToList();
        }
    }
}
