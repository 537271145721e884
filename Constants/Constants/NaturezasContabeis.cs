using System.Collections.Generic;

namespace Constants.Constants
{
    /// <summary>
    /// Normal balance side of an account; a child account takes its parent's.
    /// </summary>
    public static class NaturezasContabeis
    {
        public static List<string> Naturezas => new List<string> { "DEVEDORA", "CREDORA" };
    }
}
