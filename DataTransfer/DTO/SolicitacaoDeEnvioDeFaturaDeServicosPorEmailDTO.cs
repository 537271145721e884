using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// One invoice to be sent by e-mail: recipients, options, and the files to attach.
    /// </summary>
    public class SolicitacaoDeEnvioDeFaturaDeServicosPorEmailDTO
    {
        public int IdFatura { get; set; }
        public int IdCliente { get; set; }
        public string NomeDoCliente { get; set; }
        /// <summary>
        /// One or more addresses separated by semicolons.
        /// </summary>
        public string Destinatarios { get; set; }
        public bool EnviarBoletoBancario { get; set; }
        public bool AtualizarCadastroDoCliente { get; set; }
        public string NomeDoArquivoDeBoleto { get; set; }
        public List<string> NomesDosArquivoDeNotasFiscais { get; set; } = new List<string>();
        public List<string> NomesDosArquivoDeNotasDeDebito { get; set; } = new List<string>();
        public List<string> NomesDosArquivoDeRecibosDeServicos { get; set; } = new List<string>();
        public BoletoBancarioDTO boleto { get; set; }
    }
}
