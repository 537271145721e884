using System;
using System.Collections.Generic;
using System.Globalization;
using DataTransfer.DTO;
using Newtonsoft.Json;
using WebserviceClients.Rest;

namespace Facilities.classes
{
    /// <summary>
    /// The signed-in user's session: its id, the operations the server granted and the user's
    /// preferences, which the server keeps per user.
    /// </summary>
    public static class Login
    {
        private static SessaoDTO sessao;

        public static string SessionId => sessao?.SessionId;

        public static SessaoDTO.UsuarioDTO Usuario => sessao?.Usuario;

        public static int IdUsuario => sessao?.Usuario?.Id ?? 0;

        /// <summary>
        /// Asks the server for a session; a refusal raises the server's message.
        /// </summary>
        public static void Entra(string usuario, string senha)
        {
            sessao = null;
            sessao = RestClient.Post<SessaoDTO>("AdministracaoAPI/Login/Entra", new { Usuario = usuario, Senha = senha });
        }

        public static bool PodeAcessar(int idOperacao)
        {
            return sessao != null && sessao.Operacoes.Contains(idOperacao);
        }

        public static string GetPreferencia(string nome, string valorPadrao)
        {
            return sessao != null && sessao.Preferencias.TryGetValue(nome, out var valor) && valor != null ? valor : valorPadrao;
        }

        public static int GetPreferenciaAsInt(string nome, int valorPadrao = 0)
        {
            return int.TryParse(GetPreferencia(nome, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out var valor) ? valor : valorPadrao;
        }

        public static DateTime? GetPreferenciaAsNullableDateTime(string nome)
        {
            return DateTime.TryParse(GetPreferencia(nome, null), CultureInfo.InvariantCulture, DateTimeStyles.None, out var valor) ? valor : (DateTime?)null;
        }

        /// <summary>
        /// Stores the preference for this user on the server and in the session; lists are kept
        /// as JSON. Returns whether the server accepted it.
        /// </summary>
        public static bool SetPreferencia(string nome, object valor)
        {
            string texto;
            if (valor == null || valor is string)
            {
                texto = (string)valor;
            }
            else if (valor is DateTime data)
            {
                texto = data.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            else if (valor is IConvertible)
            {
                texto = Convert.ToString(valor, CultureInfo.InvariantCulture);
            }
            else
            {
                texto = JsonConvert.SerializeObject(valor);
            }
            sessao.Preferencias[nome] = texto;
            try
            {
                RestClient.Post("AdministracaoAPI/Preferencias/Salva", new KeyValuePair<string, string>(nome, texto));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
