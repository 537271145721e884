using System.Collections.Generic;
using System.Linq;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Chart of accounts of the cash flow statement (DFC): groups, each with its accounts.
    /// </summary>
    public class PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO
    {
        public List<Grupo> Grupos { get; set; } = new List<Grupo>();

        /// <summary>
        /// Finds an account by id in any group; null when there is none.
        /// </summary>
        public Conta ConsultaConta(int id)
        {
            return Grupos?.Where(g => g.Contas != null).SelectMany(g => g.Contas).FirstOrDefault(c => c.Id == id);
        }

        public class Grupo
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public List<Conta> Contas { get; set; } = new List<Conta>();
        }

        public class Conta
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }
    }
}
