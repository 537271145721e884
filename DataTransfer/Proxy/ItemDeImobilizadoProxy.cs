namespace DataTransfer.Proxy
{
    /// <summary>
    /// A fixed-asset item offered for multiple selection.
    /// </summary>
    public class ItemDeImobilizadoProxy
    {
    }
}
