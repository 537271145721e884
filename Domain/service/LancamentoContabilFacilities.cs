using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Newtonsoft.Json;

namespace Domain.service
{
    /// <summary>
    /// Operations on the lines (partidas) of an accounting entry.
    /// </summary>
    public class LancamentoContabilFacilities
    {
        /// <summary>
        /// Deep copy of the lines, so an editor can change them and the caller keep the originals
        /// until it takes the copy back. A null list gives null.
        /// </summary>
        public List<LancamentoContabilDTO.Partida> ClonaPartidas(IEnumerable<LancamentoContabilDTO.Partida> partidas)
        {
            if (partidas == null)
                return null;
            var json = JsonConvert.SerializeObject(partidas.ToList());
            return JsonConvert.DeserializeObject<List<LancamentoContabilDTO.Partida>>(json);
        }

        /// <summary>
        /// Brings the lines in line with the entry's Valor: on each side (debit, credit) that has
        /// exactly one line with a value, that line takes the whole Valor (null counts as 0). A side
        /// with several lines is left for the user to split.
        /// </summary>
        public void RecalculaPartidas(LancamentoContabilDTO lancamento)
        {
            if (lancamento?.Partidas == null)
                return;

            decimal valor = lancamento.Valor ?? decimal.Zero;

            var creditos = new List<LancamentoContabilDTO.Partida>();
            var debitos = new List<LancamentoContabilDTO.Partida>();
            foreach (LancamentoContabilDTO.Partida partida in lancamento.Partidas)
            {
                if (partida.ValorCredito != null)
                    creditos.Add(partida);
                if (partida.ValorDebito != null)
                    debitos.Add(partida);
            }

            if (creditos.Count == 1)
                creditos[0].ValorCredito = valor;

            if (debitos.Count == 1)
                debitos[0].ValorDebito = valor;
        }
    }
}
