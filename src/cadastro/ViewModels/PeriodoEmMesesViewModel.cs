/*
 * Tracks a month range and its length. DataInicial snaps to the first day of its month, while
 * DataFinal is stored as the last day of its month. Each change recomputes NumeroDeMeses through
 * MyDate.DiferencaEmMeses.
 */
using System;
using IxsaVan.viewModel;
using Infra.TypeExtension;

namespace IxsaVan.cadastro.ViewModels
{
	public class PeriodoEmMesesViewModel : VmBase
	{
		private DateTime dataInicial;
		private DateTime dataFinal;
		private int numeroDeMeses;

		public DateTime DataInicial
		{
			get => new DateTime(dataInicial.Year, dataInicial.Month, 1);
			set
			{
				if (DateTime.Equals(dataInicial, value))
				{
					return;
				}
				dataInicial = new DateTime(value.Year, value.Month, 1);
				notificaPropriedade(nameof(DataInicial));
				NumeroDeMeses = MyDate.DiferencaEmMeses(dataInicial, dataFinal);
			}
		}

		public DateTime DataFinal
		{
			get => new DateTime(dataFinal.Year, dataFinal.Month, 1);
			set
			{
				if (DateTime.Equals(dataFinal, value))
				{
					return;
				}
				// The field holds the month's last day while the getter reports its first day, so
				// the equality check above compares against the last day.
				dataFinal = MyDate.UltimoDiaDoMes(value.Month, value.Year);
				notificaPropriedade(nameof(DataFinal));
				NumeroDeMeses = MyDate.DiferencaEmMeses(dataInicial, dataFinal);
			}
		}

		public int NumeroDeMeses
		{
			get => numeroDeMeses;
			private set
			{
				if (numeroDeMeses == value)
				{
					return;
				}
				numeroDeMeses = value;
				notificaPropriedade(nameof(NumeroDeMeses));
			}
		}
	}
}
