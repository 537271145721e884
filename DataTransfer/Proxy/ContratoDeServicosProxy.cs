namespace DataTransfer.Proxy
{
    /// <summary>
    /// A services contract with the business unit it belongs to.
    /// </summary>
    public class ContratoDeServicosProxy
    {
        public int Id { get; set; }

        public string NumeroContrato { get; set; }

        public int IdUnidadeDeNegocio { get; set; }

        public string NomeDaUnidadeDeNegocio { get; set; }
    }
}
