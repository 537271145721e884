namespace Domain.entity
{
    /// <summary>
    /// Whether a grid column is shown, per user and screen.
    /// </summary>
    public class PreferenciaDeColuna
    {
        public int IdUsuario { get; set; }
        public string NomeDaTela { get; set; }
        public string NomeDaColuna { get; set; }
        public bool IsVisivel { get; set; }
    }
}
