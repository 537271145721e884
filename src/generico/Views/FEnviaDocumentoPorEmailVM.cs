using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using DataTransfer.DTO;
using Infra.Email;
using IxsaVan.viewModel;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// One e-mail with one file attached, sent through the given account: the user reviews the
    /// recipients (separated by ';'), the subject and the body before sending.
    /// </summary>
    public class FEnviaDocumentoPorEmailVM : VmBase
    {
        private readonly ContaDeEmailDTO conta;
        private readonly string remetente;

        public string Destinatario { get; set; }
        public string Assunto { get; set; }
        public string Corpo { get; set; }
        public string NomeDoArquivo { get; }

        public FEnviaDocumentoPorEmailVM(ContaDeEmailDTO conta, string remetente, string destinatario, string assunto, string corpo, string nomeDoArquivo)
        {
            this.conta = conta;
            this.remetente = remetente;
            Destinatario = destinatario;
            Assunto = assunto;
            Corpo = corpo;
            NomeDoArquivo = nomeDoArquivo;
        }

        public void Envia()
        {
            var parametros = new ParametrosParaEMail
            {
                Host = conta.ServidorSMTP,
                Porta = conta.Porta,
                NomeDoUsuario = conta.Usuario,
                Senha = conta.Senha,
                Token = conta.Token,
                IsSslHabilitado = conta.IsSslHabilitado,
                Remetente = remetente,
                Assunto = Assunto,
                // The body is sent as HTML, so the lines typed become line breaks.
                Texto = (Corpo ?? String.Empty).Replace("\r\n", "<br/>").Replace("\n", "<br/>"),
                Destinatarios = (Destinatario ?? String.Empty).Split(';').ToList(),
                EmailsParaResposta = conta.EmailParaResposta
            };
            new EmailSender().Send(parametros, new List<Attachment> { new Attachment(NomeDoArquivo) });
        }
    }
}
