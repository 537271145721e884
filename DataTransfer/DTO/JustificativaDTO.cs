namespace DataTransfer.DTO
{
    /// <summary>
    /// A justification text asked from the user, with the rules the text must follow.
    /// </summary>
    public class JustificativaDTO
    {
        public string Titulo { get; set; }

        public string Texto { get; set; }

        public bool IsTextoObrigatorio { get; set; }

        /// <summary>
        /// Whether Return inserts a new line in the text.
        /// </summary>
        public bool IsAceitarReturn { get; set; }

        public bool IsValidarAsciiReceitaFederal { get; set; }

        public int? ComprimentoMinimo { get; set; }

        public int? ComprimentoMaximo { get; set; }
    }
}
