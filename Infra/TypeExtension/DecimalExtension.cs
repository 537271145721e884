namespace Infra.TypeExtension
{
    public static class DecimalExtension
    {
        /// <summary>
        /// The value as text in the current culture, with two decimals and thousand separators
        /// unless another format is given.
        /// </summary>
        public static string Formatted(this decimal valor, string formato = "#,##0.00")
        {
            return valor.ToString(formato);
        }
    }
}
