/*
 * Carries one granja's id and name as plain properties.
 */
namespace DataTransfer.DTO.GranjasDTO
{
    public class GranjaDTO
    {
        public int Id { get; set; }

        public string Nome { get; set; }
    }
}
