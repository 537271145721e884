/*
 * Defines the base contract that the module view interfaces here extend. It groups cursor and
 * message feedback, confirmations, closing and refresh calls, parameterless setup hooks for data
 * sources, bindings and permissions, generic pickers over ExtendedSelectableList, entity pickers
 * that mostly trade in ids or DTOs, editors for periods, dates and numbers whose nullable returns
 * leave room for no value, document display and email, and accounting classification editors. A
 * second namespace adds ISelecionaItemView on top of it.
 */
using System;
using System.Collections.Generic;
using Constants.VO;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Domain.selectable;
using Infra.Type;

namespace IxsaVan.generico{
    public interface IView
    {
        /// <summary>
        /// Takes the wait state as a bool, while showWaitCursor and showDefaultCursor split the
        /// wait and default states into separate calls.
        /// </summary>
        void AppUseWaitCursor(bool useWait);
        void showWaitCursor();
        void showDefaultCursor();
        void showMessage(Exception exception);
        void showMessage(string message);
        void showInfo(string message);        
        void Fecha(bool sucesso);
        void AplicaModoConsulta();
        /// <summary>
        /// The string overload answers with bool; the ConfirmacaoDTO overload returns void, so the
        /// caller reads no answer from the call itself.
        /// </summary>
        bool Confirma(string mensagem);
        bool ConfirmaComAlerta(string mensagem);
        void Confirma(ConfirmacaoDTO confirmacao);

        /// <summary>
        /// idsSelecionados defaults to null and selecaoObrigatoria to false, so callers may pass
        /// only the title and options; the answer is a list of ids, not SelectableItem objects.
        /// </summary>
        List<int> SelecionaMultiplosItens(string titulo, ExtendedSelectableList opcoes, List<int> idsSelecionados = null, bool selecaoObrigatoria = false);
        /// <summary>
        /// Three overloads: options only, options with idItemDefault, or a message plus flags for
        /// showing the id and header.
        /// </summary>
        SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes);
        SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes, int idItemDefault);
        SelectableItem SelecionaItem(string titulo, string mensagem, ExtendedSelectableList opcoes, bool isIdVisivel, bool isCabecalhoVisivel);
        /// <summary>
        /// The second overload only adds a titulo; both take idPasta alongside the candidates.
        /// </summary>
        PastaProxy SelecionaPasta(IEnumerable<PastaProxy> pastas, int idPasta);
        PastaProxy SelecionaPasta(string titulo, IEnumerable<PastaProxy> pastas, int idPasta);
        EmpresaDTO SelecionaEmpresa();
        List<EmpresaDTO> SelecionaEmpresas(List<EmpresaDTO> empresas, List<int> idsEmpresas);
        List<int> SelecionaCentrosDeCustos(List<int> idsCentrosDeCustos);
        UnidadeDeMedidaDTO SelecionaUnidadeDeMedida(List<UnidadeDeMedidaDTO> unidadesDeMedida);
        /// <summary>
        /// One overload takes only mostrarContasInativas; the other takes the candidate list and
        /// permitirSelecaoDeContasSinteticas.
        /// </summary>
        ContaContabilDTO SelecionaContaContabil(bool mostrarContasInativas);
        ContaContabilDTO SelecionaContaContabil(List<ContaContabilDTO> contas, bool permitirSelecaoDeContasSinteticas);
        /// <summary>
        /// Both overloads receive and return ids; the second also receives the candidate
        /// ContaContabilDTO list.
        /// </summary>
        List<int> SelecionaContasContabeis(List<int> idsContasSelecionadas);
        List<int> SelecionaContasContabeis(List<ContaContabilDTO> contasContabeis, List<int> idsContasSelecionadas);
        ContaIRPFDTO SelecionaContaIRPF(bool mostrarContasInativas, bool mostrarContasSinteticas, bool mostrarContasAnaliticas);
        CentroDeCustoDTO SelecionaCentroDeCusto();
        UnidadeDeNegocioDTO SelecionaUnidadeDeNegocio(List<UnidadeDeNegocioDTO> unidades);
        /// <summary>
        /// Accepts any IEnumerable, unlike the plural picker below, which needs a List and answers
        /// with ids.
        /// </summary>
        ClienteFornecedorDTO SelecionaClienteFornecedor(IEnumerable<ClienteFornecedorDTO> clifors);
        List<int> SelecionaClientesFornecedores(List<ClienteFornecedorDTO> clientesFornecedores, List<int> idsSelecionados);
        List<int> SelecionaItensDoImobilizado(List<ItemDeImobilizadoProxy> itens, List<int> idsSelecionados);
        bool SelecionaOpcoesDeAutoFiltro(SelectableList opcoes);

        /// <summary>
        /// Five overloads: PeriodoDTO or BasicPeriodoDTO, each optionally with numeroMaximoDeDias,
        /// or a pair of Quinzena values; all answer with bool.
        /// </summary>
        bool EditaPeriodo(PeriodoDTO periodo);
        bool EditaPeriodo(PeriodoDTO periodo, int numeroMaximoDeDias);
        bool EditaPeriodo(Quinzena quinzenaInicial, Quinzena quinzenaFinal);
        bool EditaPeriodo(BasicPeriodoDTO periodo);
        bool EditaPeriodo(BasicPeriodoDTO periodo, int numeroMaximoDeDias);
        /// <summary>
        /// menorData and maiorData are nullable, so either bound may be absent, and the nullable
        /// result lets the view return no date.
        /// </summary>
        DateTime? EditaData(DateTime data, DateTime? menorData, DateTime? maiorData);
        DateTime? EditaMes(DateTime data);
        DateTime? EditaDataAnulavel(string titulo, DateTime? data);
        /// <summary>
        /// Unlike the overloads around it, returns a plain DateTime, so it cannot report the
        /// absence of a value.
        /// </summary>
        DateTime EditaData(string titulo, DateTime data);
        /// <summary>
        /// Both numeric editors take nullable limits, so either bound can be left open, and may
        /// answer null.
        /// </summary>
        int? EditaNumeroInteiro(string titulo, int numero, int? limiteInferior, int? limiteSuperior);
        decimal? EditaNumeroDecimal(string titulo, decimal numero, decimal? limiteInferior, decimal? limiteSuperior);   
        bool EditaUnidadeDeMedida(UnidadeDeMedidaDTO unidade);
        bool EditaClienteFornecedor(ClienteFornecedorDTO clienteFornecedor, bool modoConsulta);
        bool ApresentaLancamentoContabil(LancamentoContabilDTO lancamento);

        void AtribuiDataSources();
        void AtribuiDataBindings();
        void AtribuiPermissoes();

        void ApresentaHistoricoDeTransacoes(string tela, int id, string subtitulo);
        /// <summary>
        /// Adds a sequence of transaction type strings to the same tela, id and subtitulo
        /// arguments.
        /// </summary>
        void ApresentaHistoricoDeTransacoes(string tela, int id, string subtitulo, IEnumerable<string> tiposDeTransacoes);

        void ApresentaDocumentoPdf(string fileName);
        void ApresentaDocumentoExcel(string fileName);
        /// <summary>
        /// Takes the account plus remetente, destinatario, assunto, corpo and nomeDoArquivo as
        /// separate strings.
        /// </summary>
        void EnviaDocumentoPorEmail(ContaDeEmailDTO conta, string remetente, string destinatario, string assunto, string corpo, string nomeDoArquivo);

        /// <summary>
        /// These two overloads differ only by titulo; EditaDivisaoContabil also takes a decimal
        /// valorDeReferencia.
        /// </summary>
        bool EditaClassificacaoContabil(bool isModoConsulta, ClassificacaoContabilDTO classificacao);
        bool EditaClassificacaoContabil(string titulo, bool isModoConsulta, ClassificacaoContabilDTO classificacao);
        bool EditaDivisaoContabil(bool isModoConsulta, ClassificacaoContabilDTO classificacao, decimal valorDeReferencia);

        void ConsultaDocumentosVinculados(string titulo, string origem, int idOrigem);

        bool EditaArgumentosParaBusca(List<CampoDeBuscaVO> opcoesDeCampos, ArgumentosParaBuscaDTO argumentos);

        void Atualiza();

        void VisualizaArquivoPdf(string nomeDoArquivo);

        /// <summary>
        /// Returns one Conta nested in the given HierarquiaDeContasDoBudgetDTO, with grauPermitido
        /// passed as an int.
        /// </summary>
        HierarquiaDeContasDoBudgetDTO.Conta SelecionaContaDoBudget(HierarquiaDeContasDoBudgetDTO hierarquiaDeContas, int grauPermitido);
        /// <summary>
        /// The nullable return lets the view give back no date for the supplied dataDeVencimento.
        /// </summary>
        DateTime? AjustaDataDeVencimento(DateTime dataDeVencimento);
    }
}

namespace IxsaVan.generico.Interfaces
{
    /// <summary>
    /// Inherits every IView member and adds one call that takes an index rather than an id.
    /// </summary>
    public interface ISelecionaItemView : IView
    {
        void SelecionaItemDefault(int indice);
    }
}
