using System.Drawing;
using System.Windows.Forms;

namespace Facilities.classes
{
    /// <summary>
    /// Fonts shared by the screens.
    /// </summary>
    public static class Fontes
    {
        /// <summary>
        /// The default control font in bold, used to highlight grid rows such as totals.
        /// </summary>
        public static Font Bold { get; } = new Font(Control.DefaultFont, FontStyle.Bold);
    }
}
