/*
 * Backs an editing form for one justification text held in a JustificativaDTO. The Texto property
 * writes straight into that DTO, updates the character count and its visibility, and revalidates
 * on every change. Finaliza runs the form validation once more and returns true only when no error
 * remains, so the caller reads the accepted text from the same DTO afterwards.
 */
using DataTransfer.DTO;
using IxsaVan.Interfaces;
using Infra.TypeExtension;
using System;

namespace IxsaVan.viewModel
{
    public class JustificativaViewModel : VmBase
    {
        private readonly IViewServices viewServices;
        private readonly JustificativaDTO justificativa;

        public bool IsAceitarReturn => justificativa.IsAceitarReturn;
        public int NumeroDeCaracteres => justificativa.Texto?.Length ?? 0;
        /// <summary>
        /// Returns the strings Collapsed or Visible, so the counter can bind to a visibility
        /// setting and hides while the text is null or empty.
        /// </summary>
        public string VisibilidadeNumeroDeCaracteres => NumeroDeCaracteres == 0 ? "Collapsed" : "Visible";
        public string Titulo => justificativa.Titulo;
        public string Texto
        {
            get { return justificativa.Texto; }
            set
            {
                // The stored text is trimmed, so typing "abc " over a stored "abc" still counts as
                // a change and is stored again as "abc".
                if (string.Equals(Texto, value, StringComparison.Ordinal)) return;
                // Empty input is kept as null; whitespace-only input trims to an empty string,
                // which counts as zero characters and as not filled in.
                justificativa.Texto = string.IsNullOrEmpty(value) ? null : value.Trim();
                notify(nameof(NumeroDeCaracteres));
                Notify(nameof(VisibilidadeNumeroDeCaracteres));
                validaTexto();
                Notify(nameof(Texto));
            }
        }

        public JustificativaViewModel(IViewServices viewServices, JustificativaDTO justificativa)
        {
            this.viewServices = viewServices;
            this.justificativa = justificativa;
            viewServices.ShowDefaultCursor();
        }

        /// <summary>
        /// Returns true only when validation leaves no error; an exception is shown to the user and
        /// reported as false, and the cursor is reset in every case.
        /// </summary>
        public bool Finaliza()
        {
            try
            {
                validaFormulario();
                return !HasErrors;
            }
            catch (Exception ex)
            {
                viewServices.ShowError(ex);
                return false;
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        private void validaFormulario()
        {
            // All errors are cleared before revalidating, so the result reflects only the current
            // text.
            errors.Clear();
            validaTexto();
        }

        /// <summary>
        /// Checks run in a fixed order and only the first failure is recorded: required, allowed
        /// characters, minimum length, maximum length. Lengths count the trimmed text; e.g. with
        /// ComprimentoMinimo 10, "curto" (5 characters) yields "Texto menor que 10 caracteres". The
        /// character and length checks are skipped while the text is empty.
        /// </summary>
        private void validaTexto()
        {
            // Old Texto errors are dropped first, so a corrected text clears its message.
            RemoveErrors(nameof(Texto));
            var isTextoPreenchido = !string.IsNullOrWhiteSpace(justificativa.Texto);
            if (justificativa.IsTextoObrigatorio && !isTextoPreenchido)
            {
                AddError(nameof(Texto), "Informação obrigatória");
                RaiseErrorsChanged(nameof(Texto));
                return;
            }
            if (isTextoPreenchido &&
                justificativa.IsValidarAsciiReceitaFederal &&
                !justificativa.Texto.IsAsciiReceitaFederal())
            {
                AddError(nameof(Texto), "O texto contém caracteres não permitidos");
                RaiseErrorsChanged(nameof(Texto));
                return;
            }
            if (isTextoPreenchido && justificativa.ComprimentoMinimo != null && justificativa.Texto.Length < justificativa.ComprimentoMinimo)
            {
                AddError(nameof(Texto), $"Texto menor que {justificativa.ComprimentoMinimo} caracteres");
                RaiseErrorsChanged(nameof(Texto));
                return;
            }
            if (isTextoPreenchido && justificativa.ComprimentoMaximo != null && justificativa.Texto.Length > justificativa.ComprimentoMaximo)
            {
                AddError(nameof(Texto), $"Texto maior que {justificativa.ComprimentoMaximo} caracteres");
                RaiseErrorsChanged(nameof(Texto));
                return;
            }
        }
    }
}
