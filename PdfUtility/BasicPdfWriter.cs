using System.Collections.Generic;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility
{
    /// <summary>
    /// Base of the PDF builders: a document written to a MemoryStream, the table being filled,
    /// the current font, and the fonts, alignments and colours the builders share.
    /// </summary>
    public class BasicPdfWriter
    {
        /// <summary>
        /// The PDF standard font Helvetica stands in for Arial, whose metrics it shares; the
        /// standard fonts use WinAnsi encoding, which covers Portuguese accents.
        /// </summary>
        protected static readonly Font ARIAL_8_NORMAL = new Font(Font.HELVETICA, 8f, Font.NORMAL);
        protected static readonly Font ARIAL_8_BOLD = new Font(Font.HELVETICA, 8f, Font.BOLD);
        protected static readonly Font ARIAL_10_BOLD = new Font(Font.HELVETICA, 10f, Font.BOLD);
        protected static readonly Font HELVETICA_8_BOLD = new Font(Font.HELVETICA, 8f, Font.BOLD);
        protected static readonly Font HELVETICA_10_UNDERLINE = new Font(Font.HELVETICA, 10f, Font.UNDERLINE);

        protected const int HORIZONTAL_ALIGN_LEFT = Element.ALIGN_LEFT;
        protected const int HORIZONTAL_ALIGN_CENTER = Element.ALIGN_CENTER;
        protected const int HORIZONTAL_ALIGN_RIGHT = Element.ALIGN_RIGHT;
        protected const int VERTICAL_ALIGN_CENTER = Element.ALIGN_MIDDLE;

        protected static readonly BaseColor TABLE_HEADER_BACKGROUND_COLOR = new BaseColor(230, 230, 230);
        protected static readonly BaseColor TABLE_BODY_BACKGROUND_COLOR = BaseColor.White;

        /// <summary>
        /// Cell data formats as spreadsheet format codes.
        /// </summary>
        protected const string NUMERIC_2_DIGITS_CELL_FORMAT = "#,##0.00";
        protected const string TEXT_CELL_FORMAT = "@";

        private MemoryStream memoryStream;

        protected Document document;
        protected PdfPTable table;
        protected Font currentFont = ARIAL_8_NORMAL;

        /// <summary>
        /// The data format the builder declares for the cells it adds. The builders pass texts
        /// already formatted, so AddCell writes them as given whatever the format.
        /// </summary>
        protected string currentDataFormat = TEXT_CELL_FORMAT;

        protected HeaderFooter pageFooter;

        /// <summary>
        /// The title initPageHeader puts at the top of every page.
        /// </summary>
        protected string reportTitle;

        /// <summary>
        /// The builders were written against iTextSharp 4, whose colour class was Color;
        /// iTextSharp.LGPLv2.Core names it BaseColor. This keeps their Color.BLACK.
        /// </summary>
        protected static class Color
        {
            public static readonly BaseColor BLACK = BaseColor.Black;
        }

        /// <summary>
        /// Creates the document over a new MemoryStream. The writer leaves the stream open when
        /// the document is closed, so GetMemoryStream can hand it over afterwards.
        /// </summary>
        protected void initDocument(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
        {
            memoryStream = new MemoryStream();
            document = new Document(pageSize, marginLeft, marginRight, marginTop, marginBottom);
            var writer = PdfWriter.GetInstance(document, memoryStream);
            writer.CloseStream = false;
        }

        /// <summary>
        /// Sets the header of every page: the logo (when given) and reportTitle on the first line,
        /// the subtitle below, and the page number after it when numerado. Call before Open.
        /// </summary>
        protected void initPageHeader(Image logotipo, Paragraph subtitulo, bool numerado)
        {
            var phrase = new Phrase();
            if (logotipo != null)
            {
                phrase.Add(new Chunk(logotipo, 0f, 0f));
                phrase.Add(new Chunk("  ", ARIAL_10_BOLD));
            }

            phrase.Add(new Chunk(reportTitle ?? string.Empty, ARIAL_10_BOLD));
            phrase.Add(Chunk.Newline);

            if (subtitulo != null)
            {
                phrase.Add(subtitulo);
                phrase.Add(Chunk.Newline);
            }

            if (numerado)
            {
                phrase.Add(new Chunk("Página ", ARIAL_8_NORMAL));
            }

            var pageHeader = new HeaderFooter(phrase, numerado);
            pageHeader.Alignment = Element.ALIGN_LEFT;
            pageHeader.Border = Rectangle.BOTTOM_BORDER;
            pageHeader.BorderWidth = 0.5f;
            document.Header = pageHeader;
        }

        /// <summary>
        /// The finished PDF, positioned at its start. Call after the document is closed.
        /// </summary>
        protected MemoryStream GetMemoryStream()
        {
            memoryStream.Position = 0;
            return memoryStream;
        }

        /// <summary>
        /// Adds a cell with the text in currentFont, styled by the table's DefaultCell.
        /// </summary>
        protected void AddCell(string texto)
        {
            table.AddCell(new Phrase(texto ?? string.Empty, currentFont));
        }

        /// <summary>
        /// Adds a cell with its own horizontal alignment; the DefaultCell's alignment is kept.
        /// </summary>
        protected void AddCell(string texto, int alinhamentoHorizontal)
        {
            var alinhamentoAnterior = table.DefaultCell.HorizontalAlignment;
            table.DefaultCell.HorizontalAlignment = alinhamentoHorizontal;
            AddCell(texto);
            table.DefaultCell.HorizontalAlignment = alinhamentoAnterior;
        }

        /// <summary>
        /// Adds one cell holding the texts one per line.
        /// </summary>
        protected void AddCell(IEnumerable<string> linhas)
        {
            AddCell(string.Join("\n", linhas));
        }
    }
}
