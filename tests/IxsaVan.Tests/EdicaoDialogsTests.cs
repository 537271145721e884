/*
 * Tests the edit dialogs that a GenericForm opens through its IView methods. Each test builds a
 * Condutor with steps, and Executa calls the method on a GenericFormModal. While the resulting
 * dialog is open, one timer hands each step the form on top, and a faster one closes message boxes
 * and keeps their texts in Mensagens. A refused value leaves the dialog open, so the next step
 * works on the same dialog. The tests then check the returned value, the messages in the order
 * shown, and any DTO the dialog filled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.components;
using IxsaVan.generico;
using Xunit;

namespace IxsaVan.Tests
{
    /// <summary>
    /// The edit dialogs opened through the IView methods of a GenericForm, driven as a user would:
    /// values typed into the dialog's boxes and its OK button pressed.
    /// </summary>
    [Collection("Servidor")]
    public class EdicaoDialogsTests
    {
        [Fact]
        public void PeriodoRecusaMaisDiasQueOMaximoEAceitaDentroDele()
        {
            var periodo = new PeriodoDTO();
            // The first step asks for more than the 30-day maximum and is refused. The second
            // keeps the start date and moves the end to 31/01/2024, which is accepted.
            var condutor = new Condutor(
                d => { Digita(d, "tbDataInicial", "01/01/2024"); Digita(d, "tbDataFinal", "15/02/2024"); Ok(d); },
                d => { Digita(d, "tbDataFinal", "31/01/2024"); Ok(d); });

            // True means the dialog was confirmed; the dates are written into the DTO passed in.
            var ok = condutor.Executa(tela => tela.EditaPeriodo(periodo, 30));

            Assert.True(ok);
            Assert.Equal(new[] { "Período máximo (30 dias) excedido!" }, condutor.Mensagens.Select(m => m.Trim()));
            Assert.Equal(new DateTime(2024, 1, 1), periodo.DataInicial);
            Assert.Equal(new DateTime(2024, 1, 31), periodo.DataFinal);
        }

        [Fact]
        public void EditaDataRecusaDatasForaDosLimites()
        {
            var condutor = new Condutor(
                d => { Digita(d, "tbData", "01/06/2024"); Ok(d); },
                d => { Digita(d, "tbData", "30/04/2024"); Ok(d); },
                d => { Digita(d, "tbData", "20/05/2024"); Ok(d); });

            // The limits are 01/05 to 31/05 with 10/05 as the start value. The result is the date
            // finally accepted.
            var data = condutor.Executa(tela => tela.EditaData(new DateTime(2024, 5, 10), new DateTime(2024, 5, 1), new DateTime(2024, 5, 31)));

            Assert.Equal(new DateTime(2024, 5, 20), data);
            // The messages follow the order the refused dates were tried: the late one first, then
            // the early one.
            Assert.Equal(new[] { "A data não pode ser posterior a 31/05/2024!", "A data não pode ser anterior a 01/05/2024!" }, condutor.Mensagens);
        }

        [Fact]
        public void EditaNumeroInteiroRecusaNumerosForaDosLimites()
        {
            var condutor = new Condutor(
                d => { Digita(d, "tbNumero", "13"); Ok(d); },
                d => { Digita(d, "tbNumero", "0"); Ok(d); },
                d => { Digita(d, "tbNumero", "12"); Ok(d); });

            // 3 is the start value and 1 and 12 the bounds. 13 and 0 are refused, and 12, the
            // bound itself, is accepted.
            var numero = condutor.Executa(tela => tela.EditaNumeroInteiro("Parcelas", 3, 1, 12));

            Assert.Equal(12, numero);
            Assert.Equal(new[] { "O número não pode ser maior que 12!", "O número não pode ser menor que 1!" }, condutor.Mensagens);
        }

        [Fact]
        public void EditaNumeroDecimalRecusaNumeroAcimaDoLimite()
        {
            var condutor = new Condutor(
                d => { Digita(d, "tbNumero", "100.01"); Ok(d); },
                d => { Digita(d, "tbNumero", "12.5"); Ok(d); });

            // 100.01 goes past the bound by one cent and is refused. The message shows the bound
            // as "100".
            var numero = condutor.Executa(tela => tela.EditaNumeroDecimal("Percentual", 10m, 0m, 100m));

            Assert.Equal(12.5m, numero);
            Assert.Equal(new[] { "O número não pode ser maior que 100!" }, condutor.Mensagens);
        }

        [Fact]
        public void EditaMesDevolveOMesEscolhidoENadaAoCancelar()
        {
            // The picker's value is set directly. The result is the first day of that month, so
            // 20/07/2024 gives 01/07/2024.
            var escolhido = new Condutor(d =>
            {
                ((DateTimePicker)d.Controls.Find("tbMes", true)[0]).Value = new DateTime(2024, 7, 20);
                Ok(d);
            }).Executa(tela => tela.EditaMes(new DateTime(2024, 3, 15)));
            // On cancel EditaMes returns null instead of a date.
            var cancelado = new Condutor(d => Clica(d, "btCancelar")).Executa(tela => tela.EditaMes(new DateTime(2024, 3, 15)));

            Assert.Equal(new DateTime(2024, 7, 1), escolhido);
            Assert.Null(cancelado);
        }

        [Fact]
        public void DocumentoExcelVaiAoVisualizadorDoDesktop()
        {
            var arquivo = System.IO.Path.GetTempFileName();
            // No steps are given, because no dialog is expected; any message box shown would land
            // in Mensagens.
            var condutor = new Condutor();

            condutor.Executa(tela => { tela.ApresentaDocumentoExcel(arquivo); return 0; });

            var limite = DateTime.Now.AddSeconds(5);
            // The file may appear in ServidorFixture.ArquivosAbertos only after the call returns,
            // so the test polls for up to 5 seconds.
            while (!ServidorFixture.ArquivosAbertos.Contains(arquivo) && DateTime.Now < limite)
                System.Threading.Thread.Sleep(50);
            Assert.Empty(condutor.Mensagens);
            Assert.Contains(arquivo, ServidorFixture.ArquivosAbertos);
        }

        /// <summary>
        /// Text is set directly. For a DateTextBox it goes to the inner box, where a user would
        /// type.
        /// </summary>
        private static void Digita(Form dialogo, string nome, string texto)
        {
            var controle = dialogo.Controls.Find(nome, true)[0];
            // Numbers are typed with the separator of the culture the dialog reads them in.
            texto = texto.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            (controle is DateTextBox data ? data.TextBox : controle).Text = texto;
        }

        private static void Ok(Form dialogo)
        {
            Clica(dialogo, "btOk");
        }

        private static void Clica(Form dialogo, string nome)
        {
            ((Button)dialogo.Controls.Find(nome, true)[0]).PerformClick();
        }

        /// <summary>
        /// Runs one step per timer tick on the dialog on top of the screen, while a second timer
        /// closes each message box shown meanwhile and keeps its text.
        /// </summary>
        private class Condutor
        {
            private readonly Queue<Action<Form>> passos;
            /// <summary>
            /// Set by a failing step, and thrown after the dialog method has returned.
            /// </summary>
            private Exception falha;
            public List<string> Mensagens { get; } = new List<string>();

            public Condutor(params Action<Form>[] passos)
            {
                this.passos = new Queue<Action<Form>>(passos);
            }

            public T Executa<T>(Func<GenericForm, T> abreDialogo)
            {
                // The host form is open too, so the step timer has to skip it.
                using (var tela = new GenericFormModal())
                using (var timerDosPassos = new Timer { Interval = 100 })
                using (var timerDasMensagens = new Timer { Interval = 50 })
                {
                    timerDosPassos.Tick += (s, e) =>
                    {
                        // The most recently opened form is taken as the one on top.
                        var dialogo = Application.OpenForms.Cast<Form>().LastOrDefault();
                        // Message boxes are left to the other timer, and the host form is never
                        // driven.
                        if (dialogo == null || dialogo == tela || IsMensagem(dialogo)) return;
                        // A dialog still open after the last step, or a failing step, is closed
                        // so that the test ends and reports it.
                        try
                        {
                            // A dialog still showing after the last step is treated as a failure.
                            if (passos.Count == 0) throw new Exception("O diálogo não fechou após o último passo.");
                            passos.Dequeue()(dialogo);
                        }
                        catch (Exception ex)
                        {
                            falha = ex;
                            // Closing the dialog ends its ShowDialog, so abreDialogo returns and
                            // the failure can be thrown.
                            dialogo.Close();
                        }
                    };
                    timerDasMensagens.Tick += (s, e) =>
                    {
                        var dialogo = Application.OpenForms.Cast<Form>().LastOrDefault();
                        if (dialogo == null || !IsMensagem(dialogo)) return;
                        // The box's text comes from its private msgbox_text field, then Close
                        // dismisses it.
                        Mensagens.Add((string)dialogo.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialogo));
                        dialogo.Close();
                    };
                    timerDosPassos.Start();
                    timerDasMensagens.Start();
                    var resultado = abreDialogo(tela);
                    if (falha != null) throw falha;
                    Assert.Empty(passos);
                    return resultado;
                }
            }

            /// <summary>
            /// Both timers use this check, so each form on top is handled by only one of them.
            /// </summary>
            private static bool IsMensagem(Form form)
            {
                return form.GetType().Name == "MessageBoxForm";
            }
        }
    }
}
