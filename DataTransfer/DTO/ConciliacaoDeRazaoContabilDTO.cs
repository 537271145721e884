using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Changes of the reconciliation flag of ledger entries of one account, sent together.
    /// </summary>
    public class ConciliacaoDeRazaoContabilDTO
    {
        public int IdContaContabil { get; set; }
        public List<PartidaDTO> Partidas { get; set; } = new List<PartidaDTO>();
    }
}
