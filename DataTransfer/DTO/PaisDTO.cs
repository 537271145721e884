/*
 * A country's ISO code and name, both kept as plain text.
 */
namespace DataTransfer.DTO
{
    public class PaisDTO
    {
        public string CodigoISO { get; set; }
        public string Nome { get; set; }
    }
}
