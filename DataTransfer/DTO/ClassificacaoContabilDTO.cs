using System;
using System.Collections.Generic;
using System.Linq;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Accounting classification of an amount: one item, or several when the amount is split
    /// across accounts, cost centres, business units and so on.
    /// </summary>
    public class ClassificacaoContabilDTO
    {
        public int IdEmpresa { get; set; }
        public List<Item> Itens { get; set; } = new List<Item>();

        /// <summary>
        /// Sum of the items' values.
        /// </summary>
        public decimal ValorTotal => Itens.Sum(i => i.Valor);

        /// <summary>
        /// Puts the difference between valorTotal and the sum of the items onto the item with the
        /// largest value, so the items add up to valorTotal again after rounding (e.g. 3.33 + 3.33 +
        /// 3.33 against 10.00 makes the first item 3.34).
        /// </summary>
        public void CorrigeDiferencaDeArredondamento(decimal valorTotal)
        {
            if (!Itens.Any())
                return;

            var diferenca = valorTotal - ValorTotal;
            if (diferenca == decimal.Zero)
                return;

            var item = Itens.OrderByDescending(i => Math.Abs(i.Valor)).First();
            item.Valor += diferenca;
        }

        /// <summary>
        /// Deep copy: the items are copied too.
        /// </summary>
        public ClassificacaoContabilDTO Clona()
        {
            return new ClassificacaoContabilDTO
            {
                IdEmpresa = IdEmpresa,
                Itens = Itens.Select(i => i.Clona()).ToList()
            };
        }

        /// <summary>
        /// Copies origem into destino, keeping destino's list instance; destino gets copies of
        /// origem's items.
        /// </summary>
        public static void Copia(ClassificacaoContabilDTO origem, ClassificacaoContabilDTO destino)
        {
            destino.IdEmpresa = origem.IdEmpresa;

            var itens = origem.Itens.Select(i => i.Clona()).ToList();
            if (destino.Itens == null)
                destino.Itens = new List<Item>();
            destino.Itens.Clear();
            destino.Itens.AddRange(itens);
        }

        public class Item
        {
            public int? IdContaContabil { get; set; }
            public int? IdCentroDeCustos { get; set; }
            public int? IdUnidadeDeNegocio { get; set; }
            public int? IdClienteFornecedor { get; set; }
            public int? IdImovelRural { get; set; }
            public decimal Valor { get; set; }

            public Item Clona()
            {
                var item = new Item();
                Copia(this, item);
                return item;
            }

            /// <summary>
            /// Copies every field of origem into the existing destino instance.
            /// </summary>
            public static void Copia(Item origem, Item destino)
            {
                destino.IdContaContabil = origem.IdContaContabil;
                destino.IdCentroDeCustos = origem.IdCentroDeCustos;
                destino.IdUnidadeDeNegocio = origem.IdUnidadeDeNegocio;
                destino.IdClienteFornecedor = origem.IdClienteFornecedor;
                destino.IdImovelRural = origem.IdImovelRural;
                destino.Valor = origem.Valor;
            }
        }
    }
}
