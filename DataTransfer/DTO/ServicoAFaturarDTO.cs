/*
 * Holds one service document waiting to be invoiced: its source, document number, client name and
 * the amount to invoice.
 */
namespace DataTransfer.DTO
{
    /// <summary>
    /// A service document awaiting invoicing.
    /// </summary>
    public class ServicoAFaturarDTO
    {
        public int IdOrigem { get; set; }
        public string Origem { get; set; }
        public int NumeroDoDocumento { get; set; }
        public string NomeDoCliente { get; set; }
        public decimal ValorAFaturar { get; set; }
    }
}
