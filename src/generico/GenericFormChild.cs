namespace IxsaVan.generico
{
    /// <summary>
    /// Base of the screens shown as MDI children of the main form; Fecha closes them.
    /// </summary>
    public class GenericFormChild : GenericForm
    {
    }
}
