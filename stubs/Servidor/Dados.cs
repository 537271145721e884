using System.Collections.Generic;

namespace Servidor
{
    /// <summary>
    /// Part of the stand-in for the product's ERP server.
    /// The server's data, in memory, as loaded from dados.json; each area of the server adds its
    /// lists in its own file.
    /// </summary>
    public partial class Dados
    {
        public List<Usuario> Usuarios { get; set; } = new List<Usuario>();
    }

    public class Usuario
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public List<int> Operacoes { get; set; } = new List<int>();
        public Dictionary<string, string> Preferencias { get; set; } = new Dictionary<string, string>();
    }
}
