/*
 * Code-behind for a two-list picker: the left grid lists items available for selection and the
 * right grid lists the selected ones, both bound to collections owned by the view model. Buttons
 * and double-clicks hand the chosen ItemVM objects to the view model's include or remove methods.
 * Each search box restarts its own debounce timer on every edit, and that timer's tick calls
 * Search on the matching collection with the box's current text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using IxsaVan.viewModel;

namespace IxsaVan.UserControls
{
    public partial class SelecaoDeClientesFornecedoresUserControl : UserControl
    {
        public SelecaoDeClientesFornecedoresViewModel ViewModel { get; }
        private readonly ViewServices viewServices = new ViewServices();

        /// <summary>
        /// Debounce: each keystroke restarts this 600 ms timer, so the search runs only once typing
        /// has paused for 600 ms. timerDaBuscaParaSelecao serves the left search box and
        /// timerDaBuscaDosSelecionados the right one, so each list filters on its own.
        /// </summary>
        private readonly DispatcherTimer timerDaBuscaParaSelecao = new DispatcherTimer { Interval = new TimeSpan(days: 0, hours: 0, minutes: 0, seconds: 0, milliseconds: 600) };
        private readonly DispatcherTimer timerDaBuscaDosSelecionados = new DispatcherTimer { Interval = new TimeSpan(days: 0, hours: 0, minutes: 0, seconds: 0, milliseconds: 600) };

        public SelecaoDeClientesFornecedoresUserControl()
        {
            InitializeComponent();

            // The view model gets its own ViewServices instance, separate from the viewServices
            // field that the tick handlers use for errors.
            ViewModel = new SelecaoDeClientesFornecedoresViewModel(new ViewServices());

            // Binding both grids straight to the view model's collections means the include and
            // remove calls need no grid refresh here.
            gridClientesFornecedores.ItemsSource = ViewModel.ItensParaSelecao;
            gridClientesFornecedoresSelecionados.ItemsSource = ViewModel.ItensSelecionados;

            timerDaBuscaParaSelecao.Tick += timerDaBuscaParaSelecao_Tick;
            timerDaBuscaDosSelecionados.Tick += timerDaBuscaDosSelecionados_Tick;

        }


        private void timerDaBuscaParaSelecao_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes the tick one-shot, so a pause in typing runs Search once
                // rather than every 600 ms.
                timerDaBuscaParaSelecao.Stop();
                ViewModel.ItensParaSelecao.Search(tbLocalizarFornecedorParaSelecao.Text);
            }
            catch (Exception ex)
            {
                // Search failures are shown here instead of escaping from the dispatcher callback.
                viewServices.ShowError(ex);
            }
        }

        private void timerDaBuscaDosSelecionados_Tick(object sender, EventArgs e)
        {
            try
            {
                timerDaBuscaDosSelecionados.Stop();
                ViewModel.ItensSelecionados.Search(tbLocalizarFornecedorSelecionado.Text);
            }
            catch (Exception ex)
            {
                viewServices.ShowError(ex);
            }
        }

        private void btIncluirSelecao_OnClick(object sender, RoutedEventArgs e)
        {
            // Cast throws if any selected row is not an ItemVM. ToList gives the view model a list
            // that is no longer tied to the grid's live SelectedItems.
            var listaSelecionados = gridClientesFornecedores.SelectedItems.Cast<SelecaoDeClientesFornecedoresViewModel.ItemVM>().Select(i => i).ToList();
            ViewModel.IncluiItensNaSelecao(listaSelecionados);
        }

        private void btRemoverSelecao_OnClick(object sender, RoutedEventArgs e)
        {
            var listaSelecionados = gridClientesFornecedoresSelecionados.SelectedItems.Cast<SelecaoDeClientesFornecedoresViewModel.ItemVM>().Select(i => i).ToList();
            ViewModel.RemoveItensDaSelecao(listaSelecionados);
        }

        private void gridFornecedores_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // If no row is selected, or the row is not an ItemVM, the list holds a single null.
            var listaSelecionados = new List<SelecaoDeClientesFornecedoresViewModel.ItemVM> {gridClientesFornecedores.SelectedItem as SelecaoDeClientesFornecedoresViewModel.ItemVM};
            ViewModel.IncluiItensNaSelecao(listaSelecionados);
        }

        private void gridFornecedoresSelecionados_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var listaSelecionados = new List<SelecaoDeClientesFornecedoresViewModel.ItemVM> { gridClientesFornecedoresSelecionados.SelectedItem as SelecaoDeClientesFornecedoresViewModel.ItemVM };
            ViewModel.RemoveItensDaSelecao(listaSelecionados);
        }

        private void tbLocalizarFornecedorParaSelecao_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Stop then Start restarts the countdown. For example, with keystrokes at 0, 400 and
            // 900 ms, the search runs once at 1500 ms.
            timerDaBuscaParaSelecao.Stop();
            timerDaBuscaParaSelecao.Start();
        }

        private void tbLocalizarFornecedorSelecionado_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // This works like the left box, but on the selected list's own timer, so the two
            // searches never cancel each other.
            timerDaBuscaDosSelecionados.Stop();
            timerDaBuscaDosSelecionados.Start();
        }
    }
}
