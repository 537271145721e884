/*
 * Extends IView with a bool-returning EditaItem, pickers returning a FaturavelDTO list, one
 * CentroDeCustoDTO and one UnidadeDeNegocioDTO, and a parameterless ResetNomesDosContatos.
 */
using DataTransfer.DTO;
using IxsaVan.generico;
using System.Collections.Generic;

namespace IxsaVan.servicos.Interfaces
{
    public interface INotaDeDebitoView : IView
    {
        bool EditaItem(NotaDeDebitoDTO.Item item, bool isModoConsulta);
        List<FaturavelDTO> SelecionaServicosAFaturar(int idEmpresa, PreferenciasDeServicosAFaturarDTO preferencias);
        /// <summary>
        /// Named differently from IView.SelecionaCentroDeCusto, so implementers must provide it as
        /// a separate member.
        /// </summary>
        CentroDeCustoDTO SelecionaCentroDeCustos();
        /// <summary>
        /// Same signature as IView.SelecionaUnidadeDeNegocio, so one public method satisfies both
        /// interfaces.
        /// </summary>
        UnidadeDeNegocioDTO SelecionaUnidadeDeNegocio(List<UnidadeDeNegocioDTO> unidades);

        void ResetNomesDosContatos();
    }
}
