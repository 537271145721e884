using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Filter of the billing queue: situations, creation and due periods, companies, clients and
    /// origins.
    /// </summary>
    public class FiltroDeFaturaveisDTO
    {
        public bool ConsiderarFaturado { get; set; }

        public bool ConsiderarFaturamentoAutorizado { get; set; }

        public bool ConsiderarAguardandoAutorizacao { get; set; }

        public bool ConsiderarCancelado { get; set; }

        public BasicPeriodoDTO PeriodoDeCriacao { get; set; }

        public BasicPeriodoDTO PeriodoDeVencimento { get; set; }

        public List<int> IdsEmpresas { get; set; }

        public List<int> IdsClientes { get; set; }

        public List<string> Origens { get; set; }
    }
}
