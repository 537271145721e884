/*
 * Dialog for choosing a municipality: the search box filters the view model's list, and each grid
 * selection is copied into MunicipiosSelecionados. Enter, OK or a double-click ask AplicaSelecao,
 * and the dialog closes with a true result only when it succeeds.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataTransfer.DTO;
using IxsaVan.viewModel;

namespace IxsaVan.Views
{
    public partial class SelecaoDeMunicipioView : Window
    {
        private readonly SelecaoDeMunicipioViewModel viewModel;

        /// <summary>
        /// Null while the view model has no chosen row; otherwise the DTO inside the chosen row
        /// wrapper.
        /// </summary>
        public MunicipioDTO MunicipioSelecionado => viewModel.MunicipioSelecionado?.Municipio;

        public SelecaoDeMunicipioView()
        {
            InitializeComponent();
            viewModel = new SelecaoDeMunicipioViewModel();
            DataContext = viewModel;
            // The search box's timer writes to ViewModel after each pause in typing, so it is
            // assigned here, before the user can type.
            textBoxLocalizar.ViewModel = viewModel;
            gridMunicipios.ItemsSource = viewModel.MunicipiosVM;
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
                btOk_OnClick(btOk, null);
            }
        }

        private void gridMunicipios_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The grid's items come from MunicipiosVM and are cast back to MunicipioVM wrappers.
            viewModel.MunicipiosSelecionados = gridMunicipios.SelectedItems.Cast<SelecaoDeMunicipioViewModel.MunicipioVM>().ToList();
        }

        private void gridMunicipios_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // When AplicaSelecao refuses, DialogResult stays unset and the window remains open.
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
