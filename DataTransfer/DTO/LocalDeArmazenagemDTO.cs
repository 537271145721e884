namespace DataTransfer.DTO
{
    /// <summary>
    /// A storage place of a company.
    /// </summary>
    public class LocalDeArmazenagemDTO
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public int IdEmpresa { get; set; }

        public string NomeDaEmpresa { get; set; }

        /// <summary>
        /// Whether the place stores farming supplies.
        /// </summary>
        public bool ArmazenaInsumos { get; set; }
    }
}
