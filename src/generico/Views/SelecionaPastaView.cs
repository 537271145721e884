/*
 * Shows the given folders as a tree built on Load and returns the folder the user confirms.
 * adicionaPastas walks the list recursively from the roots, sorts each level by Nome, tags each
 * node with its folder and selects the node whose Id matches idPasta. OK and a double-click both
 * read the selected node's Tag into PastaSelecionada and close through Fecha(true).
 */
using DataTransfer.Proxy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// Modal folder tree; PastaSelecionada is the chosen folder after OK.
    /// </summary>
    public class SelecionaPastaView : GenericFormModal
    {
        private readonly List<PastaProxy> pastas;
        private readonly int idPasta;

        public PastaProxy PastaSelecionada { get; private set; }

        public SelecionaPastaView(IEnumerable<PastaProxy> pastas, int idPasta)
            : this("Selecione a pasta", pastas, idPasta)
        {
        }

        /// <summary>
        /// idPasta is the folder selected when the dialog opens.
        /// </summary>
        public SelecionaPastaView(string titulo, IEnumerable<PastaProxy> pastas, int idPasta)
        {
            InitializeComponent();
            Text = titulo;
            // Copied to a list because the tree-building queries enumerate it many times.
            this.pastas = pastas.ToList();
            this.idPasta = idPasta;
        }

        private void view_Load(object sender, EventArgs e)
        {
            adicionaPastas(tvPastas.Nodes, null);
            // Expanded after the whole tree is built, so every level, including the selected node,
            // is visible when the dialog opens.
            tvPastas.ExpandAll();
        }

        /// <summary>
        /// A folder whose parent is not in the list goes at the top of the tree.
        /// </summary>
        private void adicionaPastas(TreeNodeCollection nos, PastaProxy pastaPai)
        {
            // Example: with folders 1 (parent 0), 2 and 3 (parent 1), no folder has Id 0, so 1 is
            // the only root and 2 and 3 go under it, in Nome order.
            var filhas = pastaPai == null
                ? pastas.Where(p => pastas.All(o => o.Id != p.IdPastaPai))
                : pastas.Where(p => p.IdPastaPai == pastaPai.Id);
            foreach (var pasta in filhas.OrderBy(p => p.Nome))
            {
                var no = nos.Add(pasta.Nome);
                no.Tag = pasta;
                // The preselection is set while the nodes are added.
                if (pasta.Id == idPasta) tvPastas.SelectedNode = no;
                adicionaPastas(no.Nodes, pasta);
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // With no folder there is nothing to return, so the dialog stays open.
            if (tvPastas.SelectedNode == null) return;
            PastaSelecionada = (PastaProxy)tvPastas.SelectedNode.Tag;
            Fecha(true);
        }

        private void tvPastas_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Goes through btOk_Click, so a double-click returns the selected node the same way as
            // OK.
            btOk_Click(btOk, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private TreeView tvPastas;
        private Button btOk;
        private Button btCancelar;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.tvPastas = new TreeView();
            this.btOk = new Button();
            this.btCancelar = new Button();
            this.SuspendLayout();
            // 
            // tvPastas
            // 
            this.tvPastas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvPastas.HideSelection = false;
            this.tvPastas.Location = new Point(12, 12);
            this.tvPastas.Name = "tvPastas";
            this.tvPastas.Size = new Size(356, 310);
            this.tvPastas.TabIndex = 0;
            this.tvPastas.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tvPastas_NodeMouseDoubleClick);
            // 
            // btOk
            // 
            this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOk.Location = new Point(214, 332);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(74, 22);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "&Ok";
            this.btOk.Click += new EventHandler(this.btOk_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.Location = new Point(294, 332);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(74, 22);
            this.btCancelar.TabIndex = 2;
            this.btCancelar.Text = "&Cancelar";
            // 
            // SelecionaPastaView
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(380, 364);
            this.Controls.Add(this.tvPastas);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancelar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelecionaPastaView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.view_Load);
            this.ResumeLayout(false);
        }
    }
}
