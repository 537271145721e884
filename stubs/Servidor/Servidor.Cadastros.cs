// Part of the stand-in for the product's ERP server: linked documents and the transaction log.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    public partial class Dados
    {
        public List<TransacoesRealizadasDTO.TransacaoDTO> Transacoes { get; set; } = new List<TransacoesRealizadasDTO.TransacaoDTO>();
        public List<DocumentoVinculado> DocumentosVinculados { get; set; } = new List<DocumentoVinculado>();
    }

    /// <summary>
    /// A file linked to a record (origin and id), with its properties.
    /// </summary>
    public class DocumentoVinculado
    {
        public PropriedadesDeDocumentoCompartilhadoDTO Propriedades { get; set; }
        public byte[] Conteudo { get; set; }
    }

    /// <summary>
    /// Documents linked to records, and the log of the transactions done on records.
    /// </summary>
    public partial class Servidor
    {
        private class FiltroDeTransacoes
        {
            public string Tela { get; set; }
            public int IdOrigem { get; set; }
            public List<string> TiposDeTransacoes { get; set; }
        }

        partial void RegistraRotasDeCadastros()
        {
            Rota("CadastrosAPI/Transacoes/PorOrigem", TransacoesPorOrigem);
            Rota("CadastrosAPI/DocumentosVinculados/Lista", ListaDocumentosVinculados);
            Rota("CadastrosAPI/DocumentosVinculados/Inclui", IncluiDocumentoVinculado);
            Rota("CadastrosAPI/DocumentosVinculados/SalvaPropriedades", SalvaPropriedadesDeDocumento);
            Rota("CadastrosAPI/DocumentosVinculados/Conteudo", ConteudoDeDocumento);
        }

        /// <summary>
        /// Logs a transaction done by the user on a record, as the product's server does: each
        /// inclusion, alteration and deletion of an invoice and each change of a linked document;
        /// the history dialog lists them by screen and record.
        /// </summary>
        public void RegistraTransacao(int idUsuario, string tela, string transacao, int? idOrigem, string descricao)
        {
            Dados.Transacoes.Add(new TransacoesRealizadasDTO.TransacaoDTO
            {
                DataEHora = DateTime.Now,
                NomeDoUsuario = Dados.Usuarios.Single(u => u.Id == idUsuario).Nome,
                Tela = tela,
                Transacao = transacao,
                IdOrigem = idOrigem,
                Descricao = descricao
            });
        }

        private object TransacoesPorOrigem(Requisicao requisicao)
        {
            var filtro = requisicao.Corpo<FiltroDeTransacoes>();
            return new TransacoesRealizadasDTO
            {
                Transacoes = Dados.Transacoes
                    .Where(t => t.Tela == filtro.Tela && t.IdOrigem == filtro.IdOrigem)
                    .Where(t => filtro.TiposDeTransacoes == null || filtro.TiposDeTransacoes.Contains(t.Transacao))
                    .OrderBy(t => t.DataEHora)
                    .ToList()
            };
        }

        private object ListaDocumentosVinculados(Requisicao requisicao)
        {
            var origem = requisicao.Argumentos[0];
            var idOrigem = requisicao.ArgumentoInt(1);
            return Dados.DocumentosVinculados
                .Select(d => d.Propriedades)
                .Where(p => p.Origem == origem && p.IdOrigem == idOrigem)
                .OrderBy(p => p.DataDeInclusao)
                .ToList();
        }

        private object IncluiDocumentoVinculado(Requisicao requisicao)
        {
            var documento = requisicao.Corpo<DocumentoVinculado>();
            documento.Propriedades.Id = Dados.DocumentosVinculados.Select(d => d.Propriedades.Id).DefaultIfEmpty().Max() + 1;
            documento.Propriedades.DataDeInclusao = DateTime.Now;
            Dados.DocumentosVinculados.Add(documento);
            RegistraTransacao(requisicao.IdUsuario, documento.Propriedades.Origem, "Inclusão de documento vinculado", documento.Propriedades.IdOrigem, documento.Propriedades.NomeDoArquivo);
            return new IdentificadorDTO { Id = documento.Propriedades.Id };
        }

        private object SalvaPropriedadesDeDocumento(Requisicao requisicao)
        {
            var propriedades = requisicao.Corpo<PropriedadesDeDocumentoCompartilhadoDTO>();
            var documento = Dados.DocumentosVinculados.SingleOrDefault(d => d.Propriedades.Id == propriedades.Id);
            if (documento == null)
            {
                throw new Exception("Documento não encontrado!");
            }
            documento.Propriedades.Descricao = propriedades.Descricao;
            RegistraTransacao(requisicao.IdUsuario, documento.Propriedades.Origem, "Alteração de documento vinculado", documento.Propriedades.IdOrigem, documento.Propriedades.NomeDoArquivo);
            return null;
        }

        private object ConteudoDeDocumento(Requisicao requisicao)
        {
            var id = requisicao.ArgumentoInt(0);
            var documento = Dados.DocumentosVinculados.SingleOrDefault(d => d.Propriedades.Id == id);
            if (documento == null)
            {
                throw new Exception("Documento não encontrado!");
            }
            return documento.Conteudo;
        }
    }
}
