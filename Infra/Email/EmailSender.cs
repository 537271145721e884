/*
 * Checks the account and recipients, builds one UTF-8 HTML MailMessage from ParametrosParaEMail
 * and sends it over SMTP with the account's own credentials. The checks run in order (parameters,
 * host, login, recipients), so the first missing setting is the one reported. The private
 * enderecos helper turns the recipient list and the reply-to text into addresses, dropping blank
 * entries. The message and the SMTP client are each disposed by a using block once sending ends or
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace Infra.Email
{
    /// <summary>
    /// Sends one HTML message through the SMTP account described by ParametrosParaEMail.
    /// </summary>
    public class EmailSender
    {
        /// <summary>
        /// Sends the message with the attachments, then disposes them so their files are released.
        /// Blank recipients are skipped; with no recipient left, nothing is sent and an exception
        /// is thrown. SMTP failures surface as exceptions.
        /// </summary>
        public void Send(ParametrosParaEMail parametros, IEnumerable<Attachment> anexos)
        {
            if (parametros == null)
                throw new ArgumentNullException(nameof(parametros));
            if (string.IsNullOrWhiteSpace(parametros.Host))
                throw new Exception("Servidor SMTP não informado!");
            if (string.IsNullOrWhiteSpace(parametros.NomeDoUsuario))
                throw new Exception("Usuário da conta de e-mail não informado!");

            // Recipients are parsed before the message exists, so a malformed address throws a
            // FormatException from MailAddress and nothing is built or sent.
            var destinatarios = enderecos(parametros.Destinatarios);
            if (!destinatarios.Any())
                throw new Exception("Nenhum destinatário informado!");

            using (var mensagem = new MailMessage())
            {
                // The login doubles as the From address; Remetente only adds the display name
                // shown beside it.
                mensagem.From = string.IsNullOrWhiteSpace(parametros.Remetente)
                    ? new MailAddress(parametros.NomeDoUsuario.Trim())
                    : new MailAddress(parametros.NomeDoUsuario.Trim(), parametros.Remetente);
                foreach (var destinatario in destinatarios)
                    mensagem.To.Add(destinatario);
                // A null EmailsParaResposta becomes an empty string, whose split yields one empty
                // entry that enderecos drops, so no reply-to is added.
                foreach (var resposta in enderecos((parametros.EmailsParaResposta ?? string.Empty).Split(';')))
                    mensagem.ReplyToList.Add(resposta);

                mensagem.Subject = parametros.Assunto ?? string.Empty;
                mensagem.SubjectEncoding = Encoding.UTF8;
                mensagem.Body = parametros.Texto ?? string.Empty;
                mensagem.BodyEncoding = Encoding.UTF8;
                mensagem.IsBodyHtml = true;

                if (anexos != null)
                {
                    foreach (var anexo in anexos)
                        mensagem.Attachments.Add(anexo);
                }

                // Port 0 means "not set": the SMTP default port is used.
                using (var smtp = parametros.Porta > 0 ? new SmtpClient(parametros.Host.Trim(), parametros.Porta) : new SmtpClient(parametros.Host.Trim()))
                {
                    smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                    smtp.EnableSsl = parametros.IsSslHabilitado;
                    smtp.UseDefaultCredentials = false;
                    // A filled Token replaces Senha as the password; when both are null the
                    // credential carries an empty password.
                    var senha = string.IsNullOrEmpty(parametros.Token) ? parametros.Senha : parametros.Token;
                    smtp.Credentials = new NetworkCredential(parametros.NomeDoUsuario.Trim(), senha ?? string.Empty);
                    smtp.Send(mensagem);
                }
            }
        }

        /// <summary>
        /// A null sequence gives an empty list; each kept entry is trimmed before parsing, so
        /// surrounding spaces never fail it.
        /// </summary>
        private static List<MailAddress> enderecos(IEnumerable<string> textos)
        {
            return (textos ?? Enumerable.Empty<string>())
                .Where(t => !string.IsNullOrWhiteSpace(t))
                .Select(t => new MailAddress(t.Trim()))
                .ToList();
        }
    }
}
