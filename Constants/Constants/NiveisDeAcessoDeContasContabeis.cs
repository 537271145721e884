using System.Collections.Generic;

namespace Constants.Constants
{
    /// <summary>
    /// Access level of an account. The ledger of a "Protegido" account needs an extra permission.
    /// </summary>
    public static class NiveisDeAcessoDeContasContabeis
    {
        public static List<string> Niveis => new List<string> { "Normal", "Protegido" };
    }
}
