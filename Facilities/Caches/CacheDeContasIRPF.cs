using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    /// <summary>
    /// The chart of income tax (IRPF) accounts.
    /// </summary>
    public class CacheDeContasIRPF : CacheBase
    {
        private List<ContaIRPFDTO> contas;

        public List<ContaIRPFDTO> Contas => contas ?? (contas = CarregaLista<ContaIRPFDTO>("ContasIRPF"));

        /// <summary>
        /// The account with the id; null for a null or unknown id.
        /// </summary>
        public ContaIRPFDTO ConsultaContaPorId(int? id)
        {
            return id == null ? null : Contas.FirstOrDefault(c => c.Id == id.Value);
        }

        /// <summary>
        /// Highest classification sequence among the children of the account (among the
        /// first-grade accounts when it is null); 0 when it has none.
        /// </summary>
        public int MaiorSequenciaClassificacao(ContaIRPFDTO contaMae)
        {
            var idContaMae = contaMae?.Id;
            var filhas = Contas.Where(c => c.IdContaMae == idContaMae).ToList();
            return filhas.Count == 0 ? 0 : filhas.Max(c => c.SequenciaClassificacao);
        }

        public override void Reinicia()
        {
            contas = null;
        }

        protected override void Carrega()
        {
            contas = CarregaLista<ContaIRPFDTO>("ContasIRPF");
        }
    }
}
