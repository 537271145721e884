namespace DataTransfer.DTO
{
    /// <summary>
    /// A stock group with its stock account and its cost/expense account.
    /// </summary>
    public class GrupoDeEstoqueDTO
    {
        public string Nome { get; set; }

        /// <summary>
        /// Id of the stock account (ContaDeEstoque).
        /// </summary>
        public int IdContaContabil { get; set; }

        public ContaContabilDTO ContaDeEstoque { get; set; }

        /// <summary>
        /// Id of the account charged when the stock is consumed.
        /// </summary>
        public int IdCustoDespesa { get; set; }
    }
}
