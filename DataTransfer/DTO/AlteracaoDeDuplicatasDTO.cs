using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Request to change the instalments of an invoice: the instalments as loaded and the ones
    /// proposed, sent for approval with a justification.
    /// </summary>
    public class AlteracaoDeDuplicatasDTO
    {
        public int IdOrigem { get; set; }
        public string Justificativa { get; set; }
        public List<DuplicataDTO> DuplicatasOriginais { get; set; } = new List<DuplicataDTO>();
        public List<DuplicataDTO> DuplicatasPropostas { get; set; } = new List<DuplicataDTO>();

        public class DuplicataDTO
        {
            /// <summary>
            /// Id of the receivable of the instalment.
            /// </summary>
            public int Id { get; set; }
            public string NumeroParcela { get; set; }
            public DateTime DataVencimento { get; set; }
            public decimal Valor { get; set; }
        }
    }
}
