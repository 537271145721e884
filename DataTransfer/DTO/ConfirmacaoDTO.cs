namespace DataTransfer.DTO
{
    /// <summary>
    /// Confirmation dialog: the message and an optional extra check box; the dialog writes back
    /// the chosen option and whether the box was ticked.
    /// </summary>
    public class ConfirmacaoDTO
    {
        public string TextoMensagem { get; set; }
        public string TextoOpcaoAdicional { get; set; }
        public bool MarcouOpcaoAdicional { get; set; }
        public string OpcaoSelecionada { get; set; }
    }
}
