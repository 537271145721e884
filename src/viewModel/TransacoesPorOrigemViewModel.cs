/*
 * Shows a read-only list of recorded transactions under a caller-given title, wrapping each
 * TransacaoDTO in a TransacaoVM that forwards its fields. The list is filled once, in the
 * constructor.
 */
using DataTransfer.DTO;
using Presentation.Infra.Collections;
using System;

namespace IxsaVan.viewModel
{
    public class TransacoesPorOrigemViewModel : VmBase
    {
        /// <summary>
        /// Read-only row; each property reads the wrapped DTO whenever it is accessed, so rows show
        /// the DTO's values at the time they are read.
        /// </summary>
        public class TransacaoVM : VmBase
        {
            private readonly TransacoesRealizadasDTO.TransacaoDTO transacao;

            public DateTime DataEHora => transacao.DataEHora;
            public string NomeDoUsuario => transacao.NomeDoUsuario;
            public string Tela => transacao.Tela;
            public string Transacao => transacao.Transacao;
            public int? IdOrigem => transacao.IdOrigem;
            public string Descricao => transacao.Descricao;

            public TransacaoVM(TransacoesRealizadasDTO.TransacaoDTO transacao)
            {
                this.transacao = transacao;
            }
        }

        public string Titulo { get; }
        public ExtendedObservableCollection<TransacaoVM> TransacoesVM { get; } = new ExtendedObservableCollection<TransacaoVM>();

        private readonly TransacoesRealizadasDTO transacoes;

        public TransacoesPorOrigemViewModel(TransacoesRealizadasDTO transacoes, string titulo)
        {
            this.transacoes = transacoes;
            Titulo = titulo;

            carregaTransacoes();
        }

        private void carregaTransacoes()
        {
            // Clearing comes first, so a null transactions object leaves an empty list rather than
            // stale rows.
            TransacoesVM.ClearAll();
            if (transacoes == null) return;
            foreach (var transacao in transacoes.Transacoes)
                TransacoesVM.AddItem(new TransacaoVM(transacao));
        }
    }
}
