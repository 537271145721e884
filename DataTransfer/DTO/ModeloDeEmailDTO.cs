namespace DataTransfer.DTO
{
    /// <summary>
    /// E-mail template: the sending account, and the subject and text with their placeholders.
    /// </summary>
    public class ModeloDeEmailDTO
    {
        public int IdConta { get; set; }
        public string Assunto { get; set; }
        public string Texto { get; set; }
    }
}
