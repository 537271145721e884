/*
 * Collects a path and a name for a file to attach. Each field is validated as the user edits it,
 * and the whole form is validated again when it is submitted. Errors are kept per property in the
 * base class's error store. Anexa reports success only when that store is empty after a fresh
 * validation, and it shows any exception through the view services instead of throwing.
 */
using System;
using System.IO;
using IxsaVan.Interfaces;

namespace IxsaVan.viewModel
{
    public class AnexacaoDeArquivoViewModel : VmBase
    {
        private readonly IViewServices viewServices;

        private string caminho;
        public string Caminho
        {
            get { return caminho; }
            set
            {
                if (string.Equals(caminho, value, StringComparison.Ordinal)) return;
                caminho = value;
                Notify(() => Caminho);
                validaCaminho();
            }
        }

        private string nome;
        public string Nome
        {
            get { return nome; }
            set
            {
                if (string.Equals(nome, value, StringComparison.Ordinal)) return;
                nome = value;
                Notify(() => Nome);
                validaNome();
            }
        }


        public AnexacaoDeArquivoViewModel(IViewServices viewServices, string caminho, string nome)
        {
            this.viewServices = viewServices;
            // Initial values bypass the property setters, so no validation runs until the user
            // edits a field or Anexa is called.
            this.caminho = caminho;
            this.nome = nome;

            viewServices.ShowDefaultCursor();
        }

        public bool Anexa()
        {
            try
            {
                validaFormulario();
                return HasErrors == false;
            }
            catch (Exception error)
            {
                viewServices.ShowError(error);
                return false;
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        private void validaCaminho()
        {
            // Old errors for the field are cleared first, so a corrected value does not keep a
            // stale message.
            RemoveErrors("Caminho");

            if (string.IsNullOrWhiteSpace(caminho))
            {
                AddError("Caminho", "Informação obrigatória");
                RaiseErrorsChanged("Caminho");
            }
        }

        private void validaNome()
        {
            RemoveErrors("Nome");

            if (string.IsNullOrWhiteSpace(nome))
            {
                AddError("Nome", "Informação obrigatória");
                RaiseErrorsChanged("Nome");
            }

            // A null name reaches this check too, but IndexOfAny is only called on a non-null name.
            if (nome != null && nome.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                AddError("Nome", $"O nome contém caracteres inválidos");
                RaiseErrorsChanged("Nome");
            }
        }

        private void validaFormulario()
        {
            // Clearing all errors before both checks run again leaves only the errors that still
            // apply, so HasErrors in Anexa reflects the current values.
            errors.Clear();
            validaNome();
            validaCaminho();
        }
    }
}
