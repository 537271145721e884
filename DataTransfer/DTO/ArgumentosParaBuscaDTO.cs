namespace DataTransfer.DTO
{
    /// <summary>
    /// Search arguments edited by IView.EditaArgumentosParaBusca: the name of the field searched
    /// and the text looked for.
    /// </summary>
    public class ArgumentosParaBuscaDTO
    {
        public string Campo { get; set; }
        public string Texto { get; set; }
    }
}
