namespace Domain.selectable
{
    /// <summary>
    /// An option of a selection dialog.
    /// </summary>
    public class SelectableItem
    {
        public int Id { get; set; }
        public string Caption { get; set; }
        public bool Selected { get; set; }
        /// <summary>
        /// Kind of value the option holds ("date", "numeric"); blank for plain text. The auto-filter
        /// dialog is chosen from the first option's type.
        /// </summary>
        public string DataType { get; set; }
    }
}
