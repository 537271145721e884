using System.Collections.Generic;

namespace Constants.Constants
{
    /// <summary>
    /// Line of the income statement (DRE) an account is reported under.
    /// </summary>
    public static class GruposDoDRE
    {
        public static List<string> Grupos => new List<string>
        {
            "NENHUM",
            "RECEITA BRUTA",
            "DEDUCOES DA RECEITA",
            "CUSTOS",
            "DESPESAS OPERACIONAIS",
            "RECEITAS FINANCEIRAS",
            "DESPESAS FINANCEIRAS",
            "OUTRAS RECEITAS",
            "OUTRAS DESPESAS",
            "IMPOSTOS SOBRE O LUCRO"
        };
    }
}
