/*
 * Edits a bank record in place and saves it through the remote finance service. The Codigo and
 * Nome setters write straight into the wrapped Banco and raise change notices. Salva validates,
 * posts the record, copies back the server's Id and TimeStamp, then closes the view with true.
 */
using System;
using Domain.entity;
using Facilities.classes;
using IxsaVan.viewModel;
using WebserviceClients.Services;

namespace IxsaVan.cadastro.ViewModels
{
	public class BancoViewModel : VmBase
	{
		private readonly generico.IView view;
		private readonly Banco banco;

		public string Codigo
		{
			get => banco.Codigo;
			set
			{
				if (string.Equals(Codigo, value, StringComparison.Ordinal))
				{
					return;
				}
				// Null, empty and whitespace-only codes are all stored as null, so "  " and null
				// end up the same; any other value is kept untrimmed.
				if (value == null)
				{
					banco.Codigo = null;
				}
				else if (value.Trim().Length == 0)
				{
					banco.Codigo = null;
				}
				else
				{
					banco.Codigo = value;
				}
				notificaPropriedade(nameof(Codigo));
			}
		}

		public string Nome
		{
			get => banco.Nome;
			set
			{
				if (string.Equals(Nome, value, StringComparison.Ordinal))
				{
					return;
				}
				banco.Nome = value;
				notificaPropriedade(nameof(Nome));
			}
		}

		public BancoViewModel(generico.IView view, Banco banco)
		{
			this.view = view;
			this.banco = banco;
		}

		public void Salva()
		{
			try
			{
				// If validation throws, the message is shown and the finally block still restores
				// the default cursor.
				valida();
				view.showWaitCursor();
				var result = Financeiro.SalvaBanco(Login.SessionId, banco);
				banco.Id = result.Id;
				banco.TimeStamp = result.TimeStamp;
				view.Fecha(true);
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

		private void valida()
		{
			var erros = new System.Text.StringBuilder();
			if (string.IsNullOrEmpty(banco.Nome))
			{
				erros.AppendLine("Nome não informado!");
			}
			if (erros.Length > 0)
			{
				throw new Exception(erros.ToString());
			}
		}
	}
}
