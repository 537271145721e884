using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A document linked to a record (Origem and IdOrigem): its file name, description and when it
    /// was linked.
    /// </summary>
    public class PropriedadesDeDocumentoCompartilhadoDTO
    {
        public int Id { get; set; }
        public string Origem { get; set; }
        public int IdOrigem { get; set; }
        public string NomeDoArquivo { get; set; }
        public string Descricao { get; set; }
        public DateTime DataDeInclusao { get; set; }
    }
}
