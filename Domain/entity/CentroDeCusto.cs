namespace Domain.entity
{
    public class CentroDeCusto
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// Business unit the cost centre belongs to.
        /// </summary>
        public int IdUnidade { get; set; }

        public string CodigoENome => $"{Id} - {Nome}";
    }
}
