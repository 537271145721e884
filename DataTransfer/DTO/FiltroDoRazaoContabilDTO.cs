using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Filter of the accounting ledger. A null id list means no filter on that dimension.
    /// </summary>
    public class FiltroDoRazaoContabilDTO
    {
        public int IdContaContabil { get; set; }

        public List<int> IdsEmpresas { get; set; } = new List<int>();

        public DateTime DataInicial { get; set; }

        public DateTime DataFinal { get; set; }

        public bool ConsiderarDataInicial { get; set; }

        public bool ConsiderarDataFinal { get; set; }

        public List<int> IdsCentrosDeCustos { get; set; }

        public List<int> IdsUnidadesDeNegocios { get; set; }

        public List<int> IdsAnosAgricolas { get; set; }

        public bool IncluirPrevisoes { get; set; }
    }
}
