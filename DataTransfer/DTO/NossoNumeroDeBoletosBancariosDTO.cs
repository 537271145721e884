using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The full "nosso número" generated for each bank slip, posted back for the server to store.
    /// </summary>
    public class NossoNumeroDeBoletosBancariosDTO
    {
        public List<Boleto> Boletos { get; set; } = new List<Boleto>();

        public class Boleto
        {
            public int Id { get; set; }
            public string NossoNumeroCompleto { get; set; }
        }
    }
}
