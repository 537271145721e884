/*
 * Edits a unit of measure that may be defined as a multiple of a basic unit, and keeps its derived
 * fields in step. Choosing or clearing the basic unit updates IdUnidadeBasica, and clearing it
 * resets Multiplo to 1. When kilograms are involved, FatorDeConversaoParaKg is set to 1 for the
 * unit itself or to 1/Multiplo. Salva validates, posts the DTO to the stock REST endpoint, copies
 * back Id and TimeStamp and closes the view.
 */
using System;
using DataTransfer.DTO;
using IxsaVan.viewModel;
using WebserviceClients.Rest;

namespace IxsaVan.cadastro.ViewModels
{
	public class UnidadeDeMedidaViewModel : VmBase
	{
		private readonly generico.IView view;
		private readonly UnidadeDeMedidaDTO unidade;

		public bool IsMultiploVisivel => unidade.UnidadeBasica != null;

		public UnidadeDeMedidaDTO UnidadeBasica
		{
			get => unidade.UnidadeBasica;
			set
			{
				if (Equals(UnidadeBasica, value))
				{
					return;
				}
				unidade.UnidadeBasica = value;
				unidade.IdUnidadeBasica = unidade.UnidadeBasica != null ? unidade.UnidadeBasica.Id : (int?)null;
				// Clearing the basic unit forces Multiplo to 1 through its setter; with a basic
				// unit, the current value is assigned to itself, so nothing fires.
				Multiplo = unidade.UnidadeBasica == null ? 1 : Multiplo;
				if (AbreviaturaDaUnidadeBasica != null && AbreviaturaDaUnidadeBasica.ToUpper().Trim() == "KG" && Multiplo > 0)
				{
					// With a KG basic unit and Multiplo 25, the factor is 1/25 = 0.04; the check
					// for a value above zero prevents dividing by zero.
					FatorDeConversaoParaKg = 1 / Multiplo;
				}
				notify("AbreviaturaDaUnidadeBasica");
				notify("RotuloConteudo");
				notify("DescricaoConteudo");
				notify("IsMultiploVisivel");
				notificaPropriedade(nameof(UnidadeBasica));
			}
		}

		public bool IsAtiva
		{
			get => unidade.IsAtiva;
			set
			{
				if (IsAtiva == value)
				{
					return;
				}
				unidade.IsAtiva = value;
				notificaPropriedade(nameof(IsAtiva));
			}
		}

		public string Abreviatura
		{
			get => unidade.Abreviatura;
			set
			{
				if (string.Equals(Abreviatura, value, StringComparison.Ordinal))
				{
					return;
				}
				unidade.Abreviatura = value;
				// The match is trimmed and case-insensitive, so " kg" also sets the factor to 1.
				if (!string.IsNullOrEmpty(unidade.Abreviatura) && unidade.Abreviatura.ToUpper().Trim() == "KG")
				{
					FatorDeConversaoParaKg = 1;
				}
				// The NF abbreviation is copied from Abreviatura only while it is still empty;
				// once filled, later changes to Abreviatura leave it alone.
				if (string.IsNullOrEmpty(unidade.AbreviaturaNF))
				{
					unidade.AbreviaturaNF = unidade.Abreviatura; notify("AbreviaturaNF");
				}
				notificaPropriedade(nameof(Abreviatura));
			}
		}

		public string AbreviaturaNF
		{
			get => unidade.AbreviaturaNF;
			set
			{
				if (string.Equals(AbreviaturaNF, value, StringComparison.Ordinal))
				{
					return;
				}
				unidade.AbreviaturaNF = value;
				notificaPropriedade(nameof(AbreviaturaNF));
			}
		}

		public decimal Multiplo
		{
			get => unidade.Multiplo;
			set
			{
				if (decimal.Equals(Multiplo, value))
				{
					return;
				}
				unidade.Multiplo = value;
				if (AbreviaturaDaUnidadeBasica != null)
				{
					// Runs only when a basic unit exists; Abreviatura may still be null here.
					if (AbreviaturaDaUnidadeBasica.ToUpper().Trim() == "KG" || (Abreviatura != null && Abreviatura.ToUpper().Trim() == "KG"))
					{
						if (unidade.Multiplo > 0)
						{
							// This also runs when the unit itself is KG over another basic unit;
							// for example, Abreviatura "KG", basic "G" and Multiplo 1000 give a
							// factor of 0.001.
							FatorDeConversaoParaKg = 1 / Multiplo;
						}
					}
				}
				notify("DescricaoConteudo");
				notificaPropriedade(nameof(Multiplo));
			}
		}

		public decimal? FatorDeConversaoParaKg
		{
			get => unidade.FatorDeConversaoParaKg;
			set
			{
				if (Nullable.Equals(FatorDeConversaoParaKg, value))
				{
					return;
				}
				unidade.FatorDeConversaoParaKg = value;
				notificaPropriedade(nameof(FatorDeConversaoParaKg));
			}
		}

		public string AbreviaturaDaUnidadeBasica => unidade.UnidadeBasica?.Abreviatura;

		/// <summary>
		/// Multiplo 25 with basic "KG" gives "25 KG"; up to four decimals are shown, and the
		/// separators follow the current culture.
		/// </summary>
		public string DescricaoConteudo => unidade.UnidadeBasica != null ? string.Format("{0:#,##0.####} {1}", unidade.Multiplo, unidade.UnidadeBasica.Abreviatura) : null;

		public string RotuloConteudo => unidade.UnidadeBasica != null ? "Conteúdo (" + unidade.UnidadeBasica.Abreviatura.Trim() + "): *" : "Conteúdo: *";

		public UnidadeDeMedidaViewModel(generico.IView view, UnidadeDeMedidaDTO unidade)
		{
			this.view = view;
			this.unidade = unidade;
		}

		public void Salva()
		{
			try
			{
				valida();
				var resultado = RestClient.Post<IdentificadorDTO>(@"EstoquesAPI/UnidadesDeMedida/SalvaUnidade", unidade);
				unidade.Id = resultado.Id;
				unidade.TimeStamp = resultado.TimeStamp;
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
			if (string.IsNullOrEmpty(unidade.Abreviatura))
			{
				erros.AppendLine("Abreviatura não informada!");
			}
			if (string.IsNullOrEmpty(unidade.AbreviaturaNF))
			{
				erros.AppendLine("Abreviatura para NF não informada!");
			}
			// Content is required only when a basic unit is linked; a zero or negative Multiplo
			// fails this check.
			if (unidade.IdUnidadeBasica != null && Multiplo <= 0)
			{
				erros.AppendLine("Conteúdo não informado");
			}
			if (erros.Length > 0)
			{
				throw new Exception(erros.ToString());
			}
		}
	}
}
