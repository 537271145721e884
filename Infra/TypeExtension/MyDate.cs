using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Infra.TypeExtension
{
    /// <summary>
    /// Date helpers: reading dates typed as dd/MM/yyyy (with or without separators), month ends,
    /// month counts and business days. Business days are Monday to Friday; there is no holiday
    /// table.
    /// </summary>
    public static class MyDate
    {
        private static readonly string[] formatosDeData = { "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yy", "d/M/yy" };

        /// <summary>
        /// Reads a typed date, completing what is missing: "5" is day 5 of the current month,
        /// "0503" or "05/03" is 5 March of the current year, "050324" or "05/03/24" is 05/03/2024,
        /// "05032024" or "05/03/2024" likewise. Empty or invalid text gives DateTime.MinValue, the
        /// screens' "no date".
        /// </summary>
        public static DateTime FormatAndParse(this string texto)
        {
            return FormatAndParseNull(texto) ?? DateTime.MinValue;
        }

        /// <summary>
        /// Same reading as FormatAndParse, but empty or invalid text gives null.
        /// </summary>
        public static DateTime? FormatAndParseNull(this string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return null;

            var partes = Regex.Split(texto.Trim(), "[^0-9]+").Where(p => p.Length > 0).ToArray();
            var hoje = DateTime.Today;
            string dia, mes, ano;

            switch (partes.Length)
            {
                case 1:
                    var digitos = partes[0];
                    switch (digitos.Length)
                    {
                        case 1:
                        case 2:
                            dia = digitos;
                            mes = hoje.Month.ToString(CultureInfo.InvariantCulture);
                            ano = hoje.Year.ToString(CultureInfo.InvariantCulture);
                            break;
                        case 4:
                        case 6:
                        case 8:
                            dia = digitos.Substring(0, 2);
                            mes = digitos.Substring(2, 2);
                            ano = digitos.Length == 4 ? hoje.Year.ToString(CultureInfo.InvariantCulture) : digitos.Substring(4);
                            break;
                        default:
                            return null;
                    }
                    break;
                case 2:
                    dia = partes[0];
                    mes = partes[1];
                    ano = hoje.Year.ToString(CultureInfo.InvariantCulture);
                    break;
                case 3:
                    dia = partes[0];
                    mes = partes[1];
                    ano = partes[2];
                    break;
                default:
                    return null;
            }

            return criaData(dia, mes, ano);
        }

        /// <summary>
        /// Reads a complete date in dd/MM/yyyy form (d/M and two-digit years accepted); anything
        /// else, empty text included, gives null.
        /// </summary>
        public static DateTime? ParseNull(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return null;

            return DateTime.TryParseExact(texto.Trim(), formatosDeData, CultureInfo.InvariantCulture, DateTimeStyles.None, out var data)
                ? data
                : (DateTime?)null;
        }

        /// <summary>
        /// Last day of the month, at midnight.
        /// </summary>
        public static DateTime UltimoDiaDoMes(int mes, int ano)
        {
            return new DateTime(ano, mes, DateTime.DaysInMonth(ano, mes));
        }

        /// <summary>
        /// Whole months from the start to the end, the end day included: 01/01 to 31/01 is 1,
        /// 01/01 to 31/12 is 12, 15/01 to 14/02 is 1. Negative when the end comes before the start.
        /// </summary>
        public static int DiferencaEmMeses(DateTime dataInicial, DateTime dataFinal)
        {
            var inicio = dataInicial.Date;
            var fim = dataFinal.Date;
            if (fim < inicio)
                return -DiferencaEmMeses(fim, inicio);

            if (fim < DateTime.MaxValue.Date)
                fim = fim.AddDays(1);

            var meses = (fim.Year - inicio.Year) * 12 + fim.Month - inicio.Month;
            if (fim.Day < inicio.Day)
                meses--;

            return meses;
        }

        /// <summary>
        /// The date itself when it falls on a weekday; otherwise the Friday before it.
        /// </summary>
        public static DateTime UltimoDiaUtil(DateTime data)
        {
            while (data.IsSabadoOuDomingo())
                data = data.AddDays(-1);

            return data;
        }

        /// <summary>
        /// The date itself when it falls on a weekday; otherwise the Monday after it.
        /// </summary>
        public static DateTime ProximoDiaUtil(DateTime data)
        {
            while (data.IsSabadoOuDomingo())
                data = data.AddDays(1);

            return data;
        }

        public static bool IsSabado(this DateTime data)
        {
            return data.DayOfWeek == DayOfWeek.Saturday;
        }

        public static bool IsSabadoOuDomingo(this DateTime data)
        {
            return data.DayOfWeek == DayOfWeek.Saturday || data.DayOfWeek == DayOfWeek.Sunday;
        }

        /// <summary>
        /// Number of calendar days between the two dates, whatever their order; times of day are
        /// ignored.
        /// </summary>
        public static int DiferencaAbsolutaEmDias(this DateTime data, DateTime outraData)
        {
            return Math.Abs((data.Date - outraData.Date).Days);
        }

        private static DateTime? criaData(string dia, string mes, string ano)
        {
            if (dia.Length > 2 || mes.Length > 2 || ano.Length > 4 || ano.Length == 3)
                return null;

            var d = int.Parse(dia, CultureInfo.InvariantCulture);
            var m = int.Parse(mes, CultureInfo.InvariantCulture);
            var a = int.Parse(ano, CultureInfo.InvariantCulture);
            if (ano.Length <= 2)
                a = CultureInfo.InvariantCulture.Calendar.ToFourDigitYear(a);

            if (a < 1 || m < 1 || m > 12 || d < 1 || d > DateTime.DaysInMonth(a, m))
                return null;

            return new DateTime(a, m, d);
        }
    }
}
