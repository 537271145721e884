namespace Domain.entity
{
    /// <summary>
    /// Where an item is kept inside a storage location: section and shelf.
    /// </summary>
    public class EnderecoDeEstoque
    {
        public int IdItem { get; set; }
        public int IdLocal { get; set; }
        public string Secao { get; set; }
        public string Prateleira { get; set; }
    }
}
