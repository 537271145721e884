/*
 * Category that ClienteFornecedorDTO.IdsCategorias refers to by Id.
 */
namespace DataTransfer.DTO
{
    public class CategoriaDeClienteFornecedorDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
