/*
 * Yes/no choices in Portuguese, as a new list on every read.
 */
using System.Collections.Generic;

namespace Constants
{
    public static class SimNao
    {
        public static List<string> Opcoes => new List<string> { "Sim", "Não" };
    }
}
