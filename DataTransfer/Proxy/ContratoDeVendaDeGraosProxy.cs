namespace DataTransfer.Proxy
{
    /// <summary>
    /// A grain sale contract with its traded, delivered and in-transit volumes.
    /// </summary>
    public class ContratoDeVendaDeGraosProxy
    {
        public int IdContrato { get; set; }

        public string AnoFormatado { get; set; }

        public string Numero { get; set; }

        public string NumeroDoContratoDoCliente { get; set; }

        public string NomeDaEmpresa { get; set; }

        public string NomeDoCliente { get; set; }

        public string LocalDeEntrega { get; set; }

        public int VolumeNegociado { get; set; }

        public int VolumeEntregue { get; set; }

        public int VolumeEmTransito { get; set; }

        /// <summary>
        /// Traded volume not yet delivered nor in transit.
        /// </summary>
        public int SaldoAEntregar => this.VolumeNegociado - this.VolumeEntregue - this.VolumeEmTransito;
    }
}
