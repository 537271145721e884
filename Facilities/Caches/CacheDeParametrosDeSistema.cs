using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    /// <summary>
    /// The system parameters, name/value pairs kept as text. A missing parameter reads as null
    /// text, false, 0, DateTime.MinValue or an empty list.
    /// </summary>
    public class CacheDeParametrosDeSistema : CacheBase
    {
        private Dictionary<string, ParametroDeSistemaDTO> parametros;

        private Dictionary<string, ParametroDeSistemaDTO> Parametros
        {
            get
            {
                if (parametros == null)
                {
                    Carrega();
                }
                return parametros;
            }
        }

        /// <summary>
        /// Fingerprint of the loaded names, values and timestamps. CalculaVersao recomputes it
        /// after a parameter is changed in place.
        /// </summary>
        public string Versao { get; private set; }

        public bool IsVerticalServicos => ValorDeParametroAsBool("IS_VERTICAL_SERVICOS");

        public bool IsAvisarSobreVencimentoDeContasAReceberEmFinalDeSemana => ValorDeParametroAsBool("IS_AVISAR_SOBRE_VENCIMENTO_DE_CONTAS_A_RECEBER_EM_FINAL_DE_SEMANA");

        public bool IsAceitarVencimentosDeContasAReceberEmFinalDeSemana => ValorDeParametroAsBool("IS_ACEITAR_VENCIMENTOS_DE_CONTAS_A_RECEBER_EM_FINAL_DE_SEMANA");

        /// <summary>
        /// The cached parameter itself (changing its Valor changes the cache); null when there is
        /// no parameter with the name.
        /// </summary>
        public ParametroDeSistemaDTO Consulta(string nome)
        {
            return nome != null && Parametros.TryGetValue(nome, out var parametro) ? parametro : null;
        }

        public string ValorDeParametro(string nome)
        {
            return Consulta(nome)?.Valor;
        }

        /// <summary>
        /// True for "Sim", "S", "True", "T", "Yes" or a nonzero number, in any case.
        /// </summary>
        public bool ValorDeParametroAsBool(string nome)
        {
            var valor = ValorDeParametro(nome)?.Trim();
            if (string.IsNullOrEmpty(valor))
            {
                return false;
            }
            switch (valor.ToUpperInvariant())
            {
                case "SIM":
                case "S":
                case "TRUE":
                case "T":
                case "YES":
                case "Y":
                    return true;
            }
            return decimal.TryParse(valor, NumberStyles.Number, CultureInfo.InvariantCulture, out var numero) && numero != 0;
        }

        public int ValorDeParametroAsInt(string nome)
        {
            return Consulta(nome)?.ValorAsInt ?? 0;
        }

        /// <summary>
        /// Reads "0,033" and "0.033" alike; with both separators the last one is the decimal one.
        /// </summary>
        public decimal ValorDeParametroAsDecimal(string nome)
        {
            var valor = ValorDeParametro(nome)?.Trim();
            if (string.IsNullOrEmpty(valor))
            {
                return 0m;
            }
            if (valor.LastIndexOf(',') > valor.LastIndexOf('.'))
            {
                valor = valor.Replace(".", string.Empty).Replace(',', '.');
            }
            else
            {
                valor = valor.Replace(",", string.Empty);
            }
            return decimal.TryParse(valor, NumberStyles.Number, CultureInfo.InvariantCulture, out var numero) ? numero : 0m;
        }

        /// <summary>
        /// Reads "yyyy-MM-dd" or "dd/MM/yyyy"; anything else gives DateTime.MinValue.
        /// </summary>
        public DateTime ValorDeParametroAsDateTime(string nome)
        {
            var valor = ValorDeParametro(nome)?.Trim();
            if (string.IsNullOrEmpty(valor))
            {
                return DateTime.MinValue;
            }
            var formatos = new[] { "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss", "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss" };
            return DateTime.TryParseExact(valor, formatos, CultureInfo.InvariantCulture, DateTimeStyles.None, out var data) ? data : DateTime.MinValue;
        }

        /// <summary>
        /// The whole numbers of a list separated by commas (or semicolons); other entries are
        /// skipped.
        /// </summary>
        public List<int> ValorDeParametroAsIntList(string nome)
        {
            var valor = ValorDeParametro(nome);
            if (string.IsNullOrWhiteSpace(valor))
            {
                return new List<int>();
            }
            return valor.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(parte => int.TryParse(parte.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var numero) ? (int?)numero : null)
                .Where(numero => numero.HasValue)
                .Select(numero => numero.Value)
                .ToList();
        }

        /// <summary>
        /// Recomputes Versao from the parameters as they are now.
        /// </summary>
        public void CalculaVersao()
        {
            var texto = new StringBuilder();
            foreach (var parametro in Parametros.Values.OrderBy(p => p.Nome, StringComparer.Ordinal))
            {
                texto.Append(parametro.Nome).Append('=').Append(parametro.Valor).Append('@');
                if (parametro.TimeStamp != null)
                {
                    texto.Append(BitConverter.ToString(parametro.TimeStamp));
                }
                texto.Append('\n');
            }
            using (var sha1 = SHA1.Create())
            {
                Versao = BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(texto.ToString()))).Replace("-", string.Empty);
            }
        }

        public override void Reinicia()
        {
            parametros = null;
            Versao = null;
        }

        protected override void Carrega()
        {
            var lista = CarregaLista<ParametroDeSistemaDTO>("ParametrosDeSistema");
            var porNome = new Dictionary<string, ParametroDeSistemaDTO>(StringComparer.OrdinalIgnoreCase);
            foreach (var parametro in lista.Where(p => !string.IsNullOrEmpty(p.Nome)))
            {
                porNome[parametro.Nome] = parametro;
            }
            parametros = porNome;
            CalculaVersao();
        }
    }
}
