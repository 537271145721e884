using System.Collections.Generic;

namespace Constants.Constants
{
    /// <summary>
    /// Agricultural budget group of an account. Only "CUSTOS VARIAVEIS" takes a variable cost type
    /// (see TiposDeCustosVariaveis).
    /// </summary>
    public static class GruposDoOrcamentoAgricola
    {
        public static List<string> Grupos => new List<string> { "NENHUM", "RECEITAS", "CUSTOS VARIAVEIS", "CUSTOS FIXOS", "DESPESAS" };
    }
}
