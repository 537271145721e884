using System.Windows.Forms;

namespace Facilities.classes
{
    /// <summary>
    /// Switches the mouse cursor for code that runs outside a GenericForm.
    /// </summary>
    public static class CursorFacilities
    {
        public static void showWait()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void showDefault()
        {
            Cursor.Current = Cursors.Default;
        }
    }
}
