using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using IxsaVan.cadastro.Views;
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
            var cadastros = new ToolStripMenuItem("Cadastros");
            cadastros.DropDownItems.Add("010 - Clientes, fornecedores e funcionários", null, (s, e) => EditaClienteFornecedor());
            cadastros.DropDownItems.Add("040 - Unidade de medida", null, (s, e) => EditaUnidadeDeMedida());
            this.menu.Items.AddRange(new ToolStripItem[]
            {
                cadastros,
                new ToolStripMenuItem("Contabilidade"),
                new ToolStripMenuItem("Estoques"),
                new ToolStripMenuItem("Faturamento", null, new ToolStripMenuItem("086 - Faturamento", null, (s, e) => new faturamento.Views.FaturasView { MdiParent = this }.Show())),
                new ToolStripMenuItem("Controle agrícola")
            });
            this.MainMenuStrip = this.menu;
            this.Controls.Add(this.menu);
            this.IsMdiContainer = true;
            this.Size = new System.Drawing.Size(1024, 700);
            this.WindowState = FormWindowState.Maximized;
            this.Text = Context.NomeDoAplicativo + " - " + Login.Usuario.Nome;
        }

        private void EditaClienteFornecedor()
        {
            using (var view = new ClienteFornecedorView(new ClienteFornecedorDTO(), false))
            {
                view.ShowDialog(this);
            }
        }

        private void EditaUnidadeDeMedida()
        {
            using (var view = new UnidadeDeMedidaView(new UnidadeDeMedidaDTO()))
            {
                view.ShowDialog(this);
            }
        }
    }
}
