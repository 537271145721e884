/*
 * Builds a TreeView from the nested account hierarchy when the form loads, keeps each Conta in its
 * node's Tag, and then expands every branch. OK and a double click on an allowed node both go
 * through btOk_Click. That handler checks the grade again before setting ContaSelecionada and
 * closing, so ContaSelecionada stays null unless the dialog closes through OK.
 */
using DataTransfer.DTO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// Modal tree of the budget accounts; only accounts of the permitted grade can be chosen.
    /// ContaSelecionada is the chosen account after OK.
    /// </summary>
    public class SelecaoDeContaDoBudgetView : GenericFormModal
    {
        private readonly HierarquiaDeContasDoBudgetDTO hierarquiaDeContas;
        private readonly int grauPermitido;

        public HierarquiaDeContasDoBudgetDTO.Conta ContaSelecionada { get; private set; }

        public SelecaoDeContaDoBudgetView(HierarquiaDeContasDoBudgetDTO hierarquiaDeContas, int grauPermitido)
        {
            InitializeComponent();
            this.hierarquiaDeContas = hierarquiaDeContas;
            this.grauPermitido = grauPermitido;
            // The hint is set here, not in the designer, because it depends on the grade passed
            // in.
            lbGrau.Text = $"Somente contas de grau {grauPermitido} podem ser escolhidas.";
        }

        private void view_Load(object sender, EventArgs e)
        {
            adicionaContas(tvContas.Nodes, hierarquiaDeContas.Contas);
            tvContas.ExpandAll();
        }

        /// <summary>
        /// Accounts that cannot be chosen are shown in grey.
        /// </summary>
        private void adicionaContas(TreeNodeCollection nos, List<HierarquiaDeContasDoBudgetDTO.Conta> contas)
        {
            foreach (var conta in contas)
            {
                // Each account adds its node and then, by recursion, its own Contas beneath it, so
                // the tree depth follows the hierarchy and an account with an empty Contas list
                // becomes a leaf.
                var no = nos.Add(conta.Codigo + " - " + conta.Nome);
                no.Tag = conta;
                if (conta.Grau != grauPermitido) no.ForeColor = SystemColors.GrayText;
                adicionaContas(no.Nodes, conta.Contas);
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // With no account there is nothing to return, so the dialog stays open.
            if (tvContas.SelectedNode == null) return;
            // Every node was created in adicionaContas with a Conta in its Tag, so the cast
            // matches any selected node.
            var conta = (HierarquiaDeContasDoBudgetDTO.Conta)tvContas.SelectedNode.Tag;
            if (conta.Grau != grauPermitido)
            {
                showMessage($"Selecione uma conta de grau {grauPermitido}!");
                return;
            }
            ContaSelecionada = conta;
            Fecha(true);
        }

        /// <summary>
        /// The handler passes the mouse event args on as click args; btOk_Click reads SelectedNode,
        /// not e.Node.
        /// </summary>
        private void tvContas_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A double click on another grade only opens or closes the branch.
            if (((HierarquiaDeContasDoBudgetDTO.Conta)e.Node.Tag).Grau == grauPermitido) btOk_Click(btOk, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private Label lbGrau;
        private TreeView tvContas;
        private Button btOk;
        private Button btCancelar;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lbGrau = new Label();
            this.tvContas = new TreeView();
            this.btOk = new Button();
            this.btCancelar = new Button();
            this.SuspendLayout();
            // 
            // lbGrau
            // 
            this.lbGrau.AutoSize = true;
            this.lbGrau.Location = new Point(12, 12);
            this.lbGrau.Name = "lbGrau";
            // 
            // tvContas
            // 
            this.tvContas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvContas.HideSelection = false;
            this.tvContas.Location = new Point(12, 32);
            this.tvContas.Name = "tvContas";
            this.tvContas.Size = new Size(456, 410);
            this.tvContas.TabIndex = 0;
            this.tvContas.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tvContas_NodeMouseDoubleClick);
            // 
            // btOk
            // 
            this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOk.Location = new Point(314, 452);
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
            this.btCancelar.Location = new Point(394, 452);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(74, 22);
            this.btCancelar.TabIndex = 2;
            this.btCancelar.Text = "&Cancelar";
            // 
            // SelecaoDeContaDoBudgetView
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(480, 484);
            this.Controls.Add(this.lbGrau);
            this.Controls.Add(this.tvContas);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancelar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelecaoDeContaDoBudgetView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Selecione a conta do budget";
            this.Load += new EventHandler(this.view_Load);
            this.ResumeLayout(false);
        }
    }
}
