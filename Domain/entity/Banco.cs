namespace Domain.entity
{
    public class Banco
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// Row version returned by the server on save; sent back so a stale save is refused.
        /// </summary>
        public byte[] TimeStamp { get; set; }

        /// <summary>
        /// Text shown in bank combo boxes, e.g. "001 - Banco do Brasil".
        /// </summary>
        public string CodigoENome => string.IsNullOrEmpty(Codigo) ? Nome : $"{Codigo} - {Nome}";
    }
}
