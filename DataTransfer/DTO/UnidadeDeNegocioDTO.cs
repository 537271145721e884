/*
 * Holds a business unit's id and name.
 */
namespace DataTransfer.DTO
{
    public class UnidadeDeNegocioDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
