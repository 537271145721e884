/*
 * Shows a modal dialog with one send request per invoice, where the user can edit recipients and
 * choose whether to attach a bank slip, then emails each invoice. On load it fetches the checking
 * accounts with a collection contract and the invoices, and builds the request list that is bound
 * to the grid. Clicking Enviar validates the input and checks the company's NFS-e municipality. It
 * then, in order, fetches debit notes and service receipts, writes their PDFs, generates and
 * renders bank slips, loads the email template and account, sends one message per request and
 * records the send. The request list is the shared state: each PDF step appends file paths to it,
 * and the sending step reads them back as attachments.
 */
using Constants.VO;
using DataTransfer.DTO;
using Facilities;
using Facilities.Caches;
using Facilities.classes;
using IxsaVan.facilities;
using IxsaVan.generico;
using Infra;
using Infra.Email;
using Infra.Service;
using Infra.TypeExtension;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WebserviceClients.Rest;
using WebserviceClients.Services;

namespace IxsaVan.faturamento
{
    public class FEnviaFaturaDeServicosPorEmail : GenericFormModal
    {
        /// <summary>
        /// Invoice ids supplied by the caller. They drive the invoice load in Load and the debit
        /// note and receipt queries.
        /// </summary>
        private readonly List<int> idsFaturas;
        private readonly int idEmpresa;
        /// <summary>
        /// One request per loaded invoice, bound to the grid so that edits to recipients and
        /// checkboxes land here. Every later step reads or fills these same objects.
        /// </summary>
        private readonly BindingList<SolicitacaoDeEnvioDeFaturaDeServicosPorEmailDTO> solicitacoes = new BindingList<SolicitacaoDeEnvioDeFaturaDeServicosPorEmailDTO>();
        /// <summary>
        /// Invoices loaded in the Load handler. substituiVariaveis and enviaEmails read their
        /// totals, items and installments, matched by id.
        /// </summary>
        private BindingList<FaturaDTO> faturas;
        /// <summary>
        /// Accounts with a collection contract for the company. They are loaded in Load before
        /// montaSolicitacoes, which checks whether any exist.
        /// </summary>
        private ContaCorrenteDTO[] contasCorrentes;
        private int idContaCorrente;

        /// <summary>
        /// Bound two-way to the account combo's SelectedValue. The change notification is raised
        /// only when the value actually changes, so setting the same id does not bounce back
        /// through the binding. Zero means no account is chosen.
        /// </summary>
        public int IdContaCorrente
        {
            get => idContaCorrente;
            set
            {
                if (idContaCorrente.Equals(value))
                    return;
                idContaCorrente = value;
                NotifyPropertyChanged("IdContaCorrente");
            }
        }

        /// <summary>
        /// Read from the system parameter cache on every access, so each receipt PDF gets the
        /// current title.
        /// </summary>
        public string TituloRecibosDeServicos
        {
            get
            {
                return Cache.ParametroDeSistemaCache.ValorDeParametro("TITULO_RECIBOS_DE_SERVICOS");
            }
        }

        /// <summary>
        /// Only stores the arguments. No data is fetched until the Load event.
        /// </summary>
        public FEnviaFaturaDeServicosPorEmail(List<int> idsFaturas, int idEmpresa)
        {
            InitializeComponent();
            this.idsFaturas = idsFaturas;
            this.idEmpresa = idEmpresa;
        }

        /// <summary>
        /// Collects every problem into one message before throwing, so the user sees all invalid
        /// recipients and account issues at once. Account checks run only when at least one request
        /// asks for a bank slip. A zero account is rejected, and so is an account whose
        /// CobrancaRegistrada flag is set.
        /// </summary>
        private void valida()
        {
            var erros = new StringBuilder();

            foreach (var solicitacao in solicitacoes)
            {
                // The whole Destinatarios string, which may hold several addresses separated by
                // semicolons, is passed to the validator at once.
                if (!ValidadorDeEmail.Valida(solicitacao.Destinatarios))
                {
                    erros.AppendLine($"O destinatário da fatura {solicitacao.IdFatura} é inválido!");
                }
            }

            var solicitacoesComBoleto = solicitacoes.Where(s => s.EnviarBoletoBancario);

            if (solicitacoesComBoleto.Any() && IdContaCorrente == 0)
            {
                erros.AppendLine("Conta corrente não informada!");
            }

            if (solicitacoesComBoleto.Any() && IdContaCorrente > 0)
            {
                // An id that is not in the loaded list yields null and passes this check.
                var contaCorrente = contasCorrentes.Where(c => c.Id == IdContaCorrente).FirstOrDefault();

                if (contaCorrente != null && contaCorrente.CobrancaRegistrada)
                {
                    erros.AppendLine("A conta corrente escolhida possui contrato de cobrança registrada. Utilize a tela de ocorrências de cobrança para emissão dos boletos!");
                }
            }

            if (erros.Length > 0)
            {
                throw new Exception(erros.ToString());
            }
        }

        /// <summary>
        /// Appends without clearing, so it must run once, after contasCorrentes and faturas are
        /// loaded; Load does both first. The client record update starts off, and the file name
        /// lists start empty for the PDF steps to fill.
        /// </summary>
        public void montaSolicitacoes()
        {
            foreach (var fatura in faturas)
            {
                var solicitacao = new SolicitacaoDeEnvioDeFaturaDeServicosPorEmailDTO();
                solicitacao.AtualizarCadastroDoCliente = false;
                solicitacao.Destinatarios = fatura.EmailDoCliente;
                solicitacao.IdCliente = fatura.IdCliente;
                solicitacao.IdFatura = fatura.Id;
                solicitacao.NomeDoCliente = fatura.NomeDoCliente;
                // The slip box starts checked only when the invoice is charged by Boleto, the user
                // has permission 482 and at least one collection account exists. The user can
                // still change it in the grid.
                solicitacao.EnviarBoletoBancario = fatura.FormaDeCobranca == "Boleto" && Login.PodeAcessar(482) && contasCorrentes.Any();
                solicitacao.NomesDosArquivoDeNotasFiscais = new List<string>();
                solicitacao.NomesDosArquivoDeNotasDeDebito = new List<string>();
                solicitacao.NomesDosArquivoDeRecibosDeServicos = new List<string>();
                solicitacoes.Add(solicitacao);
            }
        }

        /// <summary>
        /// Builds the email subject or body by replacing bracketed placeholders in the template
        /// with invoice data and HTML tables. Text not matching one of these placeholders is left
        /// as written. enviaEmails calls it twice per request, once for the subject and once for
        /// the body.
        /// </summary>
        private static string substituiVariaveis(string textoDeEntrada, FaturaDTO faturaDTO, BoletoBancarioDTO boleto, string urlBase)
        {
            var text = textoDeEntrada;

            // Number formats follow the current culture's separators. For example, an id of 12345
            // with '#,###' gives 12,345 under an English culture, and an id of 0 gives an empty
            // string because '#' prints no digit for zero.
            text = text.Replace("[NumeroDaFatura]", $"{faturaDTO.Id:#,###}");
            text = text.Replace("[NomeDaEmpresa]", faturaDTO.NomeDaEmpresa);
            text = text.Replace("[NomeDoCliente]", faturaDTO.NomeDoCliente);
            text = text.Replace("[ValorTotalBruto]", $"{faturaDTO.ValorTotalBruto:#,##0.00}");
            text = text.Replace("[ValorTotalLiquido]", $"{faturaDTO.ValorTotalLiquido:#,##0.00}");

            // Installment table: a header row plus one row per entry in Duplicatas, each with its
            // due date as dd/MM/yyyy and its value. With no installments only the header row is
            // emitted.
            var listaDeContasAReceberHtml = string.Empty;
            listaDeContasAReceberHtml += "<table style='font-family: Calibri, Tahoma, Arial; font-size: 11pt; padding: 4; padding-bottom: 0; border-collapse: collapse'>";
            listaDeContasAReceberHtml += "<tr style='font-weight: bold'>";
            listaDeContasAReceberHtml += "<td style='text-align: center; border: 1px solid black'>";
            listaDeContasAReceberHtml += "Vencimento";
            listaDeContasAReceberHtml += "</td>";
            listaDeContasAReceberHtml += "<td style='text-align: right; border: 1px solid black'>";
            listaDeContasAReceberHtml += "Valor";
            listaDeContasAReceberHtml += "</td>";
            listaDeContasAReceberHtml += "</tr>";

            foreach (var duplicata in faturaDTO.Duplicatas)
            {
                listaDeContasAReceberHtml += "<tr>";
                listaDeContasAReceberHtml += "<td style='text-align: center; border: 1px solid black'>";
                listaDeContasAReceberHtml += $"{duplicata.DataVencimento:dd/MM/yyyy}";
                listaDeContasAReceberHtml += "</td>";
                listaDeContasAReceberHtml += "<td style='text-align: right; border: 1px solid black'>";
                listaDeContasAReceberHtml += $"{duplicata.Valor:#,##0.00}";
                listaDeContasAReceberHtml += "</td>";
                listaDeContasAReceberHtml += "</tr>";
            }

            listaDeContasAReceberHtml += "</table>";

            text = text.Replace("[ContasAReceber]", listaDeContasAReceberHtml);

            // Document table: one row per invoice item, plus a bank slip row when a slip exists.
            // qtdDocumentos counts these rows so the whole table can be dropped when there are
            // none.
            var listaDeDocumentosHtml = string.Empty;
            var qtdDocumentos = 0;
            listaDeDocumentosHtml += "<table style='font-family: Calibri,Tahoma, Arial; font-size: 11pt; padding: 4; padding-bottom: 0; border-collapse: collapse'>";
            listaDeDocumentosHtml += "<tr style='font-weight: bold'>";
            listaDeDocumentosHtml += "<td style='text-align: center; border: 1px solid black; padding: 4px'>";
            listaDeDocumentosHtml += "Documento";
            listaDeDocumentosHtml += "</td>";
            listaDeDocumentosHtml += "<td style='text-align: center; border: 1px solid black; padding: 4px'>";
            listaDeDocumentosHtml += "Vencimento";
            listaDeDocumentosHtml += "</td>";
            listaDeDocumentosHtml += "<td style='text-align: right; border: 1px solid black; padding: 4px'>";
            listaDeDocumentosHtml += "Valor";
            listaDeDocumentosHtml += "</td>";

            foreach (var itemDeFatura in faturaDTO.Itens)
            {
                qtdDocumentos++;
                listaDeDocumentosHtml += "<tr>";
                listaDeDocumentosHtml += "<td style='text-align: left; border: 1px solid black; padding: 4px'>";
                // Shows the text of Especificacao before its first hyphen; for 'NFS 123 - Serviço'
                // this gives 'NFS 123 '.
                listaDeDocumentosHtml += $"{itemDeFatura.Especificacao.Remove(itemDeFatura.Especificacao.IndexOf("-", StringComparison.Ordinal))}";
                listaDeDocumentosHtml += "</td>";
                listaDeDocumentosHtml += "<td style='text-align: center; border: 1px solid black; padding: 4px'>";
                // The due date column is filled from the first installment only when there is no
                // slip and at least one installment exists. With a slip, the date appears on the
                // slip row instead.
                listaDeDocumentosHtml += boleto == null && faturaDTO.Duplicatas.Any() ? $"{faturaDTO.Duplicatas.First().DataVencimento:dd/MM/yyyy}" : string.Empty;
                listaDeDocumentosHtml += "</td>";
                listaDeDocumentosHtml += "<td style='text-align: right; border: 1px solid black; padding: 4px'>";
                listaDeDocumentosHtml += $"{itemDeFatura.ValorLiquido:#,##0.00}";
                listaDeDocumentosHtml += "</td>";
                listaDeDocumentosHtml += "</tr>";
            }

            if (boleto != null)
            {
                qtdDocumentos++;
                listaDeDocumentosHtml += "<tr>";
                listaDeDocumentosHtml += "<td style='text-align: left; border: 1px solid black; padding: 4px'>";
                listaDeDocumentosHtml += "BOLETO BANCÁRIO";
                listaDeDocumentosHtml += "</td>";
                listaDeDocumentosHtml += "<td style='text-align: center; border: 1px solid black; padding: 4px'>";
                listaDeDocumentosHtml += $"{boleto.DataDeVencimento:dd/MM/yyyy}";
                listaDeDocumentosHtml += "</td>";
                listaDeDocumentosHtml += "<td style='text-align: right; border: 1px solid black; padding: 4px'>";
                listaDeDocumentosHtml += $"{boleto.ValorFinal:#,##0.00}";
                listaDeDocumentosHtml += "</td>";
                listaDeDocumentosHtml += "</tr>";
            }

            listaDeDocumentosHtml += "</table>";
            // An empty string replaces the placeholder when no rows were added, so the email does
            // not show a bare header.
            listaDeDocumentosHtml = qtdDocumentos == 0 ? string.Empty : listaDeDocumentosHtml;

            text = text.Replace("[ListaDeDocumentos]", listaDeDocumentosHtml);

            // Service invoice table: only items whose TipoDeOrigem is exactly 'NOTA FISCAL DE
            // SERVIÇOS' get a row, and the table is dropped when none match.
            var servicosNaListaDeNf = string.Empty;
            var qtdNotas = 0;
            servicosNaListaDeNf += "<table style='font-family: Calibri,Tahoma, Arial; font-size: 11pt; padding: 4; padding-bottom: 0; border-collapse: collapse'>";
            servicosNaListaDeNf += "<tr style='font-weight: bold'>";
            servicosNaListaDeNf += "<td style='text-align: center; border: 1px solid black'>";
            servicosNaListaDeNf += "NF";
            servicosNaListaDeNf += "</td>";
            servicosNaListaDeNf += "<td style='text-align: right; border: 1px solid black'>";
            servicosNaListaDeNf += "Valor";
            servicosNaListaDeNf += "</td>";
            servicosNaListaDeNf += "<td style='text-align: left; border: 1px solid black'>";
            servicosNaListaDeNf += "Endereço para Visualização";
            servicosNaListaDeNf += "</td>";
            servicosNaListaDeNf += "</tr>";

            foreach (var itemDaFatura in faturaDTO.Itens)
            {
                if (itemDaFatura.TipoDeOrigem == "NOTA FISCAL DE SERVIÇOS")
                {
                    qtdNotas++;
                    servicosNaListaDeNf += "<tr>";
                    servicosNaListaDeNf += "<td style='text-align: center; border: 1px solid black'>";
                    servicosNaListaDeNf += $"{itemDaFatura.NumeroDaNotaFiscal:#,###}";
                    servicosNaListaDeNf += "</td>";
                    servicosNaListaDeNf += "<td style='text-align: right; border: 1px solid black'>";
                    servicosNaListaDeNf += $"{itemDaFatura.ValorLiquido:#,##0.00}";
                    servicosNaListaDeNf += "</td>";
                    servicosNaListaDeNf += "<td style='text-align: left; border: 1px solid black'>";
                    // urlBase is a format string filled with three arguments: 0 is the company's
                    // CNPJ/CPF passed through DesformataCnpjCpf, 1 is the invoice number and 2 is
                    // the verification code. Items without a verification code get an empty link
                    // cell.
                    servicosNaListaDeNf += string.IsNullOrEmpty(itemDaFatura.CodigoDeVerificacaoDaNotaFiscal)
                                               ? string.Empty
                                               : string.Format(urlBase, faturaDTO.CnpjCpfDaEmpresa.DesformataCnpjCpf(), itemDaFatura.NumeroDaNotaFiscal,
                                                               itemDaFatura.CodigoDeVerificacaoDaNotaFiscal);
                    servicosNaListaDeNf += "</td>";
                    servicosNaListaDeNf += "</tr>";
                }
            }

            servicosNaListaDeNf += "</table>";
            servicosNaListaDeNf = qtdNotas == 0 ? string.Empty : servicosNaListaDeNf;

            text = text.Replace("[NotasFiscais]", servicosNaListaDeNf);
            // This placeholder is always replaced with an empty string, so it never appears in the
            // sent text.
            text = text.Replace("[NotasDeDebito]", string.Empty);

            return text;
        }

        /// <summary>
        /// Asks the finance service to generate slips for every request marked for a slip, using
        /// the chosen account. When none is marked it returns an empty list without calling the
        /// service.
        /// </summary>
        private List<BoletoBancarioDTO> geraBoletos()
        {
            // Shadows the idsFaturas field: here it holds only the marked invoices, not all of
            // them.
            var idsFaturas = solicitacoes.Where(s => s.EnviarBoletoBancario).Select(s => s.IdFatura).ToList();

            if (!idsFaturas.Any())
            {
                return new List<BoletoBancarioDTO>();
            }

            var parametrosParaGeracao = new ParametrosParaGeracaoDeBoletosBancariosDTO
                {
                    IdContaCorrente = IdContaCorrente,
                    IdsFaturas = idsFaturas
                };

            var boletos = RestClient.Post<List<BoletoBancarioDTO>>("FinanceiroAPI/BoletosBancarios/Gera", parametrosParaGeracao);

            // One slip is expected per marked invoice. Any other count aborts the send before slip
            // PDFs are rendered or any email goes out.
            if (boletos.Count != idsFaturas.Count)
            {
                throw new Exception("Um ou mais boletos não foram gerados.\nVerifique se as respectivas contas a pagar existem e se estão em aberto!");
            }

            return boletos;
        }

        /// <summary>
        /// Runs on a separate thread started by btEnviar_Click, so it returns the error text
        /// instead of throwing; an exception thrown there would not reach the click handler's
        /// catch. An empty string means success or nothing to do.
        /// </summary>
        private string geraNotasDeDebitoEmPdf(List<NotaDeDebitoDTO> notasDeDebito)
        {
            try
            {
                if (!notasDeDebito.Any())
                {
                    return string.Empty;
                }

                var empresa = Cache.EmpresaCache.Consulta(idEmpresa);
                if (empresa == null)
                {
                    throw new Exception("Empresa não localizada!");
                }

                var contasCorrentes = Financeiro.ListaContasCorrentesParaDeposito(Login.SessionId, idEmpresa);
                // Groups notes by IdFatura so each request picks up all of its notes.
                // IdFatura.Value throws for a note without an invoice, and that message is
                // returned.
                var notasPorFatura = notasDeDebito.ToLookup(nota => nota.IdFatura.Value);
                foreach (var solicitacao in solicitacoes)
                {
                    if (!notasPorFatura.Contains(solicitacao.IdFatura))
                    {
                        continue;
                    }

                    foreach (var nota in notasPorFatura[solicitacao.IdFatura])
                    {
                        // The file name is built from the note id, so each note gets its own file.
                        // The recorded path is the temp folder plus that name, and enviaEmails
                        // later opens that path as an attachment.
                        var nomeArquivo = $"Nota de Debito {nota.Id}.pdf";
                        var nomeCompletoArquivo = Path.GetTempPath() + nomeArquivo;
                        solicitacao.NomesDosArquivoDeNotasDeDebito.Add(nomeCompletoArquivo);
                        FileWriter.Write(NotaDeDebitoPdfBuilder.GeraPdf(nota, empresa, contasCorrentes), nomeArquivo);
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Follows the same pattern as the debit note method. It returns error text rather than
        /// throwing, because it runs on its own thread, and records one temp path per receipt on
        /// the matching request.
        /// </summary>
        private string geraRecibosDeServicosEmPdf(List<ReciboDeServicosDTO> recibosDeServicos)
        {
            try
            {
                if (!recibosDeServicos.Any())
                {
                    return string.Empty;
                }

                var empresa = Cache.EmpresaCache.Consulta(idEmpresa);
                if (empresa == null)
                {
                    throw new Exception("Empresa não localizada!");
                }

                // A request with no receipts is skipped and keeps an empty list.
                var recibosPorFatura = recibosDeServicos.ToLookup(recibo => recibo.IdFatura.Value);
                foreach (var solicitacao in solicitacoes)
                {
                    if (!recibosPorFatura.Contains(solicitacao.IdFatura))
                    {
                        continue;
                    }

                    foreach (var recibo in recibosPorFatura[solicitacao.IdFatura])
                    {
                        var nomeArquivo = $"Recibo de Serviços {recibo.Id}.pdf";
                        var nomeCompletoArquivo = Path.GetTempPath() + nomeArquivo;
                        solicitacao.NomesDosArquivoDeRecibosDeServicos.Add(nomeCompletoArquivo);
                        FileWriter.Write(ReciboDeServicosPdfBuilder.GeraPdf(recibo, empresa, TituloRecibosDeServicos), nomeArquivo);
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Renders each generated slip to a PDF and ties it to its request by IdFatura. It stores
        /// both the path and the slip object so enviaEmails can attach the file and
        /// substituiVariaveis can list the slip. Errors come back as text, for the same threading
        /// reason as the other PDF methods.
        /// </summary>
        private string geraBoletosEmPdf(List<BoletoBancarioDTO> boletos)
        {
            try
            {
                // Looks the account up in CacheLocal rather than in the contasCorrentes field, and
                // takes the company from that account's IdEmpresa.
                var conta = CacheLocal.ContasCorrentes.Where(c => c.Id == IdContaCorrente).FirstOrDefault();
                if (conta == null)
                {
                    throw new Exception("Conta corrente não encontrada!");
                }

                var empresa = Cache.EmpresaCache.Consulta(conta.IdEmpresa);
                if (empresa == null)
                {
                    throw new Exception("Empresa não encontrada!");
                }

                // Interest, fine and issuing mode are read once from system parameters and passed
                // unchanged to every slip.
                var percJurosMoratorio = Cache.ParametroDeSistemaCache.ValorDeParametroAsDecimal("PERC_JUROS_DIA_COBRANCA_BANCARIA");
                var percMulta = Cache.ParametroDeSistemaCache.ValorDeParametroAsDecimal("PERC_MULTA_COBRANCA_BANCARIA");
                var emiteBoletoPeloBanco = Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IS_EMISSAO_DE_BOLETOS_PELO_BANCO");
                // ToDictionary throws if two requests share an IdFatura, and the indexer below
                // throws for a slip whose invoice has no request. Either error ends up as the
                // returned message.
                var solicitacoesPorFatura = solicitacoes.ToDictionary(s => s.IdFatura);
                foreach (var boleto in boletos)
                {
                    var nomePasta = Path.GetTempPath();
                    var nomeArquivo = $"Boleto {boleto.IdContaAReceber}.pdf";
                    var nomeCompletoArquivo = nomePasta + nomeArquivo;
                    var solicitacao = solicitacoesPorFatura[boleto.IdFatura.Value];
                    solicitacao.NomeDoArquivoDeBoleto = nomeCompletoArquivo;
                    solicitacao.boleto = boleto;

                    new BrinoVel.BoletoConector()
                        .GeraBoletoEmPdf(empresa, conta, boleto, percJurosMoratorio, percMulta, emiteBoletoPeloBanco, nomePasta, nomeArquivo);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Fetches the template named 'Fatura de serviços' for this company. Its IdConta selects
        /// the sending account.
        /// </summary>
        private ModeloDeEmailDTO recuperaModeloDeEmail()
        {
            var modelo = RestClient.Get<ModeloDeEmailDTO>("AdministracaoAPI/ModelosDeEmail/Modelo", "Fatura de serviços", idEmpresa);

            if (modelo == null)
                throw new Exception("Modelo de email não encontrado!");

            return modelo;
        }

        /// <summary>
        /// A missing account stops the send before any email goes out.
        /// </summary>
        private ContaDeEmailDTO recuperaContaDeEmail(int idConta)
        {
            var conta = RestClient.Get<ContaDeEmailDTO>("AdministracaoAPI/ContaDeEmail", idConta);

            if (conta == null)
                throw new Exception("Conta de email não encontrada!");

            return conta;
        }

        /// <summary>
        /// Both this query and the receipt query use the caller's full invoice list. Their results
        /// are matched to requests later by IdFatura.
        /// </summary>
        private List<NotaDeDebitoDTO> recuperaNotasDeDebito()
        {
            return Servicos2.ListaNotasDeDebitoVinculadasAFaturas(Login.SessionId, idsFaturas);
        }

        private List<ReciboDeServicosDTO> recuperaRecibosDeServicos()
        {
            return Servicos2.ListaRecibosDeServicosVinculadosAFaturas(Login.SessionId, idsFaturas);
        }

        /// <summary>
        /// Sends one message per request, reusing a single settings object. The fields set per
        /// request are reassigned before each Send, while the SMTP fields stay fixed. A request
        /// whose invoice is missing throws and stops the loop, but messages already sent stay sent.
        /// </summary>
        private void enviaEmails(ContaDeEmailDTO conta, ModeloDeEmailDTO modelo, string urlBase)
        {
            var configsEmail = new ParametrosParaEMail
                {
                    Host = conta.ServidorSMTP,
                    Porta = conta.Porta,
                    NomeDoUsuario = conta.Usuario,
                    Senha = conta.Senha,
                    Token = conta.Token,
                    IsSslHabilitado = conta.IsSslHabilitado
                };

            var faturasPorId = faturas.ToDictionary(fatura => fatura.Id);
            foreach (var solicitacao in solicitacoes)
            {
                if (!faturasPorId.ContainsKey(solicitacao.IdFatura))
                {
                    throw new Exception($"Fatura {solicitacao.IdFatura} não localizada!");
                }

                var fatura = faturasPorId[solicitacao.IdFatura];

                // Attachments go in this order: debit notes, then receipts, then the slip when the
                // request asked for one.
                var anexos = new List<Attachment>();

                foreach (var nomeArquivoComNotaDeDebito in solicitacao.NomesDosArquivoDeNotasDeDebito)
                {
                    anexos.Add(new Attachment(nomeArquivoComNotaDeDebito));
                }

                foreach (var nomeArquivoComReciboDeServicos in solicitacao.NomesDosArquivoDeRecibosDeServicos)
                {
                    anexos.Add(new Attachment(nomeArquivoComReciboDeServicos));
                }

                if (solicitacao.EnviarBoletoBancario)
                {
                    // Relies on geraBoletosEmPdf having filled NomeDoArquivoDeBoleto for every
                    // request marked for a slip.
                    anexos.Add(new Attachment(solicitacao.NomeDoArquivoDeBoleto));
                }

                configsEmail.Remetente = fatura.NomeDaEmpresa;
                configsEmail.Assunto = substituiVariaveis(modelo.Assunto, fatura, solicitacao.boleto, urlBase);
                configsEmail.Texto = substituiVariaveis(modelo.Texto, fatura, solicitacao.boleto, urlBase);
                // The template is plain text turned into HTML: each newline or carriage return
                // character becomes a line break tag, and the body is then wrapped in a styled
                // paragraph.
                configsEmail.Texto = configsEmail.Texto.Replace(Convert.ToString('\n'), "<br/>");
                configsEmail.Texto = configsEmail.Texto.Replace(Convert.ToString('\r'), "<br/>");
                configsEmail.Texto = "<p style='font-family: Calibri,Tahoma, Arial; font-size: 11pt'>" + configsEmail.Texto + "</p>";
                configsEmail.Destinatarios = solicitacao.Destinatarios.Split(';').ToList();
                configsEmail.EmailsParaResposta = conta.EmailParaResposta;

                var sender = new EmailSender();
                sender.Send(configsEmail, anexos);

                // Only requests left checked update the cached client's Email, cut to 255
                // characters. Load hides this column and forces the flag off when the user lacks
                // permission 410.
                if (solicitacao.AtualizarCadastroDoCliente)
                {
                    var cliente = Cache.ClienteFornecedorCache.Consulta(solicitacao.IdCliente);
                    if (cliente != null)
                    {
                        cliente.Email = solicitacao.Destinatarios.LimitLength(255);
                    }
                }
            }
        }

        /// <summary>
        /// Sends every request, with its flags and file names, plus the company id to the sales
        /// service as a record of this send.
        /// </summary>
        private void registraEnvioNoLog()
        {
            Vendas.RegistraEnvioDeFaturasPorEmail(Login.SessionId, this.solicitacoes.ToArray(), idEmpresa);
        }

        /// <summary>
        /// Order matters here. Accounts and IdContaCorrente are set before the combo binding is
        /// added, so the combo opens on the first account, and accounts are loaded before
        /// montaSolicitacoes reads them. The account controls appear only when at least one account
        /// exists; the slip column also needs permission 482.
        /// </summary>
        private void FEnviaNFePorEmail_Load(object sender, EventArgs e)
        {
            contasCorrentes = Financeiro.ListaContasCorrentesComContratoDeCobranca(Login.SessionId, idEmpresa);
            IdContaCorrente = contasCorrentes.Any() ? contasCorrentes.First().Id : 0;
            cbContaCorrente.DataSource = contasCorrentes.Any() ? contasCorrentes : null;
            cbContaCorrente.DataBindings.Add("SelectedValue", this, "IdContaCorrente", true, DataSourceUpdateMode.OnPropertyChanged);
            lbContaCorrente.Visible = contasCorrentes.Any();
            cbContaCorrente.Visible = contasCorrentes.Any();
            gridSolicitacoes.Columns["EnviarBoletoBancario"].Visible = Login.PodeAcessar(482) && contasCorrentes.Any();

            showWaitCursor();
            // The invoice fetch is wrapped in the wait cursor, and the request list is built from
            // the invoices right after.
            faturas = new BindingList<FaturaDTO>(Vendas.ListaFaturasIdentificadas(Login.SessionId, idsFaturas.ToArray()));
            showDefaultCursor();

            montaSolicitacoes();
            gridSolicitacoes.DataSource = solicitacoes;

            //--> Se o usuário não pode alterar cadastro de cliente, indica que não é regra autorizada atualizar
            //    o cadastro do cliente e, por isso, não exibe a coluna na grid e nem as instancias enviadas para
            //    o serviço.
            if (Login.PodeAcessar(410))
            {
                return;
            }

            gridSolicitacoes.Columns["AtualizarCadastroDoCliente"].Visible = false;
            foreach (var solicitacao in solicitacoes)
            {
                solicitacao.AtualizarCadastroDoCliente = false;
            }
        }

        /// <summary>
        /// Runs the whole send on the UI thread, step by step, updating lbStep between steps. Any
        /// exception, including error text returned by the PDF threads, is shown to the user, and
        /// finally re-enables the controls. Only a complete run sets DialogResult to OK, which
        /// closes the modal dialog.
        /// </summary>
        private void btEnviar_Click(object sender, EventArgs e)
        {
            try
            {
                valida();

                // The company must have an NFS-e municipality with a platform. The Elotech and Ipm
                // platforms are refused before anything is generated.
                var municipio = MunicipioNFSeVO.Municipio(Cache.EmpresaCache.Consulta(idEmpresa).MunicipioNFSe);
                if (municipio.Plataforma == null)
                {
                    throw new Exception("Município de emissão da NFS-e não definido no cadastro da empresa!");
                }

                if (municipio.Plataforma.Nome == PlataformaNFSeVO.Elotech.Nome ||
                    municipio.Plataforma.Nome == PlataformaNFSeVO.Ipm.Nome)
                {
                    throw new Exception("Operação não disponível para notas fiscais de " + municipio.Nome + "!");
                }

                showWaitCursor();
                // The controls are locked and the step panel is shown before work starts. Refresh
                // forces a repaint because the UI thread stays busy until the end.
                gridSolicitacoes.Enabled = false;
                cbContaCorrente.Enabled = false;
                btEnviar.Enabled = false;
                btCancelar.Enabled = false;
                panelStep.Visible = true;
                Refresh();

                lbStep.Text = "Montando link de pesquisa";
                lbStep.Refresh();
                // The validation URL template is built once and reused for the service invoice
                // links of every invoice.
                var urlDeValidacao = new NotaFiscalDeServicosFacilities().MontaUrlDeValidacao(municipio.Plataforma);

                lbStep.Text = "Recuperando notas fiscais";
                lbStep.Refresh();

                lbStep.Text = "Recuperando notas de débito";
                lbStep.Refresh();
                var notasDeDebito = recuperaNotasDeDebito();

                lbStep.Text = "Recuperando recibos de serviços";
                lbStep.Refresh();
                var recibosDeServicos = recuperaRecibosDeServicos();

                // Clears file lists left over from an earlier failed attempt, so a retry does not
                // attach the same file twice.
                foreach (var solicitacao in solicitacoes)
                {
                    solicitacao.NomesDosArquivoDeNotasDeDebito.Clear();
                    solicitacao.NomesDosArquivoDeRecibosDeServicos.Clear();
                }

                lbStep.Text = "Criando notas de débito em pdf";
                lbStep.Refresh();

                var erroNotasDeDebito = string.Empty;
                // Each PDF step runs on a new single-threaded-apartment thread that is joined at
                // once, so the steps still run strictly in order. The captured error string
                // carries any failure back.
                var threadPdfNotasDeDebito = new Thread(() =>
                {
                    erroNotasDeDebito = geraNotasDeDebitoEmPdf(notasDeDebito);
                });
                threadPdfNotasDeDebito.SetApartmentState(ApartmentState.STA);
                threadPdfNotasDeDebito.Start();
                threadPdfNotasDeDebito.Join();
                if (!string.IsNullOrEmpty(erroNotasDeDebito))
                {
                    throw new Exception(erroNotasDeDebito);
                }

                lbStep.Text = "Criando recibos de serviços em pdf";
                lbStep.Refresh();

                var erroRecibosDeServicos = string.Empty;
                var threadPdfRecibosDeServicos = new Thread(() =>
                {
                    erroRecibosDeServicos = geraRecibosDeServicosEmPdf(recibosDeServicos);
                });
                threadPdfRecibosDeServicos.SetApartmentState(ApartmentState.STA);
                threadPdfRecibosDeServicos.Start();
                threadPdfRecibosDeServicos.Join();
                if (!string.IsNullOrEmpty(erroRecibosDeServicos))
                {
                    throw new Exception(erroRecibosDeServicos);
                }

                // Slips are generated and rendered only when at least one request is marked.
                // Validation has already ensured an account is chosen in that case.
                if (solicitacoes.Where(s => s.EnviarBoletoBancario).Any())
                {
                    lbStep.Text = "Gerando boletos";
                    lbStep.Refresh();

                    var boletos = geraBoletos();

                    lbStep.Text = "Criando boletos em pdf";
                    lbStep.Refresh();

                    var erroBoletos = string.Empty;
                    if (boletos.Any())
                    {
                        var threadPdf = new Thread(() =>
                        {
                            erroBoletos = geraBoletosEmPdf(boletos);
                        });
                        threadPdf.SetApartmentState(ApartmentState.STA);
                        threadPdf.Start();
                        threadPdf.Join();
                    }

                    if (!string.IsNullOrEmpty(erroBoletos))
                    {
                        throw new Exception(erroBoletos);
                    }
                }

                lbStep.Text = "Recuperando modelo de e-mail";
                lbStep.Refresh();
                var modeloDeEmail = recuperaModeloDeEmail();

                lbStep.Text = "Recuperando conta de e-mail";
                lbStep.Refresh();
                var conta = recuperaContaDeEmail(modeloDeEmail.IdConta);

                lbStep.Text = "Enviando e-mails";
                lbStep.Refresh();
                // Sending starts only after every PDF exists and the template and account are
                // loaded, because enviaEmails opens the files as attachments.
                enviaEmails(conta, modeloDeEmail, urlDeValidacao);

                lbStep.Text = "Atualizando endereços e registrando envio no log";
                lbStep.Refresh();
                // The log is written only after all emails have gone out; a failure while sending
                // skips it.
                registraEnvioNoLog();

                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                // Runs on both success and failure: it hides the step panel and unlocks the grid,
                // the account combo and the buttons.
                showDefaultCursor();
                gridSolicitacoes.Enabled = true;
                cbContaCorrente.Enabled = true;
                btEnviar.Enabled = true;
                btCancelar.Enabled = true;
                panelStep.Visible = false;
            }
        }

        /// <summary>
        /// Controls created by the designer. The grid columns have the same names as the request
        /// properties, which Load uses to hide columns by name.
        /// </summary>
        private IContainer components;
        private Button btCancelar;
        private Button btEnviar;
        private ToolTip ToolTip;
        private BindingSource bindingSource;
        private DataGridView gridSolicitacoes;
        private DataGridViewTextBoxColumn IdFatura;
        private DataGridViewTextBoxColumn NomeDoCliente;
        private DataGridViewTextBoxColumn Destinatarios;
        private DataGridViewCheckBoxColumn EnviarBoletoBancario;
        private DataGridViewCheckBoxColumn AtualizarCadastroDoCliente;
        private Label label2;
        private Panel panelStep;
        private Label lbStep;
        private ComboBox cbContaCorrente;
        private Label lbContaCorrente;

        /// <summary>
        /// Disposes the designer container's components, such as the tooltip and binding source,
        /// before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid does not auto-generate columns and binds each column by
        /// DataPropertyName. Cancelar returns DialogResult.Cancel, Enviar is the accept button, and
        /// the Load and Click handlers are wired here. The account label and combo start hidden
        /// until Load decides whether to show them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btEnviar = new System.Windows.Forms.Button();
            this.btCancelar = new System.Windows.Forms.Button();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gridSolicitacoes = new System.Windows.Forms.DataGridView();
            this.IdFatura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoCliente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Destinatarios = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnviarBoletoBancario = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AtualizarCadastroDoCliente = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.panelStep = new System.Windows.Forms.Panel();
            this.lbStep = new System.Windows.Forms.Label();
            this.cbContaCorrente = new System.Windows.Forms.ComboBox();
            this.lbContaCorrente = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridSolicitacoes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.panelStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // btEnviar
            // 
            this.btEnviar.Location = new System.Drawing.Point(796, 402);
            this.btEnviar.Name = "btEnviar";
            this.btEnviar.Size = new System.Drawing.Size(75, 23);
            this.btEnviar.TabIndex = 2;
            this.btEnviar.Text = "&Enviar";
            this.btEnviar.UseVisualStyleBackColor = true;
            this.btEnviar.Click += new System.EventHandler(this.btEnviar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Location = new System.Drawing.Point(877, 402);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 3;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // gridSolicitacoes
            // 
            this.gridSolicitacoes.AllowUserToAddRows = false;
            this.gridSolicitacoes.AllowUserToDeleteRows = false;
            this.gridSolicitacoes.AllowUserToResizeColumns = false;
            this.gridSolicitacoes.AllowUserToResizeRows = false;
            this.gridSolicitacoes.AutoGenerateColumns = false;
            this.gridSolicitacoes.BackgroundColor = System.Drawing.Color.White;
            this.gridSolicitacoes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridSolicitacoes.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridSolicitacoes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridSolicitacoes.ColumnHeadersHeight = 34;
            this.gridSolicitacoes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridSolicitacoes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdFatura,
            this.NomeDoCliente,
            this.Destinatarios,
            this.EnviarBoletoBancario,
            this.AtualizarCadastroDoCliente});
            this.gridSolicitacoes.DataSource = this.bindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridSolicitacoes.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridSolicitacoes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.gridSolicitacoes.GridColor = System.Drawing.SystemColors.ControlLight;
            this.gridSolicitacoes.Location = new System.Drawing.Point(12, 23);
            this.gridSolicitacoes.MultiSelect = false;
            this.gridSolicitacoes.Name = "gridSolicitacoes";
            this.gridSolicitacoes.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridSolicitacoes.RowHeadersVisible = false;
            this.gridSolicitacoes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridSolicitacoes.RowTemplate.Height = 18;
            this.gridSolicitacoes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridSolicitacoes.ShowCellErrors = false;
            this.gridSolicitacoes.ShowCellToolTips = false;
            this.gridSolicitacoes.ShowEditingIcon = false;
            this.gridSolicitacoes.ShowRowErrors = false;
            this.gridSolicitacoes.Size = new System.Drawing.Size(940, 373);
            this.gridSolicitacoes.TabIndex = 0;
            // 
            // IdFatura
            // 
            this.IdFatura.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IdFatura.DataPropertyName = "IdFatura";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "#,###";
            dataGridViewCellStyle3.NullValue = null;
            this.IdFatura.DefaultCellStyle = dataGridViewCellStyle3;
            this.IdFatura.HeaderText = "Fatura";
            this.IdFatura.Name = "IdFatura";
            this.IdFatura.Width = 80;
            // 
            // NomeDoCliente
            // 
            this.NomeDoCliente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoCliente.DataPropertyName = "NomeDoCliente";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoCliente.DefaultCellStyle = dataGridViewCellStyle4;
            this.NomeDoCliente.HeaderText = "Cliente";
            this.NomeDoCliente.Name = "NomeDoCliente";
            this.NomeDoCliente.ReadOnly = true;
            // 
            // Destinatarios
            // 
            this.Destinatarios.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Destinatarios.DataPropertyName = "Destinatarios";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Destinatarios.DefaultCellStyle = dataGridViewCellStyle5;
            this.Destinatarios.HeaderText = "Destinatário(s)";
            this.Destinatarios.Name = "Destinatarios";
            // 
            // EnviarBoletoBancario
            // 
            this.EnviarBoletoBancario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.EnviarBoletoBancario.DataPropertyName = "EnviarBoletoBancario";
            this.EnviarBoletoBancario.HeaderText = "Enviar Boleto";
            this.EnviarBoletoBancario.Name = "EnviarBoletoBancario";
            this.EnviarBoletoBancario.Width = 70;
            // 
            // AtualizarCadastroDoCliente
            // 
            this.AtualizarCadastroDoCliente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.AtualizarCadastroDoCliente.DataPropertyName = "AtualizarCadastroDoCliente";
            this.AtualizarCadastroDoCliente.HeaderText = "Atualizar Cadastro";
            this.AtualizarCadastroDoCliente.Name = "AtualizarCadastroDoCliente";
            this.AtualizarCadastroDoCliente.Width = 70;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(DataTransfer.DTO.SolicitacaoDeEnvioDeFaturaDeServicosPorEmailDTO);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(522, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(430, 11);
            this.label2.TabIndex = 4;
            this.label2.Text = "Para enviar a mesma fatura para múltiplos destinatários separe os endereços utilizando ponto-e-vírgula.";
            // 
            // panelStep
            // 
            this.panelStep.Controls.Add(this.lbStep);
            this.panelStep.Location = new System.Drawing.Point(211, 193);
            this.panelStep.Name = "panelStep";
            this.panelStep.Size = new System.Drawing.Size(492, 51);
            this.panelStep.TabIndex = 9;
            this.panelStep.Visible = false;
            // 
            // lbStep
            // 
            this.lbStep.Location = new System.Drawing.Point(6, 20);
            this.lbStep.Name = "lbStep";
            this.lbStep.Size = new System.Drawing.Size(483, 13);
            this.lbStep.TabIndex = 5;
            this.lbStep.Text = "lbStep";
            this.lbStep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbContaCorrente
            // 
            this.cbContaCorrente.DisplayMember = "Descricao";
            this.cbContaCorrente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbContaCorrente.Location = new System.Drawing.Point(158, 404);
            this.cbContaCorrente.Name = "cbContaCorrente";
            this.cbContaCorrente.Size = new System.Drawing.Size(610, 21);
            this.cbContaCorrente.TabIndex = 1;
            this.cbContaCorrente.ValueMember = "Id";
            this.cbContaCorrente.Visible = false;
            // 
            // lbContaCorrente
            // 
            this.lbContaCorrente.AutoSize = true;
            this.lbContaCorrente.Location = new System.Drawing.Point(13, 409);
            this.lbContaCorrente.Name = "lbContaCorrente";
            this.lbContaCorrente.Size = new System.Drawing.Size(139, 13);
            this.lbContaCorrente.TabIndex = 10;
            this.lbContaCorrente.Text = "Conta corrente (boletos): *";
            this.lbContaCorrente.Visible = false;
            // 
            // FEnviaFaturaDeServicosPorEmail
            // 
            this.AcceptButton = this.btEnviar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(964, 437);
            this.Controls.Add(this.cbContaCorrente);
            this.Controls.Add(this.lbContaCorrente);
            this.Controls.Add(this.panelStep);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.gridSolicitacoes);
            this.Controls.Add(this.btCancelar);
            this.Controls.Add(this.btEnviar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FEnviaFaturaDeServicosPorEmail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "086 - Envio de faturas de serviços por email";
            this.Load += new System.EventHandler(this.FEnviaNFePorEmail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridSolicitacoes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.panelStep.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
