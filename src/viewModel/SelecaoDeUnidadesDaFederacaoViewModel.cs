/*
 * Holds federative units as checkable rows and exposes the selection as ids, as space-separated
 * siglas and as a short summary of names. A selection may arrive as ids or as siglas, and either
 * setter marks the rows already present. Ids stored before Unidades is assigned are applied when
 * its rows are built. Each row's IsChecked setter notifies the parent's three derived properties,
 * so bound text refreshes on every toggle. Rows built from the list get their initial check state
 * set directly, without these notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DataTransfer.DTO;
using Domain;
using Infra.TypeExtension;
using System.Runtime.CompilerServices;

namespace IxsaVan.viewModel
{
	public class SelecaoDeUnidadesDaFederacaoViewModel : VmBase
	{
        private IEnumerable<UnidadeDaFederacaoDTO> unidades;
        private IEnumerable<int> idsUnidadesSelecionadas;
        private string siglasSelecionadas;

        public bool? IsCheckedComutarMarcacao { get; set; }

        public IEnumerable<UnidadeDaFederacaoDTO> Unidades
        {
            get { return unidades; }
            set
            {
                if (Equals(unidades, value))
                    return;
                unidades = value;
                UnidadesVM.Clear();

                Notify(nameof(NomesSelecionados));
                Notify(nameof(Unidades));

                if (unidades == null) return;

                // Earlier rows are cleared above, so assigning a second list replaces them.
                foreach (UnidadeDaFederacaoDTO unidade in unidades)
                {
                    // Applies ids stored by an earlier IdsSelecionados assignment; siglas stored
                    // by SiglasSelecionados are not consulted here.
                    var isChecked = idsUnidadesSelecionadas != null && idsUnidadesSelecionadas.Contains(unidade.Id);
                    UnidadesVM.Add(new UnidadeVM(this, unidade, isChecked));
                }
                Notify(nameof(NomesSelecionados));
            }
        }

        public IEnumerable<int> IdsSelecionados
        {
            get
            {
                return (from u in UnidadesVM where u.IsChecked select u.IdUnidade).ToList();
            }
            set
            {
                if (Equals(IdsSelecionados, value))
                    return;
                idsUnidadesSelecionadas = value;
                foreach (UnidadeVM unidade in UnidadesVM)
                {
                    unidade.IsChecked = idsUnidadesSelecionadas != null && idsUnidadesSelecionadas.Contains(unidade.IdUnidade);
                }
                Notify(nameof(IdsSelecionados));
            }
        }

        public string NomesSelecionados
        {
            get
            {
                var nomes = (from u in UnidadesVM where u.IsChecked orderby u.Nome select u.Nome).ToList();
                // No selection and a full selection both summarise as "(QUALQUER)". With 3 checked
                // names, the first in alphabetical order is shown as "<name> + 2", and a single
                // check shows just that name.
                if (!nomes.Any() || nomes.Count == Unidades.Count())
                    return "(QUALQUER)";
                if (nomes.Count != 1)
                    return $"{nomes.First()} + {(nomes.Count - 1)}";
                return nomes.First();
            }
        }

        public string SiglasSelecionadas
        {
            get
            {
                // Takes the siglas of the checked rows, sorts them, and passes them to FromList
                // with a space as the separator.
                return (from u in UnidadesVM where u.IsChecked orderby u.Sigla select u.Sigla).ToList().FromList(" ");
            }
            set
            {
                if (string.Equals(siglasSelecionadas, value, StringComparison.Ordinal))
                    return;
                siglasSelecionadas = value;
                Notify(nameof(SiglasSelecionadas));
                foreach (UnidadeVM unidade in UnidadesVM)
                {
                    // This is a string Contains test, so for an input of "SP RJ" each row whose
                    // sigla occurs anywhere in that text is checked and the rest are cleared.
                    unidade.IsChecked = siglasSelecionadas != null && siglasSelecionadas.Contains(unidade.Sigla);
                }
            }
        }

        public void ComutaMarcacao(int indice)
		{
			try
			{
				// An out-of-range index is swallowed; on success, the row's own setter still
				// raises the parent's notifications.
				UnidadesVM[indice].IsChecked = !UnidadesVM[indice].IsChecked;
			}
			catch
			{
			}
		}

		public void ComutaMarcacao(UnidadeVM unidade)
		{
			try
			{
				unidade.IsChecked = !unidade.IsChecked;
				Notify(nameof(IdsSelecionados));
				Notify(nameof(NomesSelecionados));
				Notify(nameof(SiglasSelecionadas));
			}
			catch
			{
			}
		}

		public void ComutaMarcacoes()
		{
			try
			{
				// Checks every row if at least one is unchecked and otherwise clears all; with no
				// rows, nothing changes.
				var marcar = UnidadesVM.Count(p => p.IsChecked) < UnidadesVM.Count;
				foreach (UnidadeVM unidade in UnidadesVM)
				{
					unidade.IsChecked = marcar;
				}
				Notify(nameof(IdsSelecionados));
				Notify(nameof(NomesSelecionados));
				Notify(nameof(SiglasSelecionadas));
			}
			catch
			{
			}
		}

		public ObservableCollection<UnidadeVM> UnidadesVM { get; } = new ObservableCollection<UnidadeVM>();
		
		public class UnidadeVM : VmBase
		{
			private readonly SelecaoDeUnidadesDaFederacaoViewModel viewModel;

			public UnidadeDaFederacaoDTO Unidade { get; }

			private bool isChecked;
			public bool IsChecked
			{
				get { return isChecked; }
				set
				{
					if (isChecked == value) return;
					isChecked = value;
					Notify(nameof(IsChecked));
					viewModel.Notify(nameof(IdsSelecionados));
					viewModel.Notify(nameof(NomesSelecionados));
					viewModel.Notify(nameof(SiglasSelecionadas));
				}
			}

			public int IdUnidade { get { return Unidade.Id; } }

			public string Nome { get { return Unidade.Nome; } }

			public string Sigla { get { return Unidade.Sigla; } }

			public UnidadeVM(SelecaoDeUnidadesDaFederacaoViewModel viewModel, UnidadeDaFederacaoDTO unidade, bool isChecked)
			{
				this.viewModel = viewModel;
				// Sets the field rather than the property, so building rows raises no
				// notifications and viewModel is not used during construction.
				this.isChecked = isChecked;
				Unidade = unidade;
			}
		}
	}
}
