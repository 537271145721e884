using System;
using System.Globalization;
using System.Windows;
using Domain.selectable;

namespace IxsaVan.selecao.Views
{
    /// <summary>
    /// Auto-filter of a numeric column: Ok selects the options whose caption is a number within
    /// the typed range and unselects the others, then closes with true.
    /// </summary>
    public partial class SelecaoDeIntervaloNumericoView : Window
    {
        private readonly SelectableList opcoes;
        private readonly ViewServices viewServices = new ViewServices();
        private readonly CultureInfo culture = new CultureInfo("pt-BR");

        public SelecaoDeIntervaloNumericoView(SelectableList opcoes)
        {
            InitializeComponent();
            this.opcoes = opcoes;
        }

        private void view_OnLoaded(object sender, RoutedEventArgs e)
        {
            tbMinimo.Focus();
        }

        private void btOk_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var minimo = leLimite(tbMinimo.Text);
                var maximo = leLimite(tbMaximo.Text);
                if (minimo > maximo) throw new Exception("O valor inicial é maior que o final!");

                // Captions that are not numbers (blanks included) fall outside any range.
                foreach (var o in opcoes)
                    o.Selected = decimal.TryParse(o.Caption, NumberStyles.Number, culture, out var valor)
                        && (minimo == null || valor >= minimo)
                        && (maximo == null || valor <= maximo);

                DialogResult = true;
            }
            catch (Exception ex)
            {
                viewServices.ShowError(ex);
            }
        }

        /// <summary>
        /// An empty box leaves that end of the range open.
        /// </summary>
        private decimal? leLimite(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto)) return null;
            if (!decimal.TryParse(texto, NumberStyles.Number, culture, out var valor))
                throw new Exception($"Valor inválido: {texto}");
            return valor;
        }
    }
}
