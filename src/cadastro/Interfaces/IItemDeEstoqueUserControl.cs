/*
 * Exposes one parameterless call that returns a list of GranjaDTO.
 */
using DataTransfer.DTO.GranjasDTO;
using System.Collections.Generic;

namespace IxsaVan.cadastro.Interfaces
{
    public interface IItemDeEstoqueUserControl
    {
        List<GranjaDTO> SelecionaGranjas();
    }
}
