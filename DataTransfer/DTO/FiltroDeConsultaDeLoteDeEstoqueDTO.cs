namespace DataTransfer.DTO
{
    /// <summary>
    /// Looks up a stock lot of an item by its number.
    /// </summary>
    public class FiltroDeConsultaDeLoteDeEstoqueDTO
    {
        public int IdItemDeEstoque { get; set; }

        public string NumeroDoLote { get; set; }
    }
}
