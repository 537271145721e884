/*
 * Holds a debit note ready to print: the client's name, tax id and address are plain text fields
 * with no client id. Each item names a supplier and a document date, and ValorTotal is derived
 * from the items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Debit note issued to a client, with the client's data as printed on the note.
    /// </summary>
    public class NotaDeDebitoDTO
    {
        public int Id { get; set; }
        /// <summary>
        /// Nullable: a debit note need not belong to an invoice.
        /// </summary>
        public int? IdFatura { get; set; }
        public DateTime DataDeEmissao { get; set; }
        /// <summary>
        /// Null when the note has no due date.
        /// </summary>
        public DateTime? DataDeVencimento { get; set; }
        public string NomeDoCliente { get; set; }
        public string CnpjCpfDoCliente { get; set; }
        public string InscricaoEstadualDoCliente { get; set; }
        public string EnderecoDoClienteLogradouro { get; set; }
        public string EnderecoDoClienteNumero { get; set; }
        public string EnderecoDoClienteComplemento { get; set; }
        public string EnderecoDoClienteBairro { get; set; }
        public string EnderecoDoClienteCep { get; set; }
        public string EnderecoDoClienteNomeDoMunicipio { get; set; }
        public string EnderecoDoClienteSiglaDoEstado { get; set; }
        public string Observacoes { get; set; }
        /// <summary>
        /// Starts empty; ValorTotal also gives 0 when the list is set to null.
        /// </summary>
        public List<Item> Itens { get; set; } = new List<Item>();

        /// <summary>
        /// Sum of the item values.
        /// </summary>
        public decimal ValorTotal => Itens?.Sum(i => i.Valor) ?? 0m;

        public class Item
        {
            public string Descricao { get; set; }
            public string NomeDoFornecedor { get; set; }
            public DateTime DataDoDocumento { get; set; }
            /// <summary>
            /// Added to ValorTotal exactly as stored, with no rounding.
            /// </summary>
            public decimal Valor { get; set; }
        }
    }
}
