/*
 * Lists incoming invoices. Each one has its id, number, entry date, supplier, supplier's
 * municipality and net value, and the list starts empty.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Incoming invoices offered for selection.
    /// </summary>
    public class NotasFiscaisDeEntradaDTO
    {
        public List<Nota> Notas { get; set; } = new List<Nota>();

        public class Nota
        {
            public int Id { get; set; }
            /// <summary>
            /// An integer here, while the outgoing invoice list keeps its number as text.
            /// </summary>
            public int NumeroNotaFiscal { get; set; }
            public DateTime DataDeEntrada { get; set; }
            public ClienteFornecedorDTO Fornecedor { get; set; }
            public MunicipioDTO MunicipioDoFornecedor { get; set; }
            public decimal ValorLiquido { get; set; }
        }
    }
}
