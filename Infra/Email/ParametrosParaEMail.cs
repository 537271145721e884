using System.Collections.Generic;

namespace Infra.Email
{
    /// <summary>
    /// The SMTP account and the message that EmailSender sends.
    /// </summary>
    public class ParametrosParaEMail
    {
        public string Host { get; set; }

        public int Porta { get; set; }

        /// <summary>
        /// The account's login, which is also the sender's address.
        /// </summary>
        public string NomeDoUsuario { get; set; }

        public string Senha { get; set; }

        /// <summary>
        /// Access token (app password) of the account; when filled it is sent instead of Senha.
        /// </summary>
        public string Token { get; set; }

        public bool IsSslHabilitado { get; set; }

        /// <summary>
        /// Name shown as the sender, next to the account's address.
        /// </summary>
        public string Remetente { get; set; }

        public string Assunto { get; set; }

        /// <summary>
        /// HTML body.
        /// </summary>
        public string Texto { get; set; }

        public List<string> Destinatarios { get; set; } = new List<string>();

        /// <summary>
        /// Reply-to addresses, separated by ';' when more than one.
        /// </summary>
        public string EmailsParaResposta { get; set; }
    }
}
