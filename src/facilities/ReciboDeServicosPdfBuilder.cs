/*
 * Renders a service receipt as an A4 PDF in memory from the receipt, the issuing company and a
 * title supplied by the caller. GeraPdf stores the receipt and company in fields, opens the
 * document and calls the section builders in page order. Each builder rebuilds the inherited table
 * field, has currentFont reset through criaTabela and appends its table to the document. The items
 * table refuses more than 25 items, and the footer is a place-and-date line signed with the
 * company name.
 */
using System.IO;
using Infra.TypeExtension;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfUtility;

namespace IxsaVan.facilities
{
    public class ReciboDeServicosPdfBuilder : BasicPdfWriter
    {
        DataTransfer.DTO.ReciboDeServicosDTO recibo;
        DataTransfer.DTO.EmpresaDTO empresa;

        /// <summary>
        /// The titulo argument is used only by montaCabecalho. The call order is required:
        /// initDocument before Open, the sections top to bottom, and Close before GetMemoryStream.
        /// An exception from a builder leaves this method before Close.
        /// </summary>
        public static MemoryStream GeraPdf(DataTransfer.DTO.ReciboDeServicosDTO recibo,
            DataTransfer.DTO.EmpresaDTO empresa, string titulo)
        {
            var writer = new ReciboDeServicosPdfBuilder
            {
                recibo = recibo,
                empresa = empresa
            };

            writer.initDocument(PageSize.A4,
                20f, // margin esquerda
                20f, // margin direita
                20f, // margin superior
                20f); // margin inferior

            writer.document.Open();

            writer.montaCabecalho(titulo);
            writer.montaSecaoDoEmitente();
            writer.montaSecaoDoDestinatario();
            writer.montaTabelaDeItens();
            writer.montaObservacoes();
            writer.montaRodape();

            writer.document.Close();

            return writer.GetMemoryStream();
        }

        /// <summary>
        /// Built by hand rather than through criaTabela: the logo cell has no right border and the
        /// title cell has no left border, so the two read as one box split 40/60.
        /// </summary>
        void montaCabecalho(string titulo)
        {
            table = new PdfPTable(2);
            table.SetWidths(new int[] { 40, 60 });
            table.HeaderRows = 0;
            table.WidthPercentage = 100f;

            var logoCell = new PdfPCell();
            logoCell.FixedHeight = 50f;
            logoCell.DisableBorderSide(8); // right

            // A null Logotipo leaves an empty phrase so the row keeps both cells. A logo is scaled
            // to 87x39 points, inside the 50pt cell.
            var logomarca = getImage(empresa.Logotipo);

            if (logomarca == null)
                logoCell.AddElement(new Phrase(string.Empty));
            else
            {
                // as proporções original do arquivo em Samples\reference\logomarca.bmp
                logomarca.ScaleAbsolute(87, 39);
                logoCell.AddElement(new Chunk(logomarca, 0f, 0f));
            }

            table.AddCell(logoCell);

            var tituloCell = new PdfPCell(new Phrase(titulo, ARIAL_10_BOLD));
            tituloCell.DisableBorderSide(4); // left
            tituloCell.PaddingTop = 10f;

            table.AddCell(tituloCell);

            document.Add(table);
        }

        void montaSecaoDoEmitente()
        {
            // Throws before any table exists when the head-office address is missing. montaRodape
            // later reads EnderecoDaSede without its own check and relies on this guard having
            // passed.
            if (empresa.EnderecoDaSede == null)
                throw new System.Exception("Endereço da sede do emitente não encontrado!");

            table = criaTabela(new int[] { 70, 30 });
            table.DefaultCell.PaddingTop = 6f;
            table.DefaultCell.PaddingBottom = 6f;

            var cells = new System.Collections.Generic.List<string>();
            cells.Add("Emitente: " + empresa.RazaoSocial);
            cells.Add("CNPJ: " + empresa.CnpjCpf);
            cells.Add("Endereço: " + empresa.EnderecoDaSede.Logradouro
                    + " " + empresa.EnderecoDaSede.Numero
                    + " " + empresa.EnderecoDaSede.Complemento
                    + " - " + empresa.EnderecoDaSede.Bairro
                    + " - " + empresa.EnderecoDaSede.Cep);
            cells.Add("Município: " + empresa.EnderecoDaSede.NomeDoMunicipioESiglaDoEstado);
            cells.Add("Telefone: " + empresa.Telefone);
            cells.Add("E-mail: " + empresa.Email);

            AddCell(cells);

            // The list is cleared and refilled for the second AddCell call, which holds the
            // receipt number and dates.
            cells.Clear();
            // The Id is grouped with the culture's separator, e.g. 12345 gets a separator between
            // 12 and 345.
            cells.Add(string.Format("Recibo número: {0:#,###}", recibo.Id));
            cells.Add(string.Format("Data de emissão: {0:dd/MM/yyyy}", recibo.DataDeEmissao));
            cells.Add(string.Format("Data de vencimento: {0:dd/MM/yyyy}", recibo.DataDeVencimento));

            AddCell(cells);

            document.Add(table);
        }

        void montaSecaoDoDestinatario()
        {
            table = criaTabela(new int[] { 100 });
            table.DefaultCell.PaddingTop = 6f;
            table.DefaultCell.PaddingBottom = 6f;

            // Uses the CNPJ when it is non-empty and otherwise the CPF; both pass through the same
            // FormataCnpjCpf extension. The CEP is used already formatted from the DTO.
            var cnpjCpf = string.IsNullOrEmpty(recibo.CnpjDoCliente) ? recibo.CpfDoCliente.FormataCnpjCpf() : recibo.CnpjDoCliente.FormataCnpjCpf();

            var cells = new System.Collections.Generic.List<string>();
            cells.Add("Destinatário: " + recibo.NomeDoCliente);
            cells.Add("CNPJ/CPF: " + cnpjCpf);
            cells.Add("Endereço: " + recibo.EnderecoDoClienteLogradouro
                    + " " + recibo.EnderecoDoClienteNumero
                    + " " + recibo.EnderecoDoClienteComplemento
                    + " - " + recibo.EnderecoDoClienteBairro
                    + " - " + recibo.EnderecoDoClienteCepFormatado);
            cells.Add("Município: " + recibo.EnderecoDoClienteNomeDoMunicipio
                    + " - " + recibo.EnderecoDoClienteSiglaDoEstado);
            cells.Add("Inscrição estadual: " + recibo.InscricaoEstadualDoCliente);

            AddCell(cells);

            document.Add(table);
        }

        void montaTabelaDeItens()
        {
            // Rejects more than 25 items before building anything, which keeps the filler count at
            // zero or above and the body at exactly 25 rows.
            if (recibo.Itens.Count > 25)
                throw new System.Exception(string.Format("Sem suporte a recibos com mais de {0} itens!", 25));

            // The relative widths 87:11:15 give the description about 77% of the row.
            table = criaTabela(new int[] { 87, 11, 15 });

            currentFont = ARIAL_8_BOLD;
            AddCell("Descrição", HORIZONTAL_ALIGN_CENTER);
            AddCell("Data", HORIZONTAL_ALIGN_CENTER);
            AddCell("Valor", HORIZONTAL_ALIGN_CENTER);

            currentFont = ARIAL_8_NORMAL;
            // Body rows drop their top and bottom borders so items and filler rows form one block.
            table.DefaultCell.DisableBorderSide(1); // top
            table.DefaultCell.DisableBorderSide(2); // bottom

            foreach (var item in recibo.Itens)
            {
                AddCell(item.Descricao, HORIZONTAL_ALIGN_LEFT);
                // The date column repeats the receipt's emission month and year on every row; it
                // is not a per-item date.
                AddCell(recibo.DataDeEmissao.ToString("MM/yyyy"), HORIZONTAL_ALIGN_CENTER);
                AddCell(item.Valor.ToString("#,##0.00"), HORIZONTAL_ALIGN_RIGHT);
            }

            // With 4 items, 21 blank rows of three cells are added, for 25 body rows in all.
            var remainingRows = 25 - recibo.Itens.Count;
            for (int i = 1; i <= remainingRows; i++)
            {
                AddCell(" ");
                AddCell(" ");
                AddCell(" ");
            }

            currentFont = ARIAL_8_BOLD;
            // Borders return before the three summary rows so each one is boxed.
            table.DefaultCell.EnableBorderSide(1); // top
            table.DefaultCell.EnableBorderSide(2); // bottom

            // Each summary label spans the description and date columns, and Colspan returns to 1
            // for the amount. The three rows print ValorTotal, ValorDoDesconto and
            // ValorTotalLiquido as given by the DTO; none of them is computed here.
            table.DefaultCell.Colspan = 2;
            AddCell("TOTAL", HORIZONTAL_ALIGN_LEFT);
            table.DefaultCell.Colspan = 1;
            AddCell(recibo.ValorTotal.ToString("#,##0.00"), HORIZONTAL_ALIGN_RIGHT);

            currentFont = ARIAL_8_BOLD;
            table.DefaultCell.Colspan = 2;
            AddCell("DESCONTO", HORIZONTAL_ALIGN_LEFT);
            table.DefaultCell.Colspan = 1;
            AddCell(recibo.ValorDoDesconto.ToString("#,##0.00"), HORIZONTAL_ALIGN_RIGHT);

            currentFont = ARIAL_8_BOLD;
            table.DefaultCell.Colspan = 2;
            AddCell("TOTAL DA NOTA", HORIZONTAL_ALIGN_LEFT);
            table.DefaultCell.Colspan = 1;
            AddCell(recibo.ValorTotalLiquido.ToString("#,##0.00"), HORIZONTAL_ALIGN_RIGHT);

            document.Add(table);
        }

        void montaObservacoes()
        {
            // No table is added when the observations are null or empty.
            if (string.IsNullOrEmpty(recibo.Observacoes))
                return;

            table = criaTabela(new int[] { 100 });
            table.DefaultCell.PaddingTop = 6f;
            table.DefaultCell.PaddingBottom = 6f;

            AddCell(recibo.Observacoes);

            document.Add(table);
        }

        void montaRodape()
        {
            // The two cells form one box: the place-and-date cell has no bottom border, and the
            // company-name cell below it has no top border.
            table = criaTabela(new int[] { 100 });
            table.DefaultCell.PaddingTop = 6f;
            table.DefaultCell.PaddingBottom = 6f;
            table.DefaultCell.DisableBorderSide(2); // bottom

            var nomeDoMunicipio = empresa.EnderecoDaSede.NomeDoMunicipio;
            // Produces the municipality name, a comma, the emission date as dd/MM/yyyy and a
            // closing period.
            var texto = string.Format("{0}, {1:dd/MM/yyyy}.", nomeDoMunicipio, this.recibo.DataDeEmissao);

            AddCell(texto, HORIZONTAL_ALIGN_LEFT);

            table.DefaultCell.EnableBorderSide(2); // bottom
            table.DefaultCell.DisableBorderSide(1); // top

            AddCell(empresa.RazaoSocial, HORIZONTAL_ALIGN_RIGHT);

            document.Add(table);
        }

        /// <summary>
        /// Decodes the bytes with System.Drawing, re-encodes them as BMP and wraps them in an
        /// iTextSharp Image. Null input returns null, which montaCabecalho treats as no logo.
        /// </summary>
        static Image getImage(byte[] array)
        {
            if (array == null)
                return null;

            var stream = new MemoryStream(array);
            var image = System.Drawing.Image.FromStream(stream);

            using (var bmp = new MemoryStream()) { image.Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp); return Image.GetInstance(bmp.ToArray()); }
        }

        /// <summary>
        /// Builds a full-width table with shared default-cell styling and 3pt of spacing before it.
        /// As a side effect it resets currentFont to normal, so bold must be set after calling it.
        /// </summary>
        PdfPTable criaTabela(int[] largurasDasColunas)
        {
            PdfPTable table = new PdfPTable(largurasDasColunas.Length);
            {
                table.SetWidths(largurasDasColunas);
                table.HeaderRows = 0;
                table.WidthPercentage = 100;                
                table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
                table.DefaultCell.BorderColor = Color.BLACK;
                table.DefaultCell.BorderWidth = 0.5F;
                table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
                table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
                table.SpacingBefore = 3;
            }
            currentFont = ARIAL_8_NORMAL;

            return table;
        }
    }
}
