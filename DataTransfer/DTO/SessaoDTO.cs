using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// What the server answers to a sign-in: the session, the user, the operations the user may
    /// perform and the user's preferences.
    /// </summary>
    public class SessaoDTO
    {
        public string SessionId { get; set; }
        public UsuarioDTO Usuario { get; set; }
        public List<int> Operacoes { get; set; } = new List<int>();
        public Dictionary<string, string> Preferencias { get; set; } = new Dictionary<string, string>();

        public class UsuarioDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }
    }
}
