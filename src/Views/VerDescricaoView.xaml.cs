/*
 * Shows a description through VerDescricaoViewModel, set as the DataContext, and focuses the text
 * box once the window has loaded.
 */
using System.Windows;
using IxsaVan.viewModel;

namespace IxsaVan.Views
{
	public partial class VerDescricaoView : Window
	{
		private readonly VerDescricaoViewModel viewModel;

		public VerDescricaoView(string descricao)
		{
			InitializeComponent();
			viewModel = new VerDescricaoViewModel(new ViewServices(), descricao);
			DataContext = viewModel;
		}

		private void view_OnLoaded(object sender, RoutedEventArgs e)
		{
			tbTexto.Focus();
		}
	}
}
