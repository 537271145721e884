/*
 * Edits an email template's account, subject and body against the lists of accounts and template
 * variables it is given. Salva sends the template to the remote tools service, clears the locally
 * cached template list, then closes the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Constants;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.viewModel;
using WebserviceClients.Services;

namespace IxsaVan.cadastro.ViewModels
{
	public class ModeloDeEmailViewModel : VmBase
	{
		private readonly generico.IView view;
		private readonly ModeloDeEmailDTO modelo;

		public List<ContaDeEmailDTO> Contas { get; }
		public List<Constants.Constants.Variavel> Variaveis { get; }

		/// <summary>
		/// Dynamic text is enabled only when a non-empty variable list was passed; null or empty
		/// disables it.
		/// </summary>
		public bool IsTextoDinamicoHabilitado => Variaveis != null && Variaveis.Any();

		public int IdConta
		{
			get => modelo.IdConta;
			set
			{
				if (IdConta == value)
				{
					return;
				}
				modelo.IdConta = value;
				notificaPropriedade(nameof(IdConta));
			}
		}

		public string Assunto
		{
			get => modelo.Assunto;
			set
			{
				if (string.Equals(Assunto, value, StringComparison.Ordinal))
				{
					return;
				}
				modelo.Assunto = value;
				notificaPropriedade(nameof(Assunto));
			}
		}

		public string Texto
		{
			get => modelo.Texto;
			set
			{
				if (string.Equals(Texto, value, StringComparison.Ordinal))
				{
					return;
				}
				modelo.Texto = value;
				notificaPropriedade(nameof(Texto));
			}
		}

		public ModeloDeEmailViewModel(generico.IView view, List<ContaDeEmailDTO> contas, ModeloDeEmailDTO modelo, List<Constants.Constants.Variavel> variaveis)
		{
			this.view = view;
			this.modelo = modelo;
			Contas = contas;
			Variaveis = variaveis;
		}

		public void Salva()
		{
			try
			{
				view.showWaitCursor();
				Ferramentas.SalvaModeloDeEmail(Login.SessionId, modelo);
				// This is reached only after a successful save; if the save throws, control jumps
				// to the catch and the cache is left as it was.
				CacheLocal.ModelosDeEmails = null;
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
	}
}
