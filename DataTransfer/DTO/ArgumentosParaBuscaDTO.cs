namespace DataTransfer.DTO
{
    /// <summary>
    /// Search arguments edited by IView.EditaArgumentosParaBusca.
    /// </summary>
    public class ArgumentosParaBuscaDTO
    {
    }
}
