namespace DataTransfer.Proxy
{
    /// <summary>
    /// A fixed-asset item offered for multiple selection.
    /// </summary>
    public class ItemDeImobilizadoProxy
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
    }
}
