namespace IxsaVan.generico
{
    /// <summary>
    /// Base of the screens shown as dialogs (ShowDialog); Fecha hands OK or Cancel back to the
    /// caller through DialogResult.
    /// </summary>
    public class GenericFormModal : GenericForm
    {
    }
}
