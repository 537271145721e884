namespace DataTransfer.DTO
{
    /// <summary>
    /// A billable service picked from the billing queue.
    /// </summary>
    public class FaturavelDTO
    {
        public int Id { get; set; }
    }
}
