using System.Collections.Generic;

namespace Constants.Constants
{
    /// <summary>
    /// Direction of a stock movement, as stored in the adjustment's Natureza.
    /// </summary>
    public static class NaturezaDeMovimentoDeEstoque
    {
        public static List<string> Naturezas => new List<string> { "ENTRADA", "SAIDA" };
    }
}
