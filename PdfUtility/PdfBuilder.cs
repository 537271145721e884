/*
 * Turns a DataGridView into a PDF report held in a MemoryStream. Build picks the columns to print,
 * rejects a grid with none and chooses the page size, then hands everything to RelatorioDeGrid,
 * which builds on BasicPdfWriter's shared document, table and currentFont. Escreve fixes the order
 * of steps: the header and footer are set before the document opens, the filter lines and the
 * table are added while it is open, and the stream is handed back only after Close, rewound to its
 * start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility
{
    /// <summary>
    /// Exports a grid as a PDF report: the title and page number on every page, the filter lines
    /// once at the top, then the grid's visible columns and rows, and a footer line.
    /// </summary>
    public static class PdfBuilder
    {
        /// <summary>
        /// papel is the index of the print settings' paper list: 0 A4, 1 Carta (Letter),
        /// 2 Ofício (Legal); any other index gives A4. paisagem turns the page to landscape.
        /// </summary>
        public static MemoryStream Build(int papel, DataGridView grid, string titulo, Dictionary<string, string> filtros, string rodape, bool paisagem)
        {
            // Image columns are skipped because cells carry only text; ordering by DisplayIndex
            // follows the on-screen order, which can differ from Index after the user drags
            // columns.
            var colunas = grid.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible && !(c is DataGridViewImageColumn))
                .OrderBy(c => c.DisplayIndex)
                .ToList();

            // With no columns there is no table to build, so the export stops with a message for
            // the user.
            if (!colunas.Any())
                throw new Exception("Não há colunas visíveis para exportar!");

            return new RelatorioDeGrid().Escreve(tamanhoDoPapel(papel, paisagem), grid, colunas, titulo, filtros, rodape);
        }

        private static Rectangle tamanhoDoPapel(int papel, bool paisagem)
        {
            Rectangle tamanho;
            switch (papel)
            {
                case 1:
                    tamanho = PageSize.Letter;
                    break;
                case 2:
                    tamanho = PageSize.Legal;
                    break;
                default:
                    tamanho = PageSize.A4;
                    break;
            }

            // Rotate swaps width and height, so A4's 595 by 842 points becomes 842 by 595.
            return paisagem ? tamanho.Rotate() : tamanho;
        }

        private class RelatorioDeGrid : BasicPdfWriter
        {
            public MemoryStream Escreve(Rectangle tamanhoDoPapel, DataGridView grid, List<DataGridViewColumn> colunas,
                string titulo, Dictionary<string, string> filtros, string rodape)
            {
                initDocument(tamanhoDoPapel, 20f, 20f, 20f, 20f);
                reportTitle = titulo;
                initPageHeader(null, null, true);
                // Like the header, the footer is assigned before Open, so the first page already
                // carries both.
                iniciaRodape(rodape);

                document.Open();
                document.AddTitle(titulo ?? string.Empty);
                // When a footer text is given, it also fills the PDF's author field.
                if (!string.IsNullOrEmpty(rodape))
                    document.AddAuthor(rodape);

                escreveFiltros(filtros);
                escreveTabela(grid, colunas);

                // Close writes the rest of the PDF into the stream, which stays open; reading it
                // before this point would give an incomplete file.
                document.Close();
                return GetMemoryStream();
            }

            private void iniciaRodape(string rodape)
            {
                // The footer text is followed by a spaced dash and the generation time; with no
                // footer text only the time shows. The time is taken once, so every page shows the
                // same moment.
                var texto = string.IsNullOrEmpty(rodape) ? string.Empty : rodape + "  -  ";
                pageFooter = new HeaderFooter(new Phrase(texto + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), ARIAL_8_NORMAL), false);
                pageFooter.Alignment = Element.ALIGN_LEFT;
                pageFooter.Border = Rectangle.TOP_BORDER;
                pageFooter.BorderWidth = 0.5f;
                document.Footer = pageFooter;
            }

            /// <summary>
            /// One line per filter: the label in bold as given (its spacing included), then the
            /// value. A label not ending in a space gets one.
            /// </summary>
            private void escreveFiltros(Dictionary<string, string> filtros)
            {
                if (filtros == null || filtros.Count == 0)
                    return;

                foreach (var filtro in filtros)
                {
                    var rotulo = filtro.Key ?? string.Empty;
                    // "Cliente:" becomes "Cliente: ", while "Período:  " is kept as given.
                    if (rotulo.Length > 0 && !char.IsWhiteSpace(rotulo[rotulo.Length - 1]))
                        rotulo += " ";

                    var linha = new Paragraph();
                    linha.Add(new Phrase(rotulo, ARIAL_8_BOLD));
                    linha.Add(new Phrase(filtro.Value ?? string.Empty, ARIAL_8_NORMAL));
                    document.Add(linha);
                }

                // A small spacer paragraph separates the filter lines from the table.
                document.Add(new Paragraph(4f, " "));
            }

            /// <summary>
            /// The column widths follow the grid's, and each column keeps the grid's horizontal
            /// alignment. The header row repeats on every page.
            /// </summary>
            private void escreveTabela(DataGridView grid, List<DataGridViewColumn> colunas)
            {
                // Grid pixel widths act as relative widths that the table scales to the page:
                // widths 100 and 300 give a quarter and three quarters. Math.Max keeps a
                // zero-width column from getting a zero width.
                table = new PdfPTable(colunas.Select(c => (float)Math.Max(c.Width, 1)).ToArray());
                table.HeaderRows = 1;
                table.WidthPercentage = 100;
                table.DefaultCell.BorderColor = Color.BLACK;
                table.DefaultCell.BorderWidth = 0.5f;
                table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;

                // AddCell styles each cell from DefaultCell and currentFont at the moment it is
                // added, so both are switched between the header row and the body.
                table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
                currentFont = ARIAL_8_BOLD;
                foreach (var coluna in colunas)
                    AddCell(coluna.HeaderText, alinhamento(coluna.InheritedStyle.Alignment));

                table.DefaultCell.BackgroundColor = TABLE_BODY_BACKGROUND_COLOR;
                currentFont = ARIAL_8_NORMAL;
                foreach (DataGridViewRow linha in grid.Rows)
                {
                    // The new-row placeholder used for typing data and hidden rows are left out.
                    if (linha.IsNewRow || !linha.Visible)
                        continue;

                    foreach (var coluna in colunas)
                        AddCell(textoDaCelula(linha.Cells[coluna.Index]), alinhamento(coluna.InheritedStyle.Alignment));
                }

                document.Add(table);
            }

            private static string textoDaCelula(DataGridViewCell celula)
            {
                // FormattedValue is the text the grid displays; checkbox columns give a bool or a
                // CheckState instead, printed as Sim or Não, with Indeterminate counted as Não.
                var valor = celula.FormattedValue;
                if (valor is bool marcado)
                    return marcado ? "Sim" : "Não";
                if (valor is CheckState estado)
                    return estado == CheckState.Checked ? "Sim" : "Não";
                return valor?.ToString() ?? string.Empty;
            }

            private static int alinhamento(DataGridViewContentAlignment alinhamentoDaColuna)
            {
                // Only the horizontal part of the grid's alignment is used; NotSet and every left
                // alignment fall to the default and print left-aligned.
                switch (alinhamentoDaColuna)
                {
                    case DataGridViewContentAlignment.TopRight:
                    case DataGridViewContentAlignment.MiddleRight:
                    case DataGridViewContentAlignment.BottomRight:
                        return HORIZONTAL_ALIGN_RIGHT;
                    case DataGridViewContentAlignment.TopCenter:
                    case DataGridViewContentAlignment.MiddleCenter:
                    case DataGridViewContentAlignment.BottomCenter:
                        return HORIZONTAL_ALIGN_CENTER;
                    default:
                        return HORIZONTAL_ALIGN_LEFT;
                }
            }
        }
    }
}
