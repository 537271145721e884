/*
 * Wraps each account given in a row object and keeps the shown list filtered by situation (active
 * or inactive) and by five known types. The list is also searched by ArgumentoParaBusca and
 * ordered by the last column clicked. Every flag setter goes through altera, which rebuilds the
 * list from all accounts, reapplies the search and the order in that sequence, and only then
 * notifies. Selection takes a row index of the shown list and turns it back into the underlying
 * DTO. The account id given to the constructor is used only to find its row through
 * IndiceDaContaSelecionada.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using IxsaVan.generico;
using IxsaVan.viewModel;
using Infra.Type;

namespace IxsaVan.selecao.ViewModels
{
    /// <summary>
    /// Picks one bank account from the accounts given, filtered by situation and type, searched by
    /// text and ordered by the column the user clicks.
    /// </summary>
    public class SelecaoDeContaCorrenteViewModel : VmBase
    {
        private readonly IView view;
        /// <summary>
        /// Built once in the constructor and never changed; each filter pass picks rows from it.
        /// </summary>
        private readonly List<ContaCorrenteVM> todasAsContas;
        /// <summary>
        /// Only locates a row; ContaSelecionada stays null until AplicaSelecao sets it.
        /// </summary>
        private readonly int idContaSelecionada;
        /// <summary>
        /// Null at the start, and handed to Search as it is.
        /// </summary>
        private string argumentoParaBusca;
        /// <summary>
        /// Null until a header is clicked. It is kept so that each rebuild reapplies the last
        /// order.
        /// </summary>
        private string ordem;
        /// <summary>
        /// At the start active accounts are listed and inactive ones hidden, with every type shown.
        /// </summary>
        private bool isListarContasAtivas = true;
        private bool isListarContasInativas;
        private bool isListarContasDeDinheiro = true;
        private bool isListarContasBancarias = true;
        private bool isListarContasDeAplicacao = true;
        private bool isListarContasDePassivo = true;
        private bool isListarContasDeCompensacao = true;

        public ExtendedBindingList<ContaCorrenteVM> ContasCorrentes { get; } = new ExtendedBindingList<ContaCorrenteVM>();

        public ContaCorrenteDTO ContaSelecionada { get; private set; }

        /// <summary>
        /// Row of the account given as selected, among the rows listed; -1 when it is not listed.
        /// </summary>
        public int IndiceDaContaSelecionada => ContasCorrentes.ToList().FindIndex(c => c.Conta.Id == idContaSelecionada);

        public string ArgumentoParaBusca
        {
            get { return argumentoParaBusca; }
            set
            {
                // The comparison is ordinal, so a change of case alone searches again; the same
                // text does nothing.
                if (string.Equals(argumentoParaBusca, value, StringComparison.Ordinal)) return;
                argumentoParaBusca = value;
                // Applies the search to the list as it stands; the flags are not re-evaluated
                // here.
                ContasCorrentes.Search(argumentoParaBusca);
                notify(nameof(ArgumentoParaBusca));
            }
        }

        public bool IsListarContasAtivas
        {
            get { return isListarContasAtivas; }
            // altera compares the values, rebuilds the list and notifies, in that order.
            set { altera(ref isListarContasAtivas, value, nameof(IsListarContasAtivas)); }
        }

        public bool IsListarContasInativas
        {
            get { return isListarContasInativas; }
            set { altera(ref isListarContasInativas, value, nameof(IsListarContasInativas)); }
        }

        public bool IsListarContasDeDinheiro
        {
            get { return isListarContasDeDinheiro; }
            set { altera(ref isListarContasDeDinheiro, value, nameof(IsListarContasDeDinheiro)); }
        }

        public bool IsListarContasBancarias
        {
            get { return isListarContasBancarias; }
            set { altera(ref isListarContasBancarias, value, nameof(IsListarContasBancarias)); }
        }

        public bool IsListarContasDeAplicacao
        {
            get { return isListarContasDeAplicacao; }
            set { altera(ref isListarContasDeAplicacao, value, nameof(IsListarContasDeAplicacao)); }
        }

        public bool IsListarContasDePassivo
        {
            get { return isListarContasDePassivo; }
            set { altera(ref isListarContasDePassivo, value, nameof(IsListarContasDePassivo)); }
        }

        public bool IsListarContasDeCompensacao
        {
            get { return isListarContasDeCompensacao; }
            set { altera(ref isListarContasDeCompensacao, value, nameof(IsListarContasDeCompensacao)); }
        }

        public SelecaoDeContaCorrenteViewModel(IView view, List<ContaCorrenteDTO> contas, int idContaSelecionada)
        {
            this.view = view;
            this.idContaSelecionada = idContaSelecionada;
            // Each account is wrapped once, so every rebuild reuses the same row objects.
            todasAsContas = contas.Select(c => new ContaCorrenteVM(c)).ToList();
            // Fills the list before the view binds to it.
            filtraContas();
        }

        public void AplicaSelecao(int indice)
        {
            try
            {
                // An out-of-range index is thrown and caught below, so the user sees a message and
                // the dialog stays open.
                if (indice < 0 || indice >= ContasCorrentes.Count)
                    throw new Exception("Nenhuma conta selecionada!");
                // Hands out the DTO, not the row wrapper.
                ContaSelecionada = ContasCorrentes[indice].Conta;
                view.Fecha(true);
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        public void ReordenaContas(string nomeDaPropriedade)
        {
            // Stored so that filtraContas applies the same order after a flag change.
            ordem = nomeDaPropriedade;
            ContasCorrentes.Sort(ordem);
        }

        private void altera(ref bool campo, bool valor, string nome)
        {
            // The same value causes no rebuild and no notification.
            if (campo == valor) return;
            campo = valor;
            // The rebuild runs before the notification, so anything reacting to the notification
            // sees the new list.
            filtraContas();
            notify(nome);
        }

        private bool isTipoListado(string tipo)
        {
            // Any other type, null included, returns true, and such accounts are listed whatever
            // the type flags say.
            switch (tipo)
            {
                case "DINHEIRO": return IsListarContasDeDinheiro;
                case "BANCO": return IsListarContasBancarias;
                case "APLICACAO": return IsListarContasDeAplicacao;
                case "PASSIVO": return IsListarContasDePassivo;
                case "COMPENSACAO": return IsListarContasDeCompensacao;
                default: return true;
            }
        }

        /// <summary>
        /// Rebuilds the rows from every account given, then applies the search and the order.
        /// </summary>
        private void filtraContas()
        {
            // An active "BANCO" account is kept only when IsListarContasAtivas and
            // IsListarContasBancarias are both true. An inactive "DINHEIRO" account needs
            // IsListarContasInativas and IsListarContasDeDinheiro.
            ContasCorrentes.Replace(todasAsContas.Where(c => (c.Conta.Ativa ? IsListarContasAtivas : IsListarContasInativas) && isTipoListado(c.Conta.Tipo)));
            ContasCorrentes.Search(argumentoParaBusca);
            // Reapplying the stored search and order keeps both after the rows are replaced.
            ContasCorrentes.Sort(ordem);
        }

        /// <summary>
        /// One row of the grid.
        /// </summary>
        public class ContaCorrenteVM
        {
            /// <summary>
            /// The wrapped DTO; the other properties read through it on each access.
            /// </summary>
            public ContaCorrenteDTO Conta { get; }
            public string NomeDaEmpresa => Conta.NomeDaEmpresa;
            public string Nome => Conta.Nome;
            public string NomeDaUnidadeDeNegocio => Conta.NomeDaUnidadeDeNegocio;
            /// <summary>
            /// Text for the situation column, derived from Ativa.
            /// </summary>
            public string Situacao => Conta.Ativa ? "Ativa" : "Inativa";

            public ContaCorrenteVM(ContaCorrenteDTO conta)
            {
                Conta = conta;
            }
        }
    }
}
