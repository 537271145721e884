/*
 * Fetches the active agricultural years from the ContabilidadeGerencial service for the current
 * session and wraps each one in a proxy exposing Id and Caption. It also holds the year the user
 * picked.
 */
using System.ComponentModel;
using System.Linq;
using DataTransfer.DTO;
using Facilities.classes;
using Infra;
using WebserviceClients;

namespace IxsaVan.viewModel
{
  public class SelecionaAnoAgricolaVm : VmBase
  {
    private BindingList<AnoAgricolaProxy> anos;
    private AnoAgricolaProxy anoSelecionado;

    public BindingList<AnoAgricolaProxy> Anos
    {
      get
      {
        // Loaded on the first read only; later reads return the same list without calling the
        // service again.
        if (anos == null)
        {
          carrega();
        }
        return anos;
      }
    }

    public AnoAgricolaProxy AnoSelecionado
    {
      get => anoSelecionado;
      set
      {
        if (Equals(anoSelecionado, value)) return;

        anoSelecionado = value;
        notify(nameof(AnoSelecionado));
      }
    }

    private void carrega()
    {
      var lista = Services.ContabilidadeGerencial.ListaAnosAgricolasAtivos(Login.SessionId)
        .Select(ano => new AnoAgricolaProxy(ano));

      anos = new BindingList<AnoAgricolaProxy>(lista.ToList());
    }

    /// <summary>
    /// Display wrapper whose Caption shows the year's AnoFormatado text.
    /// </summary>
    public class AnoAgricolaProxy : VmBase
    {
      private readonly AnoAgricolaDTO ano;

      public AnoAgricolaProxy(AnoAgricolaDTO ano)
      {
        this.ano = ano;
      }

      public int Id => ano.Id;
      public string Caption => ano.AnoFormatado;
    }
  }
}
