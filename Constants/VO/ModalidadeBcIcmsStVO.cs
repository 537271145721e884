namespace Constants.VO
{
    /// <summary>
    /// How the ICMS ST base is determined (modBCST of the NF-e), with the official codes.
    /// </summary>
    public class ModalidadeBcIcmsStVO
    {
        public static ModalidadeBcIcmsStVO PrecoTabelado { get; } = new ModalidadeBcIcmsStVO(0, "Preço tabelado ou máximo sugerido");
        public static ModalidadeBcIcmsStVO ListaNegativa { get; } = new ModalidadeBcIcmsStVO(1, "Lista negativa (valor)");
        public static ModalidadeBcIcmsStVO ListaPositiva { get; } = new ModalidadeBcIcmsStVO(2, "Lista positiva (valor)");
        public static ModalidadeBcIcmsStVO ListaNeutra { get; } = new ModalidadeBcIcmsStVO(3, "Lista neutra (valor)");
        public static ModalidadeBcIcmsStVO MargemValorAgregado { get; } = new ModalidadeBcIcmsStVO(4, "Margem valor agregado (%)");
        public static ModalidadeBcIcmsStVO Pauta { get; } = new ModalidadeBcIcmsStVO(5, "Pauta (valor)");
        public static ModalidadeBcIcmsStVO ValorDaOperacao { get; } = new ModalidadeBcIcmsStVO(6, "Valor da operação");

        public int Codigo { get; }
        public string Descricao { get; }

        public ModalidadeBcIcmsStVO(int codigo, string descricao)
        {
            Codigo = codigo;
            Descricao = descricao;
        }
    }
}
