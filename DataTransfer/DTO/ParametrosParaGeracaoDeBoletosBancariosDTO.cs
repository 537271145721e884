using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Asks the server for bank slips on one account, either for invoices or for receivables.
    /// </summary>
    public class ParametrosParaGeracaoDeBoletosBancariosDTO
    {
        public int IdContaCorrente { get; set; }
        public List<int> IdsFaturas { get; set; } = new List<int>();
        public List<int> IdsContasAReceber { get; set; } = new List<int>();
    }
}
