/*
 * Extends IView with CarregaArvore, a bool-returning EditaFatura, argument-free sales and service
 * pickers, month selection from a DateTime, and calls that open email and file screens for fatura
 * ids or ContaAReceber entities.
 */
using DataTransfer.DTO;
using Domain.entity;
using IxsaVan.generico;
using System;
using System.Collections.Generic;

namespace IxsaVan.faturamento.Interfaces
{
    public interface IFaturasView : IView
    {
        void CarregaArvore();
        bool EditaFatura(FaturaDTO faturaDTO, bool modoConsulta);
        void EditaModeloDeEmail(List<ContaDeEmailDTO> contas, ModeloDeEmailDTO modelo);
        bool ApresentaTelaDeEnvioDeFaturasPorEmail(List<int> idsFaturas, int idEmpresa);
        /// <summary>
        /// Unlike the IFaturaView picker, takes no year or client arguments.
        /// </summary>
        List<VendasAFaturarDTO.Item> SelecionaVendasAFaturar();
        List<ServicoAFaturarDTO> SelecionaServicosAFaturar();
        void SelecionaMes(DateTime dataDeEmissao);
        void ApresentaTelaDeGeracaoDeArquivoDeRemessa(int idEmpresa, List<ContaAReceber> contasAReceber);
    }
}
