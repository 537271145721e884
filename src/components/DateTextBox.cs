using System.Windows.Forms;

namespace IxsaVan.components
{
    /// <summary>
    /// A date typed as dd/MM/yyyy; the screens bind its inner TextBox.
    /// </summary>
    public class DateTextBox : UserControl
    {
        public TextBox TextBox { get; } = new TextBox { Dock = DockStyle.Fill, MaxLength = 10 };

        public DateTextBox()
        {
            Controls.Add(TextBox);
            Height = TextBox.PreferredHeight;
        }
    }
}
