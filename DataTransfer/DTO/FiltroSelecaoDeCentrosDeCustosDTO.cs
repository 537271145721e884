namespace DataTransfer.DTO
{
    /// <summary>
    /// Which cost centres the selection screen lists; kept as a user preference in JSON.
    /// </summary>
    public class FiltroSelecaoDeCentrosDeCustosDTO
    {
        public bool IsIncluirAtivos { get; set; }

        public bool IsIncluirInativos { get; set; }

        public bool IsIncluirProdutivos { get; set; }

        public bool IsIncluirNaoProdutivos { get; set; }
    }
}
