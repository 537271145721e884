using System.Collections.Generic;

namespace Constants.Constants
{
    /// <summary>
    /// How a supplier or employee is paid. The register compares against "Não especificado" and
    /// "Depósito", and invoices against "Boleto".
    /// </summary>
    public static class FormasDeCobranca
    {
        /// <summary>
        /// A new list on every read, so a combo box bound to it cannot change the shared values.
        /// </summary>
        public static List<string> Opcoes => new List<string> { "Não especificado", "Boleto", "Depósito" };
    }
}
