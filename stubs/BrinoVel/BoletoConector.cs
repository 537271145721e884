// Stand-in for the outside bank-slip library BrinoVel (BoletoConector), which no package
// registry serves. From the data it is given it numbers the slips ("nosso número" with its
// check digit), writes the bank remittance file (a header line with the file's sequence, one
// line per slip and a trailer, 400 characters each, as in the CNAB 400 layout) and writes each
// slip as a PDF.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrinoVel
{
    public class BoletoConector
    {
        private const int TamanhoDaLinha = 400;
        private static readonly DateTime DataBaseDoFatorDeVencimento = new DateTime(1997, 10, 7);

        /// <summary>
        /// Gives each slip its number: the slip's id in ten digits, a hyphen and the modulo-11
        /// check digit, e.g. slip 1 gets "0000000001-9".
        /// </summary>
        public void GeraNossoNumero(EmpresaDTO empresa, ContaCorrenteDTO conta, List<BoletoBancarioDTO> boletos, bool emissaoPeloBanco)
        {
            foreach (var boleto in boletos)
            {
                boleto.NossoNumeroCompleto = NossoNumero(boleto.Id);
            }
        }

        public static string NossoNumero(int idBoleto)
        {
            var numero = idBoleto.ToString("0000000000");
            return numero + "-" + DigitoModulo11(numero);
        }

        /// <summary>
        /// Weights 2 to 9 from the right; 11 less the remainder, and 0 when that gives 10 or 11.
        /// </summary>
        public static int DigitoModulo11(string numero)
        {
            var soma = 0;
            var peso = 2;
            for (var i = numero.Length - 1; i >= 0; i--)
            {
                soma += (numero[i] - '0') * peso;
                peso = peso == 9 ? 2 : peso + 1;
            }
            var digito = 11 - soma % 11;
            return digito >= 10 ? 0 : digito;
        }

        /// <summary>
        /// Writes the remittance file: header (with the account's file sequence), one detail line
        /// per slip and a trailer with the count and the total.
        /// </summary>
        public void GeraArquivoDeRemessa(EmpresaDTO empresa, ContaCorrenteDTO conta, List<BoletoBancarioDTO> boletos, string nomeDoArquivo, decimal percentagemJurosDia, decimal percentagemMulta, bool emissaoPeloBanco)
        {
            var linhas = new List<string>();
            var cnpj = Digitos(empresa.CnpjCpf).PadLeft(14, '0');
            var agenciaEConta = Digitos(conta.CodigoAgencia).PadLeft(5, '0') + Digitos(conta.Numero).PadLeft(9, '0');

            linhas.Add(Linha(linhas.Count + 1,
                "0", "1", "REMESSA", "01", Texto("COBRANCA", 15), agenciaEConta, Texto(empresa.RazaoSocial ?? empresa.Nome, 30),
                Digitos(conta.CodigoDoBanco).PadLeft(3, '0'), Texto(conta.NomeDoBanco, 15), DateTime.Today.ToString("ddMMyy"),
                conta.SequenciaArquivoCobranca.ToString("0000000")));

            foreach (var boleto in boletos)
            {
                var jurosDia = decimal.Round(boleto.ValorFinal * percentagemJurosDia / 100, 2);
                linhas.Add(Linha(linhas.Count + 1,
                    "1", "02", cnpj, agenciaEConta, Texto(Digitos(boleto.NossoNumeroCompleto), 11),
                    boleto.DataDeVencimento.ToString("ddMMyy"), Valor(boleto.ValorFinal, 13), Valor(jurosDia, 13),
                    Valor(percentagemMulta, 4), emissaoPeloBanco ? "1" : "2", boleto.Id.ToString("0000000000"),
                    boleto.IdContaAReceber.ToString("0000000000"), (boleto.IdFatura ?? 0).ToString("0000000000")));
            }

            linhas.Add(Linha(linhas.Count + 1,
                "9", boletos.Count.ToString("000000"), Valor(boletos.Sum(b => b.ValorFinal), 15)));

            File.WriteAllText(nomeDoArquivo, string.Join("\r\n", linhas) + "\r\n", Encoding.ASCII);
        }

        /// <summary>
        /// Writes the slip as a PDF in the given folder: issuer, bank account, number, due date,
        /// value, the fine and daily interest instructions and the bar code number.
        /// </summary>
        public void GeraBoletoEmPdf(EmpresaDTO empresa, ContaCorrenteDTO conta, BoletoBancarioDTO boleto, decimal percentagemJurosDia, decimal percentagemMulta, bool emissaoPeloBanco, string nomeDaPasta, string nomeDoArquivo)
        {
            if (string.IsNullOrEmpty(boleto.NossoNumeroCompleto))
            {
                boleto.NossoNumeroCompleto = NossoNumero(boleto.Id);
            }

            var jurosDia = decimal.Round(boleto.ValorFinal * percentagemJurosDia / 100, 2);
            var cultura = new CultureInfo("pt-BR");
            var fonteDoTitulo = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 12);
            var fonteDoRotulo = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 8);
            var fonteDoTexto = FontFactory.GetFont(FontFactory.HELVETICA, 9);

            using (var arquivo = new FileStream(Path.Combine(nomeDaPasta, nomeDoArquivo), FileMode.Create))
            {
                var documento = new Document(PageSize.A4, 30, 30, 30, 30);
                PdfWriter.GetInstance(documento, arquivo);
                documento.Open();
                documento.Add(new Paragraph($"{conta.CodigoDoBanco} - {conta.NomeDoBanco}    BOLETO BANCÁRIO", fonteDoTitulo));
                documento.Add(new Paragraph(" "));

                var tabela = new PdfPTable(2) { WidthPercentage = 100 };
                void campo(string nome, string valor)
                {
                    tabela.AddCell(new PdfPCell(new Phrase(nome, fonteDoRotulo)));
                    tabela.AddCell(new PdfPCell(new Phrase(valor ?? string.Empty, fonteDoTexto)));
                }
                campo("Beneficiário", $"{empresa.RazaoSocial ?? empresa.Nome} - CNPJ/CPF {empresa.CnpjCpf}");
                campo("Agência / conta", $"{conta.CodigoAgencia} / {conta.Numero}");
                campo("Nosso número", boleto.NossoNumeroCompleto);
                campo("Número do documento", boleto.IdFatura.HasValue ? $"Fatura {boleto.IdFatura}" : $"Conta a receber {boleto.IdContaAReceber}");
                campo("Vencimento", boleto.DataDeVencimento.ToString("dd/MM/yyyy"));
                campo("Valor do documento", boleto.ValorFinal.ToString("N2", cultura));
                campo("Instruções", $"Após o vencimento cobrar multa de {percentagemMulta.ToString("N2", cultura)}% e juros de R$ {jurosDia.ToString("N2", cultura)} ao dia."
                    + (emissaoPeloBanco ? " Boleto emitido pelo banco." : string.Empty));
                campo("Código de barras", CodigoDeBarras(conta, boleto));
                documento.Add(tabela);
                documento.Close();
            }
        }

        /// <summary>
        /// Bank, currency 9, check digit, due-date factor, value and a free field made of the slip
        /// number, agency and account: 44 digits.
        /// </summary>
        public static string CodigoDeBarras(ContaCorrenteDTO conta, BoletoBancarioDTO boleto)
        {
            var fator = ((int)(boleto.DataDeVencimento.Date - DataBaseDoFatorDeVencimento).TotalDays).ToString("0000");
            var campoLivre = (Digitos(boleto.NossoNumeroCompleto).PadLeft(11, '0') + Digitos(conta.CodigoAgencia).PadLeft(4, '0') + Digitos(conta.Numero).PadLeft(10, '0')).Substring(0, 25);
            var semDigito = Digitos(conta.CodigoDoBanco).PadLeft(3, '0') + "9" + fator + Valor(boleto.ValorFinal, 10) + campoLivre;
            var digito = DigitoModulo11(semDigito);
            return semDigito.Substring(0, 4) + (digito == 0 ? 1 : digito) + semDigito.Substring(4);
        }

        private static string Linha(int sequencia, params string[] campos)
        {
            var conteudo = string.Concat(campos);
            return conteudo.PadRight(TamanhoDaLinha - 6).Substring(0, TamanhoDaLinha - 6) + sequencia.ToString("000000");
        }

        private static string Digitos(string texto)
        {
            return new string((texto ?? string.Empty).Where(char.IsDigit).ToArray());
        }

        private static string Texto(string texto, int tamanho)
        {
            var semAcentos = new string((texto ?? string.Empty).Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray()).ToUpperInvariant();
            return semAcentos.PadRight(tamanho).Substring(0, tamanho);
        }

        private static string Valor(decimal valor, int tamanho)
        {
            return ((long)decimal.Round(valor * 100, 0)).ToString(new string('0', tamanho));
        }
    }
}
