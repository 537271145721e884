/*
 * Renders a debit note as an A4 PDF in memory from the note, the issuing company and the bank
 * accounts offered for payment. GeraPdf stores those three inputs in fields, opens the document
 * and calls the section builders in page order, from header to footer. Each builder fills a fresh
 * table in the inherited table field, switches the inherited currentFont as it goes and appends
 * the table to the document, so the sections stack down the page. The stream is read only after
 * the document is closed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infra.TypeExtension;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfUtility;

namespace IxsaVan.facilities
{
    public class NotaDeDebitoPdfBuilder : BasicPdfWriter
    {
        /// <summary>
        /// Set once by GeraPdf and read by the section builders; each GeraPdf call builds its own
        /// instance.
        /// </summary>
        DataTransfer.DTO.NotaDeDebitoDTO nota;
        DataTransfer.DTO.EmpresaDTO empresa;
        IEnumerable<DataTransfer.DTO.ContaCorrenteDTO> contasParaDeposito;

        /// <summary>
        /// The call order is required: initDocument before Open, the sections in top-to-bottom
        /// order, and Close before GetMemoryStream so iTextSharp has finished writing the PDF. An
        /// exception from a section builder leaves this method before Close, and no stream is
        /// returned.
        /// </summary>
        public static MemoryStream GeraPdf(DataTransfer.DTO.NotaDeDebitoDTO nota,
            DataTransfer.DTO.EmpresaDTO empresa, IEnumerable<DataTransfer.DTO.ContaCorrenteDTO> contasParaDeposito)
        {
            var writer = new NotaDeDebitoPdfBuilder
            {
                nota = nota,
                empresa = empresa,
                contasParaDeposito = contasParaDeposito
            };

            writer.initDocument(PageSize.A4,
                20f, // margin esquerda
                20f, // margin direita
                20f, // margin superior
                20f); // margin inferior

            writer.document.Open();

            writer.montaCabecalho();
            writer.montaSecaoDoEmitente();
            writer.montaSecaoDoDestinatario();
            writer.montaTabelaDeItens();
            writer.montaListaDeContasParaDeposito();
            writer.montaObservacoes();
            writer.montaRodape();

            writer.document.Close();

            return writer.GetMemoryStream();
        }

        /// <summary>
        /// Built directly instead of through criaTabela, so it gets none of the shared background
        /// or border styling. The logo cell drops its right border and the title cell drops its
        /// left, so the pair reads as one framed strip split 40/60.
        /// </summary>
        void montaCabecalho()
        {
            table = new PdfPTable(2);
            table.SetWidths(new int[] { 40, 60 });
            table.HeaderRows = 0;
            table.WidthPercentage = 100f;

            var logoCell = new PdfPCell();
            logoCell.FixedHeight = 50f;
            logoCell.DisableBorderSide(8); // right

            // A null Logotipo gives a null image, and an empty phrase still fills the cell so the
            // row keeps both cells. A logo is scaled to 87x39 points, which fits within the cell's
            // fixed 50pt height.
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

            var docTypeCell = new PdfPCell(new Phrase("NOTA DE DÉBITO", ARIAL_10_BOLD));
            docTypeCell.DisableBorderSide(4); // left
            docTypeCell.PaddingTop = 10f;

            table.AddCell(docTypeCell);

            document.Add(table);
        }

        /// <summary>
        /// Throws before any table is built when the head-office address is missing, which aborts
        /// the whole PDF.
        /// </summary>
        void montaSecaoDoEmitente()
        {
            if (empresa.EnderecoDaSede == null)
                throw new System.Exception("Endereço da sede do emitente não encontrado!");

            table = criaTabela(new int[] { 70, 30 });
            table.DefaultCell.PaddingTop = 6f;
            table.DefaultCell.PaddingBottom = 6f;

            // 1a coluna
            var cells =  new System.Collections.Generic.List<string>();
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

            // 2a coluna
            cells.Clear();
            // The Id is printed with digit grouping, so 12345 shows the current culture's group
            // separator between 12 and 345. When there is no due date, the due-date label is
            // printed with nothing after it.
            cells.Add(string.Format("Nota de débito número: {0:#,###}", nota.Id));
            cells.Add(string.Format("Data de emissão: {0:dd/MM/yyyy}", nota.DataDeEmissao));
            cells.Add("Data de vencimento: " + (nota.DataDeVencimento.HasValue ? nota.DataDeVencimento.Value.ToString("dd/MM/yyyy") : string.Empty));

            AddCell(cells);

            document.Add(table);
        }

        void montaSecaoDoDestinatario()
        {
            table = criaTabela(new int[] { 100 });
            table.DefaultCell.PaddingTop = 6f;
            table.DefaultCell.PaddingBottom = 6f;

            // The client's CNPJ/CPF and CEP are reformatted by Infra.TypeExtension extension
            // methods before they are concatenated.
            var cnpjCpfFormatado = nota.CnpjCpfDoCliente.FormataCnpjCpf();
            var cepFormatado = nota.EnderecoDoClienteCep.Format("#####-###");

            var cells = new System.Collections.Generic.List<string>();
            cells.Add("Destinatário: " + nota.NomeDoCliente);
            cells.Add("CNPJ/CPF: " + cnpjCpfFormatado);
            cells.Add("Endereço: " + nota.EnderecoDoClienteLogradouro
                    + " " + nota.EnderecoDoClienteNumero
                    + " " + nota.EnderecoDoClienteComplemento
                    + " - " + nota.EnderecoDoClienteBairro
                    + " - " + cepFormatado);
            cells.Add("Município: " + nota.EnderecoDoClienteNomeDoMunicipio
                    + " - " + nota.EnderecoDoClienteSiglaDoEstado);
            cells.Add("Inscrição estadual: " + nota.InscricaoEstadualDoCliente);

            AddCell(cells);

            document.Add(table);
        }

        void montaTabelaDeItens()
        {
            // The relative widths 87:11:15 add up to 113, so description gets about 77% of the
            // row, date about 10% and value about 13%.
            table = criaTabela(new int[] { 87, 11, 15 });

            // header da tabela de itens
            currentFont = ARIAL_8_BOLD;
            // criaTabela has just reset currentFont to normal, so bold is set here for the header
            // row.
            AddCell("Descrição", HORIZONTAL_ALIGN_CENTER);
            AddCell("Data", HORIZONTAL_ALIGN_CENTER);
            AddCell("Valor", HORIZONTAL_ALIGN_CENTER);

            // corpo da tabela
            currentFont = ARIAL_8_NORMAL;
            // Body cells lose their top and bottom borders, so item rows and filler rows run as
            // one block framed only by vertical lines.
            table.DefaultCell.DisableBorderSide(1); // top
            table.DefaultCell.DisableBorderSide(2); // bottom

            foreach (var item in nota.Itens)
            {
                // Each row holds the description and supplier joined by " - ", the document date
                // as dd/MM/yy, and the amount grouped with two decimals, e.g. 1234.5 as 1,234.50
                // or 1.234,50 depending on culture.
                AddCell(item.Descricao + " - " + item.NomeDoFornecedor, HORIZONTAL_ALIGN_LEFT);
                AddCell(item.DataDoDocumento.ToString("dd/MM/yy"), HORIZONTAL_ALIGN_CENTER);
                AddCell(item.Valor.ToString("#,##0.00"), HORIZONTAL_ALIGN_RIGHT);
            }

            // Pads the body to 25 rows so the table keeps a fixed height: with 3 items, 22 blank
            // rows of three cells are added. With 25 or more items the count is zero or negative,
            // the loop does not run and the table just grows.
            var remainingRows = 25 - nota.Itens.Count;
            for (int i = 1; i <= remainingRows; i++)
            {
                AddCell(" ");
                AddCell(" ");
                AddCell(" ");
            }

            // total da nota
            currentFont = ARIAL_8_BOLD;
            // Borders are switched back on before the total row so it is boxed off from the body.
            table.DefaultCell.EnableBorderSide(1); // top
            table.DefaultCell.EnableBorderSide(2); // bottom

            // TOTAL spans the description and date columns. Colspan goes back to 1 so the amount
            // lands in the value column.
            table.DefaultCell.Colspan = 2;
            AddCell("TOTAL", HORIZONTAL_ALIGN_LEFT);
            table.DefaultCell.Colspan = 1;
            // The total comes from ValorTotal as given; it is not summed from the items here.
            AddCell(nota.ValorTotal.ToString("#,##0.00"), HORIZONTAL_ALIGN_RIGHT);

            document.Add(table);
        }

        /// <summary>
        /// Shows at most the first three accounts side by side, one per column, and ignores any
        /// others. With no accounts the section is skipped entirely.
        /// </summary>
        void montaListaDeContasParaDeposito()
        {
            if (!this.contasParaDeposito.Any())
                return;

            // header
            table = criaTabela(new int[] { 33, 33, 34 });
            table.DefaultCell.Colspan = 3;
            AddCell("DADOS BANCÁRIOS PARA DEPÓSITO", HORIZONTAL_ALIGN_CENTER);

            // itens
            table.DefaultCell.Colspan = 0;
            table.DefaultCell.PaddingTop = 6f;
            table.DefaultCell.PaddingBottom = 6f;

            var conta = this.contasParaDeposito.ElementAt(0);
            AddCell(montaContaParaDeposito(conta));

            // A missing second or third account is replaced by a blank cell, so the row always
            // holds three cells.
            if (this.contasParaDeposito.Count() >= 2)
            {
                conta = this.contasParaDeposito.ElementAt(1);
                AddCell(montaContaParaDeposito(conta));
            }
            else
                AddCell(" ");

            if (this.contasParaDeposito.Count() >= 3)
            {
                conta = this.contasParaDeposito.ElementAt(2);
                AddCell(montaContaParaDeposito(conta));
            }
            else
                AddCell(" ");

            document.Add(table);
        }

        void montaObservacoes()
        {
            // Null or empty observations produce no table.
            if (string.IsNullOrEmpty(nota.Observacoes))
                return;

            table = criaTabela(new int[] { 100 });
            table.DefaultCell.PaddingTop = 6f;
            table.DefaultCell.PaddingBottom = 6f;

            AddCell(nota.Observacoes);

            document.Add(table);
        }

        void montaRodape()
        {
            table = criaTabela(new int[] { 100 });
            table.DefaultCell.PaddingTop = 6f;
            table.DefaultCell.PaddingBottom = 6f;

            AddCell("O comprovante de depósito serve como recibo de quitação.", HORIZONTAL_ALIGN_CENTER);

            document.Add(table);
        }

        /// <summary>
        /// Decodes the logo bytes with System.Drawing, re-encodes them as BMP and builds an
        /// iTextSharp Image from that BMP, so any format System.Drawing can read is accepted. Null
        /// input returns null, which montaCabecalho treats as no logo.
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
        /// Returns a full-width table with shared default-cell styling and 3pt of space above it,
        /// which the caller then assigns to the table field. It also resets currentFont to normal,
        /// so callers that want bold must set it after this call.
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

        List<string> montaContaParaDeposito(DataTransfer.DTO.ContaCorrenteDTO conta)
        {
            return new List<string>
            {
                conta.CodigoDoBanco + " - " + conta.NomeDoBanco,
                "Agência " + conta.CodigoAgencia + " ",
                "Conta corrente " + conta.Numero
            };
        }
    }
}
