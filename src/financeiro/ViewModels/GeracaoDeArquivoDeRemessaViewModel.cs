/*
 * Drives a screen that turns a given list of receivables into a bank remittance file for one
 * checking account. Accounts with registered collection are fetched once, and the first is
 * selected on opening. Daily interest, fine and the bank-issue flag have no fields of their own:
 * they read and write cached system parameters, saving each change to the server at once.
 * GeraArquivoDeRemessa validates, has the server create the boletos, assigns and saves their nosso
 * número, raises the account's remittance sequence and writes the file, showing any error through
 * the view.
 */
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.generico;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Infra.Type;
using Infra.TypeExtension;
using WebserviceClients;
using Domain.entity;
using WebserviceClients.Rest;
using BrinoVel;
using IxsaVan.viewModel;

namespace IxsaVan.financeiro.ViewModels
{
	public class GeracaoDeArquivoDeRemessaViewModel : VmBase
	{
		private readonly IView view;
		private readonly int idEmpresa;
		private readonly List<ContaAReceber> contasAReceber;
		private ExtendedBindingList<ContaCorrenteDTO> contasCorrentes;
		private int idContaCorrente;
		private string nomeDoArquivo;
		private List<BoletoBancarioDTO> boletos;

		public ExtendedBindingList<ContaCorrenteDTO> ContasCorrentes
		{
			get
			{
				// Loaded on first read and kept for the life of the view model; later reads never
				// refresh it.
				if (contasCorrentes != null) return contasCorrentes;

				view.showWaitCursor();
				var lista = Services.Financeiro.ListaContasCorrentesComContratoDeCobranca(Login.SessionId, idEmpresa)
					.Where(c => c.CobrancaRegistrada)
					.OrderBy(c => c.Descricao);
				contasCorrentes = new ExtendedBindingList<ContaCorrenteDTO>(lista.ToList());
				view.showDefaultCursor();

				return contasCorrentes;
			}
		}

		public int IdContaCorrente
		{
			get { return idContaCorrente; }
			set
			{
				// ContaCorrente is derived from this id, so it is notified too.
				if (idContaCorrente == value) return;
				idContaCorrente = value;
				NotifyOfPropertyChange(() => ContaCorrente);
				NotifyOfPropertyChange(() => IdContaCorrente);
			}
		}

		public string NomeDoArquivo
		{
			get { return nomeDoArquivo; }
			set
			{
				if (string.Equals(nomeDoArquivo, value, StringComparison.Ordinal)) return;
				nomeDoArquivo = value;
				NotifyOfPropertyChange(() => NomeDoArquivo);
			}
		}

		public decimal PercentagemJurosDia
		{
			get
			{
				// There is no backing field: every read goes to the parameter cache.
				return Cache.ParametroDeSistemaCache.ValorDeParametroAsDecimal("PERC_JUROS_DIA_COBRANCA_BANCARIA");
			}
			set
			{
				if (decimal.Equals(PercentagemJurosDia, value)) return;

				try
				{
					var parametro = Cache.ParametroDeSistemaCache.Consulta("PERC_JUROS_DIA_COBRANCA_BANCARIA");
					if (parametro == null) throw new Exception("Parâmetro não encontrado!");

					view.showWaitCursor();
					// decimal.ToString() uses the current culture, so 0.5 is stored as "0,5" under
					// pt-BR.
					salvaParametro(parametro, value.ToString());
					Cache.ParametroDeSistemaCache.CalculaVersao();
				}
				catch (Exception e)
				{
					view.showMessage(e);
				}
				finally
				{
					view.showDefaultCursor();
				}

				// Raised even when the save failed, so a bound control reads the getter again and
				// shows what the cache now holds instead of the rejected input.
				NotifyOfPropertyChange(() => PercentagemJurosDia);
			}
		}

		public decimal PercentagemMulta
		{
			get
			{
				return Cache.ParametroDeSistemaCache.ValorDeParametroAsDecimal("PERC_MULTA_COBRANCA_BANCARIA");
			}
			set
			{
				if (decimal.Equals(PercentagemMulta, value)) return;

				try
				{
					var parametro = Cache.ParametroDeSistemaCache.Consulta("PERC_MULTA_COBRANCA_BANCARIA");
					if (parametro == null) throw new Exception("Parâmetro não encontrado!");

					view.showWaitCursor();
					salvaParametro(parametro, value.ToString());
					Cache.ParametroDeSistemaCache.CalculaVersao();
				}
				catch (Exception e)
				{
					view.showMessage(e);
				}
				finally
				{
					view.showDefaultCursor();
				}

				NotifyOfPropertyChange(() => PercentagemMulta);
			}
		}

		public bool IsEmissaoPeloBanco
		{
			get
			{
				return Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IS_EMISSAO_DE_BOLETOS_PELO_BANCO");
			}
			set
			{
				if (IsEmissaoPeloBanco == value) return;

				try
				{
					var parametro = Cache.ParametroDeSistemaCache.Consulta("IS_EMISSAO_DE_BOLETOS_PELO_BANCO");
					if (parametro == null) throw new Exception("Parâmetro não encontrado!");

					view.showWaitCursor();
					// The flag is stored as the text Sim or Não, not as true or false.
					salvaParametro(parametro, value ? "Sim" : "Não");
					Cache.ParametroDeSistemaCache.CalculaVersao();
				}
				catch (Exception e)
				{
					view.showMessage(e);
				}
				finally
				{
					view.showDefaultCursor();
				}

				NotifyOfPropertyChange(() => IsEmissaoPeloBanco);
			}
		}

		/// <summary>
		/// Saves the cached parameter with the new value. If the save fails, the cached parameter
		/// gets its old value back, so the screen and the files keep what the server stored.
		/// </summary>
		private void salvaParametro(ParametroDeSistemaDTO parametro, string valor)
		{
			var valorAnterior = parametro.Valor;
			parametro.Valor = valor;
			try
			{
				var identificador = Services.Administracao.SalvaParametroDeSistema(Login.SessionId, parametro);
				// The server's new TimeStamp is copied back so the next save of this cached
				// parameter sends the current one.
				parametro.TimeStamp = identificador.TimeStamp;
			}
			catch
			{
				parametro.Valor = valorAnterior;
				throw;
			}
		}

		public List<BoletoBancarioDTO> Boletos
		{
			get { return boletos; }
			private set
			{
				if (Equals(boletos, value)) return;
				boletos = value;
				NotifyOfPropertyChange(() => Boletos);
			}
		}

		public ContaCorrenteDTO ContaCorrente
		{
			// Searched on every read; returns null when no account has the id, as with 0.
			get { return ContasCorrentes.FirstOrDefault(c => c.Id == IdContaCorrente); }
		}

		public GeracaoDeArquivoDeRemessaViewModel(IView view, int idEmpresa, List<ContaAReceber> contasAReceber)
		{
			this.view = view;
			this.idEmpresa = idEmpresa;
			this.contasAReceber = contasAReceber;

			// Reading ContasCorrentes here makes the server call during construction. With no
			// accounts the id stays 0, which valida later rejects.
			IdContaCorrente = ContasCorrentes.Any() ? ContasCorrentes.First().Id : 0;
		}

		public void GeraArquivoDeRemessa()
		{
			try
			{
				valida();
				view.showWaitCursor();

				var parametros = new ParametrosParaGeracaoDeBoletosBancariosDTO()
				{
					IdContaCorrente = IdContaCorrente,
					IdsContasAReceber = contasAReceber.Select(i => i.Id).ToList()
				};

				Boletos = RestClient.Post<List<BoletoBancarioDTO>>("FinanceiroAPI/BoletosBancarios/Gera", parametros);
				// An empty result stops here, before any nosso número or sequence is saved.
				if (!Boletos.Any()) throw new Exception("Não há boletos a enviar!");

				// The company comes from the selected account's IdEmpresa, not from the idEmpresa
				// passed to the constructor.
				var empresa = Cache.EmpresaCache.Consulta(ContaCorrente.IdEmpresa);
				if (empresa == null) throw new Exception("Cadastro da empresa emitente não encontrado!");
				if (empresa.EnderecoDaSede == null) throw new Exception("O cadastro da empresa emitente não possui endereço da sede!");

				new BoletoConector().GeraNossoNumero(empresa, ContaCorrente, Boletos, IsEmissaoPeloBanco);

				// Each boleto's Id and NossoNumeroCompleto, as they stand after GeraNossoNumero,
				// are posted back so the server keeps the numbers.
				var registroDeBoleto = Boletos.Select(b => new NossoNumeroDeBoletosBancariosDTO.Boleto() { Id = b.Id, NossoNumeroCompleto = b.NossoNumeroCompleto });
				var nossoNumero = new NossoNumeroDeBoletosBancariosDTO() { Boletos = registroDeBoleto.ToList() };
				RestClient.Post("FinanceiroAPI/BoletosBancarios/SalvaNossoNumero", nossoNumero);

				// Atualiza sequêncial do arquivo de remessa
				var contaCorrente = Services.Financeiro.ConsultaContaCorrente(Login.SessionId, ContaCorrente.Id);
				// The account is read fresh from the server and its sequence raised by one, say
				// from 41 to 42, before saving. The file is then written from this fresh copy,
				// carrying the new sequence.
				contaCorrente.SequenciaArquivoCobranca += 1;
				var identificador = Services.Financeiro.SalvaContaCorrente(Login.SessionId, contaCorrente);
				contaCorrente.TimeStamp = identificador.TimeStamp;
				// The new TimeStamp is also copied onto the cached account in the list, so a later
				// save from the screen carries it.
				ContaCorrente.TimeStamp = identificador.TimeStamp;

				new BoletoConector().GeraArquivoDeRemessa(empresa, contaCorrente, Boletos, NomeDoArquivo, PercentagemJurosDia, PercentagemMulta, IsEmissaoPeloBanco);

				view.showInfo("Concluído!");
				// The view closes only when every step succeeded; on error it stays open with the
				// message.
				view.Fecha(true);
			}
			catch (Exception e)
			{
				view.showMessage(e);
			}
			finally
			{
				view.showDefaultCursor();
			}
		}

		/// <summary>
		/// Collects every problem before throwing, so one message lists them all. Percentages must
		/// be at least 0 and below 100, so 99.99 passes and 100 fails.
		/// </summary>
		private void valida()
		{
			var msg = new StringBuilder();
			if (IdContaCorrente == 0) msg.AppendLine("Conta corrente não informada!");
			if (string.IsNullOrEmpty(NomeDoArquivo)) msg.AppendLine("Nome do arquivo não informado!");
			if ((PercentagemJurosDia < 0) || (PercentagemJurosDia >= 100)) msg.AppendLine("Percentagem de juros inválida!");
			if ((PercentagemMulta < 0) || (PercentagemMulta >= 100)) msg.AppendLine("Percentagem de multa inválida!");

			if (msg.Length > 0) throw new Exception(msg.ToString());
		}
	}
}
