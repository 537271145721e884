/*
 * Holds a due date that fell on a weekend and lets the user keep it, move it back to the previous
 * business day or move it forward to the next one. Every move is computed from the original date,
 * so the choices can be switched freely. The view binds to the formatted date text, which each
 * action refreshes, and the chosen kind of adjustment is read and saved as a login preference.
 */
using System;
using Infra.TypeExtension;

namespace IxsaVan.viewModel
{
    public class AjusteDeDataDeVencimentoViewModel : VmBase
    {
        private readonly DateTime dataDeVencimentoOriginal;
        /// <summary>
        /// Any original date that IsSabado rejects gets the Sunday wording, so the message only
        /// tells Saturday apart from every other day.
        /// </summary>
        public string Mensagem => dataDeVencimentoOriginal.IsSabado() ? $"O dia {dataDeVencimentoOriginal:dd/MM/yyyy} é sábado." : $"O dia {dataDeVencimentoOriginal:dd/MM/yyyy} é domingo.";

        private DateTime dataDeVencimento;
        public DateTime DataDeVencimento
        {
            get { return dataDeVencimento; }
        }

        public string DataDeVencimentoFormatada
        {
            get
            {
                // DateTime.MinValue is shown as an empty box rather than as 01/01/0001.
                return dataDeVencimento == DateTime.MinValue
                    ? string.Empty
                    : dataDeVencimento.ToString("dd/MM/yyyy");
            }
            set
            {
                // Comparing against the current formatted text skips reparsing when the binding
                // writes back the same string.
                if (string.Equals(DataDeVencimentoFormatada, value, StringComparison.Ordinal)) return;
                dataDeVencimento = MyDate.FormatAndParse(value);
                Notify(() => DataDeVencimentoFormatada);
            }
        }

        public AjusteDeDataDeVencimentoViewModel(DateTime dataDeVencimento)
        {
            this.dataDeVencimentoOriginal = dataDeVencimento;
            this.dataDeVencimento = dataDeVencimento;
        }

        public void RestaurarDataOriginal()
        {
            dataDeVencimento = dataDeVencimentoOriginal;
            base.Notify("DataDeVencimentoFormatada");
        }

        public void AntecipaParaSextaFeira()
        {
            // Starting from the original date, not the current one, means repeated clicks, or a
            // switch from the Monday option, land on the same earlier business day.
            dataDeVencimento = MyDate.UltimoDiaUtil(dataDeVencimentoOriginal);
            base.Notify("DataDeVencimentoFormatada");
        }

        public void AdiaParaSegundaFeira()
        {
            dataDeVencimento = MyDate.ProximoDiaUtil(dataDeVencimentoOriginal);
            base.Notify("DataDeVencimentoFormatada");
        }

        public string RecuperaPreferenciaDeUsuario()
        {
            return Facilities.classes.Login.GetPreferencia("TipoDeAjusteDeVencimento", "Manter");
        }

        public void SalvaPreferenciaDeUsuario(string tipoDeAjuste)
        {
            Facilities.classes.Login.SetPreferencia("TipoDeAjusteDeVencimento", tipoDeAjuste);
        }
    }
}
