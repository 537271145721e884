using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Filter of the stock balance report: reference date, stock groups and storage places.
    /// </summary>
    public class FiltroDoRelatorioDeEstoqueDTO
    {
        public DateTime DataReferencia { get; set; }

        public List<int> IdsGruposDeEstoque { get; set; } = new List<int>();

        public List<int> IdsLocaisDeArmazenagem { get; set; } = new List<int>();
    }
}
