namespace IxsaVan.estoques.ViewModels
{
    /// <summary>
    /// Names of AjusteDeEstoqueViewModel's properties, for the notifications that name them.
    /// </summary>
    public static class gy
    {
        public const string IdLocalDeArmazenagem = "IdLocalDeArmazenagem";
        public const string IdItemDeEstoque = "IdItemDeEstoque";
        public const string DataReferencia = "DataReferencia";
        public const string Natureza = "Natureza";
        public const string Historico = "Historico";
        public const string IdAnoAgricola = "IdAnoAgricola";
        public const string Quantidade = "Quantidade";
        public const string CustoMedio = "CustoMedio";
        public const string Valor = "Valor";
    }
}
