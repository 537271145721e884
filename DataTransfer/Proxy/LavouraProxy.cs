namespace DataTransfer.Proxy
{
    /// <summary>
    /// A field (lavoura): the plot (talhão) planted with a crop and variety in one agricultural
    /// year and farm.
    /// </summary>
    public class LavouraProxy
    {
        public int Id { get; set; }

        public int IdAnoAgricola { get; set; }

        public int IdFazenda { get; set; }

        public string CodigoDoTalhao { get; set; }

        public string NomeDaCultura { get; set; }

        public string NomeDaVariedade { get; set; }

        public decimal Area { get; set; }

        /// <summary>
        /// E.g. "ATIVA".
        /// </summary>
        public string Situacao { get; set; }

        public int IdEmpresa { get; set; }

        public int IdUnidadeDeNegocio { get; set; }

        public int IdCentroDeCusto { get; set; }
    }
}
