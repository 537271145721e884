/*
 * Exports a DataGridView to an .xlsx file and hands its path to VisualizadorDeArquivos.Abre. View
 * picks the grid's visible non-image columns in display order and writes the title and filter
 * lines, then a blank line, the header and the visible rows. escreveCelula writes each cell and
 * chooses between a typed value and the grid's displayed text. For numbers, formatoDoExcel turns
 * the grid's .NET format into an Excel number format. nomeDaPlanilha and nomeDeArquivo clean the
 * title so it is a valid sheet name and file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Infra.Service;

namespace ExcelUtility
{
    /// <summary>
    /// Exports a grid to an .xlsx file in the temp folder and opens it with the system's
    /// spreadsheet program.
    /// </summary>
    public static class XlsViewer
    {
        /// <summary>
        /// The sheet holds the title, the filter lines and a blank line on top, then the header
        /// row and the grid's visible rows. Numbers and dates go as typed values with the
        /// column's format, everything else as the text the grid shows. aplicativo is recorded
        /// as the workbook's author.
        /// </summary>
        public static void View(DataGridView grid, string aplicativo, string titulo, List<string> filtros = null)
        {
            // Ordering by DisplayIndex makes the sheet's columns match the order the user sees,
            // even after columns are dragged.
            var colunas = grid.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible && !(c is DataGridViewImageColumn))
                .OrderBy(c => c.DisplayIndex)
                .ToList();

            // This check runs before any workbook is created, so a grid with no visible columns
            // writes no file.
            if (!colunas.Any())
                throw new Exception("Não há colunas visíveis para exportar!");

            string caminho;
            using (var workbook = new XLWorkbook())
            {
                workbook.Properties.Author = aplicativo ?? string.Empty;
                workbook.Properties.Title = titulo ?? string.Empty;

                var planilha = workbook.Worksheets.Add(nomeDaPlanilha(titulo));
                // linha is the next row to write. With two filters, the title goes in row 1, the
                // filters in rows 2 and 3, row 4 stays blank and the header goes in row 5.
                var linha = 1;

                planilha.Cell(linha, 1).Value = titulo ?? string.Empty;
                planilha.Cell(linha, 1).Style.Font.Bold = true;
                planilha.Cell(linha, 1).Style.Font.FontSize = 14;
                linha++;

                foreach (var filtro in filtros ?? new List<string>())
                {
                    planilha.Cell(linha, 1).Value = filtro;
                    linha++;
                }

                linha++;

                var linhaDoCabecalho = linha;
                for (int i = 0; i < colunas.Count; i++)
                {
                    var celula = planilha.Cell(linha, i + 1);
                    celula.Value = colunas[i].HeaderText;
                    celula.Style.Font.Bold = true;
                    celula.Style.Fill.BackgroundColor = XLColor.LightGray;
                    celula.Style.Alignment.WrapText = true;
                }

                foreach (DataGridViewRow linhaDoGrid in grid.Rows)
                {
                    if (linhaDoGrid.IsNewRow || !linhaDoGrid.Visible)
                        continue;

                    // linha is advanced before the row is written, so the first data row lands
                    // directly below the header.
                    linha++;
                    // Cells are read by the column's Index in the grid's collection, not by its
                    // display position, so each value stays under its own header.
                    for (int i = 0; i < colunas.Count; i++)
                        escreveCelula(planilha.Cell(linha, i + 1), linhaDoGrid.Cells[colunas[i].Index]);
                }

                for (int i = 0; i < colunas.Count; i++)
                    planilha.Column(i + 1).Width = Math.Max(colunas[i].Width / 7.0, 8);

                // Freezing rows up to the header keeps the title, filters and header visible while
                // the data scrolls.
                planilha.SheetView.FreezeRows(linhaDoCabecalho);

                caminho = Path.Combine(Path.GetTempPath(),
                    string.Format("{0} {1:yyyyMMddHHmmss}.xlsx", nomeDeArquivo(titulo), DateTime.Now));
                workbook.SaveAs(caminho);
            }

            // The file is opened only after the using block, so the workbook has already been
            // saved and disposed.
            VisualizadorDeArquivos.Abre(caminho);
        }

        private static void escreveCelula(IXLCell celula, DataGridViewCell celulaDoGrid)
        {
            var valor = celulaDoGrid.Value;
            // InheritedStyle also picks up a format set on the column or on the grid's defaults,
            // not only on the cell.
            var formato = celulaDoGrid.InheritedStyle.Format;

            switch (valor)
            {
                case null:
                case DBNull _:
                    return;
                case DateTime data:
                    celula.Value = data;
                    // A date at midnight is shown without a time. In the Excel pattern, mm after
                    // hh means minutes.
                    celula.Style.DateFormat.Format = data.TimeOfDay == TimeSpan.Zero ? "dd/mm/yyyy" : "dd/mm/yyyy hh:mm:ss";
                    return;
                case decimal _:
                case double _:
                case float _:
                case int _:
                case long _:
                case short _:
                    // Every numeric type is stored as a decimal, so Excel receives a real number
                    // and not text.
                    celula.Value = Convert.ToDecimal(valor);
                    var formatoNumerico = formatoDoExcel(formato);
                    if (formatoNumerico != null)
                        celula.Style.NumberFormat.Format = formatoNumerico;
                    return;
                case bool marcado:
                    celula.Value = marcado ? "Sim" : "Não";
                    return;
                default:
                    // Any other type is written as the grid's FormattedValue, so the sheet shows
                    // the same text as the screen.
                    celula.Value = celulaDoGrid.FormattedValue?.ToString() ?? string.Empty;
                    return;
            }
        }

        /// <summary>
        /// Translates the grid's .NET number format: "N2" gives "#,##0.00", "F2" gives "0.00",
        /// custom patterns such as "#,##0.00" pass as they are. Anything else gives null.
        /// </summary>
        private static string formatoDoExcel(string formato)
        {
            if (string.IsNullOrEmpty(formato))
                return null;

            // Upper-casing lets "n2" and "f2" be read the same way as "N2" and "F2".
            var letra = char.ToUpperInvariant(formato[0]);
            if ((letra == 'N' || letra == 'F') && (formato.Length == 1 || formato.Skip(1).All(char.IsDigit)))
            {
                // A bare "N" or "F" defaults to 2 decimal places. "N0" gives "#,##0" with no
                // decimal point, and "F3" gives "0.000".
                var casas = formato.Length == 1 ? 2 : int.Parse(formato.Substring(1));
                var decimais = casas > 0 ? "." + new string('0', casas) : string.Empty;
                return (letra == 'N' ? "#,##0" : "0") + decimais;
            }

            // Formats such as "C2" or "P" contain no 0 or #, so they give null and the cell keeps
            // Excel's default format.
            return formato.IndexOfAny(new[] { '0', '#' }) >= 0 ? formato : null;
        }

        /// <summary>
        /// Sheet names are limited to 31 characters and exclude : \ / ? * [ ].
        /// </summary>
        private static string nomeDaPlanilha(string titulo)
        {
            // Forbidden characters are removed before trimming and truncating. For example,
            // "Saldo: Itens/Locais" becomes "Saldo ItensLocais".
            var nome = new string((titulo ?? string.Empty).Where(c => ":\\/?*[]".IndexOf(c) < 0).ToArray()).Trim();
            if (nome.Length > 31)
                nome = nome.Substring(0, 31);
            return nome.Length == 0 ? "Planilha" : nome;
        }

        private static string nomeDeArquivo(string titulo)
        {
            var invalidos = Path.GetInvalidFileNameChars();
            // The invalid characters come from Path.GetInvalidFileNameChars, so the set depends on
            // the platform.
            var nome = new string((titulo ?? string.Empty).Where(c => !invalidos.Contains(c)).ToArray()).Trim();
            return nome.Length == 0 ? "Planilha" : nome;
        }
    }
}
