/*
 * Holds a month chosen in a dialog, exposed as the first day of that month. Salva only closes the
 * view with true, so the caller reads Mes afterwards.
 */
using System;
using IxsaVan.viewModel;

namespace IxsaVan.cadastro.ViewModels
{
	public class MesViewModel : VmBase
	{
		private readonly generico.IView view;
		private DateTime mes;

		public DateTime Mes
		{
			get => new DateTime(mes.Year, mes.Month, 1);
			set
			{
				if (DateTime.Equals(mes, value))
				{
					return;
				}
				mes = new DateTime(value.Year, value.Month, 1);
				notificaPropriedade(nameof(Mes));
			}
		}

		public MesViewModel(generico.IView view, DateTime mes)
		{
			this.view = view;
			this.mes = mes;
		}

		public void Salva()
		{
			try
			{
				view.Fecha(true);
			}
			catch (Exception ex)
			{
				view.showMessage(ex);
			}
		}
	}
}
