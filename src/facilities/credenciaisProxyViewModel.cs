/*
 * Holds a proxy user name and password for a form, raising change notifications when either
 * changes. Salva only validates the two fields, shows any error through the view and reports
 * success as a bool.
 */
using System;
using System.Text;

using IxsaVan.facilities;
using IxsaVan.generico;
using IxsaVan.viewModel;
using Infra;

namespace IxsaVan.facilities
{
    public class CredenciaisProxyViewModel : VmBase
    {
        private readonly IView view;

        private string _nome;
        private string _senha;

        public string Nome
        {
            get { return _nome; }
            set
            {
                // The ordinal comparison treats null and "" as different, so changing between them
                // still raises a notification.
                if (string.Equals(_nome, value, StringComparison.Ordinal))
                    return;

                _nome = value;
                this.notificaPropriedade(NomesDePropriedades.Nome);
            }
        }

        public string Senha
        {
            get { return _senha; }
            set
            {
                if (string.Equals(_senha, value, StringComparison.Ordinal))
                    return;

                _senha = value;
                this.notificaPropriedade(NomesDePropriedades.Senha);
            }
        }

        public CredenciaisProxyViewModel(IView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Returns false after showing the error, so the caller can keep the form open.
        /// </summary>
        public bool Salva()
        {
            try
            {
                this.valida();
                return true;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Gathers every missing-field message, one per line, before throwing, so the user sees
        /// both problems at once.
        /// </summary>
        private void valida()
        {
            var erros = new StringBuilder();
            if (string.IsNullOrEmpty(Nome))
                erros.AppendLine("Nome não informado!");
            if (string.IsNullOrEmpty(Senha))
                erros.AppendLine("Senha não informada!");
            if (erros.Length > 0)
                throw new Exception(erros.ToString());
        }
    }
}
