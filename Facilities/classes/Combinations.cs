using System;
using System.Collections;
using System.Collections.Generic;

namespace Facilities.classes
{
    /// <summary>
    /// Enumerates every combination of k elements of a list, without repetition, in
    /// lexicographic order of positions: for (a, b, c) and k = 2, (a, b), (a, c), (b, c). Each
    /// combination is a new list, produced lazily, so a caller can stop at the first match.
    /// </summary>
    public class Combinations<T> : IEnumerable<IList<T>>
    {
        private readonly IList<T> elementos;
        private readonly int tamanho;

        public Combinations(IList<T> elementos, int tamanho)
        {
            if (elementos == null)
            {
                throw new ArgumentNullException(nameof(elementos));
            }

            if (tamanho < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(tamanho));
            }

            this.elementos = elementos;
            this.tamanho = tamanho;
        }

        public IEnumerator<IList<T>> GetEnumerator()
        {
            var n = elementos.Count;
            if (tamanho > n)
            {
                yield break;
            }

            // posicoes holds the positions of the current combination, always increasing.
            var posicoes = new int[tamanho];
            for (int i = 0; i < tamanho; i++)
            {
                posicoes[i] = i;
            }

            while (true)
            {
                var combinacao = new List<T>(tamanho);
                foreach (var posicao in posicoes)
                {
                    combinacao.Add(elementos[posicao]);
                }

                yield return combinacao;

                // Advances the rightmost position that can still move, and resets the ones after
                // it to follow it.
                var j = tamanho - 1;
                while (j >= 0 && posicoes[j] == n - tamanho + j)
                {
                    j--;
                }

                if (j < 0)
                {
                    yield break;
                }

                posicoes[j]++;
                for (int i = j + 1; i < tamanho; i++)
                {
                    posicoes[i] = posicoes[i - 1] + 1;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
