/*
 * Backs a multi-choice list of strings with a check box per option. Opcoes builds one OpcaoVM per
 * string, checked when it also appears in the stored selection. Setting OpcoesSelecionadas
 * re-checks the existing options, so the two may be set in either order. Checked state lives only
 * in the OpcaoVM objects: OpcoesSelecionadas and TextoOpcoesSelecionadas are derived from them on
 * each read, and every check change notifies the parent's summary text.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System;

namespace IxsaVan.viewModel
{
    public class SelecaoDeStringsViewModel : VmBase
    {
        public class OpcaoVM : VmBase
        {
            private readonly SelecaoDeStringsViewModel viewModel;
            private bool isChecked;
            public bool IsChecked
            {
                get { return isChecked; }
                set
                {
                    if (isChecked == value) return;
                    isChecked = value;
                    Notify(nameof(IsChecked));
                    viewModel.Notify(nameof(TextoOpcoesSelecionadas));
                }
            }
            public string Opcao { get; }

            /// <summary>
            /// viewModel is assigned before IsChecked because the setter notifies the parent; an
            /// unchecked start returns early and sends no notice.
            /// </summary>
            public OpcaoVM(SelecaoDeStringsViewModel viewModel, string opcao, bool isChecked)
            {
                this.viewModel = viewModel;
                Opcao = opcao;
                IsChecked = isChecked;
            }
        }

        /// <summary>
        /// Always reads null; a non-null value from a bound tri-state control only raises a change
        /// notice, which makes bindings read null again.
        /// </summary>
        public bool? IsCheckedComutarMarcacoes
        {
            get { return null; }
            set
            {
                if (IsCheckedComutarMarcacoes == value) return;
                Notify(nameof(IsCheckedComutarMarcacoes));
            }
        }

        public ObservableCollection<OpcaoVM> OpcoesVM { get; } = new ObservableCollection<OpcaoVM>();

        private IEnumerable<string> opcoes;
        public IEnumerable<string> Opcoes
        {
            get { return opcoes; }
            set
            {
                if (Equals(opcoes, value)) return;
                opcoes = value;
                Notify(nameof(Opcoes));
                if (opcoes == null) return;
                foreach (var opcao in opcoes)
                {
                    // Checked state comes from the stored selection, so a selection given earlier
                    // is applied to the new options here.
                    var opcaoMarcada = opcoesSelecionadas != null && opcoesSelecionadas.Contains(opcao);
                    OpcoesVM.Add(new OpcaoVM(this, opcao, opcaoMarcada));
                }
            }
        }

        private IEnumerable<string> opcoesSelecionadas;
        public IEnumerable<string> OpcoesSelecionadas
        {
            get { return OpcoesVM.Where(o => o.IsChecked).Select(o => o.Opcao).ToList(); }
            set
            {
                if (Equals(opcoesSelecionadas, value)) return;
                opcoesSelecionadas = value;
                Notify(nameof(OpcoesSelecionadas));
                foreach (var opcao in OpcoesVM)
                    opcao.IsChecked = opcoesSelecionadas != null && opcoesSelecionadas.Contains(opcao.Opcao);
            }
        }

        public string TextoOpcoesSelecionadas
        {
            get
            {
                List<string> opcoesMarcadas = OpcoesVM.Where(o => o.IsChecked).OrderBy(o => o.Opcao).Select(o => o.Opcao).ToList();
                if (!opcoesMarcadas.Any()) return "Qualquer";
                // E.g. two of five checked gives "2 de 5"; none checked gives "Qualquer", and
                // exactly one gives its text.
                if (opcoesMarcadas.Count != 1) return $"{opcoesMarcadas.Count} de {OpcoesVM.Count}";
                return opcoesMarcadas.First();
            }
        }

        /// <summary>
        /// An index outside OpcoesVM throws inside the try and is ignored, so nothing changes.
        /// </summary>
        public void ComutaMarcacao(int indice)
        {
            try
            {
                OpcoesVM[indice].IsChecked = !OpcoesVM[indice].IsChecked;
                notify(nameof(OpcoesSelecionadas));
                notify(nameof(TextoOpcoesSelecionadas));
            }
            catch {}
        }

        public void ComutaMarcacao(OpcaoVM opcao)
        {
            try
            {
                opcao.IsChecked = !opcao.IsChecked;
                notify(nameof(OpcoesSelecionadas));
                notify(nameof(TextoOpcoesSelecionadas));
            }
            catch { }
        }

        public void ComutaMarcacoes()
        {
            try
            {
                // Checks all options unless all are already checked, in which case all are
                // unchecked; e.g. 3 of 5 checked becomes 5 of 5, and 5 of 5 becomes 0. An empty
                // list changes nothing.
                var marca = OpcoesVM.Count(p => p.IsChecked) < OpcoesVM.Count;
                foreach (var opcao in OpcoesVM)
                    opcao.IsChecked = marca;
                notify(nameof(OpcoesSelecionadas));
                notify(nameof(TextoOpcoesSelecionadas));
            }
            catch { }
        }
    }
}
