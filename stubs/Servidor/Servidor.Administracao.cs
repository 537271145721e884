using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    /// <summary>
    /// Part of the stand-in for the product's ERP server.
    /// Sign-in and the user's preferences.
    /// </summary>
    public partial class Servidor
    {
        partial void RegistraRotasDeAdministracao()
        {
            Rota("AdministracaoAPI/Login/Entra", Entra);
            Rota("AdministracaoAPI/Preferencias/Salva", SalvaPreferencia);
        }

        private object Entra(Requisicao requisicao)
        {
            var credenciais = requisicao.Corpo<Dictionary<string, string>>();
            var usuario = Dados.Usuarios.FirstOrDefault(u => string.Equals(u.Login, credenciais["Usuario"], StringComparison.OrdinalIgnoreCase));
            if (usuario == null || usuario.Senha != credenciais["Senha"])
            {
                throw new Exception("Usuário ou senha inválidos.");
            }
            var sessionId = Guid.NewGuid().ToString("N");
            sessoes[sessionId] = usuario.Id;
            return new SessaoDTO
            {
                SessionId = sessionId,
                Usuario = new SessaoDTO.UsuarioDTO { Id = usuario.Id, Nome = usuario.Nome },
                Operacoes = usuario.Operacoes,
                Preferencias = usuario.Preferencias
            };
        }

        private object SalvaPreferencia(Requisicao requisicao)
        {
            var preferencia = requisicao.Corpo<KeyValuePair<string, string>>();
            Dados.Usuarios.Single(u => u.Id == requisicao.IdUsuario).Preferencias[preferencia.Key] = preferencia.Value;
            return null;
        }
    }
}
