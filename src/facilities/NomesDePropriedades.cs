/*
 * Each constant's value is spelled exactly as its own name, so Historico holds "Historico". If a
 * view-model property is renamed but its value here is not, the change notice keeps the old name,
 * and bindings to the new name never receive it.
 */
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
        public const string IdLocalDeArmazenagem = "IdLocalDeArmazenagem";
        public const string IdItemDeEstoque = "IdItemDeEstoque";
        public const string DataReferencia = "DataReferencia";
        public const string Natureza = "Natureza";
        public const string Historico = "Historico";
        public const string IdAnoAgricola = "IdAnoAgricola";
        public const string CustoMedio = "CustoMedio";
        public const string Valor = "Valor";
    }
}
