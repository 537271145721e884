namespace DataTransfer.DTO
{
    /// <summary>
    /// Accounting coding of an amount: the account and, when the account requires them, the cost
    /// centre and business unit.
    /// </summary>
    public class CodificacaoContabilDTO
    {
        public int IdContaContabil { get; set; }
        public string Classificacao { get; set; }
        public int CodigoReduzido { get; set; }
        public string NomeDaContaContabil { get; set; }
        public int? IdCentroDeCusto { get; set; }
        public int? IdUnidadeDeNegocio { get; set; }

        public CodificacaoContabilDTO Clona()
        {
            return new CodificacaoContabilDTO
            {
                IdContaContabil = IdContaContabil,
                Classificacao = Classificacao,
                CodigoReduzido = CodigoReduzido,
                NomeDaContaContabil = NomeDaContaContabil,
                IdCentroDeCusto = IdCentroDeCusto,
                IdUnidadeDeNegocio = IdUnidadeDeNegocio
            };
        }
    }
}
