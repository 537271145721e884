using System;
using System.Windows.Forms;

namespace Facilities.classes
{
    /// <summary>
    /// Messages for code that runs outside a GenericForm, shown as GenericForm shows them.
    /// </summary>
    public static class MessageFacilities
    {
        /// <summary>
        /// Shows the innermost exception's message, so wrapper exceptions do not hide the cause.
        /// </summary>
        public static void ShowException(Exception exception)
        {
            MessageBox.Show(exception.GetBaseException().Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
    }
}
