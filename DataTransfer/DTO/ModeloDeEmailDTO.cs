namespace DataTransfer.DTO
{
    /// <summary>
    /// E-mail template, known by its name within a company (e.g. "Fatura de serviços"): the
    /// sending account, and the subject and text with their placeholders.
    /// </summary>
    public class ModeloDeEmailDTO
    {
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }
        public int IdConta { get; set; }
        public string Assunto { get; set; }
        public string Texto { get; set; }
    }
}
