/*
 * Wraps a ConfirmacaoDTO so a confirmation dialog can show its title and texts, and writes the
 * user's answers back into that DTO: the checkbox state goes into MarcouOpcaoAdicional and the
 * chosen option into OpcaoSelecionada.
 */
using DataTransfer.DTO;
using Presentation.Infra.Context;

namespace IxsaVan.viewModel
{
    public class ConfirmacaoViewModel : VmBase
    {
        private readonly ConfirmacaoDTO confirmacao;

        public string Titulo => Context.NomeDoAplicativo;
        public string TextoMensagem => confirmacao.TextoMensagem;

        public string TextoOpcaoAdicional => confirmacao.TextoOpcaoAdicional;

        public bool MarcouOpcaoAdicional
        {
            get { return confirmacao.MarcouOpcaoAdicional; }
            set
            {
                if (MarcouOpcaoAdicional == value) return;
                confirmacao.MarcouOpcaoAdicional = value;
                Notify(() => MarcouOpcaoAdicional);
            }
        }

        public ConfirmacaoViewModel(ConfirmacaoDTO confirmacao)
        {
            this.confirmacao = confirmacao;
        }

        public void AplicarOpcao(string opcao)
        {
            confirmacao.OpcaoSelecionada = opcao;
        }
    }
}
