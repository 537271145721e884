using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A receivable forecast. FormaDeBaixa carries the user's choice of how an invoice instalment
    /// settles it ("Atualizar o valor" or "Excluir").
    /// </summary>
    public class PrevisaoDeContaAReceberDTO
    {
        public int Id { get; set; }
        public int IdEmpresa { get; set; }
        public DateTime DataVencimento { get; set; }
        public decimal Valor { get; set; }
        public string Observacoes { get; set; }
        public string FormaDeBaixa { get; set; }
    }
}
