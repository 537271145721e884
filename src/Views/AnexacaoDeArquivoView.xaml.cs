/*
 * Runs a WPF dialog that collects a file path and name into AnexacaoDeArquivoViewModel. Enter and
 * the attach button both run Anexa, and the dialog closes with true only when Anexa returns true.
 */
using System.Windows;
using System.Windows.Input;
using IxsaVan.viewModel;
using Microsoft.Win32;

namespace IxsaVan.Views
{
	public partial class AnexacaoDeArquivoView : Window
	{
		private readonly AnexacaoDeArquivoViewModel viewModel;

		public AnexacaoDeArquivoView(string caminho, string nome)
		{
			InitializeComponent();
			viewModel = new AnexacaoDeArquivoViewModel(new ViewServices(), caminho, nome);
			DataContext = viewModel;
		}

		private void view_OnLoaded(object sender, RoutedEventArgs e)
		{
			tbNome.Focus();
		}

		private void Window_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				// Moving focus onto the button first lets a text binding that updates on lost
				// focus commit before Anexa runs.
				btAnexar.Focus();
				btAnexar_Click(sender, e);
			}
		}

		private void btAnexar_Click(object sender, RoutedEventArgs e)
		{
			if (viewModel.Anexa())
				DialogResult = true;
		}

		private void btSelecionarArquivo_OnClick(object sender, RoutedEventArgs e)
		{
		}
	}
}
