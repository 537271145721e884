/*
 * Preferences for billing services: a count of months and two yes-or-no choices.
 */
namespace DataTransfer.DTO
{
    public class PreferenciasDeServicosAFaturarDTO
    {
        public int NumeroDeMesesParaFaturamento { get; set; }
        public bool IsConsolidarNotasDoMesmoSacado { get; set; }
        public bool IsEditarNotas { get; set; }
    }
}
