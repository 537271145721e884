using System;
using System.Linq;
using DataTransfer.DTO;
using IxsaVan.viewModel;
using Infra.Type;

namespace IxsaVan.faturamento.ViewModels
{
    /// <summary>
    /// The discounts of an invoice, each a percentage of the calculation base and its value; a
    /// changed percentage recalculates the value and a changed value recalculates the percentage.
    /// </summary>
    public class DescontosEmFaturaViewModel : VmBase
    {
        private FaturaDTO faturaDTO;
        private decimal baseDeCalculoDosDescontos;

        public FaturaDTO FaturaDTO
        {
            get { return faturaDTO; }
            set
            {
                if (Equals(faturaDTO, value)) return;
                faturaDTO = value;
                Descontos.Replace(faturaDTO.Descontos.Select(d => new DescontoVM(d, this)));
                notify(nameof(FaturaDTO));
                notify(nameof(ValorTotal));
            }
        }

        public decimal BaseDeCalculoDosDescontos
        {
            get { return baseDeCalculoDosDescontos; }
            set
            {
                if (baseDeCalculoDosDescontos == value) return;
                baseDeCalculoDosDescontos = value;
                notify(nameof(BaseDeCalculoDosDescontos));
            }
        }

        public ExtendedBindingList<DescontoVM> Descontos { get; } = new ExtendedBindingList<DescontoVM>();

        public decimal ValorTotal => Descontos.Sum(d => d.Valor);

        /// <summary>
        /// Value of a percentage of the base, to the cent: 5% of 1,000.00 is 50.00.
        /// </summary>
        public decimal CalculaValor(decimal percentagem)
        {
            return decimal.Round(BaseDeCalculoDosDescontos * percentagem / 100, 2);
        }

        /// <summary>
        /// Percentage a value is of the base, to four places; a zero base gives 0.
        /// </summary>
        public decimal CalculaPercentagem(decimal valor)
        {
            return BaseDeCalculoDosDescontos == 0 ? 0 : decimal.Round(valor * 100 / BaseDeCalculoDosDescontos, 4);
        }

        /// <summary>
        /// Values are recalculated from the percentages, as when the base changed since the
        /// discounts were set.
        /// </summary>
        public void RecalculaValores()
        {
            foreach (var desconto in Descontos)
            {
                desconto.Valor = CalculaValor(desconto.Percentagem);
            }
        }

        public void Notifica()
        {
            Descontos.ResetBindings();
            notify(nameof(ValorTotal));
        }

        public class DescontoVM : VmBase
        {
            private readonly DescontosEmFaturaViewModel owner;

            public FaturaDTO.Desconto Desconto { get; }

            public string NomeDoDesconto => Desconto.NomeDoDesconto;

            public decimal Percentagem
            {
                get { return Desconto.Percentagem; }
                set
                {
                    if (Desconto.Percentagem == value) return;
                    if (value < 0 || value > 100) throw new Exception("Percentagem inválida!");
                    Desconto.Percentagem = value;
                    Desconto.Valor = owner.CalculaValor(value);
                    notify(nameof(Percentagem));
                    notify(nameof(Valor));
                    owner.Notify(nameof(ValorTotal));
                }
            }

            public decimal Valor
            {
                get { return Desconto.Valor; }
                set
                {
                    if (Desconto.Valor == value) return;
                    if (value < 0) throw new Exception("Valor inválido!");
                    Desconto.Valor = decimal.Round(value, 2);
                    Desconto.Percentagem = owner.CalculaPercentagem(Desconto.Valor);
                    notify(nameof(Valor));
                    notify(nameof(Percentagem));
                    owner.Notify(nameof(ValorTotal));
                }
            }

            public DescontoVM(FaturaDTO.Desconto desconto, DescontosEmFaturaViewModel owner)
            {
                Desconto = desconto;
                this.owner = owner;
            }
        }
    }
}
