/*
 * Carries an opening stock balance for one item in one storage location. It holds the quantity,
 * average cost and value, the reference date and timestamp, the user id and a history text.
 */
using System;

namespace Domain.dto
{
    /// <summary>
    /// Opening stock balance of an item in a storage location.
    /// </summary>
    public class ImplantacaoDeEstoqueDTO
    {
        public int IdLocal { get; set; }
        public int IdItem { get; set; }
        public int Idusuario { get; set; }
        public string NomeDoItem { get; set; }
        public string Unidade { get; set; }
        public string Natureza { get; set; }
        public DateTime DataReferencia { get; set; }
        public DateTime DataEHora { get; set; }
        public decimal Quantidade { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal Valor { get; set; }
        public string Historico { get; set; }
    }
}
