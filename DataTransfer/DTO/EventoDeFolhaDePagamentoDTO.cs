namespace DataTransfer.DTO
{
    /// <summary>
    /// Payroll event.
    /// </summary>
    public class EventoDeFolhaDePagamentoDTO
    {
        /// <summary>
        /// Ledger account credited with the net amount payable.
        /// </summary>
        public int IdContaCreditoLiquidoAPagar { get; set; }
    }
}
