using System;

namespace Domain.entity
{
    public class ContaAPagar
    {
        public int Id { get; set; }
        public DateTime DataVencimento { get; set; }
        /// <summary>
        /// Due date of the forecast the payable was based on, when there is one.
        /// </summary>
        public DateTime? DataVencimentoPrevisaoBase { get; set; }
    }
}
