namespace Constants.VO
{
    /// <summary>
    /// Operations that can wait for a superior's approval.
    /// </summary>
    public class OperacaoAAprovarVO
    {
        public static OperacaoAAprovarVO AjusteDeEstoque { get; } = new OperacaoAAprovarVO("AJUSTE_DE_ESTOQUE", "Ajuste de estoque");

        public string Codigo { get; }
        public string Nome { get; }

        public OperacaoAAprovarVO(string codigo, string nome)
        {
            Codigo = codigo;
            Nome = nome;
        }
    }
}
