namespace DataTransfer.Proxy
{
    /// <summary>
    /// A folder offered for selection; IdPastaPai is null for a folder at the top of the tree.
    /// </summary>
    public class PastaProxy
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int? IdPastaPai { get; set; }
    }
}
