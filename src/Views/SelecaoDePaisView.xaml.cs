/*
 * Dialog for choosing a country: typing filters the view model's list, and each grid selection is
 * copied into PaisesSelecionados. Enter, OK or a double-click close it with a true result only
 * when AplicaSelecao succeeds.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataTransfer.DTO;
using IxsaVan.viewModel;

namespace IxsaVan.Views
{
    public partial class SelecaoDePaisView : Window
    {
        private readonly SelecaoDePaisViewModel viewModel;

        /// <summary>
        /// Grid rows are the DTOs themselves, so nothing is unwrapped here.
        /// </summary>
        public PaisDTO PaisSelecionado => viewModel.PaisSelecionado;

        public SelecaoDePaisView()
        {
            InitializeComponent();
            viewModel = new SelecaoDePaisViewModel();
            DataContext = viewModel;
            // Assigned before any typing, since the search box's timer writes to ViewModel.
            textBoxLocalizar.ViewModel = viewModel;
            gridPaises.ItemsSource = viewModel.Paises;
        }

        private void view_OnLoaded(object sender, RoutedEventArgs e)
        {
            textBoxLocalizar.tbLocalizar.Focus();
        }

        private void view_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter confirms the selection, even inside the search box.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // btOk_OnClick never reads the null event args.
                btOk_OnClick(btOk, null);
            }
        }

        private void gridPaises_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            viewModel.PaisesSelecionados = gridPaises.SelectedItems.Cast<PaisDTO>().ToList();
        }

        private void gridPaises_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A refused selection leaves DialogResult unset and the dialog open.
            if (viewModel.AplicaSelecao())
                DialogResult = true;
        }

        private void btOk_OnClick(object sender, RoutedEventArgs e)
        {
            if (viewModel.AplicaSelecao())
                DialogResult = true;
        }
    }
}
