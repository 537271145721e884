using System.Globalization;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A system parameter: a named setting whose value is kept as text.
    /// </summary>
    public class ParametroDeSistemaDTO
    {
        public string Nome { get; set; }
        public string Valor { get; set; }
        public byte[] TimeStamp { get; set; }

        /// <summary>
        /// The value as a whole number; 0 when it is empty or not a whole number.
        /// </summary>
        public int ValorAsInt => int.TryParse(Valor?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var valor) ? valor : 0;
    }
}
