using System.Collections.Generic;
using DataTransfer.DTO;

namespace Domain.normalizer
{
    /// <summary>
    /// The billing queue travels normalised: the payer's name depends only on the client, so it
    /// may come on just one of a client's items. Denormalize copies it back to every item.
    /// </summary>
    public static class FilaDeFaturamentoNormalizer
    {
        /// <summary>
        /// Fills each item's missing NomeDoSacado from another item of the same IdCliente. Items
        /// of a client whose name never came are left as they are. A null queue is ignored.
        /// </summary>
        public static void Denormalize(FilaDeFaturamentoDTO fila)
        {
            if (fila?.Itens == null)
                return;

            var nomesPorCliente = new Dictionary<int, string>();
            foreach (FilaDeFaturamentoDTO.Item item in fila.Itens)
            {
                int idCliente = item.IdCliente;
                string nome = item.NomeDoSacado;
                if (!string.IsNullOrEmpty(nome) && !nomesPorCliente.ContainsKey(idCliente))
                    nomesPorCliente.Add(idCliente, nome);
            }

            foreach (FilaDeFaturamentoDTO.Item item in fila.Itens)
            {
                int idCliente = item.IdCliente;
                string nome = item.NomeDoSacado;
                if (string.IsNullOrEmpty(nome) && nomesPorCliente.TryGetValue(idCliente, out var nomeDoCliente))
                    item.NomeDoSacado = nomeDoCliente;
            }
        }
    }
}
