/*
 * WPF binding converter that shows a bound number as pt-BR text through a format mask taken from
 * the binding parameter, and parses edited text back into a decimal with the same culture. Null,
 * the literal "null" or blank input displays as null, while ConvertBack yields 0m for null, empty
 * or unparseable text.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace IxsaVan.Converters
{
    public class DecimalConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value.Equals("null") || value.ToString().Trim().Equals(""))
                return null;
            decimal d = System.Convert.ToDecimal(value);
            string mask = (string)parameter;
            if (mask == null)
                mask = "{0:#,##0.00}";
            else
                mask = "{0:" + mask.Trim() + "}";
            return String.Format(new CultureInfo("pt-BR"), mask, d);

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return 0m;
                if (string.IsNullOrEmpty(value.ToString()))
                    return 0m;
                return decimal.Parse(value.ToString(),
                    new CultureInfo("pt-BR"));
            }
            catch
            { return 0m; }


        }
    }
}
