/*
 * Edits the grid's own column objects in place: the constructor lists them in display order with
 * their current visibility, and the tick at list position i belongs to colunas[i]. OK runs
 * aplicaSelecao and sets DialogResult only when it returns true, so an empty selection or an error
 * keeps the dialog open with a message. The select-all box only changes the ticks; nothing reaches
 * the grid or the cache until OK.
 */
using Domain.entity;
using Facilities.classes;
using IxsaVan.generico;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxsaVan.selecao
{
    /// <summary>
    /// The columns of a WinForms grid as a ticked list, under the rules of
    /// SelecaoDeColunasViewModel (which serves the WPF grids): OK shows the ticked columns, hides
    /// the others and saves the user's preferences of the screen when a visibility changed. A
    /// column is known by its DataPropertyName, or its Name when it has none, as
    /// PreferenciasDeColunasCache.AplicaPreferencias reads it.
    /// </summary>
    public class FSelecionaColunas : GenericFormModal
    {
        private readonly string nomeDaTela;
        private readonly List<DataGridViewColumn> colunas;

        private CheckedListBox lbColunas;
        private CheckBox ckMarcarTodas;
        private Button btOk;
        private Button btCancelar;

        public FSelecionaColunas(string nomeDaTela, DataGridViewColumnCollection colunas)
        {
            InitializeComponent();
            this.nomeDaTela = nomeDaTela;
            // Sorted by DisplayIndex so the list follows the order the user sees in the grid, not
            // the collection order.
            this.colunas = colunas.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
            foreach (var coluna in this.colunas)
            {
                // The label falls back to Name when the header is blank; each item starts ticked
                // when its column is visible.
                lbColunas.Items.Add(string.IsNullOrWhiteSpace(coluna.HeaderText) ? coluna.Name : coluna.HeaderText, coluna.Visible);
            }
        }

        private static string nomeDaColuna(DataGridViewColumn coluna)
        {
            // Only an empty DataPropertyName falls back to Name; the constructor's header test
            // also treats whitespace as missing.
            return string.IsNullOrEmpty(coluna.DataPropertyName) ? coluna.Name : coluna.DataPropertyName;
        }

        private bool aplicaSelecao()
        {
            try
            {
                if (lbColunas.CheckedIndices.Count == 0)
                {
                    showMessage("Nenhuma coluna selecionada!");
                    return false;
                }

                // The preferences are loaded for this screen on each OK, and new entries join that
                // same list so the save below covers them too.
                var preferencias = PreferenciasDeColunasCache.RecuperaPreferencias(nomeDaTela);
                var modificado = false;
                for (var i = 0; i < colunas.Count; i++)
                {
                    var coluna = colunas[i];
                    var isVisivel = lbColunas.GetItemChecked(i);
                    coluna.Visible = isVisivel;
                    var nome = nomeDaColuna(coluna);
                    var preferencia = preferencias.FirstOrDefault(p => p.NomeDaColuna == nome);
                    if (preferencia == null)
                    {
                        // A column with no stored preference counts as visible.
                        preferencia = new PreferenciaDeColuna
                        {
                            IdUsuario = Login.IdUsuario,
                            IsVisivel = true,
                            NomeDaColuna = nome,
                            NomeDaTela = nomeDaTela
                        };
                        preferencias.Add(preferencia);
                    }
                    // Example: a column hidden in the grid with no stored preference gets a new
                    // entry marked visible; left unticked it differs, so the preferences are
                    // saved. A visible, ticked column with no entry adds one but does not by
                    // itself cause a save.
                    if (preferencia.IsVisivel != isVisivel)
                    {
                        modificado = true;
                    }
                    preferencia.IsVisivel = isVisivel;
                }
                if (modificado)
                {
                    PreferenciasDeColunasCache.SalvaPreferencias(preferencias);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one from the cache, is shown and returns false, so OK
                // leaves the dialog open.
                showMessage(ex);
                return false;
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            if (!aplicaSelecao())
                return;
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void ckMarcarTodas_Click(object sender, EventArgs e)
        {
            // Ticks all unless all are ticked.
            var marcar = lbColunas.CheckedIndices.Count < lbColunas.Items.Count;
            // With 5 items and 3 ticked, 3 < 5 so all five get ticked; with all 5 ticked, all are
            // unticked.
            for (var i = 0; i < lbColunas.Items.Count; i++)
            {
                lbColunas.SetItemChecked(i, marcar);
            }
            // A click toggles the box's own state, so it is put back to Indeterminate to stay a
            // plain toggle that shows neither checked nor unchecked.
            ckMarcarTodas.CheckState = CheckState.Indeterminate;
        }

        private void InitializeComponent()
        {
            this.lbColunas = new CheckedListBox();
            this.ckMarcarTodas = new CheckBox();
            this.btOk = new Button();
            this.btCancelar = new Button();
            this.SuspendLayout();

            this.lbColunas.CheckOnClick = true;
            this.lbColunas.FormattingEnabled = true;
            this.lbColunas.IntegralHeight = false;
            this.lbColunas.Location = new Point(12, 12);
            this.lbColunas.Name = "lbColunas";
            this.lbColunas.Size = new Size(300, 300);
            this.lbColunas.TabIndex = 0;

            this.ckMarcarTodas.AutoSize = true;
            this.ckMarcarTodas.CheckState = CheckState.Indeterminate;
            this.ckMarcarTodas.Location = new Point(12, 322);
            this.ckMarcarTodas.Name = "ckMarcarTodas";
            this.ckMarcarTodas.Size = new Size(143, 17);
            this.ckMarcarTodas.TabIndex = 1;
            this.ckMarcarTodas.Text = "Marcar/desmarcar todas";
            this.ckMarcarTodas.UseVisualStyleBackColor = true;
            this.ckMarcarTodas.Click += new EventHandler(this.ckMarcarTodas_Click);

            this.btOk.Location = new Point(158, 346);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(74, 22);
            this.btOk.TabIndex = 2;
            this.btOk.Text = "&Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);

            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.Location = new Point(238, 346);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(74, 22);
            this.btCancelar.TabIndex = 3;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;

            this.AcceptButton = this.btOk;
            this.CancelButton = this.btCancelar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(324, 380);
            this.Controls.Add(this.lbColunas);
            this.Controls.Add(this.ckMarcarTodas);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancelar);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FSelecionaColunas";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Selecione as colunas";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
