namespace Constants.VO
{
    /// <summary>
    /// A field offered in the search arguments dialog (IView.EditaArgumentosParaBusca). The first
    /// commit only passes lists of it along and reads none of its members.
    /// </summary>
    public class CampoDeBuscaVO
    {
    }
}
