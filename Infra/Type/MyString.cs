using System;

namespace Infra.Type
{
    public static class MyString
    {
        /// <summary>
        /// Text of any value for comparisons; null gives an empty string, never null.
        /// </summary>
        public static string ToString(object valor)
        {
            return Convert.ToString(valor) ?? string.Empty;
        }
    }
}
