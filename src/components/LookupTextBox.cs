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
    /// NextControl. Clearing the text clears SelectedId when IsNullableId is set. The options show
    /// in a list laid over the form rather than in a drop-down, which under Mono would take the
    /// keys from the text box while the user types.
    /// </summary>
    public class LookupTextBox : UserControl
    {
        private readonly ListBox lista = new ListBox { IntegralHeight = false, FormattingEnabled = true, Visible = false };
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
            TextBox.TextChanged += (s, e) => { if (TextBox.Focused) MostraOpcoes(); };
            TextBox.KeyDown += TextBox_KeyDown;
            TextBox.Leave += (s, e) => { if (!lista.Focused) lista.Hide(); };
            lista.Leave += (s, e) => lista.Hide();
            // Enter picks the option instead of pressing the form's accept button.
            PreviewKeyDownEventHandler enterEscolhe = (s, e) => e.IsInputKey |= e.KeyCode == Keys.Enter && lista.Visible;
            TextBox.PreviewKeyDown += enterEscolhe;
            lista.PreviewKeyDown += enterEscolhe;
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
                lista.Hide();
                if (IsNullableId) SelectedId = null;
                return;
            }
            var opcoes = Opcoes.Where(o => (o.Descricao ?? "").IndexOf(texto, StringComparison.CurrentCultureIgnoreCase) >= 0
                                           || (IsIdVisible && o.Id.ToString() == texto)).ToArray();
            lista.Items.Clear();
            lista.Items.AddRange(opcoes);
            if (opcoes.Length == 0)
            {
                lista.Hide();
                return;
            }
            lista.SelectedIndex = 0;
            var form = FindForm();
            form.Controls.Add(lista);
            lista.Bounds = new System.Drawing.Rectangle(form.PointToClient(PointToScreen(new System.Drawing.Point(0, Height))), new System.Drawing.Size(Width, LookupHeight));
            lista.Show();
            lista.BringToFront();
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down && lista.Visible)
            {
                lista.Focus();
            }
            else if (e.KeyCode == Keys.Enter && lista.Visible)
            {
                Escolhe();
                e.Handled = true;
            }
        }

        private void Escolhe()
        {
            if (!(lista.SelectedItem is LookupItem item)) return;
            TextBox.Text = item.Descricao;
            lista.Hide();
            SelectedId = item.Id;
            (NextControl ?? (Control)TextBox).Focus();
        }
    }
}
