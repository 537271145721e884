using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using IxsaVan.contabil.Views;
using Newtonsoft.Json;
using Presentation.Infra.Context;

namespace IxsaVan
{
    /// <summary>
    /// The main MDI form: one menu entry per top-level screen, each opened as an MDI child or as a
    /// dialog, as the screen is made to be shown.
    /// </summary>
    public class FPrincipal : Form
    {
        private readonly MenuStrip menu;

        public FPrincipal()
        {
            this.menu = new MenuStrip();
            this.menu.Items.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("Cadastros"),
                new ToolStripMenuItem("Contabilidade", null,
                    new ToolStripMenuItem("032 - Razão contábil", null, razaoContabil_Click)),
                new ToolStripMenuItem("Estoques"),
                new ToolStripMenuItem("Faturamento"),
                new ToolStripMenuItem("Controle agrícola")
            });
            this.MainMenuStrip = this.menu;
            this.Controls.Add(this.menu);
            this.IsMdiContainer = true;
            this.Size = new System.Drawing.Size(1024, 700);
            this.WindowState = FormWindowState.Maximized;
            this.Text = Context.NomeDoAplicativo + " - " + Login.Usuario.Nome;
        }

        /// <summary>
        /// The ledger opens on the account and companies the user chose last (preferences the
        /// ledger's view model writes); no companies means all of them.
        /// </summary>
        private void razaoContabil_Click(object sender, EventArgs e)
        {
            var filtro = new FiltroDoRazaoContabilDTO
            {
                IdContaContabil = Login.GetPreferenciaAsInt("SELECIONA_CONTA_CONTABIL_ID"),
                IdsEmpresas = JsonConvert.DeserializeObject<List<int>>(Login.GetPreferencia("IDS_EMPRESAS", "[]"))
            };
            new RazaoContabilView(filtro) { MdiParent = this }.Show();
        }
    }
}
