// Stand-in for the outside DataLink client library "DorbeRen", which no package registry serves.
// Each call asks the ERP server (here the server stand-in) through RestClient: the fields of an
// agricultural year and farm, one field by id, and the stock balance report.
using System.Collections.Generic;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using WebserviceClients.Rest;

namespace DorbeRen
{
    public static class DataLinkProxy
    {
        public static class DataLink
        {
            public static List<LavouraProxy> ListaLavourasProxy(int idAnoAgricola, int idFazenda)
            {
                return RestClient.Get<List<LavouraProxy>>("DataLink/ListaLavourasProxy", idAnoAgricola, idFazenda);
            }

            /// <summary>
            /// A field that is not registered comes back with Id 0.
            /// </summary>
            public static LavouraProxy ConsultaLavouraProxy(int id)
            {
                return RestClient.Get<LavouraProxy>("DataLink/ConsultaLavouraProxy", id);
            }

            /// <summary>
            /// The balance of each item of the filter's groups at its locations on its date.
            /// </summary>
            public static RelatorioDeEstoqueDTO ConsultaRelatorioDeEstoque(FiltroDoRelatorioDeEstoqueDTO filtro)
            {
                return RestClient.Post<RelatorioDeEstoqueDTO>("DataLink/ConsultaRelatorioDeEstoque", filtro);
            }
        }
    }
}
