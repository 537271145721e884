namespace Domain.selectable
{
    /// <summary>
    /// Options built from entities by ExtendedSelectableListFactory, for the item pickers.
    /// </summary>
    public class ExtendedSelectableList : SelectableList
    {
    }
}
