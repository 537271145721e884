using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Account of the chart of accounts. Classificacao is the parent's classification followed by
    /// SequenciaClassificacao zero-padded to DigitosDoGrau (e.g. "1.02.004"); only accounts of the
    /// deepest grade carry a short code (CodigoReduzido) and take postings.
    /// </summary>
    public class ContaContabilDTO
    {
        public int Id { get; set; }
        public byte[] TimeStamp { get; set; }
        public bool Ativa { get; set; }
        public int CodigoReduzido { get; set; }
        public string Classificacao { get; set; }
        public int SequenciaClassificacao { get; set; }
        public int Grau { get; set; }
        public int DigitosDoGrau { get; set; }
        public string Nome { get; set; }
        public int? IdContaMae { get; set; }
        public string NomeDaContaMae { get; set; }
        public string ClassificacaoDaContaMae { get; set; }
        public string Natureza { get; set; }
        public string NivelDeAcesso { get; set; }
        public string GrupoDoDRE { get; set; }
        public bool IsEbitda { get; set; }
        public string GrupoDeOrcamentoAgricola { get; set; }
        public string TipoDeCustoVariavel { get; set; }
        public string ClassificacaoDestino { get; set; }
        public int? IdContaIRPF { get; set; }
        public string NomeDaContaIRPF { get; set; }
        public int? IdContaDaDfc { get; set; }
        public string NomeDaContaDaDfc { get; set; }
        public string Finalidade { get; set; }
        public bool ExigeCentroDeCustos { get; set; }
        public bool ExigeUnidadeDeNegocios { get; set; }

        /// <summary>
        /// The account's DRE group is a cost group (e.g. "CUSTOS").
        /// </summary>
        public bool IsCustos => GrupoDoDRE?.IndexOf("CUSTOS", StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>
        /// The account's DRE group is an expense group (e.g. "DESPESAS OPERACIONAIS", "OUTRAS
        /// DESPESAS").
        /// </summary>
        public bool IsDespesas => GrupoDoDRE?.IndexOf("DESPESAS", StringComparison.OrdinalIgnoreCase) >= 0;
    }
}
