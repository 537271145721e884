using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Request for a superior's approval of an operation. Dados holds the operation serialized as
    /// JSON, so it can be carried out once approved.
    /// </summary>
    public class AprovacaoDTO
    {
        public string CodigoDaOperacao { get; set; }
        public string CodigoDaSituacao { get; set; }
        public string Dados { get; set; }
        public DateTime DataDaSolicitacao { get; set; }
        public EmpresaDTO Empresa { get; set; }
        public UsuarioDTO UsuarioSolicitante { get; set; }

        public class EmpresaDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        public class UsuarioDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }
    }
}
