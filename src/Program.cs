using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.viewModel;
using Presentation.Infra.Context;
using WebserviceClients.Rest;

namespace IxsaVan
{
    public static class Program
    {
        /// <summary>
        /// Reads the server address and the credentials from App.config, signs in and runs the
        /// main form.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var configuracao = ConfigurationManager.AppSettings;
            FPrincipal principal;
            try
            {
                principal = Inicia(configuracao["EnderecoDoServidor"], configuracao["Usuario"], configuracao["Senha"]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.GetBaseException().Message, Context.NomeDoAplicativo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.Run(principal);
        }

        /// <summary>
        /// Signs in on the server at the given address, loads the shared caches (so a server
        /// failure shows here) and builds the main form.
        /// </summary>
        public static FPrincipal Inicia(string enderecoDoServidor, string usuario, string senha)
        {
            // Under Mono the bindings follow INotifyPropertyChanged only through this provider;
            // screens that bind to themselves need it before any view model registers it.
            ProvedorDeEventosDeAlteracao.Registra();
            RestClient.EnderecoDoServidor = enderecoDoServidor;
            Login.Entra(usuario, senha);
            Cache.Atualiza(new List<CacheBase>
            {
                Cache.ParametroDeSistemaCache,
                Cache.EmpresaCache,
                Cache.ContaContabilCache,
                Cache.ContaIRPFCache,
                Cache.ItemDeEstoqueCache,
                Cache.LocalDeArmazenagemCache,
                Cache.AnoAgricolaCache,
                Cache.UnidadeDeNegocioCache,
                Cache.ClienteFornecedorCache,
                Cache.CategoriaDeClienteFornecedorCache,
                Cache.MunicipioCache,
                Cache.UnidadeDeMedidaCache
            });
            return new FPrincipal();
        }
    }
}
