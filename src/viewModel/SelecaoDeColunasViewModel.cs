/*
 * Lists a DataGrid's columns as checkable rows, lets the user toggle them singly or all at once,
 * and then applies the choice to the grid and to stored per-screen preferences. The constructor
 * reads each column once and uses its current visibility as the initial check state. Toggles only
 * change ColunaVM.IsChecked, and the grid is unchanged until AplicaSelecao runs. AplicaSelecao
 * hides unchecked columns and records visibility keyed by each column's binding path.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Domain;
using Domain.entity;
using Facilities.classes;
using Infra.TypeExtension;
using IxsaVan.Views;

namespace IxsaVan.viewModel
{
	public class SelecaoDeColunasViewModel : VmBase
	{
		private readonly ViewServices view;
		private readonly DataGrid grid;
		private readonly string nomeDaTela;
		public bool? IsCheckedComutarMarcacao { get; set; }

		public ObservableCollection<ColunaVM> ColunasVM { get; } = new ObservableCollection<ColunaVM>();

		public SelecaoDeColunasViewModel(ViewServices view, DataGrid grid, string nomeDaTela)
		{
			this.view = view;
			this.grid = grid;
			this.nomeDaTela = nomeDaTela;
			carregaColunas();
		}

		/// <summary>
		/// An index outside ColunasVM throws, and the empty catch makes the call a no-op.
		/// </summary>
		public void ComutaMarcacao(int indice)
		{
			try
			{
				ColunasVM[indice].IsChecked = !ColunasVM[indice].IsChecked;
			}
			catch
			{
			}
		}

		public void ComutaMarcacao(ColunaVM coluna)
		{
			try
			{
				coluna.IsChecked = !coluna.IsChecked;
			}
			catch
			{
			}
		}

		public void ComutaMarcacoes()
		{
			try
			{
				// If any row is unchecked, every row becomes checked, and all are cleared only
				// when all are checked. With 2 of 5 checked, marcar is true; with 5 of 5 it is
				// false; with no rows the loop does nothing.
				var marcar = ColunasVM.Count(p => p.IsChecked) < ColunasVM.Count;
				foreach (var coluna in ColunasVM)
				{
					coluna.IsChecked = marcar;
				}
			}
			catch
			{
			}
		}

		public bool AplicaSelecao()
		{
			try
			{
				// Refuses an empty selection, leaving both the grid and the preferences untouched.
				if (!ColunasVM.Where(c => c.IsChecked).Any())
				{
					view.ShowError("Nenhuma coluna selecionada!");
					return false;
				}

				var preferencias = PreferenciasDeColunasCache.RecuperaPreferencias(nomeDaTela);

				//garante que todas colunas fiquem na lista para serem inseridas ou alteradas
				PreferenciaDeColuna procuraPreferencia(string nome)
				{
					var preferenciaDeColuna = preferencias.FirstOrDefault(l => l.NomeDaColuna == nome);
					if (preferenciaDeColuna != null)
						return preferenciaDeColuna;
					// A preference created here defaults to visible, so a newly seen checked
					// column does not by itself set modificado below; it is saved only if some
					// other column's visibility changed.
					preferenciaDeColuna = new PreferenciaDeColuna
					{
						IdUsuario = Login.IdUsuario,
						IsVisivel = true,
						NomeDaColuna = nome,
						NomeDaTela = nomeDaTela
					};
					preferencias.Add(preferenciaDeColuna);
					return preferenciaDeColuna;
				}

				var modificado = false;
				foreach (var colunaVm in ColunasVM)
				{
					// Each column must be a DataGridBoundColumn whose Binding is a Binding;
					// otherwise the cast throws, and the catch reports the error and returns
					// false.
					var coluna = (DataGridBoundColumn) colunaVm.Coluna;
					coluna.Visibility = colunaVm.IsChecked ? Visibility.Visible : Visibility.Collapsed;
					var nome = ((Binding) coluna.Binding).Path.Path;
					var preferencia = procuraPreferencia(nome);
					if (preferencia.IsVisivel != colunaVm.IsChecked)
					{
						modificado = true;
					}
					preferencia.IsVisivel = colunaVm.IsChecked;
				}
				// Preferences are written only when at least one IsVisivel value actually changed.
				if (modificado)
				{
					PreferenciasDeColunasCache.SalvaPreferencias(preferencias);
				}
				return true;
			}
			catch(Exception ex)
			{
				view.ShowError(ex);
				return false;
			}
		}

		private void carregaColunas()
		{
			foreach (var coluna in grid.Columns)
			{
				ColunasVM.Add(new ColunaVM(grid, coluna, coluna.Visibility == Visibility.Visible));
			}
		}

		public class ColunaVM : VmBase
		{
			public DataGrid Grid { get; }

			public DataGridColumn Coluna { get; }

			private bool isChecked;
			public bool IsChecked
			{
				get { return isChecked; }
				set
				{
					if (isChecked == value) return;
					isChecked = value;
					Notify(nameof(IsChecked));
				}
			}

			public string Nome => extractText(Coluna.Header);

			public ColunaVM(DataGrid grid, DataGridColumn coluna, bool isChecked)
			{
				Grid = grid;
				Coluna = coluna;
				IsChecked = isChecked;
			}

			/// <summary>
			/// Matches exact header types only, so subclasses of TextBlock or StackPanel and any
			/// other content give an empty name. For a StackPanel, the Text of its direct TextBlock
			/// children is joined with a single space.
			/// </summary>
			private string extractText(object header)
			{
				if (header == null)
					return string.Empty;
				var tipoDoHeader = header.GetType();
				if (tipoDoHeader == typeof(string))
					return (string) header;
				if (tipoDoHeader == typeof(TextBlock))
					return ((TextBlock) header).Text;
				if (tipoDoHeader == typeof(StackPanel))
				{
					return ((StackPanel) header).Children.Cast<FrameworkElement>()
						.Where(f => f.GetType() == typeof(TextBlock))
						.Cast<TextBlock>().Select(t => t.Text).ToSeparatedString(" ");
				}
				return string.Empty;
			}
		}
	}
}
