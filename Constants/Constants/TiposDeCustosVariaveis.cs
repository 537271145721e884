using System.Collections.Generic;

namespace Constants.Constants
{
    /// <summary>
    /// Variable cost type of an account in the "CUSTOS VARIAVEIS" budget group; every other group
    /// gets "NENHUM".
    /// </summary>
    public static class TiposDeCustosVariaveis
    {
        public static List<string> Tipos => new List<string>
        {
            "NENHUM",
            "SEMENTES",
            "FERTILIZANTES",
            "DEFENSIVOS",
            "OPERACOES MECANIZADAS",
            "MAO DE OBRA",
            "OUTROS"
        };
    }
}
