using System.Collections.Generic;
using DataTransfer.DTO;

namespace Servidor
{
    /// <summary>
    /// The lists that the client keeps in its caches (Facilities.Caches), read whole.
    /// </summary>
    public partial class Servidor
    {
        partial void RegistraRotasDeCaches()
        {
            Rota("CachesAPI/Empresas", r => Dados.Empresas);
            Rota("CachesAPI/CentrosDeCustosDTO", r => Dados.CentrosDeCustos);
            Rota("CachesAPI/CategoriasDeClientesFornecedores", r => Dados.CategoriasDeClientesFornecedores);
        }
    }

    public partial class Dados
    {
        public List<EmpresaDTO> Empresas { get; set; } = new List<EmpresaDTO>();
        public List<CentroDeCustoDTO> CentrosDeCustos { get; set; } = new List<CentroDeCustoDTO>();
        public List<CategoriaDeClienteFornecedorDTO> CategoriasDeClientesFornecedores { get; set; } = new List<CategoriaDeClienteFornecedorDTO>();
    }
}
