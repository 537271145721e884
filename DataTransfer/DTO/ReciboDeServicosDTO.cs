/*
 * Holds a services receipt ready to print, with the client's name, tax ids and address as text,
 * its items and a discount. Derived properties format the CEP and compute the gross total from the
 * items and the net total after the discount; neither total is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Receipt for services, with the client's data as printed on it.
    /// </summary>
    public class ReciboDeServicosDTO
    {
        public int Id { get; set; }
        public int? IdFatura { get; set; }
        public DateTime DataDeEmissao { get; set; }
        /// <summary>
        /// Not nullable here, unlike the debit note's due date.
        /// </summary>
        public DateTime DataDeVencimento { get; set; }
        public string NomeDoCliente { get; set; }
        /// <summary>
        /// The CNPJ and CPF are separate fields here, unlike the debit note's single
        /// CnpjCpfDoCliente.
        /// </summary>
        public string CnpjDoCliente { get; set; }
        public string CpfDoCliente { get; set; }
        public string InscricaoEstadualDoCliente { get; set; }
        public string EnderecoDoClienteLogradouro { get; set; }
        public string EnderecoDoClienteNumero { get; set; }
        public string EnderecoDoClienteComplemento { get; set; }
        public string EnderecoDoClienteBairro { get; set; }
        public string EnderecoDoClienteCep { get; set; }
        public string EnderecoDoClienteNomeDoMunicipio { get; set; }
        public string EnderecoDoClienteSiglaDoEstado { get; set; }
        public string Observacoes { get; set; }
        public decimal ValorDoDesconto { get; set; }
        public List<Item> Itens { get; set; } = new List<Item>();

        /// <summary>
        /// The CEP masked as "#####-###" when it has eight digits; otherwise as stored.
        /// </summary>
        public string EnderecoDoClienteCepFormatado
        {
            get
            {
                if (string.IsNullOrEmpty(EnderecoDoClienteCep))
                    return EnderecoDoClienteCep;

                // Keeps only the digits, so "12.345-678" gives "12345678".
                var digitos = new string(EnderecoDoClienteCep.Where(char.IsDigit).ToArray());

                // For example, "12345678" becomes "12345-678"; any other digit count returns the
                // stored text unchanged, separators included.
                return digitos.Length == 8 ? digitos.Substring(0, 5) + "-" + digitos.Substring(5) : EnderecoDoClienteCep;
            }
        }

        /// <summary>
        /// Sum of the item values, before the discount.
        /// </summary>
        public decimal ValorTotal => Itens?.Sum(i => i.Valor) ?? 0m;

        /// <summary>
        /// Items of 100.00 and 50.00 with a discount of 20.00 give 130.00; a discount larger than
        /// the items gives a negative total.
        /// </summary>
        public decimal ValorTotalLiquido => ValorTotal - ValorDoDesconto;

        public class Item
        {
            public string Descricao { get; set; }
            public decimal Valor { get; set; }
        }
    }
}
