/*
 * Extends IView with argument-free CarregaArvore and SelecionaNode, a picker for one
 * FichaDeEstoqueProxy out of a given list, and four bool-returning editors, of which only
 * EditaBeneficiamento takes the modoConsulta flag.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Domain.dto;
using IxsaVan.generico;
using System.Collections.Generic;

namespace IxsaVan.estoques.Interfaces
{    
    public interface IFichaDeEstoqueView : IView
    {
        void CarregaArvore();
        void SelecionaNode();
        bool EditaImplantacaoDeSaldo(ImplantacaoDeEstoqueDTO implantacao);
        bool EditaAjuste(AjusteDeEstoqueDTO ajuste);
        bool EditaTransferencia(TransferenciaDeEstoqueDTO transferencia);
        FichaDeEstoqueProxy SelecionaFicha(List<FichaDeEstoqueProxy> fichas);
        bool EditaBeneficiamento(BeneficiamentoDTO beneficiamento, bool modoConsulta);
    }    
}
