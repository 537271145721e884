/*
 * Adjusts a nullable CFOP code to match its operation: when the origin and destination state
 * abbreviations are equal, codes in the 2 and 6 series move down 1000; when they differ, codes in
 * the 1 and 5 series move up 1000. A null code or a null abbreviation returns the input unchanged.
 */
using Infra.TypeExtension;

namespace IxsaVan.BusinessRules
{
    public static class CfopBR
    {
        public static int? Ajusta(this int? cfop, string siglaDoEstadoDeOrigem, string siglaDoEstadoDeDestino)
        {
            if (!cfop.HasValue || siglaDoEstadoDeOrigem == null || siglaDoEstadoDeDestino == null)
                return cfop;
            else if (siglaDoEstadoDeOrigem == siglaDoEstadoDeDestino)
                return ajustaParaOperacaoInterna();
            else
                return ajustaParaOperacaoExterna();

            // Examples: 6102 becomes 5102 and 2102 becomes 1102; codes in any other series, such
            // as 5102 itself, are returned as they are.
            int? ajustaParaOperacaoInterna()
            {
                switch (cfop.Value.ToString().Left(1))
                {
                    case "2":
                        return cfop.Value - 1000;
                    case "6":
                        return cfop.Value - 1000;
                    default:
                        return cfop;
                }
            }

            // Examples: 5102 becomes 6102 and 1102 becomes 2102; a code whose text starts with
            // another character, including a negative sign, is left alone.
            int? ajustaParaOperacaoExterna()
            {
                switch (cfop.Value.ToString().Left(1))
                {
                    case "1":
                        return cfop.Value + 1000;
                    case "5":
                        return cfop.Value + 1000;
                    default:
                        return cfop;
                }
            }
        }
    }
}
