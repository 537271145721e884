namespace DataTransfer.DTO
{
    /// <summary>
    /// The account tree of the budget, from which one Conta is picked.
    /// </summary>
    public class HierarquiaDeContasDoBudgetDTO
    {
        public class Conta
        {
        }
    }
}
