/*
 * Hosts the stock-item form and hands its logic to ItemDeEstoqueViewModel, which receives this
 * control so it can call back through IItemDeEstoqueUserControl. One of the Inicializa overloads
 * must run before any button handler, because each handler uses viewModel. Saving runs from the
 * save button or from the Return key, and raises ItemSalvoComSucesso only when the view model
 * reports success.
 */
using DataTransfer.DTO;
using IxsaVan.cadastro.Interfaces;
using IxsaVan.cadastro.ViewModels;
using IxsaVan.selecao.Views;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataTransfer.DTO.GranjasDTO;

namespace IxsaVan.cadastro.UserControls
{
    /// <summary>
    /// Interaction logic for ItemDeEstoqueUserControl.xaml
    /// </summary>
    public partial class ItemDeEstoqueUserControl : UserControl, IItemDeEstoqueUserControl
    {
        #region Campos

        /// <summary>
        /// Stays null until Inicializa runs; it is also the DataContext of the form.
        /// </summary>
        private ItemDeEstoqueViewModel viewModel; 

        #endregion // End of Campos

        #region Construtores

        public ItemDeEstoqueUserControl()
        {
            InitializeComponent();
        }

        #endregion // End of Construtores

        #region Métodos

        /// <summary>
        /// Shows the farm selection dialog modally and returns null when the user does not confirm,
        /// so callers must treat null as cancelled.
        /// </summary>
        public List<GranjaDTO> SelecionaGranjas()
        {
            var selecao = new SelecaoDeGranjasView();

            selecao.ShowDialog();

            if (selecao.DialogResult != true)
                return null;

            return selecao.ItensSelecionados;
        }

        /// <summary>
        /// Replaces any earlier view model and DataContext, so the control can be reused for
        /// another item.
        /// </summary>
        public void Inicializa(ItemDeEstoqueDTO item, bool isModoConsulta)
        {
            this.viewModel = new ItemDeEstoqueViewModel(this, item, isModoConsulta);
            this.DataContext = this.viewModel;
        }

        public void Inicializa(EventoDeItemDeEstoqueDTO evento, bool isModoConsulta)
        {
            this.viewModel = new ItemDeEstoqueViewModel(this, evento, isModoConsulta);
            this.DataContext = this.viewModel;
        }

        private void userControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            this.tbNome.Focus();
        }

        private void userControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Any key other than Return is ignored; Return saves from any field.
            if (e.Key != Key.Return)
                return;

            // Moving focus first lets a field whose binding updates on lost focus commit its value
            // before Salva reads it; the handler ignores the null arguments.
            btSalvar.Focus();
            btSalvar_OnClick(null, null);
        }

        private void btSalvar_OnClick(object sender, RoutedEventArgs e)
        {
            // Same focus step for a click that did not focus the button, such as the default
            // button answering Enter.
            if (btSalvar.IsDefault && !btSalvar.IsFocused) btSalvar.Focus();
            
            var salvouOk = viewModel.Salva();

            // A failed save raises no event, so the form stays open for corrections.
            if (!salvouOk) return;

            this.ItemSalvoComSucesso?.Invoke(this, EventArgs.Empty);
        }

        private void textBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;

            // SelectAll is queued on the dispatcher so it runs after the current focus handling
            // finishes.
            textBox.Dispatcher.BeginInvoke(new Action(() => textBox.SelectAll()));
        }

        private void btRemoverCodigoSped_OnClick(object sender, RoutedEventArgs e)
        {
            this.viewModel.RemoveCodigoSped();
        }

        private void btRemoverServicoIss_OnClick(object sender, RoutedEventArgs e)
        {
            this.viewModel.RemoveServicoISS();
        }

        private void btAdicionarPrincipioAtivo_OnClick(object sender, RoutedEventArgs e)
        {
            this.viewModel.AdicionaPrincipioAtivo();
        }

        private void btExcluirPrincipioAtivo_OnClick(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the row it sits in; a context of another type becomes
            // null and is passed on as null.
            var vm = ((FrameworkElement)sender).DataContext as ItemDeEstoqueViewModel.PrincipioAtivoVM;

            this.viewModel.ExcluiPrincipioAtivo(vm);
        }

        private void btAdicionarIndicacoesDeUso_OnClick(object sender, RoutedEventArgs e)
        {
            this.viewModel.AdicionaIndicacaoDeUso();
        }

        private void btExcluirIndicacaoDeUso_OnClick(object sender, RoutedEventArgs e)
        {
            // Same row lookup as for active ingredients, for usage indications.
            var vm = ((FrameworkElement)sender).DataContext as ItemDeEstoqueViewModel.IndicacaoDeUsoVM;

            this.viewModel.ExcluiIndicacaoDeUso(vm);
        }

        private void btAdicionarGranjaConsumidora_OnClick(object sender, RoutedEventArgs e)
        {
            this.viewModel.AdicionaGranjaConsumidora();
        }

        private void btExcluirGranjaConsumidora_OnClick(object sender, RoutedEventArgs e)
        {
            // Same row lookup, for consuming farms.
            var vm = ((FrameworkElement)sender).DataContext as ItemDeEstoqueViewModel.GranjaConsumidoraVM;

            this.viewModel.ExcluiGranjaConsumidora(vm);
        }

        private void btAdicionarNutrientes_OnClick(object sender, RoutedEventArgs e)
        {
            this.viewModel.AdicionaNutrientes();
        }

        private void btExcluirNutrientes_OnClick(object sender, RoutedEventArgs e)
        {
            // Unlike the other delete handlers, no row is passed; the view model decides what to
            // remove.
            this.viewModel.ExcluiNutrientes();
        }

        #endregion // End of Métodos

        #region Eventos

        /// <summary>
        /// Raised only after Salva returns true, with this control as sender.
        /// </summary>
        public event EventHandler ItemSalvoComSucesso;

        #endregion // End of Eventos
    }
}
