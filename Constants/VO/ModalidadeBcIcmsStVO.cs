namespace Constants.VO
{
    /// <summary>
    /// How the ICMS ST base is determined (modBCST of the NF-e), by its official code.
    /// </summary>
    public class ModalidadeBcIcmsStVO
    {
        public static ModalidadeBcIcmsStVO MargemValorAgregado { get; } = new ModalidadeBcIcmsStVO(4);

        public int Codigo { get; }

        public ModalidadeBcIcmsStVO(int codigo)
        {
            Codigo = codigo;
        }
    }
}
