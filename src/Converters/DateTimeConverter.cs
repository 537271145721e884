/*
 * Converts dates for WPF bindings: null, blank, the text "null" or the minimum date become null,
 * and other values are formatted as text. Text coming back is parsed, and any failure yields null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace IxsaVan.Converters
{
    public class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) 
        {
            if (value == null || value.Equals("null") || value.ToString().Trim().Equals(""))
                return null;

            DateTime t = System.Convert.ToDateTime(value);

            if (t == DateTime.MinValue)
                return null;

            // A parameter such as "yyyy-MM-dd" builds the format "{0:yyyy-MM-dd}". Without a
            // parameter, dates show as dd/MM/yyyy.
            return String.Format(parameter == null ? "{0:dd/MM/yyyy}" : "{0:" + (string)parameter + "}", t);
        }
         
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value throws here and lands in the catch, so it also returns null.
                if (string.IsNullOrEmpty(value.ToString()))
                {
                    return null;
                }
                return DateTime.Parse(value.ToString());
            }
            catch
            {
                return null;
            }
        }
    }
}
