namespace Facilities.classes
{
    /// <summary>
    /// Ids of the operations that Login.PodeAcessar checks by name.
    /// </summary>
    public static class Operacoes
    {
        public const int ImplantaSaldoDeEstoque = 1401;
        public const int TransferenciaDeEstoque = 1402;
        public const int InsereAjusteDeEstoque = 1403;
        public const int AlteraAjusteDeEstoque = 1404;
        public const int ExcluiAjusteDeEstoque = 1405;
        public const int AlteraBeneficiamento = 1406;
        public const int AlteraEnderecamentoDeEstoque = 1407;
        public const int ExcluiEnderecamentoDeEstoque = 1408;
        public const int RecalculaFichaDeEstoque = 1409;
    }
}
