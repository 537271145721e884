/*
 * Edits an IRPF account DTO whose hierarchical classification is built from its parent account.
 * Choosing a parent through SelecionaContaMae and the IdContaMae setter copies the parent's name,
 * classification and nature, and takes the next sequence after the largest one the cache holds for
 * that parent. It then looks up the grade one level below the parent's to get the grade and digit
 * count, and rebuilds the classification. Changing SequenciaClassificacao also rebuilds it. Salva
 * posts the DTO and copies back Id, TimeStamp and CodigoReduzido.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Domain.entity;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.viewModel;
using WebserviceClients.Services;

namespace IxsaVan.cadastro.ViewModels
{
	public class ContaIRPFViewModel : VmBase
	{
		private readonly generico.IView view;

		private ContaIRPFDTO Conta { get; }

		public List<string> Grupos => Constants.Constants.GruposDoOrcamentoAgricola.Grupos;
		public List<string> Tipos => Constants.Constants.TiposDeCustosVariaveis.Tipos;
		public List<string> Naturezas => Constants.Constants.NaturezasContabeis.Naturezas;
		public List<string> GruposDeResultadoDoIRPF => Constants.Constants.GruposDeResultadoDoIRPF.Grupos;

		/// <summary>
		/// The reduced code is shown for editing only when the automatic reduced code system
		/// parameter is false.
		/// </summary>
		public bool CodigoReduzidoVisivel => !Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("CONTA_IRPF_CODIGO_REDUZIDO_AUTOMATICO");
		public bool ContaMaeVisivel => Conta.Grau > 1;
		/// <summary>
		/// DigitosDoGrau 3 gives "000", the pad used for the sequence; 0 gives null.
		/// </summary>
		public string FormatoDaSequenciaDeClassificacao => Conta.DigitosDoGrau == 0 ? null : new string('0', Conta.DigitosDoGrau);
		public bool IsClassificacaoDestinoVisivel => Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("MAPEAR_CONTAS_IRPF_PARA_EXPORTACAO");

		public int CodigoReduzido
		{
			get => Conta.CodigoReduzido;
			set
			{
				if (CodigoReduzido == value)
				{
					return;
				}
				Conta.CodigoReduzido = value;
				notificaPropriedade(nameof(CodigoReduzido));
			}
		}

		public int? IdContaMae
		{
			get => Conta.IdContaMae;
			set
			{
				if (Nullable.Equals(IdContaMae, value))
				{
					return;
				}
				Conta.IdContaMae = value;
				// ContaMae is re-read from the cache by the new id on each access. When the id is
				// null or not found, only the notices below fire, and the copied parent fields
				// keep their old values.
				if (ContaMae != null)
				{
					Conta.NomeDaContaMae = ContaMae.Nome;
					Conta.ClassificacaoDaContaMae = ContaMae.Classificacao;
					Conta.Natureza = ContaMae.Natureza;
					// Assigning through the property runs its setter, which rebuilds Classificacao
					// with the old DigitosDoGrau. The explicit montaClassificacao call below
					// repeats this once Grau and DigitosDoGrau are updated. If the new sequence
					// equals the old one, the setter returns early.
					SequenciaClassificacao = Cache.ContaIRPFCache.MaiorSequenciaClassificacao(ContaMae) + 1;
					// If no grade is configured for the parent's grade plus one, Grau and
					// DigitosDoGrau become 0, and montaClassificacao returns null.
					Conta.Grau = GrauDaConta == null ? 0 : GrauDaConta.Grau;
					Conta.DigitosDoGrau = GrauDaConta == null ? 0 : GrauDaConta.Digitos;
					Conta.Classificacao = montaClassificacao();
					notify("NomeDaContaMae");
					notify("ClassificacaoDaContaMae");
					notify("SequenciaClassificacao");
					notify("FormatoDaSequenciaDeClassificacao");
					notify("Natureza");
				}
				notificaPropriedade(nameof(ContaMae));
				notificaPropriedade(nameof(GrauDaConta));
				notificaPropriedade(nameof(IdContaMae));
			}
		}

		public string NomeDaContaMae => Conta.NomeDaContaMae;

		public string Nome
		{
			get => Conta.Nome;
			set
			{
				if (string.Equals(Nome, value, StringComparison.Ordinal))
				{
					return;
				}
				Conta.Nome = value;
				notificaPropriedade(nameof(Nome));
			}
		}

		public string ClassificacaoDaContaMae => Conta.ClassificacaoDaContaMae;

		public int SequenciaClassificacao
		{
			get => Conta.SequenciaClassificacao;
			set
			{
				if (SequenciaClassificacao == value)
				{
					return;
				}
				Conta.SequenciaClassificacao = value;
				Conta.Classificacao = montaClassificacao();
				notificaPropriedade(nameof(SequenciaClassificacao));
			}
		}

		public string Natureza
		{
			get => Conta.Natureza;
			set
			{
				if (string.Equals(Natureza, value, StringComparison.Ordinal))
				{
					return;
				}
				Conta.Natureza = value;
				notificaPropriedade(nameof(Natureza));
			}
		}

		public string GrupoDoDRE
		{
			get => Conta.GrupoDoDRE;
			set
			{
				if (string.Equals(GrupoDoDRE, value, StringComparison.Ordinal))
				{
					return;
				}
				Conta.GrupoDoDRE = value;
				notificaPropriedade(nameof(GrupoDoDRE));
			}
		}

		public string ClassificacaoDestino
		{
			get => Conta.ClassificacaoDestino;
			set
			{
				if (string.Equals(ClassificacaoDestino, value, StringComparison.Ordinal))
				{
					return;
				}
				Conta.ClassificacaoDestino = value;
				notificaPropriedade(nameof(ClassificacaoDestino));
			}
		}

		private ContaIRPFDTO ContaMae => Cache.ContaIRPFCache.ConsultaContaPorId(IdContaMae);

		private GrauDeContaContabil GrauDaConta
		{
			get
			{
				// With a parent, this is the grade one deeper than the parent's; without one, it
				// is grade 1. FirstOrDefault yields null when no grade matches.
				return ContaMae != null
					? CacheLocal.GrausDoPlanoDeContas.FirstOrDefault(g => g.Grau == ContaMae.Grau + 1)
					: CacheLocal.GrausDoPlanoDeContas.FirstOrDefault(g => g.Grau == 1);
			}
		}

		public ContaIRPFViewModel(generico.IView view, ContaIRPFDTO conta)
		{
			this.view = view;
			Conta = conta;
		}

		public void SelecionaContaMae()
		{
			try
			{
				view.showWaitCursor();
				var contaMae = view.SelecionaContaIRPF(false, true, false);
				// A null result means nothing was chosen; the return still passes through finally,
				// so the cursor is restored.
				if (contaMae == null)
				{
					return;
				}
				IdContaMae = contaMae.Id;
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

		public void Salva()
		{
			try
			{
				view.showWaitCursor();
				var result = IRPFService.SalvaContaIRPF(Login.SessionId, Conta);
				Conta.Id = result.Id;
				Conta.TimeStamp = result.TimeStamp;
				// The reduced code may be assigned by the server, so it is copied back along with
				// the identity fields.
				Conta.CodigoReduzido = result.CodigoReduzido;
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

		private string montaClassificacao()
		{
			if (Conta.DigitosDoGrau == 0)
			{
				return null;
			}
			var formato = new string('0', Conta.DigitosDoGrau);
			// With DigitosDoGrau 3 and sequence 7, this gives "007"; a parent classification
			// "1.02" turns it into "1.02.007", and without one the result is just "007".
			var sequencia = SequenciaClassificacao.ToString(formato);
			return !string.IsNullOrEmpty(ClassificacaoDaContaMae) ? $"{ClassificacaoDaContaMae}.{sequencia}" : sequencia;
		}
	}
}
