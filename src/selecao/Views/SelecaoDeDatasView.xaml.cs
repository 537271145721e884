using System.Windows;
using Domain.selectable;
using IxsaVan.selecao.ViewModels;

namespace IxsaVan.selecao.Views
{
    /// <summary>
    /// Auto-filter of a date column: the options as a year, month and day tree of check boxes. Ok
    /// writes the checks back into the options and closes with true.
    /// </summary>
    public partial class SelecaoDeDatasView : Window
    {
        private readonly SelecaoDeDatasViewModel viewModel;

        public SelecaoDeDatasView(SelectableList opcoes)
        {
            InitializeComponent();
            viewModel = new SelecaoDeDatasViewModel(new ViewServices(), opcoes);
            DataContext = viewModel;
        }

        private void view_OnLoaded(object sender, RoutedEventArgs e)
        {
            tbLocalizar.Focus();
        }

        private void btOk_OnClick(object sender, RoutedEventArgs e)
        {
            if (viewModel.Salva())
                DialogResult = true;
        }
    }
}
