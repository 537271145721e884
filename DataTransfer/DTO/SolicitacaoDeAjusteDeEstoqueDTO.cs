namespace DataTransfer.DTO
{
    /// <summary>
    /// A stock adjustment waiting for approval, with the requester's justification.
    /// </summary>
    public class SolicitacaoDeAjusteDeEstoqueDTO
    {
        public string Justificativa { get; set; }
        public AjusteDeEstoqueDTO Ajuste { get; set; }
    }
}
