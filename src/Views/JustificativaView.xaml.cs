/*
 * Edits a JustificativaDTO through JustificativaViewModel, focusing the text box on load and
 * closing with a true result only when Finaliza returns true.
 */
using System.Windows;
using DataTransfer.DTO;
using IxsaVan.viewModel;

namespace IxsaVan.Views
{
	public partial class JustificativaView : Window
	{
		private readonly JustificativaViewModel viewModel;

		public JustificativaView(JustificativaDTO justificativa)
		{
			InitializeComponent();
			viewModel = new JustificativaViewModel(new ViewServices(), justificativa);
			DataContext = viewModel;
		}

		private void view_OnLoaded(object sender, RoutedEventArgs e)
		{
			tbTexto.Focus();
		}

		private void btFinalizar_Click(object sender, RoutedEventArgs e)
		{
			if (viewModel.Finaliza())
				DialogResult = true;
		}
	}
}
