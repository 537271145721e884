/*
 * Loads the services awaiting billing for one company into a bindable list and lets the view sort
 * it, search it and pick rows to bill. The constructor builds a fixed filter and loads at once.
 * Every reload fetches the queue over REST and rebuilds Detalhes with one Detalhe per item plus a
 * closing Rodape whose total sums the rows above it. Preference properties write straight into the
 * DTO passed in, and system parameters are read from the cache on every access. AplicaSelecao maps
 * the chosen rows to billable records, stores them in FaturaveisSelecionados and closes the view.
 */
using DataTransfer.DTO;
using Domain.normalizer;
using static Facilities.Caches.Cache;
using Facilities.classes;
using IxsaVan.generico;
using IxsaVan.viewModel;
using Infra;
using Infra.Type;
using Infra.TypeExtension;
using System;
using System.Collections.Generic;
using System.Linq;
using WebserviceClients.Rest;
using WebserviceClients.Services;

namespace IxsaVan.servicos.ViewModels {
	public class ServicosAFaturarViewModel : VmBase {

		private readonly IView view;
		/// <summary>
		/// Built once by inicializaFiltro; each CarregaFaturaveis call changes only the due-date
		/// end before posting it.
		/// </summary>
		private readonly FiltroDeFaturaveisDTO filtro = new FiltroDeFaturaveisDTO();
		private string textoBusca;
		private readonly PreferenciasDeServicosAFaturarDTO preferencias;
		public bool IsCustomizacaoDORNEVO { get { return ParametroDeSistemaCache.ValorDeParametroAsBool("DORNEVO_CUSTOMIZACAO_COMPRAS"); } }

		public bool IsFaturamentoPorEmpenho { get { return ParametroDeSistemaCache.ValorDeParametroAsBool("DORNEVO_FATURAMENTO_POR_EMPENHO"); } }
		/// <summary>
		/// Always the opposite of IsFaturamentoPorEmpenho, so exactly one billing mode is on.
		/// </summary>
		public bool IsFaturamentoPorContrato { get { return !IsFaturamentoPorEmpenho; } }

		public bool IsConsolidarNotasDoMesmoSacadoVisivel { get { return IsCustomizacaoDORNEVO; } }

		public bool IsEditarNotasVisivel { get { return IsCustomizacaoDORNEVO; } }

		/// <summary>
		/// Changing this value does not reload the list; the new horizon takes effect on the next
		/// CarregaFaturaveis call.
		/// </summary>
		public int NumeroDeMesesParaFaturamento {
			get { return preferencias.NumeroDeMesesParaFaturamento; }
			set {
				if (NumeroDeMesesParaFaturamento == value) {
					return;
				}

				preferencias.NumeroDeMesesParaFaturamento = value;
				notify(nameof(NumeroDeMesesParaFaturamento));
			}
		}

		public bool IsConsolidarNotasDoMesmoSacado {
			get { return preferencias.IsConsolidarNotasDoMesmoSacado; }
			set {
				if (IsConsolidarNotasDoMesmoSacado == value) {
					return;
				}

				preferencias.IsConsolidarNotasDoMesmoSacado = value;
				notify(nameof(IsConsolidarNotasDoMesmoSacado));
			}
		}

		public bool IsEditarNotas {
			get { return preferencias.IsEditarNotas; }
			set {
				if (IsEditarNotas == value) {
					return;
				}

				preferencias.IsEditarNotas = value;
				notify(nameof(IsEditarNotas));
			}
		}

		public string TextoBusca {
			get { return textoBusca; }
			set {
				if (string.Equals(textoBusca, value, StringComparison.Ordinal)) {
					return;
				}

				textoBusca = value;
				notify(nameof(TextoBusca));
				// Searching can change which rows are shown, so the footer total is notified
				// afterwards; when the footer is not the last row, nothing is refreshed.
				this.Detalhes.Search(textoBusca);
				rodape?.Atualiza();
			}
		}

		private List<FaturavelDTO> faturaveisSelecionados;
		public List<FaturavelDTO> FaturaveisSelecionados {
			get { return faturaveisSelecionados; }
			private set {
				if (Equals(faturaveisSelecionados, value)) {
					return;
				}

				faturaveisSelecionados = value;
				notify(nameof(FaturaveisSelecionados));
			}
		}

		public List<int> IdsClientesQueReembolsamNFs { get { return ParametroDeSistemaCache.ValorDeParametroAsIntList("DORNEVO_IDS_CLIENTES_QUE_REEMBOLSAM_NFS"); } }

		public ExtendedBindingList<Detalhe> Detalhes { get; } = new ExtendedBindingList<Detalhe>();

		/// <summary>
		/// The footer when it is the final row shown, as CarregaFaturaveis adds it; null when
		/// Detalhes is empty (after a failed load) or a search hides the footer.
		/// </summary>
		private Rodape rodape => Detalhes.LastOrDefault() as Rodape;

		/// <summary>
		/// preferencias and the filter must be set before loading, because the load reads
		/// NumeroDeMesesParaFaturamento and writes into filtro.PeriodoDeVencimento.
		/// </summary>
		public ServicosAFaturarViewModel(IView view, int idEmpresa, PreferenciasDeServicosAFaturarDTO preferencias) {
			this.view = view;
			this.preferencias = preferencias;
			inicializaFiltro(idEmpresa);
			CarregaFaturaveis();
		}

		public void CarregaFaturaveis() {
			try {
				view.showWaitCursor();
				Detalhes.ClearAll();
				// Change events are paused while rows are added, and ResetBindings then sends a
				// single refresh.
				Detalhes.RaiseListChangedEvents = false;

				// The date from MyDate.UltimoDiaDoMes is moved forward with AddMonths, which keeps
				// the day number where it can, so day 30 moved one month into a 31-day month stays
				// day 30.
				filtro.PeriodoDeVencimento.DataFinal = MyDate.UltimoDiaDoMes(DateTime.Today.Month, DateTime.Today.Year).AddMonths(NumeroDeMesesParaFaturamento);

				var filaDeFaturamento = RestClient.Post<FilaDeFaturamentoDTO>("ServicosAPI/ListaFilaDeFaturamento", filtro);
				FilaDeFaturamentoNormalizer.Denormalize(filaDeFaturamento);
				foreach (FilaDeFaturamentoDTO.Item item in filaDeFaturamento.Itens) {
					Detalhes.AddItem(new Detalhe(item, this));
				}

				// The footer is added last; Rodape.ValorTotal depends on being the final row.
				Detalhes.AddItem(new Rodape(this));
				Detalhes.RaiseListChangedEvents = true;
				Detalhes.ResetBindings();

			} catch (Exception e) {
				view.showMessage(e);
			} finally {
				view.showDefaultCursor();
			}
		}

		public void Ordena(string nomeDaPropriedade) {
			try {
				view.showWaitCursor();
				Detalhes.Sort(nomeDaPropriedade);
			} catch (Exception e) {
				view.showMessage(e);
			} finally {
				view.showDefaultCursor();
			}
		}

		public void AplicaSelecao(IEnumerable<int> indices) {
			try {
				// This return also runs the finally block, so showDefaultCursor runs even though
				// the wait cursor was never shown.
				if (!indices.Any()) {
					view.showMessage("Nenhum serviço selecionado!");
					return;
				}

				view.showWaitCursor();
				// Indices are sorted so the selection keeps grid order; each must point to an item
				// row, because the footer has no Item.
				var ids = indices
					.OrderBy(i => i)
					.Select(i => Detalhes[i].Item.Id)
					.ToList()
				;
				var lista = Servicos2.ListaFaturaveisIdentificados(Login.SessionId, ids);
				// ToDictionary throws on duplicate Ids; the catch below shows that as a message.
				var dictFaturaveis = lista.ToDictionary(f => f.Id);
				FaturaveisSelecionados = new List<FaturavelDTO>();
				// Ids that the service does not return are skipped without notice.
				foreach (var id in ids) {
					if (dictFaturaveis.ContainsKey(id)) {
						FaturaveisSelecionados.Add(dictFaturaveis[id]);
					}
				}
				view.Fecha(true);

			} catch (Exception e) {
				view.showMessage(e);
			} finally {
				view.showDefaultCursor();
			}
		}

		private void inicializaFiltro(int idEmpresa) {
			filtro.ConsiderarFaturado = false;
			filtro.ConsiderarFaturamentoAutorizado = true;
			filtro.ConsiderarAguardandoAutorizacao = false;
			filtro.ConsiderarCancelado = false;
			filtro.PeriodoDeCriacao = new BasicPeriodoDTO {
				ConsiderarDataInicial = false,
				ConsiderarDataFinal = false
			};
			filtro.PeriodoDeVencimento = new BasicPeriodoDTO {
				ConsiderarDataInicial = false,
				ConsiderarDataFinal = true
			};
			filtro.IdsEmpresas = new List<int> { idEmpresa };
			filtro.IdsClientes = new List<int> { };
			filtro.Origens = new List<string> { };
		}

		public class Detalhe : VmBase {

			private readonly ServicosAFaturarViewModel owner;
			public FilaDeFaturamentoDTO.Item Item { get; }

			public virtual string NomeDoSacado { get { return Item.NomeDoSacado; } }
			public virtual string NumeroOuIdDoContrato { get { return Item.NumeroOuIdDoContrato; } }
			public virtual string NomeDoTomadorDoServico {
				get {
					// With all three names empty the result is empty, and with only the cost
					// centre set it is just that name. Otherwise the three names are joined by
					// newlines, so department "A", empty unit and cost centre "C" give "A\n\nC".
					if (string.IsNullOrEmpty(Item.NomeDoDepartamento) && string.IsNullOrEmpty(Item.NomeDaUnidade) && string.IsNullOrEmpty(Item.NomeDoCentroDeCustos)) {
						return string.Empty;
					}

					if (string.IsNullOrEmpty(Item.NomeDoDepartamento) && string.IsNullOrEmpty(Item.NomeDaUnidade)) {
						return Item.NomeDoCentroDeCustos;
					}

					return Item.NomeDoDepartamento + "\n" + Item.NomeDaUnidade + "\n" + Item.NomeDoCentroDeCustos;
				}
			}
			public virtual string EmpenhoDotacaoOS {
				get {
					// With a commitment note number, the cell shows note, appropriation and
					// description on three lines; otherwise it shows only the description.
					if (!string.IsNullOrEmpty(Item.NumeroDaNotaDeEmpenho)) {
						return Item.NumeroDaNotaDeEmpenho + "\n" + Item.NumeroDaDotacao + "\n" + Item.Descricao;
					}

					return Item.Descricao;
				}
			}
			public virtual string Descricao { get { return Item.Descricao; } }
			public virtual DateTime? DataDeVencimento { get { return Item.DataDeVencimento; } }

			public virtual decimal ValorTotal {
				get {
					if (!isReembolso) {
						return Item.ValorTotalAjustado;
					}

					return Item.ValorTotalLiquidoNFs;
				}
			}

			/// <summary>
			/// A service order counts as a reimbursement when its client is listed in the system
			/// parameter; those rows total the net invoice value instead of the adjusted value.
			/// </summary>
			private bool isReembolso { get { return Item.Origem == "Ordem de serviço" && owner.IdsClientesQueReembolsamNFs.Contains(Item.IdCliente); } }

			public Detalhe() { }

			public Detalhe(FilaDeFaturamentoDTO.Item item, ServicosAFaturarViewModel owner) {
				this.owner = owner;
				this.Item = item;
			}
		}

		/// <summary>
		/// Created with the parameterless base constructor, so the base Item and owner stay unset;
		/// every displayed property is overridden so it never reads them.
		/// </summary>
		public class Rodape : Detalhe {

			public ServicosAFaturarViewModel owner;

			public override string NomeDoSacado { get { return string.Empty; } }
			public override string NumeroOuIdDoContrato { get { return string.Empty; } }
			public override string NomeDoTomadorDoServico { get { return string.Empty; } }
			public override string EmpenhoDotacaoOS { get { return string.Empty; } }
			public override string Descricao { get { return string.Empty; } }
			public override DateTime? DataDeVencimento { get { return null; } }

			public override decimal ValorTotal {
				get {
					// Sums every row except the last. With three items and the footer, Count is 4
					// and Take(3) adds the three item totals.
					return owner.Detalhes.Take(owner.Detalhes.Count - 1).Sum(d => d.ValorTotal);
				}
			}

			public Rodape(ServicosAFaturarViewModel owner) {
				this.owner = owner;
			}

			/// <summary>
			/// Tells bound views to read the sum again after the rows change.
			/// </summary>
			public void Atualiza() {
				notify("ValorTotal");
			}
		}
	}

}
