namespace Domain.entity
{
    /// <summary>
    /// Entity reduced to the text that lists and suggestions show for it.
    /// </summary>
    public class BasicEntity
    {
        public string Caption { get; set; }
    }
}
