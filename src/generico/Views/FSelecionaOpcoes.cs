/*
 * Copies the Caption and Selected of every option into a checked list box, one line per option in
 * list order, where CheckOnClick lets a single click toggle a line. The OK handler later reads the
 * box back by position.
 */
using Domain.selectable;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// Modal auto-filter of plain options: each option is ticked or not; OK writes the ticks back
    /// to the options' Selected, Cancel leaves them as they were.
    /// </summary>
    public class FSelecionaOpcoes : GenericFormModal
    {
        private readonly SelectableList opcoes;

        public FSelecionaOpcoes(SelectableList opcoes)
        {
            InitializeComponent();
            this.opcoes = opcoes;
            foreach (var opcao in opcoes) clbOpcoes.Items.Add(opcao.Caption, opcao.Selected);
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Index i of the box is option i only because the constructor added the options in the
            // same order.
            for (var i = 0; i < opcoes.Count; i++) opcoes[i].Selected = clbOpcoes.GetItemChecked(i);
            Fecha(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private CheckedListBox clbOpcoes;
        private Button btOk;
        private Button btCancelar;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.clbOpcoes = new CheckedListBox();
            this.btOk = new Button();
            this.btCancelar = new Button();
            this.SuspendLayout();
            // 
            // clbOpcoes
            // 
            this.clbOpcoes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.clbOpcoes.CheckOnClick = true;
            this.clbOpcoes.IntegralHeight = false;
            this.clbOpcoes.Location = new Point(12, 12);
            this.clbOpcoes.Name = "clbOpcoes";
            this.clbOpcoes.Size = new Size(296, 338);
            this.clbOpcoes.TabIndex = 0;
            // 
            // btOk
            // 
            this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOk.Location = new Point(154, 360);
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
            this.btCancelar.Location = new Point(234, 360);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(74, 22);
            this.btCancelar.TabIndex = 2;
            this.btCancelar.Text = "&Cancelar";
            // 
            // FSelecionaOpcoes
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(320, 392);
            this.Controls.Add(this.clbOpcoes);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancelar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FSelecionaOpcoes";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Selecione as opções";
            this.ResumeLayout(false);
        }
    }
}
