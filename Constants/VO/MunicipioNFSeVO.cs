using System.Collections.Generic;
using System.Linq;

namespace Constants.VO
{
    /// <summary>
    /// Municipality in which a company issues its service invoices, with the platform that
    /// municipality uses. Codigo is the IBGE code, which is what the company record keeps in
    /// MunicipioNFSe.
    /// </summary>
    public class MunicipioNFSeVO
    {
        private static readonly List<MunicipioNFSeVO> municipios = new List<MunicipioNFSeVO>
        {
            new MunicipioNFSeVO("4115200", "Maringá/PR", PlataformaNFSeVO.Elotech),
            new MunicipioNFSeVO("4204608", "Criciúma/SC", PlataformaNFSeVO.BethaSistemas)
        };

        public string Codigo { get; }
        public string Nome { get; }
        /// <summary>
        /// Null when the municipality is not one the system issues invoices for.
        /// </summary>
        public PlataformaNFSeVO Plataforma { get; }

        public MunicipioNFSeVO(string codigo, string nome, PlataformaNFSeVO plataforma)
        {
            Codigo = codigo;
            Nome = nome;
            Plataforma = plataforma;
        }

        /// <summary>
        /// Never returns null: an empty or unknown code gives a municipality without a platform,
        /// which callers report as not configured.
        /// </summary>
        public static MunicipioNFSeVO Municipio(string codigo)
        {
            var codigoLimpo = codigo?.Trim();
            var municipio = municipios.FirstOrDefault(m => m.Codigo == codigoLimpo);
            return municipio ?? new MunicipioNFSeVO(codigoLimpo, codigoLimpo, null);
        }
    }
}
