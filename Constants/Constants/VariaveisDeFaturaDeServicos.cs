/*
 * Placeholder names that an invoice e-mail template may contain, each written with its square
 * brackets exactly as it appears in the template text.
 */
using System.Collections.Generic;

namespace Constants.Constants
{
    /// <summary>
    /// Placeholders that FEnviaFaturaDeServicosPorEmail replaces in the invoice e-mail template.
    /// </summary>
    public static class VariaveisDeFaturaDeServicos
    {
        /// <summary>
        /// Builds new Variavel objects on every read, so a caller that edits a Nome changes only
        /// its own copy.
        /// </summary>
        public static List<Variavel> Variaveis => new List<Variavel>
        {
            new Variavel { Nome = "[NumeroDaFatura]" },
            new Variavel { Nome = "[NomeDaEmpresa]" },
            new Variavel { Nome = "[NomeDoCliente]" },
            new Variavel { Nome = "[ValorTotalBruto]" },
            new Variavel { Nome = "[ValorTotalLiquido]" },
            new Variavel { Nome = "[ContasAReceber]" },
            new Variavel { Nome = "[ListaDeDocumentos]" },
            new Variavel { Nome = "[NotasFiscais]" },
            new Variavel { Nome = "[NotasDeDebito]" }
        };
    }
}
