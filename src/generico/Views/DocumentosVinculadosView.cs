/*
 * Manages the documents linked to one record, which the origin name and id identify, through the
 * CadastrosAPI/DocumentosVinculados REST endpoints. The grid is loaded from Lista when the form
 * loads, and loaded again after files are added or properties are saved. Adding and editing go
 * through the properties dialog, which must close with OK before anything is posted. Exporting
 * downloads the content of each selected document into a chosen folder. Every server or file error
 * is caught and shown in a message instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.generico.Interfaces;
using WebserviceClients.Rest;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// The documents linked to one record (origin and id) on the server: lists them, links new
    /// files, edits their description and exports copies of the selected ones to a folder.
    /// </summary>
    public class DocumentosVinculadosView : GenericFormModal, IDocumentosVinculadosView
    {
        /// <summary>
        /// These two values identify the record: they are sent with Lista and stamped on each new
        /// document.
        /// </summary>
        private readonly string origem;
        private readonly int idOrigem;

        public DocumentosVinculadosView(string titulo, string origem, int idOrigem)
        {
            InitializeComponent();
            Text = titulo;
            this.origem = origem;
            this.idOrigem = idOrigem;
        }

        /// <summary>
        /// Returns true only when the properties dialog closes with OK. The same DTO object is
        /// handed to the dialog, and callers post that object afterwards.
        /// </summary>
        public bool EditaPropriedadesDeDocumento(PropriedadesDeDocumentoCompartilhadoDTO propriedades, bool isModoConsulta)
        {
            using (var view = new PropriedadesDeDocumentoView(propriedades, isModoConsulta))
            {
                return view.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Cancelling returns an empty array rather than null, so the include loop simply runs zero
        /// times.
        /// </summary>
        public string[] SelecionaArquivos()
        {
            using (var dialogo = new OpenFileDialog { Multiselect = true, Title = "Documentos a vincular" })
            {
                return dialogo.ShowDialog(this) == DialogResult.OK ? dialogo.FileNames : new string[0];
            }
        }

        /// <summary>
        /// Cancelling returns null, which btExportar treats as "stop".
        /// </summary>
        public string SelecionaPastaParaExportacao()
        {
            using (var dialogo = new FolderBrowserDialog { Description = "Pasta para exportação" })
            {
                return dialogo.ShowDialog(this) == DialogResult.OK ? dialogo.SelectedPath : null;
            }
        }

        /// <summary>
        /// AutoGenerateColumns is off, so the designer's columns pick their values from the DTOs by
        /// DataPropertyName.
        /// </summary>
        private void atualiza()
        {
            grid.DataSource = new BindingList<PropriedadesDeDocumentoCompartilhadoDTO>(
                RestClient.Get<List<PropriedadesDeDocumentoCompartilhadoDTO>>("CadastrosAPI/DocumentosVinculados/Lista", origem, idOrigem));
        }

        /// <summary>
        /// The grid uses full-row selection, so each selected row is one document. Nothing selected
        /// gives an empty list.
        /// </summary>
        private List<PropriedadesDeDocumentoCompartilhadoDTO> selecionados()
        {
            return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => (PropriedadesDeDocumentoCompartilhadoDTO)r.DataBoundItem).ToList();
        }

        private void DocumentosVinculadosView_Load(object sender, EventArgs e)
        {
            try
            {
                atualiza();
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
        }

        private void btIncluir_Click(object sender, EventArgs e)
        {
            try
            {
                // Each file gets its own properties dialog. Cancelling one skips only that file,
                // and the file's whole content is read and posted with its properties.
                foreach (var arquivo in SelecionaArquivos())
                {
                    var propriedades = new PropriedadesDeDocumentoCompartilhadoDTO { Origem = origem, IdOrigem = idOrigem, NomeDoArquivo = Path.GetFileName(arquivo) };
                    if (!EditaPropriedadesDeDocumento(propriedades, false)) continue;
                    RestClient.Post<IdentificadorDTO>("CadastrosAPI/DocumentosVinculados/Inclui", new { Propriedades = propriedades, Conteudo = File.ReadAllBytes(arquivo) });
                }
                // An exception partway through the loop skips this refresh, although the files
                // posted before it stay on the server.
                atualiza();
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
        }

        private void btPropriedades_Click(object sender, EventArgs e)
        {
            // With several rows selected, only the first one in SelectedRows is edited.
            var documento = selecionados().FirstOrDefault();
            if (documento == null) return;
            try
            {
                if (!EditaPropriedadesDeDocumento(documento, false)) return;
                RestClient.Post("CadastrosAPI/DocumentosVinculados/SalvaPropriedades", documento);
                atualiza();
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 means the header was double-clicked. The dialog opens read-only,
            // and its result is ignored, so nothing is posted.
            if (e.RowIndex < 0) return;
            EditaPropriedadesDeDocumento((PropriedadesDeDocumentoCompartilhadoDTO)grid.Rows[e.RowIndex].DataBoundItem, true);
        }

        private void btExportar_Click(object sender, EventArgs e)
        {
            var documentos = selecionados();
            // The selection is checked before the folder dialog opens, so the user is not asked
            // for a folder with nothing to export.
            if (!documentos.Any())
            {
                showMessage("Selecione os documentos a exportar!");
                return;
            }
            var pasta = SelecionaPastaParaExportacao();
            if (pasta == null) return;
            try
            {
                showWaitCursor();
                foreach (var documento in documentos)
                {
                    // Each document is saved under its NomeDoArquivo in the chosen folder, and
                    // WriteAllBytes replaces a file of the same name. A failure stops the loop,
                    // leaves the earlier files written and skips the success message.
                    File.WriteAllBytes(Path.Combine(pasta, documento.NomeDoArquivo), RestClient.Get<byte[]>("CadastrosAPI/DocumentosVinculados/Conteudo", documento.Id));
                }
                showInfo("Documentos exportados!");
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                // The cursor is restored whether the export succeeds or fails.
                showDefaultCursor();
            }
        }

        private DataGridView grid;
        private DataGridViewTextBoxColumn colArquivo;
        private DataGridViewTextBoxColumn colDescricao;
        private DataGridViewTextBoxColumn colDataDeInclusao;
        private Button btIncluir;
        private Button btPropriedades;
        private Button btExportar;
        private Button btFechar;

        private void InitializeComponent()
        {
            grid = new DataGridView();
            colArquivo = new DataGridViewTextBoxColumn();
            colDescricao = new DataGridViewTextBoxColumn();
            colDataDeInclusao = new DataGridViewTextBoxColumn();
            btIncluir = new Button();
            btPropriedades = new Button();
            btExportar = new Button();
            btFechar = new Button();
            ((ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            // 
            // colArquivo
            // 
            colArquivo.DataPropertyName = "NomeDoArquivo";
            colArquivo.HeaderText = "Arquivo";
            colArquivo.Name = "colArquivo";
            colArquivo.Width = 200;
            // 
            // colDescricao
            // 
            colDescricao.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colDescricao.DataPropertyName = "Descricao";
            colDescricao.HeaderText = "Descrição";
            colDescricao.Name = "colDescricao";
            // 
            // colDataDeInclusao
            // 
            colDataDeInclusao.DataPropertyName = "DataDeInclusao";
            colDataDeInclusao.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
            colDataDeInclusao.HeaderText = "Incluído em";
            colDataDeInclusao.Name = "colDataDeInclusao";
            colDataDeInclusao.Width = 110;
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.Columns.AddRange(new DataGridViewColumn[] { colArquivo, colDescricao, colDataDeInclusao });
            grid.Location = new Point(12, 12);
            grid.Name = "grid";
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new Size(560, 260);
            grid.TabIndex = 0;
            grid.CellDoubleClick += grid_CellDoubleClick;
            // 
            // btIncluir
            // 
            btIncluir.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btIncluir.Location = new Point(12, 284);
            btIncluir.Name = "btIncluir";
            btIncluir.Size = new Size(85, 23);
            btIncluir.TabIndex = 1;
            btIncluir.Text = "&Incluir";
            btIncluir.UseVisualStyleBackColor = true;
            btIncluir.Click += btIncluir_Click;
            // 
            // btPropriedades
            // 
            btPropriedades.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btPropriedades.Location = new Point(103, 284);
            btPropriedades.Name = "btPropriedades";
            btPropriedades.Size = new Size(85, 23);
            btPropriedades.TabIndex = 2;
            btPropriedades.Text = "&Propriedades";
            btPropriedades.UseVisualStyleBackColor = true;
            btPropriedades.Click += btPropriedades_Click;
            // 
            // btExportar
            // 
            btExportar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btExportar.Location = new Point(194, 284);
            btExportar.Name = "btExportar";
            btExportar.Size = new Size(85, 23);
            btExportar.TabIndex = 3;
            btExportar.Text = "&Exportar";
            btExportar.UseVisualStyleBackColor = true;
            btExportar.Click += btExportar_Click;
            // 
            // btFechar
            // 
            btFechar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btFechar.DialogResult = DialogResult.Cancel;
            btFechar.Location = new Point(497, 284);
            btFechar.Name = "btFechar";
            btFechar.Size = new Size(75, 23);
            btFechar.TabIndex = 4;
            btFechar.Text = "&Fechar";
            btFechar.UseVisualStyleBackColor = true;
            // 
            // DocumentosVinculadosView
            // 
            CancelButton = btFechar;
            ClientSize = new Size(584, 319);
            Controls.Add(grid);
            Controls.Add(btIncluir);
            Controls.Add(btPropriedades);
            Controls.Add(btExportar);
            Controls.Add(btFechar);
            MinimizeBox = false;
            Name = "DocumentosVinculadosView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += DocumentosVinculadosView_Load;
            ((ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
        }
    }
}
