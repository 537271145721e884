using System;

namespace DataTransfer.Proxy
{
    /// <summary>
    /// A supplier's invoice as listed for selection (e.g. sales returns).
    /// </summary>
    public class NotaFiscalDeFornecedorProxy
    {
        public int Id { get; set; }

        public int NumeroNotaFiscal { get; set; }

        public DateTime DataDeEntrada { get; set; }

        public string NomeDoFornecedor { get; set; }

        public decimal ValorLiquido { get; set; }
    }
}
