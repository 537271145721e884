/*
 * Holds only the id of an account receivable.
 */
namespace Domain.entity
{
    public class ContaAReceber
    {
        public int Id { get; set; }
    }
}
