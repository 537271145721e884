namespace Constants.VO
{
    /// <summary>
    /// Systems through which municipalities issue service invoices (NFS-e). Callers compare the
    /// shared instances below, or their Nome.
    /// </summary>
    public class PlataformaNFSeVO
    {
        public static PlataformaNFSeVO Elotech { get; } = new PlataformaNFSeVO("Elotech");
        public static PlataformaNFSeVO Sonner { get; } = new PlataformaNFSeVO("Sonner");
        public static PlataformaNFSeVO Gif { get; } = new PlataformaNFSeVO("Gif");
        public static PlataformaNFSeVO BethaSistemas { get; } = new PlataformaNFSeVO("Betha Sistemas");
        public static PlataformaNFSeVO Ipm { get; } = new PlataformaNFSeVO("IPM");
        public static PlataformaNFSeVO Nacional { get; } = new PlataformaNFSeVO("Nacional");

        public string Nome { get; }

        public PlataformaNFSeVO(string nome)
        {
            Nome = nome;
        }
    }
}
