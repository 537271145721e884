namespace DataTransfer.DTO
{
    /// <summary>
    /// A state tax registration of the company, with the address it belongs to.
    /// </summary>
    public class InscricaoEstadualDTO
    {
        public int Id { get; set; }

        public EnderecoDTO Endereco { get; set; }

        public class EnderecoDTO
        {
            public MunicipioDTO Municipio { get; set; }
        }
    }
}
