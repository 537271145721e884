using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    /// <summary>
    /// The agricultural years. A year runs from 1 July of AnoInicial to 30 June of the next
    /// calendar year.
    /// </summary>
    public class CacheDeAnosAgricolas : CacheBase
    {
        private const int MesInicialDoAnoAgricola = 7;

        private List<AnoAgricolaDTO> anosAgricolas;

        public List<AnoAgricolaDTO> AnosAgricolas => anosAgricolas ?? (anosAgricolas = CarregaLista<AnoAgricolaDTO>("AnosAgricolas"));

        /// <summary>
        /// The year set in the ID_ANO_AGRICOLA_ATUAL system parameter; without it, the year that
        /// contains today; null when neither exists.
        /// </summary>
        public AnoAgricolaDTO AnoAgricolaAtual
        {
            get
            {
                var idAnoAgricolaAtual = Cache.ParametroDeSistemaCache.ValorDeParametroAsInt("ID_ANO_AGRICOLA_ATUAL");
                return Consulta(idAnoAgricolaAtual) ?? Consulta(DateTime.Today);
            }
        }

        /// <summary>
        /// The year with the id; null for a null or unknown id.
        /// </summary>
        public AnoAgricolaDTO Consulta(int? id)
        {
            return id == null ? null : AnosAgricolas.FirstOrDefault(a => a.Id == id.Value);
        }

        /// <summary>
        /// The year that contains the date; null when no year does.
        /// </summary>
        public AnoAgricolaDTO Consulta(DateTime data)
        {
            var anoInicial = data.Month >= MesInicialDoAnoAgricola ? data.Year : data.Year - 1;
            return AnosAgricolas.FirstOrDefault(a => a.AnoInicial == anoInicial);
        }

        public override void Reinicia()
        {
            anosAgricolas = null;
        }

        protected override void Carrega()
        {
            anosAgricolas = CarregaLista<AnoAgricolaDTO>("AnosAgricolas");
        }
    }
}
