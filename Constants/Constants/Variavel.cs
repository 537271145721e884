namespace Constants.Constants
{
    /// <summary>
    /// A placeholder that an e-mail template may contain, written as it appears in the text, e.g.
    /// "[NumeroDaFatura]".
    /// </summary>
    public class Variavel
    {
        public string Nome { get; set; }
    }
}
