/*
 * Extends IView with bool-returning editors for FaturaDTO items, discounts and a JustificativaDTO,
 * and pickers that return lists of VendasAFaturarDTO items, ServicoAFaturarDTO or int ids, or one
 * PrevisaoDeContaAReceberDTO.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using IxsaVan.generico;
using System.Collections.Generic;

namespace IxsaVan.faturamento.Interfaces
{
    public interface IFaturaView : IView
    {
        bool EditaItem(FaturaDTO.Item item, bool modoConsulta);
        bool EditaDescontos(List<FaturaDTO.Desconto> descontos, decimal baseDeCalculoDosDescontos, bool isModoConsulta);
        List<VendasAFaturarDTO.Item> SelecionaVendasAFaturar(int idAnoAgricola, int idCliente, string nomeDoAnoAgricola, string nomeDoCliente);
        List<ServicoAFaturarDTO> SelecionaServicosAFaturar(int idCliente);
        /// <summary>
        /// Takes the ids already chosen plus isSelecaoObrigatoria, and answers with a list of ids
        /// rather than proxies.
        /// </summary>
        List<int> SelecionaNotasFiscaisDeDevolucao(List<NotaFiscalDeFornecedorProxy> notas, List<int> idsSelecionados, bool isSelecaoObrigatoria);
        bool EditaJustificativa(JustificativaDTO justificativa);
        PrevisaoDeContaAReceberDTO SelecionaPrevisao(List<PrevisaoDeContaAReceberDTO> previsoes);
    }
}
