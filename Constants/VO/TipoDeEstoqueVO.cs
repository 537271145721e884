/*
 * Defines stock item kinds as shared instances with value equality on Codigo, so an instance
 * rebuilt from JSON matches the static one. Nome is used only for display.
 */
namespace Constants.VO
{
    /// <summary>
    /// Kind of a stock item. Items carry it as their Tipo and arrive as JSON, so two instances are
    /// equal when their Codigo is equal.
    /// </summary>
    public class TipoDeEstoqueVO
    {
        public static TipoDeEstoqueVO ProdutoAgricola { get; } = new TipoDeEstoqueVO("PRODUTO_AGRICOLA", "Produto agrícola");
        public static TipoDeEstoqueVO Produto { get; } = new TipoDeEstoqueVO("PRODUTO", "Produto");
        public static TipoDeEstoqueVO Insumo { get; } = new TipoDeEstoqueVO("INSUMO", "Insumo");
        public static TipoDeEstoqueVO Racao { get; } = new TipoDeEstoqueVO("RACAO", "Ração");
        public static TipoDeEstoqueVO IngredienteParaRacao { get; } = new TipoDeEstoqueVO("INGREDIENTE_PARA_RACAO", "Ingrediente para ração");
        public static TipoDeEstoqueVO Outros { get; } = new TipoDeEstoqueVO("OUTROS", "Outros");

        public string Codigo { get; }
        public string Nome { get; }

        public TipoDeEstoqueVO(string codigo, string nome)
        {
            Codigo = codigo;
            Nome = nome;
        }

        /// <summary>
        /// Nome is ignored, so an instance deserialized as ("INSUMO", "x") equals Insumo.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is TipoDeEstoqueVO outro && string.Equals(Codigo, outro.Codigo);
        }

        /// <summary>
        /// Hashes only Codigo, matching Equals, so equal instances land in the same bucket of a
        /// dictionary or set; a null Codigo hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return Codigo == null ? 0 : Codigo.GetHashCode();
        }

        /// <summary>
        /// String conversions show the Portuguese name, not the code.
        /// </summary>
        public override string ToString()
        {
            return Nome;
        }

        public static bool operator ==(TipoDeEstoqueVO a, TipoDeEstoqueVO b)
        {
            // ReferenceEquals handles the case where both are null; if only a is null the result
            // is false, and a.Equals(null) is false.
            return ReferenceEquals(a, b) || (!(a is null) && a.Equals(b));
        }

        public static bool operator !=(TipoDeEstoqueVO a, TipoDeEstoqueVO b)
        {
            return !(a == b);
        }
    }
}
