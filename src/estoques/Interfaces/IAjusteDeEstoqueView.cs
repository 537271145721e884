/*
 * Extends IView with a string setter and bool-returning editors; SelecionaLoteDeEstoque and
 * EditaLoteDeEstoque share their signatures with IBeneficiamentoView.
 */
using DataTransfer.DTO;
using IxsaVan.generico;

namespace IxsaVan.estoques.Interfaces
{
    public interface IAjusteDeEstoqueView : IView
    {
        void AlteraNaturezaDaPlanilhaContabil(string natureza);
        bool EditaJustificativa(JustificativaDTO justificativa);
        LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque);
        bool EditaLoteDeEstoque(LoteDeEstoqueDTO lote, bool isModoConsulta);
    }
}
