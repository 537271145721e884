/*
 * Plain data holder with no logic of its own: a list of transaction rows, each giving the time,
 * user, screen, transaction and description.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Audit trail of the transactions recorded for one source record.
    /// </summary>
    public class TransacoesRealizadasDTO
    {
        /// <summary>
        /// Starts as an empty list, so a newly built object has no transactions rather than a null
        /// list.
        /// </summary>
        public List<TransacaoDTO> Transacoes { get; set; } = new List<TransacaoDTO>();

        public class TransacaoDTO
        {
            public DateTime DataEHora { get; set; }
            public string NomeDoUsuario { get; set; }
            public string Tela { get; set; }
            public string Transacao { get; set; }
            public int? IdOrigem { get; set; }
            public string Descricao { get; set; }
        }
    }
}
