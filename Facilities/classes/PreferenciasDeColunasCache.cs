using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Domain.entity;
using WebserviceClients.Rest;

namespace Facilities.classes
{
    /// <summary>
    /// The signed-in user's column preferences, per screen. A column is known by the name of the
    /// property it shows (its Name when it shows none), so renaming a header keeps the choice.
    /// </summary>
    public static class PreferenciasDeColunasCache
    {
        private static readonly Dictionary<string, List<PreferenciaDeColuna>> preferenciasPorTela = new Dictionary<string, List<PreferenciaDeColuna>>(StringComparer.Ordinal);
        private static int idUsuarioDasPreferencias;

        /// <summary>
        /// Shows or hides the grid's columns as the user chose; columns without a preference are
        /// left as they are.
        /// </summary>
        public static void AplicaPreferencias(string nomeDaTela, DataGridViewColumnCollection colunas)
        {
            var preferencias = preferenciasDaTela(nomeDaTela);
            foreach (DataGridViewColumn coluna in colunas)
            {
                var nomeDaColuna = string.IsNullOrEmpty(coluna.DataPropertyName) ? coluna.Name : coluna.DataPropertyName;
                var preferencia = preferencias.FirstOrDefault(p => p.NomeDaColuna == nomeDaColuna);
                if (preferencia != null)
                {
                    coluna.Visible = preferencia.IsVisivel;
                }
            }
        }

        /// <summary>
        /// The screen's preferences as the server has them now, in a new list the caller may
        /// change and hand to SalvaPreferencias.
        /// </summary>
        public static List<PreferenciaDeColuna> RecuperaPreferencias(string nomeDaTela)
        {
            return RestClient.Get<List<PreferenciaDeColuna>>("CachesAPI/PreferenciasDeColunas", nomeDaTela) ?? new List<PreferenciaDeColuna>();
        }

        /// <summary>
        /// Saves the preferences on the server and keeps them for the screens they belong to.
        /// </summary>
        public static void SalvaPreferencias(List<PreferenciaDeColuna> preferencias)
        {
            RestClient.Post("CachesAPI/SalvaPreferenciasDeColunas", preferencias);
            descartaSeOutroUsuario();
            foreach (var tela in preferencias.Where(p => p.NomeDaTela != null).GroupBy(p => p.NomeDaTela))
            {
                preferenciasPorTela[tela.Key] = tela.ToList();
            }
        }

        private static List<PreferenciaDeColuna> preferenciasDaTela(string nomeDaTela)
        {
            descartaSeOutroUsuario();
            if (!preferenciasPorTela.TryGetValue(nomeDaTela, out var preferencias))
            {
                preferencias = RecuperaPreferencias(nomeDaTela);
                preferenciasPorTela[nomeDaTela] = preferencias;
            }
            return preferencias;
        }

        private static void descartaSeOutroUsuario()
        {
            if (idUsuarioDasPreferencias != Login.IdUsuario)
            {
                preferenciasPorTela.Clear();
                idUsuarioDasPreferencias = Login.IdUsuario;
            }
        }
    }
}
