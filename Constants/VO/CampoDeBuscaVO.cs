namespace Constants.VO
{
    /// <summary>
    /// A field offered in the search arguments dialog (IView.EditaArgumentosParaBusca): its name,
    /// as kept in ArgumentosParaBuscaDTO.Campo, and the description shown to the user.
    /// </summary>
    public class CampoDeBuscaVO
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
    }
}
