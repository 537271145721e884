/*
 * Gives names to the numeric ids that Login.PodeAcessar looks up in the signed-in session's
 * granted Operacoes list; with no session, or an id the server did not grant, access is refused.
 */
namespace Facilities.classes
{
    /// <summary>
    /// Ids of the operations that Login.PodeAcessar checks by name.
    /// </summary>
    public static class Operacoes
    {
        /// <summary>
        /// Values must equal the ids the server sends in the session, so changing one makes
        /// PodeAcessar check a different grant.
        /// </summary>
        public const int ImplantaSaldoDeEstoque = 1401;
        public const int TransferenciaDeEstoque = 1402;
        public const int InsereAjusteDeEstoque = 1403;
        public const int AlteraAjusteDeEstoque = 1404;
        public const int ExcluiAjusteDeEstoque = 1405;
        public const int AlteraBeneficiamento = 1406;
        public const int AlteraEnderecamentoDeEstoque = 1407;
        public const int ExcluiEnderecamentoDeEstoque = 1408;
        public const int RecalculaFichaDeEstoque = 1409;
        /// <summary>
        /// The Fatura operations start a separate block at 1451, apart from the 1401–1409 stock
        /// block above.
        /// </summary>
        public const int IncluiFatura = 1451;
        public const int AlteraFatura = 1452;
        public const int ExcluiFatura = 1453;
        public const int ConsultaLancamentoContabilDeFatura = 1454;
        public const int AlteraModeloDeEmailDeFatura = 1455;
        public const int EnviaFaturasPorEmail = 1456;
        public const int GeraArquivoDeRemessa = 1457;
    }
}
