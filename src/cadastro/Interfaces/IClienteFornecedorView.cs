/*
 * Extends IView with three pickers; only SelecionaBanco takes its candidates from the caller.
 */
using DataTransfer.DTO;
using Domain.entity;
using System.Collections.Generic;

namespace IxsaVan.cadastro.Interfaces
{
    public interface IClienteFornecedorView : generico.IView
    {
        MunicipioDTO SelecionaMunicipio();
        PaisDTO SelecionaPais();
        Banco SelecionaBanco(List<Banco> bancos);
    }
}
