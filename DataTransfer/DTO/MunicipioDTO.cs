/*
 * Holds a municipality's id, name, state abbreviation, IBGE code and an optional state object.
 */
namespace DataTransfer.DTO
{
    public class MunicipioDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string SiglaDoEstado { get; set; }
        public int CodigoIbge { get; set; }
        /// <summary>
        /// NomeESiglaDoEstado reads SiglaDoEstado, not this object, so the two are set apart.
        /// </summary>
        public UnidadeDaFederacaoDTO UnidadeDaFederacao { get; set; }

        /// <summary>
        /// Name and state, e.g. "LONDRINA - PR".
        /// </summary>
        public string NomeESiglaDoEstado => string.IsNullOrEmpty(SiglaDoEstado) ? Nome : $"{Nome} - {SiglaDoEstado}";
    }
}
