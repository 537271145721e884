using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Presentation.Infra.Lookup;

namespace IxsaVan.components
{
    /// <summary>
    /// A text box that looks an option up by its text: typing lists the options whose text
    /// contains what was typed, and choosing one (Enter or a click) sets SelectedId and moves on to
    /// NextControl. Clearing the text clears SelectedId when IsNullableId is set.
    /// </summary>
    public class LookupTextBox : UserControl
    {
        private readonly ListBox lista = new ListBox { IntegralHeight = false };
        private readonly ToolStripDropDown popup = new ToolStripDropDown { AutoClose = true };
        private int? selectedId;

        public event EventHandler SelectedIdChanged;

        public TextBox TextBox { get; } = new TextBox { Dock = DockStyle.Fill };

        [DefaultValue(null)]
        public object DataSource { get; set; }

        [DefaultValue(false)]
        public bool IsIdVisible { get; set; }

        [DefaultValue(false)]
        public bool IsNullableId { get; set; }

        [DefaultValue(198)]
        public int LookupHeight { get; set; } = 198;

        [DefaultValue(null)]
        public Control NextControl { get; set; }

        [Bindable(true), DefaultValue(null)]
        public int? SelectedId
        {
            get { return selectedId; }
            set
            {
                if (selectedId == value) return;
                selectedId = value;
                SelectedIdChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public LookupTextBox()
        {
            Controls.Add(TextBox);
            Height = TextBox.PreferredHeight;
            popup.Items.Add(new ToolStripControlHost(lista) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false });
            TextBox.TextChanged += (s, e) => { if (TextBox.Focused) MostraOpcoes(); };
            TextBox.KeyDown += TextBox_KeyDown;
            lista.Click += (s, e) => Escolhe();
            lista.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Escolhe(); };
            lista.Format += (s, e) =>
            {
                var item = (LookupItem)e.ListItem;
                e.Value = IsIdVisible ? item.Id + " - " + item.Descricao : item.Descricao;
            };
        }

        private IEnumerable<LookupItem> Opcoes => (DataSource as IEnumerable<LookupItem>) ?? Enumerable.Empty<LookupItem>();

        private void MostraOpcoes()
        {
            var texto = TextBox.Text.Trim();
            if (texto.Length == 0)
            {
                popup.Close();
                if (IsNullableId) SelectedId = null;
                return;
            }
            var opcoes = Opcoes.Where(o => (o.Descricao ?? "").IndexOf(texto, StringComparison.CurrentCultureIgnoreCase) >= 0
                                           || (IsIdVisible && o.Id.ToString() == texto)).ToArray();
            lista.DataSource = opcoes;
            if (opcoes.Length == 0)
            {
                popup.Close();
                return;
            }
            popup.Items[0].Size = new System.Drawing.Size(Width, LookupHeight);
            lista.Size = popup.Items[0].Size;
            popup.Show(this, 0, Height);
            TextBox.Focus();
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down && popup.Visible)
            {
                lista.Focus();
            }
            else if (e.KeyCode == Keys.Enter && popup.Visible)
            {
                Escolhe();
                e.Handled = true;
            }
        }

        private void Escolhe()
        {
            if (!(lista.SelectedItem is LookupItem item)) return;
            popup.Close();
            SelectedId = item.Id;
            TextBox.Text = item.Descricao;
            (NextControl ?? (Control)TextBox).Focus();
        }
    }
}
