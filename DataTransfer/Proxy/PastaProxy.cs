namespace DataTransfer.Proxy
{
    /// <summary>
    /// A folder offered for selection.
    /// </summary>
    public class PastaProxy
    {
    }
}
