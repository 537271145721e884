namespace Constants.VO
{
    /// <summary>
    /// ICMS tax situation codes (CST, table B), with their official descriptions.
    /// </summary>
    public class CstIcmsVO
    {
        public static CstIcmsVO TributadaIntegralmente00 { get; } = new CstIcmsVO("00", "Tributada integralmente");
        public static CstIcmsVO SubstituicaoTributaria10 { get; } = new CstIcmsVO("10", "Tributada e com cobrança do ICMS por substituição tributária");
        public static CstIcmsVO BaseReduzida20 { get; } = new CstIcmsVO("20", "Com redução de base de cálculo");
        public static CstIcmsVO IsentaOuNaoTributadaST30 { get; } = new CstIcmsVO("30", "Isenta ou não tributada e com cobrança do ICMS por substituição tributária");
        public static CstIcmsVO Isenta40 { get; } = new CstIcmsVO("40", "Isenta");
        public static CstIcmsVO NaoTributada41 { get; } = new CstIcmsVO("41", "Não tributada");
        public static CstIcmsVO Suspensao50 { get; } = new CstIcmsVO("50", "Suspensão");
        public static CstIcmsVO Diferimento51 { get; } = new CstIcmsVO("51", "Diferimento");
        public static CstIcmsVO CobradoAnteriormenteST60 { get; } = new CstIcmsVO("60", "ICMS cobrado anteriormente por substituição tributária");
        public static CstIcmsVO BaseReduzidaST70 { get; } = new CstIcmsVO("70", "Com redução de base de cálculo e cobrança do ICMS por substituição tributária");
        public static CstIcmsVO Outras90 { get; } = new CstIcmsVO("90", "Outras");

        public string Codigo { get; }
        public string Descricao { get; }

        public CstIcmsVO(string codigo, string descricao)
        {
            Codigo = codigo;
            Descricao = descricao;
        }
    }
}
