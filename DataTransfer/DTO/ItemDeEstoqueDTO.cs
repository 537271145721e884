using Constants.VO;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A stock item with its unit of measure and stock group.
    /// </summary>
    public class ItemDeEstoqueDTO
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public bool Ativo { get; set; }

        public TipoDeEstoqueVO Tipo { get; set; }

        public int IdUnidade { get; set; }

        public UnidadeDeMedidaDTO Unidade { get; set; }

        public int IdGrupo { get; set; }

        public GrupoDeEstoqueDTO Grupo { get; set; }

        public bool ControlarEstoquePorLote { get; set; }
    }
}
