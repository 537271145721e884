using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Processing of a raw material into products: the raw material leaves stock and each product
    /// enters it with its yield over the raw quantity.
    /// </summary>
    public class BeneficiamentoDTO
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public ProdutoDTO MateriaPrima { get; set; }
        public List<ProdutoDTO> Produtos { get; set; } = new List<ProdutoDTO>();
        public byte[] TimeStamp { get; set; }

        public class ProdutoDTO
        {
            public int Id { get; set; }
            public ItemDeEstoqueDTO ItemDeEstoque { get; set; }
            public LocalDeArmazenagemDTO LocalDeArmazenagem { get; set; }
            public LoteDTO Lote { get; set; }
            public decimal Quantidade { get; set; }

            /// <summary>
            /// Quantity converted to the basic unit (Quantidade × the unit's Multiplo).
            /// </summary>
            public decimal QuantidadeEmUnidadesBasicas { get; set; }

            /// <summary>
            /// Percentage of the raw quantity turned into this product.
            /// </summary>
            public decimal Rendimento { get; set; }
        }

        public class ItemDeEstoqueDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public bool IsControlarEstoquePorLote { get; set; }
            public UnidadeDeMedidaDTO UnidadeDeMedida { get; set; }
        }

        public class UnidadeDeMedidaDTO
        {
            public int Id { get; set; }
            public string Abreviatura { get; set; }
            public decimal Multiplo { get; set; }
        }

        public class LocalDeArmazenagemDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        public class LoteDTO
        {
            public int Id { get; set; }
            public string Numero { get; set; }
            public DateTime? DataDeValidade { get; set; }
            public byte[] TimeStamp { get; set; }
        }
    }
}
