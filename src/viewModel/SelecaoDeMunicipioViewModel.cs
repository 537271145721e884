/*
 * Offers every cached municipality, sorted, for the user to pick from and filter by typed text.
 * The list is loaded once in the constructor, and searching is delegated to the collection's
 * Search. The first entry of MunicipiosSelecionados is treated as the chosen one. AplicaSelecao
 * only confirms that something is selected and reports the problem otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DataTransfer.DTO;
using Facilities.Caches;
using IxsaVan.Interfaces;
using Presentation.Infra.Collections;

namespace IxsaVan.viewModel
{
	public class SelecaoDeMunicipioViewModel : VmBase, ISearchable
	{
		public List<MunicipioVM> MunicipiosSelecionados
		{
			get
			{
				return municipiosSelecionados;
			}
			set
			{
				if (Equals(municipiosSelecionados, value)) return;
				municipiosSelecionados = value;
				// MunicipioSelecionado is derived from this list, so it is notified as well.
				Notify(nameof(MunicipioSelecionado));
				Notify(nameof(MunicipiosSelecionados));
			}
		}

		public MunicipioVM MunicipioSelecionado
		{
			get
			{
				// Null when the list is null or empty, which AplicaSelecao treats as no selection.
				return MunicipiosSelecionados?.FirstOrDefault();
			}
		}

		public ExtendedObservableCollection<MunicipioVM> MunicipiosVM { get; } = new ExtendedObservableCollection<MunicipioVM>();

		private readonly ViewServices view = new ViewServices();

		private List<MunicipioVM> municipiosSelecionados;

		public SelecaoDeMunicipioViewModel()
		{
			carregaMunicipios();
		}
		
		public bool AplicaSelecao()
		{
			try
			{
				if (MunicipioSelecionado == null)
				{
					throw new Exception("Nenhum município selecionado!");
				}
				return true;
			}
			catch (Exception ex)
			{
				view.ShowError(ex);
				return false;
			}
		}

		public class MunicipioVM : VmBase
		{
			public MunicipioDTO Municipio { get; }

			public int Id
			{
				get { return Municipio.Id; }
			}

			public string SiglaDoEstado
			{
				get { return Municipio.SiglaDoEstado; }
			}

			public string Nome
			{
				get { return Municipio.Nome; }
			}

			public MunicipioVM(MunicipioDTO municipio)
			{
				Municipio = municipio;
			}
		}

		private void carregaMunicipios()
		{
			// Ordering by name and then by state sigla keeps municipalities that share a name next
			// to each other, distinguished by state.
			var lista = Cache.MunicipioCache.Municipios.OrderBy(m => m.Nome).ThenBy(m => m.SiglaDoEstado).ToList();
			MunicipiosVM.ClearAll();
			foreach (MunicipioDTO municipio in lista)
			{
				MunicipiosVM.AddItem(new MunicipioVM(municipio));
			}
		}

		private string textToSearch;

		public string TextToSearch
		{
			get
			{
				return textToSearch;
			}
			set
			{
				if (string.Equals(textToSearch, value, StringComparison.Ordinal))
					return;
				textToSearch = value;
				Notify(nameof(TextToSearch));
				try
				{
					view.ShowWaitCursor();
					MunicipiosVM.Search(textToSearch);
				}
				catch (Exception ex)
				{
					view.ShowError(ex);
				}
				finally
				{
					// Runs in finally so the wait cursor is reset even when Search throws.
					view.ShowDefaultCursor();
				}
			}
		}
	}
}
