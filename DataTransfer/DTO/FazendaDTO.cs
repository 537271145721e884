namespace DataTransfer.DTO
{
    /// <summary>
    /// A farm. Ativa is 1 for an active farm.
    /// </summary>
    public class FazendaDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int Ativa { get; set; }
    }
}
