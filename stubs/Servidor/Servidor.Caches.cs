using System.Collections.Generic;
using DataTransfer.DTO;
using Domain.entity;

namespace Servidor
{
    /// <summary>
    /// The lists the client's caches load from CachesAPI/&lt;name&gt;.
    /// </summary>
    public partial class Servidor
    {
        partial void RegistraRotasDeCaches()
        {
            Rota("CachesAPI/ContasContabeis", r => Dados.ContasContabeis);
            Rota("CachesAPI/ContasIRPF", r => Dados.ContasIRPF);
            Rota("CachesAPI/GrausDoPlanoDeContas", r => Dados.GrausDoPlanoDeContas);
            Rota("CachesAPI/ParametrosDeSistema", r => Dados.ParametrosDeSistema);
            Rota("CachesAPI/Empresas", r => Dados.Empresas);
            Rota("CachesAPI/AnosAgricolas", r => Dados.AnosAgricolas);
        }
    }

    public partial class Dados
    {
        public List<ContaContabilDTO> ContasContabeis { get; set; } = new List<ContaContabilDTO>();
        public List<ContaIRPFDTO> ContasIRPF { get; set; } = new List<ContaIRPFDTO>();
        public List<GrauDeContaContabil> GrausDoPlanoDeContas { get; set; } = new List<GrauDeContaContabil>();
        public List<ParametroDeSistemaDTO> ParametrosDeSistema { get; set; } = new List<ParametroDeSistemaDTO>();
        public List<EmpresaDTO> Empresas { get; set; } = new List<EmpresaDTO>();
        public List<AnoAgricolaDTO> AnosAgricolas { get; set; } = new List<AnoAgricolaDTO>();
    }
}
