using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The account tree of the budget, from which one Conta is picked.
    /// </summary>
    public class HierarquiaDeContasDoBudgetDTO
    {
        /// <summary>
        /// The accounts at the top of the tree.
        /// </summary>
        public List<Conta> Contas { get; set; } = new List<Conta>();

        public class Conta
        {
            public int Id { get; set; }
            public string Codigo { get; set; }
            public string Nome { get; set; }

            /// <summary>
            /// Level in the tree: 1 for the top accounts, 2 for their children, and so on.
            /// </summary>
            public int Grau { get; set; }

            public List<Conta> Contas { get; set; } = new List<Conta>();
        }
    }
}
