/*
 * Lists LancamentoContabilDTO records so the user can pick one. The constructor copies the records
 * ordered by DataReferencia and then Id, and wraps each one in LancamentoVM for the bound list.
 * AplicaSelecao stores the record at a row index and closes the view. The selection can also be
 * read or set by id through IdLancamentoSelecionado, which looks the id up in the same copied
 * list.
 */
using DataTransfer.DTO;
using IxsaVan.generico;
using IxsaVan.viewModel;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxsaVan.selecao.ViewModels
{
    public class SelecaoDeLancamentoContabilViewModel : VmBase
    {
        /// <summary>
        /// Read-only row wrapper whose properties forward to the DTO, so bound columns can use
        /// these property names.
        /// </summary>
        public class LancamentoVM : VmBase
        {
            public LancamentoContabilDTO Lancamento { get;  }
            public int Id { get => Lancamento.Id; }
            public DateTime? DataReferencia { get => Lancamento.DataReferencia; }
            public string Historico { get => Lancamento.Historico; }
            public decimal? Valor { get => Lancamento.Valor; }

            public LancamentoVM(LancamentoContabilDTO lancamento) => Lancamento = lancamento;
        }

        private readonly IView view;
        private readonly IEnumerable<LancamentoContabilDTO> lancamentos;
        private LancamentoContabilDTO lancamentoSelecionado;

        public LancamentoContabilDTO LancamentoSelecionado
        {
            get => lancamentoSelecionado;
            set
            {
                if (Equals(lancamentoSelecionado, value)) return;
                lancamentoSelecionado = value;
                // Both names are notified because IdLancamentoSelecionado is computed from this
                // property.
                notify(nameof(IdLancamentoSelecionado));
                notify(nameof(LancamentoSelecionado));
            }
        }

        public int IdLancamentoSelecionado
        {
            // Zero stands for no selection.
            get => LancamentoSelecionado == null ? 0 : LancamentoSelecionado.Id;
            set
            {
                if (IdLancamentoSelecionado == value) return;
                // An id that is not in the list gives null. That clears the selection, and the
                // getter returns 0 again.
                LancamentoSelecionado = lancamentos.FirstOrDefault(c => c.Id == value);
                notify(nameof(IdLancamentoSelecionado));
            }
        }

        public ExtendedBindingList<LancamentoVM> Lancamentos { get; } = new ExtendedBindingList<LancamentoVM>();

        public SelecaoDeLancamentoContabilViewModel(IView view, IEnumerable<LancamentoContabilDTO> lancamentos)
        {
            this.view = view;
            // ToList fixes the order once. Entries with a null DataReferencia sort first, and
            // entries with equal dates are ordered by Id.
            this.lancamentos = lancamentos.OrderBy(l => l.DataReferencia).ThenBy(l => l.Id).ToList();
            carregaLancamentos();
        }

        /// <summary>
        /// An index outside Lancamentos, such as -1, is ignored: nothing is selected and the view
        /// stays open. Any other error is shown as a message.
        /// </summary>
        public void AplicaSelecao(int indice)
        {
            try
            {
                // The selection is stored before closing, so the closing code can already read it.
                LancamentoSelecionado = Lancamentos[indice].Lancamento;
                view.Fecha(true);
            }
            catch (ArgumentOutOfRangeException)
            { }
            catch (Exception erro)
            {
                view.showMessage(erro);
            }
           
        }

        public void Ordena(string nomeDaPropriedade)
        {
            try
            {
                view.showWaitCursor();
                // There is no catch here, so a sort failure reaches the caller after the cursor is
                // reset.
                Lancamentos.Sort(nomeDaPropriedade);
            }
            finally
            {
                view.showDefaultCursor();
            }

        }

        private void carregaLancamentos()
        {
            // The list is rebuilt with events off and a single ResetBindings at the end, keeping
            // the order set in the constructor.
            Lancamentos.RaiseListChangedEvents = false;
            Lancamentos.ClearAll();

            foreach (var lancamento in lancamentos)
            {
                Lancamentos.AddItem(new LancamentoVM(lancamento));
            }

            Lancamentos.RaiseListChangedEvents = true;
            Lancamentos.ResetBindings();

        }
    }
}
