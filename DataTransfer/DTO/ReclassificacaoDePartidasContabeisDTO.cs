using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Moves the given partidas to another account, and optionally another cost centre or business
    /// unit (null keeps the original).
    /// </summary>
    public class ReclassificacaoDePartidasContabeisDTO
    {
        public int IdConta { get; set; }
        public int? IdCentroDeCustos { get; set; }
        public int? IdUnidadeDeNegocio { get; set; }
        public List<Partida> Partidas { get; set; } = new List<Partida>();

        public class Partida
        {
            public int IdLancamento { get; set; }
            public int IdPartida { get; set; }
        }
    }
}
