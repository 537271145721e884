/*
 * Presents current accounts as checkable rows so several can be chosen at once. Each
 * ContaCorrenteVM keeps a reference to this parent, and when its check changes it notifies the
 * parent's IdsSelecionados and NomesSelecionados, which are recomputed from the rows on every
 * read. Selected ids may be supplied before or after the accounts: ids given first are stored and
 * applied when the rows are built, and ids given later are applied to the existing rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System;
using DataTransfer.DTO;

namespace IxsaVan.viewModel
{
    public class SelecaoDeContasCorrentesViewModel : VmBase
    {
        private IEnumerable<ContaCorrenteDTO> contasCorrentes;
        private IEnumerable<int> idsContasCorrentesSelecionadas;


        public bool? IsCheckedComutarMarcacaoDeContasCorrentes
        {
            get
            {
                // The getter returns null in every case, so a setter call with true or false only
                // raises a notification, and the bound checkbox stays indeterminate.
                return null;
            }
            set
            {
                if (IsCheckedComutarMarcacaoDeContasCorrentes == value) return;
                Notify(() => IsCheckedComutarMarcacaoDeContasCorrentes);
            }
        }

        public ObservableCollection<ContaCorrenteVM> ContasCorrentesVM { get; } = new ObservableCollection<ContaCorrenteVM>();
        
        public IEnumerable<ContaCorrenteDTO> ContasCorrentes
        {
            get { return contasCorrentes; }
            set
            {
                if (Equals(contasCorrentes, value)) return;
                contasCorrentes = value;
                Notify(() => ContasCorrentes);

                // A null list is stored and notified but leaves the existing rows untouched.
                if (contasCorrentes == null) return;

                ContasCorrentesVM.Clear();
                foreach (var contaCorrente in contasCorrentes)
                {
                    var isChecked = idsContasCorrentesSelecionadas != null && idsContasCorrentesSelecionadas.Contains(contaCorrente.Id);
                    ContasCorrentesVM.Add(new ContaCorrenteVM(this, contaCorrente, isChecked));
                }
            }
        }

        public IEnumerable<int> IdsSelecionados
        {
            get
            {
                // A new list is built on each read, so callers get a snapshot that does not follow
                // later checks.
                return (from contaCorrente in ContasCorrentesVM where contaCorrente.IsChecked select contaCorrente.IdContaCorrente).ToList();
            }
            set
            {
                if (Equals(IdsSelecionados, value))
                    return;
                idsContasCorrentesSelecionadas = value;

                foreach (var contaCorrente in ContasCorrentesVM)
                    contaCorrente.IsChecked = idsContasCorrentesSelecionadas != null && idsContasCorrentesSelecionadas.Contains(contaCorrente.IdContaCorrente);

                Notify(() => NomesSelecionados);
                Notify(() => IdsSelecionados);
            }
        }

        public string NomesSelecionados
        {
            get 
            {
                var nomes = (from contaCorrente in ContasCorrentesVM where contaCorrente.IsChecked orderby contaCorrente.NomeDaContaCorrente select contaCorrente.NomeDaContaCorrente).ToList();
                // No check gives "Qualquer", one check gives that account's name, and several give
                // a count such as "3 de 10" for three of ten rows.
                return nomes.Any() == false ? "Qualquer" : (nomes.Count != 1 ? $"{nomes.Count} de {ContasCorrentesVM.Count}" : nomes.First());
            }
        }

        public void ComutaMarcacaoDeContaCorrente(int indice)
        {
            // An out-of-range index throws inside the try and is swallowed, leaving every row
            // unchanged.
            try { ContasCorrentesVM[indice].IsChecked = !ContasCorrentesVM[indice].IsChecked; Notify(() => IdsSelecionados); Notify(() => NomesSelecionados); }
            catch { }
        }

        public void ComutaMarcacaoDeContaCorrente(ContaCorrenteVM contaCorrente)
        {
            try { contaCorrente.IsChecked = !contaCorrente.IsChecked; Notify(() => IdsSelecionados); Notify(() => NomesSelecionados); }
            catch { }
        }

        public void ComutaMarcacoesDeContasCorrentes()
        {
            try
            {
                // If any row is unchecked, all rows become checked; only when every row is checked
                // are all of them cleared. With 2 of 5 checked, 2 < 5, so all five get checked;
                // with 5 of 5 checked, all are unchecked. An empty list gives 0 < 0, so nothing
                // changes.
                var todas = ContasCorrentesVM.Count(p => p.IsChecked) < ContasCorrentesVM.Count;
                foreach (var contaCorrente in ContasCorrentesVM) { contaCorrente.IsChecked = todas; }
                Notify(() => IdsSelecionados); Notify(() => NomesSelecionados);
            }
            catch { }
        }


        public class ContaCorrenteVM : VmBase
        {
            private readonly SelecaoDeContasCorrentesViewModel viewModel;

            private bool isChecked;

            public ContaCorrenteDTO ContaCorrente { get; }

            public bool IsChecked
            {
                get { return isChecked; }
                set
                {
                    if (isChecked == value) return;
                    isChecked = value;
                    Notify(() => IsChecked);
                    // The parent's derived properties are notified by name, so bindings on the
                    // summary text and the id list refresh whenever a single row changes.
                    viewModel.Notify("IdsSelecionados");
                    viewModel.Notify("NomesSelecionados");
                }
            }

            public int IdContaCorrente => ContaCorrente.Id;
            public string NomeDaEmpresa => ContaCorrente.NomeDaEmpresa;
            public string NomeDaContaCorrente => ContaCorrente.Nome;

            public ContaCorrenteVM(SelecaoDeContasCorrentesViewModel viewModel, ContaCorrenteDTO contaCorrente, bool isChecked)
            {
                // The parent must be assigned before IsChecked is set, because a true initial
                // value notifies the parent from the setter.
                this.viewModel = viewModel;
                ContaCorrente = contaCorrente;
                IsChecked = isChecked;
            }
        }
    }
}
