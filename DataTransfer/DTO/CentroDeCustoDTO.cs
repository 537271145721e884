namespace DataTransfer.DTO
{
    /// <summary>
    /// Cost centre; it belongs to one business unit.
    /// </summary>
    public class CentroDeCustoDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int IdUnidade { get; set; }
        public string NomeDaUnidade { get; set; }
        /// <summary>
        /// "P" for a productive centre, "N" for a non-productive one.
        /// </summary>
        public string Tipo { get; set; }
        public bool Ativo { get; set; }

        /// <summary>
        /// "id - name", the form accounting lines show and read back.
        /// </summary>
        public string CodigoENome => $"{Id} - {Nome}";
    }
}
