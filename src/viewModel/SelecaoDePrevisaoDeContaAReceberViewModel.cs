/*
 * Lets the user pick one receivable forecast from a list and choose how it is settled. The
 * constructor pairs each forecast with its company, looked up in the company cache, and loads them
 * into Detalhes. The view then selects a row by index, picks one of two settlement options and
 * calls AplicaSelecao. That call writes the option text into the chosen DTO and closes the view
 * with a true result, so the caller reads the outcome from the objects it passed in.
 */
using DataTransfer.DTO;
using static Facilities.Caches.Cache;
using IxsaVan.generico;
using Infra.Type;
using System;
using System.Collections.Generic;

namespace IxsaVan.viewModel
{
    public class SelecaoDePrevisaoDeContaAReceberViewModel : VmBase
    {
        /// <summary>
        /// Row wrapper exposing forecast fields plus the company name for sorting, search and
        /// display; a null company shows as an empty name.
        /// </summary>
        public class PrevisaoVM : VmBase
        {
            private readonly EmpresaDTO empresa;
            public PrevisaoDeContaAReceberDTO Previsao { get; }
            public int Id => Previsao.Id;
            public string NomeDaEmpresa => empresa != null ? empresa.Nome : string.Empty;
            public DateTime DataVencimento => Previsao.DataVencimento;
            public string Observacoes => Previsao.Observacoes;
            public decimal Valor => Previsao.Valor;

            public PrevisaoVM(PrevisaoDeContaAReceberDTO previsao, EmpresaDTO empresa)
            {
                Previsao = previsao;
                this.empresa = empresa;
            }
        }

        private readonly IView view;
        private readonly List<PrevisaoDeContaAReceberDTO> previsoes;

        public ExtendedBindingList<PrevisaoVM> Detalhes { get; } = new ExtendedBindingList<PrevisaoVM>();

        private PrevisaoDeContaAReceberDTO previsaoSelecionada;
        public PrevisaoDeContaAReceberDTO PrevisaoSelecionada
        {
            get { return previsaoSelecionada; }
            set
            {
                if (Equals(previsaoSelecionada, value)) return;
                previsaoSelecionada = value;
                Notify(nameof(PrevisaoSelecionada));
            }
        }

        private string textoParaBusca;
        public string TextoParaBusca
        {
            get { return textoParaBusca; }
            set
            {
                if (string.Equals(textoParaBusca, value, StringComparison.Ordinal)) return;
                textoParaBusca = value;
                Notify(nameof(TextoParaBusca));
                Detalhes.Search(textoParaBusca);
            }
        }

        /// <summary>
        /// Text written to the forecast's FormaDeBaixa; its initial value matches AtualizarValor,
        /// which starts true.
        /// </summary>
        private string formaDeBaixaDaPrevisao = "Atualizar o valor";
        public string FormaDeBaixaDaPrevisao
        {
            get { return formaDeBaixaDaPrevisao; }
            private set
            {
                if (string.Equals(formaDeBaixaDaPrevisao, value, StringComparison.Ordinal)) return;
                formaDeBaixaDaPrevisao = value;
                Notify(nameof(FormaDeBaixaDaPrevisao));
            }
        }

        private bool atualizarValor = true;
        public bool AtualizarValor
        {
            get { return atualizarValor; }
            set
            {
                if (atualizarValor == value) return;
                atualizarValor = value;
                Notify(nameof(AtualizarValor));
                // Only switching a flag on changes the text, and switching it off leaves the text
                // as it was. So the flag turned on most recently decides: turning Excluir on gives
                // "Excluir" until AtualizarValor is turned on again.
                if (atualizarValor) FormaDeBaixaDaPrevisao = "Atualizar o valor";
            }
        }

        private bool excluir;
        public bool Excluir
        {
            get { return excluir; }
            set
            {
                if (excluir == value) return;
                excluir = value;
                Notify(nameof(Excluir));
                if (excluir) FormaDeBaixaDaPrevisao = "Excluir";
            }
        }

        public SelecaoDePrevisaoDeContaAReceberViewModel(IView view, List<PrevisaoDeContaAReceberDTO> previsoes)
        {
            this.view = view;
            this.previsoes = previsoes;
            carregaPrevisoes();
        }

        /// <summary>
        /// An index outside Detalhes is ignored silently and keeps the previous selection; any
        /// other error is shown, and the cursor is reset either way.
        /// </summary>
        public void SelecionaPrevisao(int indice)
        {
            try
            {
                PrevisaoSelecionada = Detalhes[indice].Previsao;
            }
            catch (Exception ex)
            {
                if (ex is ArgumentOutOfRangeException) return;
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void AplicaSelecao()
        {
            try
            {
                // Without a selection the message is shown and the view stays open.
                if (PrevisaoSelecionada == null) throw new Exception("Nenhuma previsão selecionada!");
                
                // The option text goes into the DTO the caller supplied, so it carries the result
                // back after Fecha(true).
                PrevisaoSelecionada.FormaDeBaixa = FormaDeBaixaDaPrevisao;
                view.Fecha(true);
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        public void OrdenaPrevisoes(string nomeDaPropriedade)
        {
            Detalhes.Sort(nomeDaPropriedade);
        }

        private void carregaPrevisoes()
        {
            try
            {
                view.showWaitCursor();
                // Events stay off during the load, and a single ResetBindings refreshes the bound
                // view afterwards.
                Detalhes.RaiseListChangedEvents = false;

                foreach (var previsao in previsoes)
                {
                    // One cache lookup per forecast; the result is passed on as is, and a null
                    // result shows as an empty company name.
                    var empresa = EmpresaCache.Consulta(previsao.IdEmpresa);
                    Detalhes.AddItem(new PrevisaoVM(previsao, empresa));
                }

                Detalhes.RaiseListChangedEvents = true;
                Detalhes.ResetBindings();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
    }
}
