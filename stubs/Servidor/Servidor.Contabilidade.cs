using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    /// <summary>
    /// Management accounting: cost centres.
    /// </summary>
    public partial class Servidor
    {
        partial void RegistraRotasDeContabilidade()
        {
            Rota("ContabilidadeGerencial/ListaCentrosDeCustosUsandoFiltro", ListaCentrosDeCustosUsandoFiltro);
        }

        /// <summary>
        /// The centres of the situations (active, inactive) and of the types (productive "P",
        /// non-productive "N") that the filter includes, by name.
        /// </summary>
        private object ListaCentrosDeCustosUsandoFiltro(Requisicao requisicao)
        {
            var filtro = requisicao.Corpo<FiltroSelecaoDeCentrosDeCustosDTO>();
            return Dados.CentrosDeCustos
                .Where(c => c.Ativo ? filtro.IsIncluirAtivos : filtro.IsIncluirInativos)
                .Where(c => (filtro.IsIncluirProdutivos && c.Tipo == "P") || (filtro.IsIncluirNaoProdutivos && c.Tipo == "N"))
                .OrderBy(c => c.Nome)
                .ToList();
        }
    }
}
