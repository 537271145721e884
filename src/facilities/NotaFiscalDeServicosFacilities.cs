/*
 * Builds the validation address template for a service-invoice platform. For the first four
 * platforms, it reads the base address from the system parameter cache and appends a format
 * template whose placeholders the caller fills with string.Format. The national platform uses a
 * fixed public address, and any other value returns null.
 */
using System;
using Constants.VO;
using static Facilities.Caches.Cache;

namespace IxsaVan.facilities
{
    public class NotaFiscalDeServicosFacilities 
    {
        public string MontaUrlDeValidacao(PlataformaNFSeVO plataforma)
        {
            // Appends four placeholders, filled in order with the provider's tax id, the invoice
            // number, the authenticity code and the issue date.
            string montaUrlDeValidacaoElotech()
            {
                string baseURL = ParametroDeSistemaCache.ValorDeParametro("ENDERECO_VISUALIZACAO_NFSE");
                // A missing or empty parameter stops the build with an error that sends the user
                // to the parameter screen.
                if (string.IsNullOrEmpty(baseURL))
                    throw new Exception("Endereço de visualização da Nota Fiscal de Serviços não definido. Verifique a tela de parâmetros do sistema!");
                return baseURL + "?cpfCnpjPrestador={0}&numeroNFSe={1}&codigoAutenticidade={2}&dataEmissao={3}";
            }

            // This and the next two builders are identical: each appends "/{0}" for a single
            // identifier.
            string montaUrlDeValidacaoSonner()
            {
                string baseURL = ParametroDeSistemaCache.ValorDeParametro("ENDERECO_VISUALIZACAO_NFSE");
                if (string.IsNullOrEmpty(baseURL))
                    throw new Exception("Endereço de visualização da Nota Fiscal de Serviços não definido. Verifique a tela de parâmetros do sistema!");
                return baseURL + "/{0}";
            }

            string montaUrlDeValidacaoGif()
            {
                string baseURL = ParametroDeSistemaCache.ValorDeParametro("ENDERECO_VISUALIZACAO_NFSE");
                if (string.IsNullOrEmpty(baseURL))
                    throw new Exception("Endereço de visualização da Nota Fiscal de Serviços não definido. Verifique a tela de parâmetros do sistema!");
                return baseURL + "/{0}";
            }

            string montaUrlDeValidacaoBethaSistemas()
            {
                string baseURL = ParametroDeSistemaCache.ValorDeParametro("ENDERECO_VISUALIZACAO_NFSE");
                if (string.IsNullOrEmpty(baseURL))
                    throw new Exception("Endereço de visualização da Nota Fiscal de Serviços não definido. Verifique a tela de parâmetros do sistema!");
                return baseURL + "/{0}";
            }

            if (plataforma == PlataformaNFSeVO.Elotech)
                return montaUrlDeValidacaoElotech();
            if (plataforma == PlataformaNFSeVO.Sonner)
                return montaUrlDeValidacaoSonner();
            if (plataforma == PlataformaNFSeVO.Gif)
                return montaUrlDeValidacaoGif();
            if (plataforma == PlataformaNFSeVO.BethaSistemas)
                return montaUrlDeValidacaoBethaSistemas();
            // This address is a literal and ignores the parameter, so it has no placeholders to
            // format.
            if (plataforma == PlataformaNFSeVO.Nacional)
                return "https://www.nfse.gov.br/ConsultaPublica";
            return null;
        }
    }
}
