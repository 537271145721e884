namespace IxsaVan.faturamento.Presenters
{
    /// <summary>
    /// Base of the invoicing presenters, which put a view model in front of a view and drive it.
    /// </summary>
    public abstract class PresenterBase
    {
    }
}
