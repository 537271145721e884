/*
 * Approval states as shared instances, each with a stored code and a display name; Pendente is the
 * only state defined here.
 */
namespace Constants.VO
{
    /// <summary>
    /// State of an approval request.
    /// </summary>
    public class SituacaoDeAprovacaoVO
    {
        public static SituacaoDeAprovacaoVO Pendente { get; } = new SituacaoDeAprovacaoVO("PENDENTE", "Pendente");

        public string Codigo { get; }
        public string Nome { get; }

        public SituacaoDeAprovacaoVO(string codigo, string nome)
        {
            Codigo = codigo;
            Nome = nome;
        }
    }
}
