using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Domain.selectable;
using Facilities.classes;
using IxsaVan.generico;
using Xunit;

namespace IxsaVan.Tests
{
    /// <summary>
    /// The selection dialogs, opened through the IView methods of a form of the program and driven
    /// as a user would: a timer acts on the open dialog, one step per tick.
    /// </summary>
    [Collection("Servidor")]
    public class SelecaoDialogsTests
    {
        private readonly ServidorFixture fixture;

        public SelecaoDialogsTests(ServidorFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Runs abre (which shows a dialog) while a timer runs each step, in turn, on the dialog
        /// open at that moment. A failing step closes the dialogs and fails the test.
        /// </summary>
        private static T Dirige<T>(Func<T> abre, params Action<Form>[] passos)
        {
            var fila = new Queue<Action<Form>>(passos);
            Exception falha = null;
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    var aberto = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (aberto == null || fila.Count == 0) return;
                    timer.Stop();
                    try
                    {
                        fila.Dequeue()(aberto);
                        timer.Start();
                    }
                    catch (Exception ex)
                    {
                        falha = ex;
                        aberto.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                var resultado = abre();
                if (falha != null) throw falha;
                Assert.Empty(fila);
                return resultado;
            }
        }

        private static T Controle<T>(Form form, string nome) where T : Control
        {
            return (T)form.Controls.Find(nome, true).Single();
        }

        private static ExtendedSelectableList Opcoes()
        {
            return new ExtendedSelectableList
            {
                new SelectableItem { Id = 7, Caption = "Sete" },
                new SelectableItem { Id = 8, Caption = "Oito" },
                new SelectableItem { Id = 9, Caption = "Nove" }
            };
        }

        [Fact]
        public void SelecionaItemDevolveALinhaEscolhidaECancelarDevolveNulo()
        {
            using (var form = new GenericFormModal())
            {
                var item = Dirige(() => form.SelecionaItem("Itens", Opcoes(), 8),
                    d =>
                    {
                        Assert.Equal(1, Controle<DataGridView>(d, "grid").SelectedIndex());
                        Controle<DataGridView>(d, "grid").SelectRow(2);
                        d.AcceptButton.PerformClick();
                    });
                Assert.Equal(9, item.Id);

                Assert.Null(Dirige(() => form.SelecionaItem("Itens", Opcoes()), d => d.CancelButton.PerformClick()));
            }
        }
    }
}
