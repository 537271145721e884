/*
 * Builds an A4 invoice PDF in memory from a FaturaDTO. The issuing company's name and logo head
 * each page. The body holds the customer and issue date, a table of items with their net total, a
 * table of receivable installments with totals, and any notes. Write is the only entry point: it
 * sets up the document, runs the section writers in a fixed order and returns the stream. The
 * sections share the inherited fields table, currentFont and currentDataFormat, which one step
 * sets and later AddCell calls follow.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using DataTransfer.DTO;
using Facilities.Caches;
using Infra;
using Infra.TypeExtension;
using PdfUtility;
using Presentation.Infra.Context;
using iTextSharp.text;
using iTextSharp.text.pdf;

// ReSharper disable CheckNamespace
namespace IxsaVan.faturamento
{
	public class FaturaPdfBuilder : BasicPdfWriter
	{
		/// <summary>
		/// Set only by Write's object initializer; empresa comes from the company cache by the
		/// invoice's IdEmpresa.
		/// </summary>
		private FaturaDTO faturaDTO;
		private EmpresaDTO empresa;

		/// <summary>
		/// The order is required. Page size, margins (20 points on each side), title, header and
		/// footer are set before document.Open. Content is added between Open and Close, and the
		/// stream is taken only after Close. The nome argument is printed in bold in the page
		/// header beside the logo.
		/// </summary>
		public static MemoryStream Write(FaturaDTO faturaDTO, string nome)
		{
			var pdfBuilder = new FaturaPdfBuilder()
			{
				faturaDTO = faturaDTO,
				empresa = Cache.EmpresaCache.Consulta(faturaDTO.IdEmpresa),
			};

			pdfBuilder.initDocument(iTextSharp.text.PageSize.A4, 20f, 20f, 20f, 20f);
			pdfBuilder.reportTitle = pdfBuilder.empresa.Nome;
			pdfBuilder.initPageHeader(GetImageFromArray(pdfBuilder.empresa.Logotipo), new Paragraph(nome, HELVETICA_8_BOLD), true);
			pdfBuilder.iniciaFooter();
			pdfBuilder.document.Open();
			pdfBuilder.document.AddAuthor(Context.NomeDoAplicativo);
			pdfBuilder.writeReport();
			pdfBuilder.document.Close();

			return pdfBuilder.GetMemoryStream();
		}

		/// <summary>
		/// Each header method creates the table in the shared field and each details method fills
		/// that same table, so a header call must come right before its details call.
		/// </summary>
		private void writeReport()
		{
			writeFatura();
			writeHeaderItens();
			writeDetailsItens();
			writeHeaderContasAReceber();
			writeDetailsContasAReceber();
			writeObservacao();
		}

		private void writeFatura()
		{
			currentFont = HELVETICA_10_UNDERLINE;

			// Cliente
			var text = new Paragraph();
			text.Add(new Phrase("Cliente: ", ARIAL_8_BOLD));
			text.Add(new Phrase(faturaDTO.NomeDoCliente, ARIAL_8_NORMAL));
			document.Add(text);

			// Data de emissão
			text = new Paragraph();
			text.Add(new Phrase("Data de emissão: ", ARIAL_8_BOLD));
			text.Add(new Phrase(faturaDTO.DataDeEmissao.ToString("dd/MM/yyyy"), ARIAL_8_NORMAL));
			document.Add(text);

			// Espaco
			document.Add(new Paragraph(" ", ARIAL_8_NORMAL));
		}

		private void writeHeaderItens()
		{
			// Only the exact text "Servicos" gives the title Serviços; any other value, null
			// included, prints Vendas.
			var titulo = faturaDTO.TipoDeFatura == "Servicos" ? "Serviços" : "Vendas";
			document.Add(new Paragraph(titulo, ARIAL_8_BOLD));
			document.Add(new Paragraph(4f, " "));

			currentFont = ARIAL_8_BOLD;

			// Relative widths on a full-width table: the description takes 80% and the value 20%.
			var headerwidths = new[] { 80f, 20f };
			table = new PdfPTable(headerwidths);
			// With HeaderRows set to 1, the first row added is the header row, which iTextSharp
			// repeats when the table breaks across pages.
			table.HeaderRows = 1;
			table.WidthPercentage = 100;
			table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
			table.DefaultCell.BorderColor = Color.BLACK;
			table.DefaultCell.BorderWidth = .5f;
			table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;

			table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
			AddCell("Especificação");

			table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_RIGHT;
			AddCell("Valor Líquido - R$");

			document.Add(table);
		}

		private void writeDetailsItens()
		{
			table.DefaultCell.BackgroundColor = TABLE_BODY_BACKGROUND_COLOR;
			table.DefaultCell.BorderColor = Color.BLACK;
			table.DefaultCell.BorderWidth = .5f;
			table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
			currentFont = ARIAL_8_NORMAL;

			foreach (var item in faturaDTO.Itens)
			{
				table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
				AddCell(item.Especificacao ?? "");

				table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_RIGHT;
				currentDataFormat = NUMERIC_2_DIGITS_CELL_FORMAT;
				AddCell(item.ValorLiquido.Formatted("#,##0.00"));
			}

			// Total

			currentFont = ARIAL_8_NORMAL;
			table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
			// The total label goes back to TEXT_CELL_FORMAT because the item loop left the numeric
			// format set.
			currentDataFormat = TEXT_CELL_FORMAT;
			AddCell("VALOR TOTAL LÍQUIDO");

			table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_RIGHT;
			currentDataFormat = NUMERIC_2_DIGITS_CELL_FORMAT;
			AddCell(faturaDTO.ValorTotalLiquido.Formatted());

			document.Add(table);
			document.Add(new Paragraph(" "));
		}

		private void writeHeaderContasAReceber()
		{
			document.Add(new Paragraph("Contas a receber", ARIAL_8_BOLD));
			document.Add(new Paragraph(4f, " "));

			currentFont = ARIAL_8_BOLD;

			var headerwidths = new[] { 20f, 20f, 20f, 20f, 20f };
			table = new PdfPTable(headerwidths);
			table.HeaderRows = 1;
			table.WidthPercentage = 100;
			table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
			table.DefaultCell.BorderColor = Color.BLACK;
			table.DefaultCell.BorderWidth = .5f;
			table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;

			table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
			AddCell("Número do Título");
			AddCell("Parcela");
			AddCell("Data Vencimento");

			table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_RIGHT;
			AddCell("Valor - R$");
			AddCell("Valor Recebido - R$");

			document.Add(table);
		}

		private void writeDetailsContasAReceber()
		{
			table.DefaultCell.BackgroundColor = TABLE_BODY_BACKGROUND_COLOR;
			table.DefaultCell.BorderColor = Color.BLACK;
			table.DefaultCell.BorderWidth = .5f;
			table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
			currentFont = ARIAL_8_NORMAL;

			foreach (var duplicata in faturaDTO.Duplicatas)
			{
				table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
				AddCell(duplicata.IdContaAReceber.ToString());
				AddCell(duplicata.NumeroParcela ?? "");
				AddCell(duplicata.DataVencimento.ToString("dd/MM/yyyy"));

				table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_RIGHT;
				currentDataFormat = NUMERIC_2_DIGITS_CELL_FORMAT;
				AddCell(duplicata.Valor.Formatted("#,##0.00"));
				// ToString("#,##0.00") follows the current culture, so 1234.5 becomes "1.234,50"
				// under pt-BR and "1,234.50" under en-US.
				AddCell(duplicata.ValorRecebido.ToString("#,##0.00"));
			}

			// Total

			currentFont = ARIAL_8_NORMAL;
			table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
			currentDataFormat = TEXT_CELL_FORMAT;
			// TOTAL and two empty cells fill the first three columns, so the two totals fall under
			// Valor and Valor Recebido.
			AddCell("TOTAL");
			AddCell("");
			AddCell("");

			table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_RIGHT;
			currentDataFormat = NUMERIC_2_DIGITS_CELL_FORMAT;
			AddCell(faturaDTO.ValorTotalDasDuplicatas.ToString("#,##0.00"));
			AddCell(faturaDTO.ValorRecebido.ToString("#,##0.00"));

			document.Add(table);
			document.Add(new Paragraph(" "));
		}

		private void writeObservacao()
		{
			// Null or empty notes skip the whole section; text made only of spaces is still
			// printed.
			if (string.IsNullOrEmpty(faturaDTO.Observacoes)) return;

			document.Add(new Paragraph("Observações: ", ARIAL_8_BOLD));
			document.Add(new Paragraph(faturaDTO.Observacoes, ARIAL_8_NORMAL));
			document.Add(new Paragraph(" ", ARIAL_8_NORMAL));
		}

		private void iniciaFooter()
		{
			var phrase = new Phrase("".Complete(124, "_"), ARIAL_8_NORMAL);

			// The false argument turns off page numbering in this footer; the paragraph set as
			// After follows the underscore phrase.
			pageFooter = new HeaderFooter(phrase, false);
			// DateTime.Now is read once here, so every page shows the same generation time in
			// dd/MM/yyyy HH:mm:ss form.
			var p = new Paragraph(new Phrase(Context.NomeDoAplicativo + "".Complete(192, " ") + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), ARIAL_8_NORMAL));
			pageFooter.After = p;
			pageFooter.BorderWidth = 0;
			document.Footer = pageFooter;
		}

		/// <summary>
		/// Returns null for a null array, so a company without a logo passes null to
		/// initPageHeader. Otherwise the bytes are decoded with System.Drawing, re-encoded as BMP
		/// in memory and handed to iTextSharp as that byte array.
		/// </summary>
		private static iTextSharp.text.Image GetImageFromArray(byte[] byteArrayIn)
		{
			if (byteArrayIn == null) return null;
			var imgInput = System.Drawing.Image.FromStream(new MemoryStream(byteArrayIn));
			using (var bmp = new MemoryStream()) { imgInput.Save(bmp, ImageFormat.Bmp); return iTextSharp.text.Image.GetInstance(bmp.ToArray()); }
		}
	}
}
