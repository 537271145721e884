namespace IxsaVan.facilities
{
    /// <summary>
    /// Names of view-model properties, for the notifications that name them.
    /// </summary>
    public static class NomesDePropriedades
    {
        public const string Nome = "Nome";
        public const string Senha = "Senha";
        public const string Quantidade = "Quantidade";
        public const string PrecoUnitario = "PrecoUnitario";
        public const string ValorBruto = "ValorBruto";
        public const string ValorAcrescimosEDescontos = "ValorAcrescimosEDescontos";
    }
}
