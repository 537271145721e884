namespace Domain.entity
{
    /// <summary>
    /// A level of the chart of accounts and the number of digits of its sequence.
    /// </summary>
    public class GrauDeContaContabil
    {
        public int Grau { get; set; }
        public int Digitos { get; set; }
    }
}
