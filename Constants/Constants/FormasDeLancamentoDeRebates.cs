using System.Collections.Generic;

namespace Constants.Constants
{
    /// <summary>
    /// How a supplier's rebates are posted. Only Desconto and Faturamento use the rebate
    /// percentages.
    /// </summary>
    public static class FormasDeLancamentoDeRebates
    {
        public const string NaoSeAplica = "Não se aplica";
        public const string Desconto = "Desconto";
        public const string Faturamento = "Faturamento";

        public static List<string> Formas => new List<string> { NaoSeAplica, Desconto, Faturamento };
    }
}
