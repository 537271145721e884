/*
 * A WPF dialog for choosing stock items. It wraps the given DTOs in a view model and binds the two
 * grids to the view model's two collections. The include and remove buttons, and double-clicks on
 * either grid, pass the rows picked in that grid to the view model's include or remove method. Ok
 * sets DialogResult to true, and the caller then reads ItensSelecionados to get the chosen DTOs
 * back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DataTransfer.DTO;
using IxsaVan.viewModel;

namespace IxsaVan.selecao.Views
{
    /// <summary>
    /// Two-list picker of stock items: the items move between the available list (left) and the
    /// chosen list (right); Ok closes with true and ItensSelecionados gives the chosen items.
    /// </summary>
    public partial class SelecaoDeItensDeEstoqueView : Window
    {
        private readonly SelecaoDeItensDeEstoqueViewModel viewModel;

        /// <summary>
        /// Built again on each read by unwrapping every chosen row to its DTO; the caller gets a
        /// new list, so changing it does not touch the grids.
        /// </summary>
        public List<ItemDeEstoqueDTO> ItensSelecionados => viewModel.ItensSelecionados.Select(i => i.ItemDeEstoque).ToList();

        public SelecaoDeItensDeEstoqueView(List<ItemDeEstoqueDTO> itensDeEstoque)
        {
            InitializeComponent();
            viewModel = new SelecaoDeItensDeEstoqueViewModel(new ViewServices());
            // The items are handed to the view model before the grids take its two collections as
            // ItemsSource.
            viewModel.ItensDeEstoque = itensDeEstoque;
            DataContext = viewModel;
            gridItensParaSelecao.ItemsSource = viewModel.ItensParaSelecao;
            gridItensSelecionados.ItemsSource = viewModel.ItensSelecionados;
        }

        private void view_OnLoaded(object sender, RoutedEventArgs e)
        {
            tbLocalizarItemParaSelecao.Focus();
        }

        private void btIncluirSelecao_OnClick(object sender, RoutedEventArgs e)
        {
            // Copied to a list first: moving the items changes SelectedItems while it is read.
            var itens = gridItensParaSelecao.SelectedItems.Cast<SelecaoDeItensDeEstoqueViewModel.ItemVM>().ToList();
            viewModel.IncluiItensNaSelecao(itens);
        }

        private void btRemoverSelecao_OnClick(object sender, RoutedEventArgs e)
        {
            // Copied for the same reason as in the include handler: removing rows changes
            // SelectedItems while it is being read.
            var itens = gridItensSelecionados.SelectedItems.Cast<SelecaoDeItensDeEstoqueViewModel.ItemVM>().ToList();
            viewModel.RemoveItensDaSelecao(itens);
        }

        private void gridItensParaSelecao_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with no row selected, or on something that is not an ItemVM, does
            // nothing; a single row is wrapped in a list because the view model methods take
            // lists.
            if (!(gridItensParaSelecao.SelectedItem is SelecaoDeItensDeEstoqueViewModel.ItemVM item)) return;
            viewModel.IncluiItensNaSelecao(new List<SelecaoDeItensDeEstoqueViewModel.ItemVM> { item });
        }

        private void gridItensSelecionados_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!(gridItensSelecionados.SelectedItem is SelecaoDeItensDeEstoqueViewModel.ItemVM item)) return;
            viewModel.RemoveItensDaSelecao(new List<SelecaoDeItensDeEstoqueViewModel.ItemVM> { item });
        }

        private void btOk_OnClick(object sender, RoutedEventArgs e)
        {
            // When the window was opened with ShowDialog, setting DialogResult closes it and makes
            // ShowDialog return true.
            DialogResult = true;
        }
    }
}
