namespace DataTransfer.DTO
{
    /// <summary>
    /// Stock item event, edited by ItemDeEstoqueUserControl.
    /// </summary>
    public class EventoDeItemDeEstoqueDTO
    {
    }
}
