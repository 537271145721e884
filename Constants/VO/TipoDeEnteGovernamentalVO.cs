using System.Collections.Generic;

namespace Constants.VO
{
    /// <summary>
    /// Kind of government body (tpEnteGov of the NF-e and NFS-e layouts).
    /// </summary>
    public class TipoDeEnteGovernamentalVO
    {
        public int Codigo { get; }
        public string Nome { get; }

        public TipoDeEnteGovernamentalVO(int codigo, string nome)
        {
            Codigo = codigo;
            Nome = nome;
        }

        /// <summary>
        /// A new list on every read, for binding to a combo box (Codigo as value, Nome as text).
        /// </summary>
        public static List<TipoDeEnteGovernamentalVO> Tipos => new List<TipoDeEnteGovernamentalVO>
        {
            new TipoDeEnteGovernamentalVO(1, "União"),
            new TipoDeEnteGovernamentalVO(2, "Estado"),
            new TipoDeEnteGovernamentalVO(3, "Distrito Federal"),
            new TipoDeEnteGovernamentalVO(4, "Município")
        };
    }
}
