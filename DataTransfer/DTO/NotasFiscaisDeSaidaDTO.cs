/*
 * Lists outgoing invoices as display values: the client and the municipality by name, the products
 * as one text, and the net value. The list starts empty.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Outgoing invoices offered for selection.
    /// </summary>
    public class NotasFiscaisDeSaidaDTO
    {
        public List<Nota> Notas { get; set; } = new List<Nota>();

        public class Nota
        {
            public int Id { get; set; }
            public string NumeroNotaFiscal { get; set; }
            public DateTime DataDeSaida { get; set; }
            public string NomeDoCliente { get; set; }
            public string NomeDoMunicipioDoCliente { get; set; }
            /// <summary>
            /// A single string covering the products, not a list of them.
            /// </summary>
            public string NomesDosProdutos { get; set; }
            public decimal ValorLiquido { get; set; }
        }
    }
}
