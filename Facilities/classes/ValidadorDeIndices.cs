using System;
using System.Collections.Generic;
using System.Linq;

namespace Facilities.classes
{
    /// <summary>
    /// Checks the row indexes of a grid selection before a view model uses them.
    /// </summary>
    public static class ValidadorDeIndices
    {
        /// <summary>
        /// Throws an Exception with "Nenhum item selecionado!" when there are no indexes (unless
        /// canBeEmpty), and an ArgumentOutOfRangeException when an index is negative or past
        /// ultimoIndice.
        /// </summary>
        public static void Valida(IEnumerable<int> indices, int ultimoIndice = int.MaxValue, bool canBeEmpty = false)
        {
            if (indices == null || !indices.Any())
            {
                if (canBeEmpty)
                {
                    return;
                }

                throw new Exception("Nenhum item selecionado!");
            }

            foreach (var indice in indices)
            {
                if (indice < 0 || indice > ultimoIndice)
                {
                    throw new ArgumentOutOfRangeException(nameof(indices), indice, "Índice fora da lista!");
                }
            }
        }
    }
}
