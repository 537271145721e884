/*
 * Runs a WPF dialog for picking stock lots of an item. The grid's selected rows feed
 * SelecaoDeLoteDeEstoqueViewModel, which is also handed the view itself as
 * ISelecaoDeLoteDeEstoqueView. OK, Enter and double-click all confirm through AplicaSelecao, and
 * callers read LoteSelecionado afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataTransfer.DTO;
using IxsaVan.Interfaces;
using IxsaVan.UserControls;
using IxsaVan.viewModel;

namespace IxsaVan.Views
{
	public partial class SelecaoDeLoteDeEstoqueView : Window, ISelecaoDeLoteDeEstoqueView
	{
		private readonly SelecaoDeLoteDeEstoqueViewModel viewModel;

		public LoteDeEstoqueDTO LoteSelecionado => viewModel.LoteSelecionado;

		public SelecaoDeLoteDeEstoqueView(ItemDeEstoqueDTO itemDeEstoque)
		{
			InitializeComponent();
			viewModel = new SelecaoDeLoteDeEstoqueViewModel(this, itemDeEstoque);
			DataContext = viewModel;
			textBoxLocalizar.ViewModel = viewModel;
			gridLotes.ItemsSource = viewModel.Lotes;
			// Sizes the window to 85% of the work area, so a work area 1040 units high gives a
			// window 884 units high.
			Height = SystemParameters.WorkArea.Height * 0.85;
			MaterialDesignThemes.Wpf.ElevationAssist.SetElevation(this, MaterialDesignThemes.Wpf.Elevation.Dp0);
		}

		public bool EditaLote(LoteDeEstoqueDTO lote, bool isModoConsulta)
		{
			var view = new LoteDeEstoqueView(lote, isModoConsulta);
			view.ShowDialog();
			// A null DialogResult, from a window closed without setting it, counts as false.
			return view.DialogResult.GetValueOrDefault();
		}

		private void view_OnLoaded(object sender, RoutedEventArgs e)
		{
			textBoxLocalizar.tbLocalizar.Focus();
		}

		private void view_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				// Marked as handled in the preview phase, so Enter is consumed here before child
				// controls see it.
				e.Handled = true;
				btOk_OnClick(btOk, null);
			}
		}

		private void gridLotes_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Replaced with a fresh list of the selected rows on every selection change.
			viewModel.LotesSelecionados = gridLotes.SelectedItems.Cast<LoteDeEstoqueDTO>().ToList();
		}

		private void gridLotes_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (viewModel.AplicaSelecao())
			{
				DialogResult = true;
			}
		}

		private void btOk_OnClick(object sender, RoutedEventArgs e)
		{
			if (viewModel.AplicaSelecao())
			{
				DialogResult = true;
			}
		}

		private void btIncluir_OnClick(object sender, RoutedEventArgs e)
		{
			viewModel.IncluiLote();
		}

		private void btAlterar_OnClick(object sender, RoutedEventArgs e)
		{
			viewModel.AlteraLote();
		}

		private void btExcluir_OnClick(object sender, RoutedEventArgs e)
		{
			viewModel.ExcluiLote();
		}
	}
}
