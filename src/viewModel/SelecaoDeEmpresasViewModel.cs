/*
 * Holds a list of companies as checkable rows and exposes the selection both as ids and as a short
 * summary text. Ids may be assigned before or after the company list. The Empresas setter rebuilds
 * rows from the last assigned ids, and the ids setter updates the rows already present. Every
 * change to a row's IsChecked notifies the parent's IdsSelecionados and NomesSelecionados, so
 * bound summaries refresh whichever method made the change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DataTransfer.DTO;
using Domain;
using System.Runtime.CompilerServices;

namespace IxsaVan.viewModel
{
    public class SelecaoDeEmpresasViewModel : VmBase
    {
        private IEnumerable<EmpresaDTO> empresas;
        private IEnumerable<int> idsEmpresasSelecionadas;

        public bool? IsCheckedComutarMarcacaoDeEmpresas { get; set; }

        public IEnumerable<EmpresaDTO> Empresas
        {
            get { return empresas; }
            set
            {
                // Reference equality; a reassigned list replaces the earlier rows.
                if (Equals(empresas, value))
                    return;
                empresas = value;
                EmpresasVM.Clear();

                Notify(nameof(Empresas));

                if (empresas == null) return;

                foreach (EmpresaDTO empresa in empresas)
                {
                    // Uses the ids last assigned to IdsSelecionados, so a selection set before the
                    // list arrives is applied as the rows are built.
                    var isChecked = idsEmpresasSelecionadas != null && idsEmpresasSelecionadas.Contains(empresa.Id);
                    EmpresasVM.Add(new EmpresaVM(this, empresa, isChecked));
                }
                Notify(nameof(NomesSelecionados));
            }
        }

        public IEnumerable<int> IdsSelecionados
        {
            get
            {
                // Read from the rows rather than from the stored ids, so before Empresas is set
                // this returns an empty list even if ids were assigned.
                return (from e in EmpresasVM where e.IsChecked select e.IdEmpresa).ToList();
            }
            set
            {
                if (Equals(IdsSelecionados, value))
                    return;
                // Stored so that a later Empresas assignment can mark the matching rows.
                idsEmpresasSelecionadas = value;
                foreach (EmpresaVM e in EmpresasVM)
                {
                    e.IsChecked = idsEmpresasSelecionadas != null && idsEmpresasSelecionadas.Contains(e.IdEmpresa);
                }
                Notify(nameof(NomesSelecionados));
                Notify(nameof(IdsSelecionados));
            }
        }

        public string NomesSelecionados
        {
            get
            {
                // No row checked gives "Qualquer", 3 of 10 checked gives "3 de 10", and exactly
                // one checked gives that company's name.
                var nomes = (from e in EmpresasVM where e.IsChecked orderby e.Nome select e.Nome).ToList();
                if (!nomes.Any())
                    return "Qualquer";
                if (nomes.Count != 1)
                    return string.Format("{0} de {1}", nomes.Count, EmpresasVM.Count);
                return nomes.First();
            }
        }

        public void ComutaMarcacaoDeEmpresa(int indice)
        {
            try
            {
                // An index outside EmpresasVM throws and is swallowed, leaving the selection
                // unchanged.
                EmpresasVM[indice].IsChecked = !EmpresasVM[indice].IsChecked;
                Notify(nameof(IdsSelecionados));
                Notify(nameof(NomesSelecionados));
            }
            catch
            {
            }
        }

        public void ComutaMarcacaoDeEmpresa(EmpresaVM empresa)
        {
            try
            {
                empresa.IsChecked = !empresa.IsChecked;
                Notify(nameof(IdsSelecionados));
                Notify(nameof(NomesSelecionados));
            }
            catch
            {
            }
        }

        public void ComutaMarcacoesDeEmpresas()
        {
            try
            {
                // Checks all rows when at least one is unchecked and otherwise clears them all.
                // With 4 of 4 checked, every row is cleared; with no rows, nothing changes.
                var marcar = EmpresasVM.Count(p => p.IsChecked) < EmpresasVM.Count;
                foreach (EmpresaVM e in EmpresasVM)
                {
                    e.IsChecked = marcar;
                }
                Notify(nameof(IdsSelecionados));
                Notify(nameof(NomesSelecionados));
            }
            catch
            {
            }
        }

        public ObservableCollection<EmpresaVM> EmpresasVM { get; } = new ObservableCollection<EmpresaVM>();
        
        public class EmpresaVM : VmBase
        {
            private readonly SelecaoDeEmpresasViewModel viewModel;

            public EmpresaDTO Empresa { get; }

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
                }
            }

            public int IdEmpresa { get { return Empresa.Id; } }

            public string Nome { get { return Empresa.Nome; } }

            public EmpresaVM(SelecaoDeEmpresasViewModel viewModel, EmpresaDTO empresa, bool isChecked)
            {
                // Assigned before IsChecked because that setter notifies through viewModel.
                this.viewModel = viewModel;
                Empresa = empresa;
                IsChecked = isChecked;
            }
        }
    }
}
