namespace DataTransfer.DTO
{
    /// <summary>
    /// Conciliation state of one ledger partida.
    /// </summary>
    public class PartidaDTO
    {
        public int IdPartida { get; set; }
        public bool IsConciliado { get; set; }
    }
}
