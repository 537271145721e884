namespace Infra.Type
{
    /// <summary>
    /// A fortnight of a month: Numero 1 covers days 1 to 15, Numero 2 the 16th to the month's
    /// end. The period editor changes these values on the objects it is given.
    /// </summary>
    public class Quinzena
    {
        public int Ano { get; set; }

        public int Mes { get; set; }

        public int Numero { get; set; }
    }
}
