/*
 * The constructor builds the main window's menu and wires each entry to a handler that opens one
 * screen. The registration screens and the input application card open as modal dialogs that are
 * disposed when closed. The ledger, the stock cards and the invoices open as MDI children that can
 * stay open side by side. The title and the ledger's starting filter are read from Login, so the
 * session must be filled before this form is built.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using IxsaVan.cadastro.Views;
using IxsaVan.contabil.Views;
using IxsaVan.controleAgricola;
using IxsaVan.estoques.Views;
using IxsaVan.faturamento.Views;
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
            // Each top-level entry takes its submenu items as trailing arguments, and the third
            // argument of each leaf item is its Click handler.
            this.menu.Items.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("Cadastros", null,
                    new ToolStripMenuItem("010 - Clientes, fornecedores e funcionários", null, clientesFornecedores_Click),
                    new ToolStripMenuItem("040 - Unidade de medida", null, unidadeDeMedida_Click)),
                new ToolStripMenuItem("Contabilidade", null,
                    new ToolStripMenuItem("032 - Razão contábil", null, razaoContabil_Click)),
                new ToolStripMenuItem("Estoques", null,
                    new ToolStripMenuItem("043 - Fichas de movimentação do estoque", null, fichasDeEstoque_Click)),
                new ToolStripMenuItem("Faturamento", null,
                    new ToolStripMenuItem("086 - Faturamento", null, faturamento_Click)),
                new ToolStripMenuItem("Controle agrícola", null,
                    new ToolStripMenuItem("095 - Ficha de aplicação de insumos", null, fichaDeAplicacaoDeInsumos_Click))
            });
            // Registering the strip as MainMenuStrip lets the menus of MDI children merge into it.
            // Adding it to Controls is what makes it visible.
            this.MainMenuStrip = this.menu;
            this.Controls.Add(this.menu);
            this.IsMdiContainer = true;
            // This size applies only when the window is restored, because it opens maximized.
            this.Size = new System.Drawing.Size(1024, 700);
            this.WindowState = FormWindowState.Maximized;
            // Login.Usuario must already be set, because its name is read here.
            this.Text = Context.NomeDoAplicativo + " - " + Login.Usuario.Nome;
        }

        private void clientesFornecedores_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes. The using block then disposes it, because
            // a form shown modally is not disposed when it closes.
            using (var view = new ClienteFornecedorView(new ClienteFornecedorDTO(), false))
            {
                view.ShowDialog(this);
            }
        }

        private void unidadeDeMedida_Click(object sender, EventArgs e)
        {
            using (var view = new UnidadeDeMedidaView(new UnidadeDeMedidaDTO()))
            {
                view.ShowDialog(this);
            }
        }

        /// <summary>
        /// The ledger opens on the account and companies the user chose last (preferences the
        /// ledger's view model writes); no companies means all of them.
        /// </summary>
        private void razaoContabil_Click(object sender, EventArgs e)
        {
            // The preference text is parsed as a JSON array, so "[3,5]" selects companies 3 and 5,
            // and the "[]" passed with the key parses to an empty list.
            var filtro = new FiltroDoRazaoContabilDTO
            {
                IdContaContabil = Login.GetPreferenciaAsInt("SELECIONA_CONTA_CONTABIL_ID"),
                IdsEmpresas = JsonConvert.DeserializeObject<List<int>>(Login.GetPreferencia("IDS_EMPRESAS", "[]"))
            };
            // Shown modelessly inside this window, so Windows Forms disposes the form when the
            // user closes it.
            new RazaoContabilView(filtro) { MdiParent = this }.Show();
        }

        private void fichasDeEstoque_Click(object sender, EventArgs e)
        {
            new FichaDeEstoqueView { MdiParent = this }.Show();
        }

        private void faturamento_Click(object sender, EventArgs e)
        {
            new FaturasView { MdiParent = this }.Show();
        }

        private void fichaDeAplicacaoDeInsumos_Click(object sender, EventArgs e)
        {
            // Opens on a new DTO and an empty string list, shown modally and disposed like the
            // other dialogs.
            using (var view = new FEditaFichaDeAplicacaoDeInsumos(new FichaDeAplicacaoDeInsumosDTO(), new List<string>(), false))
            {
                view.ShowDialog(this);
            }
        }
    }
}
