/*
 * Extends IView with one call that picks a single ContratoDeServicosProxy from the list the caller
 * passes.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using IxsaVan.generico;
using System.Collections.Generic;

namespace IxsaVan.contabil.Interfaces
{
    public interface ILancamentoContabilView : IView
    {
        ContratoDeServicosProxy SelecionaContratoDeServicos(List<ContratoDeServicosProxy> contratos);
    }
}
