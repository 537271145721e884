using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace IxsaVan.components
{
    /// <summary>
    /// A text box that takes only a number: digits, the decimal separator when decimal places are
    /// allowed, and, as configured, the minus sign, the group separator and spaces. When the
    /// focus leaves, the number is shown with CustomFormat, or with AllowedDecimalPlaces places.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        [DefaultValue(0)]
        public int AllowedDecimalPlaces { get; set; }

        [DefaultValue(false)]
        public bool AllowGroupSeparator { get; set; }

        [DefaultValue(false)]
        public bool AllowNegative { get; set; }

        [DefaultValue(false)]
        public bool AllowSpace { get; set; }

        [DefaultValue(null)]
        public string CustomFormat { get; set; }

        public NumericTextBox()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var formato = NumberFormatInfo.CurrentInfo;
            var tecla = e.KeyChar.ToString();
            var permitida = char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar)
                || (AllowedDecimalPlaces > 0 && tecla == formato.NumberDecimalSeparator && !Text.Contains(formato.NumberDecimalSeparator))
                || (AllowNegative && tecla == formato.NegativeSign && SelectionStart == 0 && !Text.Contains(formato.NegativeSign))
                || (AllowGroupSeparator && tecla == formato.NumberGroupSeparator)
                || (AllowSpace && e.KeyChar == ' ');
            e.Handled = !permitida;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(System.EventArgs e)
        {
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var valor))
            {
                Text = valor.ToString(string.IsNullOrEmpty(CustomFormat) ? "N" + AllowedDecimalPlaces : CustomFormat, CultureInfo.CurrentCulture);
            }
            base.OnLeave(e);
        }
    }
}
