/*
 * Edits a LoteDeEstoqueDTO in a WPF dialog through LoteDeEstoqueViewModel, passing isModoConsulta
 * on to it. Enter and the save button both run Salva, and the dialog closes with true only when
 * Salva returns true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataTransfer.DTO;
using IxsaVan.viewModel;

namespace IxsaVan.Views
{
	public partial class LoteDeEstoqueView : Window
	{
		private readonly LoteDeEstoqueViewModel viewModel;

		public LoteDeEstoqueView(LoteDeEstoqueDTO lote, bool isModoConsulta)
		{
			InitializeComponent();
			viewModel = new LoteDeEstoqueViewModel(lote, isModoConsulta);
			DataContext = viewModel;
		}

		private void view_OnLoaded(object sender, RoutedEventArgs e)
		{
			tbNumero.Focus();
		}

		private void Window_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				btSalvar.Focus();
				btSalvar_Click(sender, e);
			}
		}

		private void btSalvar_Click(object sender, RoutedEventArgs e)
		{
			// Taking focus commits any text box binding that updates on lost focus before Salva
			// reads the values.
			if (btSalvar.IsDefault && !btSalvar.IsFocused)
				btSalvar.Focus();
			if (viewModel.Salva())
				DialogResult = true;
		}

		private void textBox_OnGotFocus(object sender, RoutedEventArgs e)
		{
			var textBox = (TextBox)sender;
			// Deferred through the dispatcher so the selection runs after the focus change
			// finishes.
			textBox.Dispatcher.BeginInvoke((System.Action)(() => textBox.SelectAll()));
		}

		private void dpDataDeValidade_OnSelectedDateChanged(object sender, SelectionChangedEventArgs e)
		{
			var dp = sender as DatePicker;
			if (dp.SelectedDate == null) return;
			tbDataDeValidade.Text = dp.SelectedDate.Value.ToString("dd/MM/yyyy");
			// The source is pushed explicitly rather than waiting for the text box to lose focus.
			var bindingExpr = tbDataDeValidade.GetBindingExpression(TextBox.TextProperty);
			bindingExpr.UpdateSource();
			dp.Text = "";
		}
	}
}
