using System.Collections.Generic;

namespace Constants.Constants
{
    /// <summary>
    /// Group of the rural activity result in the income tax return (IRPF) an account feeds.
    /// </summary>
    public static class GruposDeResultadoDoIRPF
    {
        public static List<string> Grupos => new List<string> { "NENHUM", "RECEITAS", "DESPESAS DE CUSTEIO", "INVESTIMENTOS" };
    }
}
