using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    /// <summary>
    /// The chart of accounts, in classification order. Accounts of the deepest grade are the
    /// analytic ones (they carry a short code and take postings); the others are synthetic.
    /// </summary>
    public class CacheDeContasContabeis : CacheBase
    {
        private List<ContaContabilDTO> contas;

        public List<ContaContabilDTO> Contas => contas ?? (contas = carregaContas());

        public List<ContaContabilDTO> ContasAtivas => Contas.Where(c => c.Ativa).ToList();

        public List<ContaContabilDTO> ContasAnaliticas
        {
            get
            {
                var maiorGrau = MaiorGrau;
                return Contas.Where(c => c.Grau == maiorGrau).ToList();
            }
        }

        public List<ContaContabilDTO> ContasSinteticas
        {
            get
            {
                var maiorGrau = MaiorGrau;
                return Contas.Where(c => c.Grau < maiorGrau).ToList();
            }
        }

        /// <summary>
        /// Deepest grade of the chart; 0 while there are no accounts.
        /// </summary>
        public int MaiorGrau => Contas.Count == 0 ? 0 : Contas.Max(c => c.Grau);

        /// <summary>
        /// The account with the id; null for a null or unknown id.
        /// </summary>
        public ContaContabilDTO ConsultaContaPorId(int? id)
        {
            return id == null ? null : Contas.FirstOrDefault(c => c.Id == id.Value);
        }

        /// <summary>
        /// The account with the short code; null for 0 (no code) or an unknown code.
        /// </summary>
        public ContaContabilDTO ConsultaContaPorCodigo(int codigoReduzido)
        {
            return codigoReduzido == 0 ? null : Contas.FirstOrDefault(c => c.CodigoReduzido == codigoReduzido);
        }

        /// <summary>
        /// The account whose short code is the value of the system parameter; null when the
        /// parameter is missing or names no account.
        /// </summary>
        public ContaContabilDTO ConsultaContaParametrizada(string nomeDoParametro)
        {
            return ConsultaContaPorCodigo(Cache.ParametroDeSistemaCache.ValorDeParametroAsInt(nomeDoParametro));
        }

        /// <summary>
        /// Highest classification sequence among the children of the account (among the
        /// first-grade accounts when it is null); 0 when it has none.
        /// </summary>
        public int MaiorSequenciaClassificacao(ContaContabilDTO contaMae)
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
            contas = carregaContas();
        }

        private static List<ContaContabilDTO> carregaContas()
        {
            return CarregaLista<ContaContabilDTO>("ContasContabeis")
                .OrderBy(c => c.Classificacao, StringComparer.Ordinal)
                .ToList();
        }
    }
}
