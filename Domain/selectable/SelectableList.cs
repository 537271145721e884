using System.Collections.Generic;

namespace Domain.selectable
{
    /// <summary>
    /// Options of a selection dialog; the dialog writes each option's Selected back.
    /// </summary>
    public class SelectableList : List<SelectableItem>
    {
    }
}
