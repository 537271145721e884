namespace DataTransfer.Proxy
{
    /// <summary>
    /// A stock card: storage place, item and, for items controlled by lot, the lot.
    /// </summary>
    public class FichaDeEstoqueProxy
    {
        public int IdLocal { get; set; }

        public int IdItem { get; set; }

        public int? IdLote { get; set; }

        public string NumeroDoLote { get; set; }
    }
}
