/*
 * Keeps a fixed table of the twelve months and looks one up by number. A number outside 1 to 12
 * throws ArgumentOutOfRangeException instead of returning null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Constants.VO
{
    /// <summary>
    /// Months of the year with their Portuguese names.
    /// </summary>
    public class MesVO
    {
        /// <summary>
        /// The only table Mes searches; instances built with the public constructor are not added
        /// to it.
        /// </summary>
        private static readonly List<MesVO> meses = new List<MesVO>
        {
            new MesVO(1, "Janeiro"),
            new MesVO(2, "Fevereiro"),
            new MesVO(3, "Março"),
            new MesVO(4, "Abril"),
            new MesVO(5, "Maio"),
            new MesVO(6, "Junho"),
            new MesVO(7, "Julho"),
            new MesVO(8, "Agosto"),
            new MesVO(9, "Setembro"),
            new MesVO(10, "Outubro"),
            new MesVO(11, "Novembro"),
            new MesVO(12, "Dezembro")
        };

        public int Numero { get; }
        public string Nome { get; }

        public MesVO(int numero, string nome)
        {
            Numero = numero;
            Nome = nome;
        }

        /// <summary>
        /// The month with number 1 to 12; any other number throws.
        /// </summary>
        public static MesVO Mes(int numero)
        {
            // Linear search over twelve entries: Mes(3) returns the entry named "Março", while
            // Mes(0) or Mes(13) finds nothing and reaches the throw.
            var mes = meses.FirstOrDefault(m => m.Numero == numero);
            if (mes == null)
                throw new ArgumentOutOfRangeException(nameof(numero), numero, "Mês inválido!");
            return mes;
        }
    }
}
