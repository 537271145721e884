/*
 * Lists each item as "Id - Descricao" in a checked list box, in the order of the given list, so a
 * box index maps straight to itens. On OK the checked indices are turned back into ids.
 * IdsSelecionados stays null unless OK was pressed.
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
    /// Modal list of fixed-asset items to tick; IdsSelecionados holds the ticked ids after OK.
    /// </summary>
    public class SelecaoDeItensDeImobilizadoView : GenericFormModal
    {
        private readonly List<ItemDeImobilizadoProxy> itens;

        public List<int> IdsSelecionados { get; private set; }

        /// <summary>
        /// The items whose ids are in idsSelecionados start ticked; a null list ticks none.
        /// </summary>
        public SelecaoDeItensDeImobilizadoView(List<ItemDeImobilizadoProxy> itens, List<int> idsSelecionados)
        {
            InitializeComponent();
            this.itens = itens;
            foreach (var item in itens) clbItens.Items.Add(item.Id + " - " + item.Descricao, idsSelecionados != null && idsSelecionados.Contains(item.Id));
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // CheckedIndices come back in ascending order, so the ids follow the item list and not
            // the order of ticking: ticking index 2 and then index 0 gives the ids of itens[0] and
            // then itens[2].
            IdsSelecionados = clbItens.CheckedIndices.Cast<int>().Select(i => itens[i].Id).ToList();
            Fecha(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private CheckedListBox clbItens;
        private Button btOk;
        private Button btCancelar;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.clbItens = new CheckedListBox();
            this.btOk = new Button();
            this.btCancelar = new Button();
            this.SuspendLayout();
            // 
            // clbItens
            // 
            this.clbItens.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.clbItens.CheckOnClick = true;
            this.clbItens.IntegralHeight = false;
            this.clbItens.Location = new Point(12, 12);
            this.clbItens.Name = "clbItens";
            this.clbItens.Size = new Size(396, 338);
            this.clbItens.TabIndex = 0;
            // 
            // btOk
            // 
            this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOk.Location = new Point(254, 360);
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
            this.btCancelar.Location = new Point(334, 360);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(74, 22);
            this.btCancelar.TabIndex = 2;
            this.btCancelar.Text = "&Cancelar";
            // 
            // SelecaoDeItensDeImobilizadoView
            // 
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(420, 392);
            this.Controls.Add(this.clbItens);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancelar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelecaoDeItensDeImobilizadoView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Selecione os itens do imobilizado";
            this.ResumeLayout(false);
        }
    }
}
