using IxsaVan.generico;

namespace IxsaVan.contabil.Interfaces
{
    /// <summary>
    /// Contract of the ledger screen: everything its view model asks of it is in IView.
    /// </summary>
    public interface IRazaoContabilView : IView
    {
    }
}
