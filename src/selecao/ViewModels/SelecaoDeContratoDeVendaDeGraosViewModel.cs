/*
 * Presents grain sale contracts for the user to pick one. Each contract is wrapped in a row model
 * that adds display values, and the rows are loaded into a bindable list when the view model is
 * constructed. The view calls Ordena to sort the rows by property name and AplicaSelecao with a
 * row index. AplicaSelecao sets ContratoSelecionado, which also raises change notices for
 * IdContratoSelecionado, and then closes the view with a positive result.
 */
namespace IxsaVan.selecao.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DataTransfer.Proxy;
    using IxsaVan.generico;
    using IxsaVan.viewModel;
    using Infra.Type;

    public class SelecaoDeContratoDeVendaDeGraosViewModel : VmBase
    {
        private readonly IView view;
        private readonly IEnumerable<ContratoDeVendaDeGraosProxy> contratos;
        private ContratoDeVendaDeGraosProxy contratoSelecionado = default!;//Contrato Selecionado

        public ContratoDeVendaDeGraosProxy ContratoSelecionado
        {
            get => contratoSelecionado;
            set
            {
                if (Equals(contratoSelecionado, value))
                    return;
                contratoSelecionado = value;
                notify(nameof(IdContratoSelecionado));
                notify(nameof(ContratoSelecionado));
            }
        }

        public int IdContratoSelecionado
        {
            // Reads 0 when no contract is selected, so 0 also means "none".
            get => ContratoSelecionado?.IdContrato ?? 0;
            set
            {
                if (IdContratoSelecionado == value)
                    return;
                // The id is looked up in the wrapped rows, not in the raw input. An id not found
                // among them sets the selection to null.
                ContratoSelecionado = Contratos.FirstOrDefault(c => c.Contrato.IdContrato == value)?.Contrato;
                notify(nameof(IdContratoSelecionado));
            }
        }
        public ExtendedBindingList<ContratoVM> Contratos { get; } = new ExtendedBindingList<ContratoVM>();

        public SelecaoDeContratoDeVendaDeGraosViewModel(IView view, IEnumerable<ContratoDeVendaDeGraosProxy> contratos)
        {
            this.view = view;
            this.contratos = contratos;
            carregaContratos();
        }

        public void AplicaSelecao(int indice)
        {
            try
            {
                // An index outside the list throws ArgumentOutOfRangeException, which is ignored
                // below. The view then stays open with the previous selection. Any other error is
                // shown to the user instead of closing the view.
                ContratoSelecionado = Contratos[indice].Contrato;
                view.Fecha(true);
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex) { view.showMessage(ex); }
        }
        public void Ordena(string nomeDaPropriedade)
        {
            try
            {
                // The cursor is restored in finally even if sorting throws. That exception is not
                // caught here and reaches the caller.
                view.showWaitCursor();
                Contratos.Sort(nomeDaPropriedade);
            }
            finally { view.showDefaultCursor(); }
        }

        private void carregaContratos()
        {
            try
            {
                view.showWaitCursor();
                // List-changed events are switched off during the bulk load, so bound controls get
                // one reset at the end instead of one notice per added row.
                Contratos.RaiseListChangedEvents = false;
                Contratos.ClearAll();
                foreach (var contrato in contratos)
                {
                    Contratos.AddItem(new(contrato));
                }
                Contratos.RaiseListChangedEvents = true;
                Contratos.ResetBindings();
            }
            catch (Exception ex) { view.showMessage(ex); }
            finally { view.showDefaultCursor(); }
        }
        public class ContratoVM : VmBase
        {
            public ContratoDeVendaDeGraosProxy Contrato { get; }
            public string AnoFormatado => Contrato.AnoFormatado;
            /// <summary>
            /// Combines the company's number and the client's number. With "12" and "A-7" it gives
            /// "12 - A-7". If both are "12" it gives "12". If only one is set, that one is
            /// returned. If both are null or empty it gives null.
            /// </summary>
            public string? Numeros
            {
                get
                {
                    if (string.IsNullOrEmpty(Contrato.Numero) && string.IsNullOrEmpty(Contrato.NumeroDoContratoDoCliente))
                        return null;
                    if (string.IsNullOrEmpty(Contrato.NumeroDoContratoDoCliente))
                        return Contrato.Numero;
                    if (string.IsNullOrEmpty(Contrato.Numero))
                        return Contrato.NumeroDoContratoDoCliente;
                    if (Contrato.Numero == Contrato.NumeroDoContratoDoCliente)
                        return Contrato.Numero;
                    return $"{Contrato.Numero} - {Contrato.NumeroDoContratoDoCliente}";
                }
            }
            public string LocalDeEntrega => Contrato.LocalDeEntrega;
            public string NomeDaEmpresa => Contrato.NomeDaEmpresa;
            public string NomeDoCliente => Contrato.NomeDoCliente;
            public int? VolumeNegociado => Contrato.VolumeNegociado;
            /// <summary>
            /// Worked example: 1000 negotiated, 600 delivered and 150 in transit leave 250. The
            /// result goes negative when delivered plus in transit exceed the negotiated volume.
            /// </summary>
            public int SaldoAEntregar => Contrato.VolumeNegociado - Contrato.VolumeEntregue - Contrato.VolumeEmTransito;
            public ContratoVM(ContratoDeVendaDeGraosProxy contrato)
            {
                Contrato = contrato;
            }
        }
    }
}
