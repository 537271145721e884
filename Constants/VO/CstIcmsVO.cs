/*
 * Holds one shared instance per ICMS CST code, each wrapping only the two-digit code as text;
 * callers use the static properties instead of building their own.
 */
namespace Constants.VO
{
    /// <summary>
    /// ICMS tax situation codes (CST, table B).
    /// </summary>
    public class CstIcmsVO
    {
        /// <summary>
        /// The number that ends each property name is the Codigo it carries, e.g. Isenta40 holds
        /// "40".
        /// </summary>
        public static CstIcmsVO TributadaIntegralmente00 { get; } = new CstIcmsVO("00");
        public static CstIcmsVO SubstituicaoTributaria10 { get; } = new CstIcmsVO("10");
        public static CstIcmsVO BaseReduzida20 { get; } = new CstIcmsVO("20");
        public static CstIcmsVO IsentaOuNaoTributadaST30 { get; } = new CstIcmsVO("30");
        public static CstIcmsVO Isenta40 { get; } = new CstIcmsVO("40");
        public static CstIcmsVO NaoTributada41 { get; } = new CstIcmsVO("41");
        public static CstIcmsVO Suspensao50 { get; } = new CstIcmsVO("50");
        public static CstIcmsVO Diferimento51 { get; } = new CstIcmsVO("51");
        public static CstIcmsVO CobradoAnteriormenteST60 { get; } = new CstIcmsVO("60");
        public static CstIcmsVO Outras90 { get; } = new CstIcmsVO("90");

        public string Codigo { get; }

        /// <summary>
        /// Equality is not overridden, so a new instance built with the same code is a different
        /// object from the shared one.
        /// </summary>
        public CstIcmsVO(string codigo)
        {
            Codigo = codigo;
        }
    }
}
