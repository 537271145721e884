/*
 * Binding converter for whole numbers that formats a value as pt-BR text through a mask parameter,
 * defaulting to "{0:0}". It displays "0" for null, "null", blank input or any conversion failure,
 * and ConvertBack turns input into an Int32 or 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;
namespace IxsaVan.Converters
{
    public class IntegerConverter
        : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                if (value == null || value.Equals("null") || value.ToString().Trim().Equals(""))
                    return "0";
                Int32 d = System.Convert.ToInt32(value);
                string mask = (string)parameter;
                if (mask == null)
                    mask = "{0:0}";
                else
                    mask = "{0:" + mask.Trim() + "}";

                return String.Format(new CultureInfo("pt-BR"), mask, d);
            }
            catch (Exception)
            {

                return "0";
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {


                // Text with group separators such as "1.234", which a "#,##0" mask produces in
                // Convert, fails to parse here and falls back to 0.
                return value == null ? 0 : System.Convert.ToInt32(value);

            }
            catch
            {
                return 0;
            }
        }

    }
}
