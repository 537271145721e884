/*
 * Shows the entries of one accounting posting in an editable grid with debit and credit totals,
 * and lets the user add, delete and fill in entries by keys, double-clicks and pickers. Setting
 * Lancamento or a side's visibility runs selecionaPartidas, which copies matching entries into the
 * private partidas list, then carregaPartidas, which wraps them as PartidaVM rows in the bound
 * Partidas list. PartidaVM setters resolve typed codes against caches, write into the entry
 * objects and call the control's notify so the totals refresh. Adds and deletes update partidas,
 * lancamento.Partidas and Partidas together, since deletion maps a row through its position in
 * partidas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.classes;
using Facilities.Caches;
using Domain.service;
using Infra.TypeExtension;
using Infra.Type;
using IxsaVan.selecao;
using IxsaVan.selecao.Views;
using Domain.selectable;

namespace IxsaVan.components
{
    /// <summary>
    /// Implements INotifyPropertyChanged because the total and shortcut labels are bound to this
    /// control's own properties and refresh only when notify raises PropertyChanged for the bound
    /// name.
    /// </summary>
    public class PartidasContabeisControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds the grid, columns and labels; the grid is attached to its data and the labels are
        /// bound later, in view_Load.
        /// </summary>
        public PartidasContabeisControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entries of the current posting that match the visible sides, in the order the grid shows
        /// them; Partidas holds one PartidaVM per item at the same index, which excluiPartida
        /// relies on.
        /// </summary>
        private readonly List<LancamentoContabilDTO.Partida> partidas = new List<LancamentoContabilDTO.Partida>();
        private LancamentoContabilDTO lancamento;
        private bool isDebitosVisiveis;
        private bool isCreditosVisiveis;
        private bool isModoConsulta;

        private IContainer components;
        private BindingSource PartidasBindingSource;
        private DataGridView gridPartidas;
        private Panel panel1;
        private ToolTip toolTip;
        private Label lbTeclas;
        private Label lbTotalDebitos;
        private Label lbTotalCreditos;
        private FlowLayoutPanel panelTotais;
        private DataGridViewTextBoxColumn NomeDaContaContabil;
        private DataGridViewTextBoxColumn NomeDaUnidadeOuCentro;
        private DataGridViewTextBoxColumn IdImovelRural;
        private DataGridViewTextBoxColumn NumeroDoContratoDeServicos;
        private DataGridViewTextBoxColumn ValorDebito;
        private DataGridViewTextBoxColumn ValorCredito;

        /// <summary>
        /// Attached to the grid in atribuiDataSources, refilled by carregaPartidas and appended to
        /// by the add paths, with ResetBindings called after each change so the grid redraws.
        /// </summary>
        public ExtendedBindingList<PartidaVM> Partidas { get; } = new ExtendedBindingList<PartidaVM>();

        public LancamentoContabilDTO Lancamento
        {
            get => lancamento;
            // An equal value returns early, so reassigning the same posting does not subscribe its
            // PropertyChanged a second time; otherwise the totals and the reimbursement flag are
            // re-announced before the rows are rebuilt.
            set
            {
                if (Equals(lancamento, value))
                {
                    return;
                }

                lancamento = value;

                notify("TotalDebitos");
                notify("TotalCreditos");
                notify("IsContemDespesasAReembolsar");

                // With no posting, selecionaPartidas just clears partidas and carregaPartidas then
                // empties the grid.
                if (lancamento is null)
                {
                    selecionaPartidas();
                    carregaPartidas();
                    return;
                }

                // Lets lancamento_PropertyChanged recalculate the entries whenever this posting's
                // Valor changes.
                lancamento.PropertyChanged += lancamento_PropertyChanged;

                selecionaPartidas();
                carregaPartidas();
            }
        }

        /// <summary>
        /// Read from the posting itself rather than summed from the visible rows; 0 when there is
        /// no posting.
        /// </summary>
        public decimal TotalDebitos => Lancamento?.TotalDebitos ?? decimal.Zero;

        public decimal TotalCreditos => Lancamento?.TotalCreditos ?? decimal.Zero;

        /// <summary>
        /// Starts from eight shortcut hints and drops F3 when rural properties are off and F7 when
        /// contracts are not allowed, so six remain when both are hidden. No notify is raised for
        /// this name, so the bound label keeps the text read when view_Load binds it.
        /// </summary>
        public string TextoTeclasDeAtalho
        {
            get
            {
                var itens = new List<string>();
                itens.Add("Ins-Inclui");
                itens.Add("Del-Exclui");
                if (IsImoveisVisiveis)
                {
                    itens.Add("F3-Imóveis");
                }
                itens.Add("F5-Contas frequentes");
                itens.Add("Ctrl+F5-Contas");
                itens.Add("F6-Centros/unidades");
                if (IsContratosVisiveis)
                {
                    itens.Add("F7-Contratos");
                }
                itens.Add("F9-Contra-partida");
                return itens.FromList("   ");
            }
        }

        /// <summary>
        /// Looked up in the cache by parameter name on every access; a null result makes
        /// IsContemDespesasAReembolsar false.
        /// </summary>
        public ContaContabilDTO ContaContabilDeDespesasAReembolsar => Cache.ContaContabilCache.ConsultaContaParametrizada("CONTA_CONTABIL_DESPESAS_A_REEMBOLSAR");

        /// <summary>
        /// Read-only mode: the add, delete and picker actions each return at once while it is set.
        /// Setting it raises no notification and does not stop typing into cells or the F9 key.
        /// </summary>
        public bool IsModoConsulta
        {
            get => isModoConsulta;
            set
            {
                if (isModoConsulta == value)
                {
                    return;
                }

                isModoConsulta = value;
            }
        }

        /// <summary>
        /// Turning a side on or off shows or hides its column and rebuilds the rows, since
        /// selecionaPartidas lists debit entries only while debits are visible and credit entries
        /// only while credits are. The label's Visible binding is refreshed when Atualiza
        /// re-announces the name.
        /// </summary>
        public bool IsCreditosVisiveis
        {
            get => isCreditosVisiveis;
            set
            {
                if (isCreditosVisiveis == value)
                {
                    return;
                }

                isCreditosVisiveis = value;

                atribuiVisibilidadeDasColunas();
                selecionaPartidas();
                carregaPartidas();
            }
        }

        public bool IsDebitosVisiveis
        {
            get => isDebitosVisiveis;
            set
            {
                if (isDebitosVisiveis == value)
                {
                    return;
                }

                isDebitosVisiveis = value;

                atribuiVisibilidadeDasColunas();
                selecionaPartidas();
                carregaPartidas();
            }
        }

        /// <summary>
        /// Permission check for the logged-in user, evaluated on every access; it drives the
        /// contract column, the F7 hint and selecionaContratoDeServicos.
        /// </summary>
        public bool IsContratosVisiveis => Login.PodeAcessar(230);

        /// <summary>
        /// Boolean system parameter read on every access; it drives the rural property column, the
        /// F3 hint and selecionaImovelRural.
        /// </summary>
        public bool IsImoveisVisiveis => Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IRPF_ATIVADO");

        /// <summary>
        /// False when no account is configured or no posting is set; otherwise asks the posting
        /// whether it holds a debit on that account's Id.
        /// </summary>
        public bool IsContemDespesasAReembolsar
        {
            get
            {
                if (ContaContabilDeDespesasAReembolsar is null)
                {
                    return false;
                }
                if (lancamento is null)
                {
                    return false;
                }
                return lancamento.ContemDebito(ContaContabilDeDespesasAReembolsar.Id);
            }
        }

        /// <summary>
        /// Rebuilds the rows, re-announces visibility and totals for the bound labels, then applies
        /// column visibility. view_Load calls it right after binding, so the labels pick up their
        /// first values here.
        /// </summary>
        public void Atualiza()
        {
            selecionaPartidas();
            carregaPartidas();
            notify("IsCreditosVisiveis");
            notify("IsDebitosVisiveis");
            notify("TotalDebitos");
            notify("TotalCreditos");
            atribuiVisibilidadeDasColunas();
        }

        /// <summary>
        /// Appends each entry to partidas, to the posting and to Partidas without the side filter,
        /// so an entry shows even if its side is hidden until the next rebuild. A posting must be
        /// set. The grid is reset once after the loop rather than per entry.
        /// </summary>
        public void AdicionaPartidas(IEnumerable<LancamentoContabilDTO.Partida> partidasAAdicionar)
        {
            foreach (var partida in partidasAAdicionar)
            {
                partidas.Add(partida);
                this.lancamento.Partidas.Add(partida);
                Partidas.AddItem(new PartidaVM(partida, this));
            }

            Partidas.ResetBindings();
            notify("TotalDebitos");
            notify("TotalCreditos");
        }

        private void atribuiDataSources()
        {
            gridPartidas.DataSource = Partidas;
        }

        /// <summary>
        /// Totals show with thousands separators and two decimals, e.g. 1234.5 as 1,234.50 under an
        /// English culture, and 0.00 when the value is null.
        /// </summary>
        private void atribuiDataBindings()
        {
            var formatoNumerico = "#,##0.00";
            lbTotalDebitos.DataBindings.Add("Text", this, nameof(TotalDebitos), true, DataSourceUpdateMode.OnPropertyChanged, "0.00", formatoNumerico);
            lbTotalCreditos.DataBindings.Add("Text", this, nameof(TotalCreditos), true, DataSourceUpdateMode.OnPropertyChanged, "0.00", formatoNumerico);
            lbTeclas.DataBindings.Add("Text", this, nameof(TextoTeclasDeAtalho));
            lbTotalCreditos.DataBindings.Add("Visible", this, nameof(IsCreditosVisiveis));
            lbTotalDebitos.DataBindings.Add("Visible", this, nameof(IsDebitosVisiveis));
        }

        /// <summary>
        /// Columns are found by name; the designer names each column after the PartidaVM property
        /// it shows, which is what lets nameof find them. Debit and credit follow the side flags,
        /// contract and property columns follow the permission and the parameter.
        /// </summary>
        private void atribuiVisibilidadeDasColunas()
        {
            gridPartidas.Columns[nameof(PartidaVM.ValorCredito)].Visible = IsCreditosVisiveis;
            gridPartidas.Columns[nameof(PartidaVM.ValorDebito)].Visible = IsDebitosVisiveis;
            gridPartidas.Columns[nameof(PartidaVM.NumeroDoContratoDeServicos)].Visible = IsContratosVisiveis;
            gridPartidas.Columns[nameof(PartidaVM.IdImovelRural)].Visible = IsImoveisVisiveis;
        }

        /// <summary>
        /// Prefills the new entry with what is left to reach the posting's Valor on each visible
        /// side. Example: Valor 1000, debits 600, credits 1000, both sides visible gives
        /// ValorDebito 400 and ValorCredito null. A hidden side, or a gap of zero or less, leaves
        /// that side null.
        /// </summary>
        private void incluiPartida()
        {
            try
            {
                if (IsModoConsulta)
                {
                    return;
                }

                // A posting without Valor counts as 0, making each gap 0 minus the current total.
                var faltaParaFecharDebitos = (Lancamento.Valor ?? 0) - lancamento.TotalDebitos;
                var faltaParaFecharCreditos = (Lancamento.Valor ?? 0) - lancamento.TotalCreditos;

                var novaPartida = new LancamentoContabilDTO.Partida
                {
                    ValorDebito = IsDebitosVisiveis && (faltaParaFecharDebitos > decimal.Zero) ? faltaParaFecharDebitos : (decimal?)null,
                    ValorCredito = IsCreditosVisiveis && (faltaParaFecharCreditos > decimal.Zero) ? faltaParaFecharCreditos : (decimal?)null,
                };

                // The same append order in all three lists keeps partidas and Partidas
                // index-aligned for excluiPartida.
                partidas.Add(novaPartida);
                lancamento.Partidas.Add(novaPartida);
                Partidas.AddItem(new PartidaVM(novaPartida, this));
                Partidas.ResetBindings();
                notify("TotalDebitos");
                notify("TotalCreditos");
                // The new entry is the last row, so this moves the selection onto it.
                gridPartidas.SelectRow(gridPartidas.RowCount - 1);
            }
            catch (Exception ex)
            {
                MessageFacilities.ShowException(ex);
            }
            finally
            {
                CursorFacilities.showDefault();
            }
        }

        /// <summary>
        /// Takes the selected row's entry, finds its index in partidas, and removes it from
        /// partidas, the posting and Partidas at that index. An out-of-range row index ends the
        /// action quietly.
        /// </summary>
        private void excluiPartida()
        {
            try
            {
                if (IsModoConsulta)
                {
                    return;
                }

                var partidaParaExcluir = Partidas[gridPartidas.SelectedIndex()].Partida;
                var indice = partidas.IndexOf(partidaParaExcluir);
                partidas.Remove(partidaParaExcluir);
                lancamento.Partidas.Remove(partidaParaExcluir);
                Partidas.RemoveAt(indice);
                Partidas.ResetBindings();
                notify("TotalDebitos");
                notify("TotalCreditos");
                // Deleting a debit on the reimbursable-expenses account can change this flag.
                notify("IsContemDespesasAReembolsar");
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (Exception ex)
            {
                MessageFacilities.ShowException(ex);
            }
            finally
            {
                CursorFacilities.showDefault();
            }
        }

        /// <summary>
        /// Opens the frequent-accounts picker for the posting's Origem and writes the chosen
        /// account straight into the selected entry, skipping the code lookup in
        /// PartidaVM.NomeDaContaContabil; ResetBindings then redraws the row. Does nothing without
        /// a posting or Origem.
        /// </summary>
        private void selecionaContaFrequente()
        {
            try
            {
                if (IsModoConsulta)
                {
                    return;
                }

                if (lancamento is null || lancamento.Origem is null)
                {
                    return;
                }

                var partida = Partidas[gridPartidas.SelectedIndex()].Partida;

                // With both sides visible the picker is opened for debits.
                var position = IsDebitosVisiveis ? "DEBITO" : "CREDITO";
                var frm = new IxsaVan.contabil.FSelecionaContaFrequente(position, lancamento.Origem);
                frm.ShowDialog();

                if (frm.DialogResult != DialogResult.OK)
                {
                    return;
                }

                var conta = frm.ContaSelecionada;

                partida.IdContaContabil = conta.Id;
                partida.NomeDaContaContabil = string.Format("{0} - {1}", conta.CodigoReduzido, conta.Nome);
                partida.ExigeCentroDeCustos = conta.ExigeCentroDeCustos;
                partida.ExigeUnidadeDeNegocios = conta.ExigeUnidadeDeNegocios;

                notify("IsContemDespesasAReembolsar");
                Partidas.ResetBindings();
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (Exception ex)
            {
                MessageFacilities.ShowException(ex);
            }
            finally
            {
                CursorFacilities.showDefault();
            }
        }

        /// <summary>
        /// Puts only the chosen account's reduced code into the row; the NomeDaContaContabil setter
        /// then finds the account and rewrites the text as code and name, along with its Id and
        /// requirement flags.
        /// </summary>
        private void selecionaConta()
        {
            try
            {
                if (IsModoConsulta)
                {
                    return;
                }

                var linha = Partidas[gridPartidas.SelectedIndex()];

                var frm = new SelecaoDeContaContabilView(false);
                frm.ShowDialog();

                if (frm.DialogResult != DialogResult.OK)
                {
                    return;
                }

                linha.NomeDaContaContabil = frm.ContaSelecionada.CodigoReduzido.ToString();
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (Exception ex)
            {
                MessageFacilities.ShowException(ex);
            }
            finally
            {
                CursorFacilities.showDefault();
            }
        }

        /// <summary>
        /// Cost centers take precedence when the account requires both; an account requiring
        /// neither opens no picker. The chosen Id goes through the NomeDaUnidadeOuCentro setter,
        /// which resolves it and fills in the name.
        /// </summary>
        private void selecionaUnidadeOuCentro()
        {
            try
            {
                if (IsModoConsulta)
                {
                    return;
                }

                var linha = Partidas[gridPartidas.SelectedIndex()];

                if (linha.Partida.ExigeCentroDeCustos)
                {
                    var frm = new SelecaoDeCentroDeCustoView();
                    frm.ShowDialog();

                    if (frm.DialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    linha.NomeDaUnidadeOuCentro = frm.CentroDeCustoSelecionado.Id.ToString();
                }
                else if (linha.Partida.ExigeUnidadeDeNegocios)
                {
                    var frm = new FSelecionaUnidadeDeNegocio(Cache.UnidadeDeNegocioCache.UnidadesFilhasAtivas);
                    frm.ShowDialog();

                    if (frm.DialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    linha.NomeDaUnidadeOuCentro = frm.UnidadeSelecionada.Id.ToString();
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (Exception ex)
            {
                MessageFacilities.ShowException(ex);
            }
            finally
            {
                CursorFacilities.showDefault();
            }
        }

        /// <summary>
        /// The chosen contract's Id goes through the NumeroDoContratoDeServicos setter, which also
        /// fills in the business unit from the contract.
        /// </summary>
        private void selecionaContratoDeServicos()
        {
            try
            {
                if (IsModoConsulta)
                {
                    return;
                }

                if (!IsContratosVisiveis)
                {
                    return;
                }

                var linha = Partidas[gridPartidas.SelectedIndex()];

                var frm = new FSelecionaContratoDeServicos(CacheLocal.ContratosDeServicosAtivos);
                frm.ShowDialog();

                if (frm.DialogResult != DialogResult.OK)
                {
                    return;
                }

                linha.NumeroDoContratoDeServicos = frm.ContratoSelecionado.Id.ToString();
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (Exception ex)
            {
                MessageFacilities.ShowException(ex);
            }
            finally
            {
                CursorFacilities.showDefault();
            }
        }

        /// <summary>
        /// Fetches the properties enabled for the posting's company from the web service, with the
        /// wait cursor shown only during the call, and lets the user pick one; a null pick leaves
        /// the row unchanged.
        /// </summary>
        private void selecionaImovelRural()
        {
            try
            {
                if (IsModoConsulta)
                {
                    return;
                }

                if (!IsImoveisVisiveis)
                {
                    return;
                }

                var linha = Partidas[gridPartidas.SelectedIndex()];

                CursorFacilities.showWait();
                var imoveis = WebserviceClients.Services.Imobilizado.ListaImoveisHabilitadosParaLancamentos(Login.SessionId, lancamento.IdEmpresa);
                CursorFacilities.showDefault();

                var lista = new ExtendedSelectableListFactory().Create(imoveis.Itens);
                var imovel = new IxsaVan.generico.GenericForm().SelecionaItem("Selecione o imóvel", lista);

                if (imovel is null)
                {
                    return;
                }

                linha.IdImovelRural = imovel.Id;
                Partidas.ResetBindings();
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (Exception ex)
            {
                MessageFacilities.ShowException(ex);
            }
            finally
            {
                CursorFacilities.showDefault();
            }
        }

        /// <summary>
        /// Rebuilds partidas from the posting, debit entries first and then credit entries,
        /// according to the visible sides. With neither side visible, or no posting or entry list,
        /// it stays empty.
        /// </summary>
        private void selecionaPartidas()
        {
            partidas.Clear();
            if (lancamento is null || lancamento.Partidas is null)
            {
                return;
            }

            if (isDebitosVisiveis)
            {
                partidas.AddRange(lancamento.Partidas.Where(p => (p.ValorDebito != null)));
            }

            if (isCreditosVisiveis)
            {
                partidas.AddRange(lancamento.Partidas.Where(p => (p.ValorCredito != null)));
            }
        }

        /// <summary>
        /// List-change events are off while Partidas is refilled, so the grid gets one reset
        /// instead of an update per row.
        /// </summary>
        private void carregaPartidas()
        {
            try
            {
                Partidas.RaiseListChangedEvents = false;
                Partidas.ClearAll();

                foreach (var partida in partidas)
                {
                    Partidas.AddItem(new PartidaVM(partida, this));
                }

                Partidas.RaiseListChangedEvents = true;
                Partidas.ResetBindings();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Order matters: the grid is attached to Partidas and the labels bound before Atualiza, so
        /// its notifications and column visibility reach live bindings.
        /// </summary>
        private void view_Load(object sender, EventArgs e)
        {
            this.atribuiDataSources();
            this.atribuiDataBindings();
            this.Atualiza();
        }

        /// <summary>
        /// Handling this event keeps the grid from showing its default error dialog, e.g. when
        /// letters are typed into the Débito column.
        /// </summary>
        private void gridPartidas_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Serves both the grid and its text editor, which EditingControlShowing subscribes here,
        /// so the shortcuts also work while a cell is being typed in.
        /// </summary>
        private void gridPartidas_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    incluiPartida();
                    break;
                case Keys.Delete:
                    // In the editing box Delete erases characters, so only the grid itself deletes
                    // the line.
                    if (sender == gridPartidas)
                    {
                        excluiPartida();
                    }
                    break;
                case Keys.F3:
                    if (gridPartidas.CurrentCell?.IsInEditMode == true)
                    {
                        ((TextBox)gridPartidas.EditingControl).KeyUp -= gridPartidas_KeyUp;
                        gridPartidas.EndEdit();
                    }
                    selecionaImovelRural();
                    break;
                case Keys.F5:
                    // Plain F5 opens the frequent accounts and Ctrl+F5 the full account search;
                    // other modifier combinations do nothing.
                    if (e.Modifiers == 0)
                    {
                        if (gridPartidas.CurrentCell?.IsInEditMode == true)
                        {
                            ((TextBox)gridPartidas.EditingControl).KeyUp -= gridPartidas_KeyUp;
                            gridPartidas.EndEdit();
                        }
                        selecionaContaFrequente();
                    }
                    else if (e.Modifiers == Keys.Control)
                    {
                        if (gridPartidas.CurrentCell?.IsInEditMode == true)
                        {
                            ((TextBox)gridPartidas.EditingControl).KeyUp -= gridPartidas_KeyUp;
                            gridPartidas.EndEdit();
                        }
                        selecionaConta();
                    }
                    break;
                case Keys.F6:
                    if (e.Modifiers == 0)
                    {
                        if (gridPartidas.CurrentCell?.IsInEditMode == true)
                        {
                            ((TextBox)gridPartidas.EditingControl).KeyUp -= gridPartidas_KeyUp;
                            gridPartidas.EndEdit();
                        }
                        selecionaUnidadeOuCentro();
                    }
                    break;
                case Keys.F7:
                    if (e.Modifiers == 0)
                    {
                        if (gridPartidas.CurrentCell?.IsInEditMode == true)
                        {
                            ((TextBox)gridPartidas.EditingControl).KeyUp -= gridPartidas_KeyUp;
                            gridPartidas.EndEdit();
                        }
                        selecionaContratoDeServicos();
                    }
                    break;
                case Keys.F9:
                    if (e.Modifiers == 0)
                    {
                        // Turning both sides on lists debits and credits together; each setter
                        // rebuilds the rows.
                        IsDebitosVisiveis = true;
                        IsCreditosVisiveis = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Selection colors show whether the grid has focus: highlighted while focused, grey after
        /// it is left.
        /// </summary>
        private void gridPartidas_Enter(object sender, EventArgs e)
        {
            gridPartidas.DefaultCellStyle.SelectionBackColor = SystemColors.MenuHighlight;
            gridPartidas.DefaultCellStyle.SelectionForeColor = Color.White;
        }

        private void gridPartidas_Leave(object sender, EventArgs e)
        {
            gridPartidas.DefaultCellStyle.SelectionBackColor = Color.WhiteSmoke;
            gridPartidas.DefaultCellStyle.SelectionForeColor = Color.Black;
        }

        /// <summary>
        /// Dispatches by the column's bound property; the value columns have no picker and are
        /// edited by typing.
        /// </summary>
        private void gridPartidas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            var colunaSelecionada = gridPartidas.Columns[e.ColumnIndex].DataPropertyName;
            switch (colunaSelecionada)
            {
                case nameof(PartidaVM.NomeDaContaContabil):
                    selecionaConta();
                    break;
                case nameof(PartidaVM.NomeDaUnidadeOuCentro):
                    selecionaUnidadeOuCentro();
                    break;
                case nameof(PartidaVM.NumeroDoContratoDeServicos):
                    selecionaContratoDeServicos();
                    break;
                case nameof(PartidaVM.IdImovelRural):
                    selecionaImovelRural();
                    break;
            }
        }

        /// <summary>
        /// Removing before adding keeps one subscription when the grid reuses the same editor for
        /// another cell.
        /// </summary>
        private void gridPartidas_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ((TextBox)e.Control).KeyUp -= gridPartidas_KeyUp;
            ((TextBox)e.Control).KeyUp += gridPartidas_KeyUp;
        }

        /// <summary>
        /// Only a Valor change is handled: the entries are recalculated by
        /// LancamentoContabilFacilities, then the grid and totals are refreshed.
        /// </summary>
        private void lancamento_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Valor")
            {
                new LancamentoContabilFacilities().RecalculaPartidas(lancamento);
                Partidas.ResetBindings();
                notify("TotalDebitos");
                notify("TotalCreditos");
            }
        }

        /// <summary>
        /// Grid row for one entry. The text columns accept typed input holding a code; the setters
        /// pull the code out with extratorDeCodigos, look up the matching record and rewrite the
        /// entry's Ids, names and flags from it. Lookups are held in private fields and cleared
        /// when their source text changes.
        /// </summary>
        public class PartidaVM : IxsaVan.viewModel.VmBase
        {
            private static readonly ExtratorDeCodigos extratorDeCodigos = new ExtratorDeCodigos();

            private readonly PartidasContabeisControl controle;
            private ContaContabilDTO contaContabil;
            private CentroDeCustoDTO centroDeCusto;
            private UnidadeDeNegocioDTO unidadeDeNegocio;
            private ContratoDeServicosProxy contratoDeServicos;

            public PartidaVM(LancamentoContabilDTO.Partida partida, PartidasContabeisControl controle)
            {
                this.controle = controle;
                Partida = partida;
            }

            public LancamentoContabilDTO.Partida Partida { get; }

            /// <summary>
            /// Each lookup below is cached in its field, but a null result is not stored, so a
            /// failed lookup runs again on the next access.
            /// </summary>
            private ContratoDeServicosProxy ContratoDeServicos
            {
                get
                {
                    return this.contratoDeServicos ?? (this.contratoDeServicos = CacheLocal.ContratosDeServicosAtivos.FirstOrDefault(c => c.Id == Partida.IdVinculo));
                }
            }

            private ContaContabilDTO ContaContabil
            {
                get
                {
                    // Matches only active accounts at the cache's highest grade that carry the
                    // entry's reduced code.
                    return this.contaContabil ?? (this.contaContabil = Cache.ContaContabilCache.Contas.FirstOrDefault(c => c.CodigoReduzido == Partida.CodigoReduzidoDaContaContabil && c.Ativa && c.Grau == Cache.ContaContabilCache.MaiorGrau));
                }
            }

            private CentroDeCustoDTO CentroDeCusto
            {
                get
                {
                    return this.centroDeCusto ?? (this.centroDeCusto = CacheLocal.CentrosDeCustosAtivos.FirstOrDefault(c => c.Id == Partida.IdCentroDeCustos));
                }
            }

            private UnidadeDeNegocioDTO UnidadeDeNegocio
            {
                get
                {
                    return this.unidadeDeNegocio ?? (this.unidadeDeNegocio = Cache.UnidadeDeNegocioCache.Consulta(Partida.IdUnidadeDeNegocios.Value));
                }
            }

            /// <summary>
            /// Example: if ExtraiCodigo yields 1234 and an active top-grade account has that code,
            /// its Id and flags are stored and the text becomes that code, a dash and the account
            /// name; with no match the Id becomes 0, the name null and both requirement flags
            /// false.
            /// </summary>
            public string NomeDaContaContabil
            {
                get => Partida.NomeDaContaContabil;
                set
                {
                    if (string.Equals(NomeDaContaContabil, value, StringComparison.Ordinal))
                    {
                        return;
                    }

                    // Cleared first so ContaContabil searches for the new code instead of
                    // returning the previous account.
                    this.contaContabil = null;

                    Partida.NomeDaContaContabil = value;

                    Partida.CodigoReduzidoDaContaContabil = extratorDeCodigos.ExtraiCodigo(Partida.NomeDaContaContabil);
                    Partida.IdContaContabil = ContaContabil?.Id ?? 0;
                    Partida.NomeDaContaContabil = ContaContabil == null ? null : string.Format("{0} - {1}", ContaContabil.CodigoReduzido, ContaContabil.Nome);
                    Partida.ExigeCentroDeCustos = ContaContabil != null && ContaContabil.ExigeCentroDeCustos;
                    Partida.ExigeUnidadeDeNegocios = ContaContabil != null && ContaContabil.ExigeUnidadeDeNegocios;
                    controle.notify("IsContemDespesasAReembolsar");
                }
            }

            /// <summary>
            /// Branches on the account's flags: a cost center also sets the unit from the center
            /// and shows its CodigoENome; a unit clears the cost center and shows Id and name;
            /// neither clears both Ids and stores an empty string.
            /// </summary>
            public string NomeDaUnidadeOuCentro
            {
                get => Partida.NomeDaUnidadeOuCentro;
                set
                {
                    if (string.Equals(NomeDaUnidadeOuCentro, value, StringComparison.Ordinal))
                    {
                        return;
                    }

                    this.centroDeCusto = null;
                    this.unidadeDeNegocio = null;

                    Partida.NomeDaUnidadeOuCentro = value;

                    if (Partida.ExigeCentroDeCustos)
                    {
                        Partida.IdCentroDeCustos = extratorDeCodigos.ExtraiCodigo(NomeDaUnidadeOuCentro);
                        Partida.NomeDaUnidadeOuCentro = this.CentroDeCusto?.CodigoENome;
                        Partida.IdUnidadeDeNegocios = CentroDeCusto?.IdUnidade;
                    }
                    else if (Partida.ExigeUnidadeDeNegocios)
                    {
                        Partida.IdUnidadeDeNegocios = extratorDeCodigos.ExtraiCodigo(NomeDaUnidadeOuCentro);
                        Partida.NomeDaUnidadeOuCentro = this.UnidadeDeNegocio == null ? null : string.Format("{0} - {1}", UnidadeDeNegocio.Id, UnidadeDeNegocio.Nome);
                        Partida.IdCentroDeCustos = null;
                    }
                    else
                    {
                        Partida.IdCentroDeCustos = null;
                        Partida.IdUnidadeDeNegocios = null;
                        Partida.NomeDaUnidadeOuCentro = string.Empty;
                    }
                }
            }

            /// <summary>
            /// Shown as "Id 12 - Número X" when a number is stored, "Id 12" otherwise, and null
            /// with no linked Id.
            /// </summary>
            public string NumeroDoContratoDeServicos
            {
                get
                {
                    if (!Partida.IdVinculo.HasValue)
                    {
                        return null;
                    }

                    if (!string.IsNullOrWhiteSpace(Partida.NumeroDoContratoDeServicos))
                    {
                        return $"Id {Partida.IdVinculo} - Número {Partida.NumeroDoContratoDeServicos}";
                    }

                    return $"Id {Partida.IdVinculo}";
                }
                set
                {
                    // Compared against the formatted getter text, so writing back the displayed
                    // text unchanged changes nothing.
                    if (string.Equals(NumeroDoContratoDeServicos, value, StringComparison.Ordinal))
                    {
                        return;
                    }

                    this.contratoDeServicos = null;

                    Partida.NumeroDoContratoDeServicos = value;
                    // The Id read from the text drives the lookup in the active contracts; with no
                    // match the link type, number and unit become null.
                    Partida.IdVinculo = extratorDeCodigos.ExtraiCodigo(Partida.NumeroDoContratoDeServicos, null);
                    Partida.TipoDeVinculo = ContratoDeServicos == null ? null : "Contrato de serviços";
                    Partida.NumeroDoContratoDeServicos = ContratoDeServicos?.NumeroContrato;
                    Partida.IdCentroDeCustos = null;
                    Partida.IdUnidadeDeNegocios = ContratoDeServicos?.IdUnidadeDeNegocio;
                    // Goes through the NomeDaUnidadeOuCentro setter, so the account's flags decide
                    // what is finally stored; with an account requiring neither, both Ids end up
                    // null.
                    this.NomeDaUnidadeOuCentro = ContratoDeServicos == null ? null : string.Format("{0} - {1}", ContratoDeServicos.IdUnidadeDeNegocio, ContratoDeServicos.NomeDaUnidadeDeNegocio);

                    notify("NumeroDoContratoDeServicos");
                }
            }

            public int? IdImovelRural
            {
                get => Partida.IdImovelRural;
                set
                {
                    if (Equals(IdImovelRural, value))
                    {
                        return;
                    }

                    // 0 is stored as null, so both mean no property.
                    Partida.IdImovelRural = value == 0 ? default(int?) : value;
                }
            }

            public decimal? ValorDebito
            {
                get => Partida.ValorDebito;
                set
                {
                    // A positive debit clears the credit on the same entry, e.g. setting 150 on a
                    // row holding a 150 credit leaves debit 150 and credit null; zero, negative or
                    // null keeps the credit. Both totals are re-announced either way.
                    if (Equals(ValorDebito, value))
                    {
                        return;
                    }

                    Partida.ValorDebito = value;
                    if (Partida.ValorDebito > 0)
                    {
                        Partida.ValorCredito = null;
                        notify("ValorCredito");
                    }
                    this.controle.notify("TotalDebitos");
                    this.controle.notify("TotalCreditos");
                }
            }

            public decimal? ValorCredito
            {
                get => Partida.ValorCredito;
                set
                {
                    // Mirrors ValorDebito: a positive credit clears the debit on the same entry.
                    if (Equals(ValorCredito, value))
                    {
                        return;
                    }

                    Partida.ValorCredito = value;
                    if (Partida.ValorCredito > 0)
                    {
                        Partida.ValorDebito = null;
                        notify("ValorDebito");
                    }
                    this.controle.notify("TotalDebitos");
                    this.controle.notify("TotalCreditos");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe between check
        /// and call cannot leave a null delegate.
        /// </summary>
        protected virtual void notify(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Reads the member name from a lambda such as () =&gt; TotalDebitos, giving
        /// "TotalDebitos"; a body that is not a member access fails the cast.
        /// </summary>
        protected string getPropertyName<T>(Expression<Func<T>> expression)
        {
            return ((MemberExpression)expression.Body).Member.Name;
        }

        /// <summary>
        /// Disposes the designer container, which owns the BindingSource and the ToolTip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. AutoGenerateColumns is off, so the grid shows only the six declared
        /// columns, each named after its PartidaVM property as atribuiVisibilidadeDasColunas needs.
        /// The BindingSource set as DataSource here is replaced by Partidas in atribuiDataSources,
        /// and the fixed lbTeclas text by its binding.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle estiloCabecalho = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloPadrao = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloConta = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloUnidadeOuCentro = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloImovel = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloContrato = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloDebito = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCredito = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridPartidas = new System.Windows.Forms.DataGridView();
            this.PartidasBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTeclas = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lbTotalDebitos = new System.Windows.Forms.Label();
            this.lbTotalCreditos = new System.Windows.Forms.Label();
            this.panelTotais = new System.Windows.Forms.FlowLayoutPanel();
            this.NomeDaContaContabil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDaUnidadeOuCentro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdImovelRural = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroDoContratoDeServicos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValorDebito = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValorCredito = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridPartidas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartidasBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelTotais.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridPartidas
            // 
            this.gridPartidas.AllowUserToAddRows = false;
            this.gridPartidas.AllowUserToDeleteRows = false;
            this.gridPartidas.AllowUserToResizeColumns = false;
            this.gridPartidas.AllowUserToResizeRows = false;
            this.gridPartidas.AutoGenerateColumns = false;
            this.gridPartidas.BackgroundColor = System.Drawing.Color.White;
            this.gridPartidas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridPartidas.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            estiloCabecalho.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            estiloCabecalho.BackColor = System.Drawing.Color.WhiteSmoke;
            estiloCabecalho.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalho.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabecalho.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabecalho.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabecalho.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPartidas.ColumnHeadersDefaultCellStyle = estiloCabecalho;
            this.gridPartidas.ColumnHeadersHeight = 18;
            this.gridPartidas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridPartidas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NomeDaContaContabil,
            this.NomeDaUnidadeOuCentro,
            this.IdImovelRural,
            this.NumeroDoContratoDeServicos,
            this.ValorDebito,
            this.ValorCredito});
            this.gridPartidas.DataSource = this.PartidasBindingSource;
            estiloPadrao.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloPadrao.BackColor = System.Drawing.SystemColors.Window;
            estiloPadrao.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloPadrao.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloPadrao.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            estiloPadrao.SelectionForeColor = System.Drawing.Color.White;
            estiloPadrao.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridPartidas.DefaultCellStyle = estiloPadrao;
            this.gridPartidas.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridPartidas.GridColor = System.Drawing.SystemColors.Control;
            this.gridPartidas.Location = new System.Drawing.Point(0, 0);
            this.gridPartidas.Margin = new System.Windows.Forms.Padding(0);
            this.gridPartidas.MultiSelect = false;
            this.gridPartidas.Name = "gridPartidas";
            this.gridPartidas.RowHeadersVisible = false;
            this.gridPartidas.RowHeadersWidth = 16;
            this.gridPartidas.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridPartidas.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPartidas.RowTemplate.Height = 18;
            this.gridPartidas.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridPartidas.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.gridPartidas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridPartidas.Size = new System.Drawing.Size(760, 128);
            this.gridPartidas.TabIndex = 22;
            this.gridPartidas.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPartidas_CellDoubleClick);
            this.gridPartidas.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridPartidas_DataError);
            this.gridPartidas.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridPartidas_EditingControlShowing);
            this.gridPartidas.Enter += new System.EventHandler(this.gridPartidas_Enter);
            this.gridPartidas.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridPartidas_KeyUp);
            this.gridPartidas.Leave += new System.EventHandler(this.gridPartidas_Leave);
            // 
            // PartidasBindingSource
            // 
            this.PartidasBindingSource.DataSource = typeof(PartidasContabeisControl.PartidaVM);
            this.PartidasBindingSource.Filter = "";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lbTeclas);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 128);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 20);
            this.panel1.TabIndex = 23;
            // 
            // lbTeclas
            // 
            this.lbTeclas.AutoSize = true;
            this.lbTeclas.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTeclas.ForeColor = System.Drawing.Color.Gray;
            this.lbTeclas.Location = new System.Drawing.Point(0, 5);
            this.lbTeclas.Name = "lbTeclas";
            this.lbTeclas.Size = new System.Drawing.Size(560, 11);
            this.lbTeclas.TabIndex = 65;
            this.lbTeclas.Text = "Ins-Inclui   Del-Exclui   F3-Imóveis   F5-Contas frequentes   Ctrl+F5-Contas   F6-Centros/unidades   F7-Contratos   F9-Contra-partida";
            // 
            // lbTotalDebitos
            // 
            this.lbTotalDebitos.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbTotalDebitos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTotalDebitos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTotalDebitos.Location = new System.Drawing.Point(0, 0);
            this.lbTotalDebitos.Margin = new System.Windows.Forms.Padding(0);
            this.lbTotalDebitos.Name = "lbTotalDebitos";
            this.lbTotalDebitos.Size = new System.Drawing.Size(90, 18);
            this.lbTotalDebitos.TabIndex = 64;
            this.lbTotalDebitos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTotalCreditos
            // 
            this.lbTotalCreditos.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbTotalCreditos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTotalCreditos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTotalCreditos.Location = new System.Drawing.Point(91, 0);
            this.lbTotalCreditos.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lbTotalCreditos.Name = "lbTotalCreditos";
            this.lbTotalCreditos.Size = new System.Drawing.Size(90, 18);
            this.lbTotalCreditos.TabIndex = 65;
            this.lbTotalCreditos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelTotais
            // 
            this.panelTotais.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTotais.AutoSize = true;
            this.panelTotais.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTotais.Controls.Add(this.lbTotalDebitos);
            this.panelTotais.Controls.Add(this.lbTotalCreditos);
            this.panelTotais.Location = new System.Drawing.Point(579, 130);
            this.panelTotais.Name = "panelTotais";
            this.panelTotais.Size = new System.Drawing.Size(181, 18);
            this.panelTotais.TabIndex = 66;
            // 
            // NomeDaContaContabil
            // 
            this.NomeDaContaContabil.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDaContaContabil.DataPropertyName = "NomeDaContaContabil";
            estiloConta.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDaContaContabil.DefaultCellStyle = estiloConta;
            this.NomeDaContaContabil.HeaderText = "Conta";
            this.NomeDaContaContabil.Name = "NomeDaContaContabil";
            this.NomeDaContaContabil.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NomeDaUnidadeOuCentro
            // 
            this.NomeDaUnidadeOuCentro.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDaUnidadeOuCentro.DataPropertyName = "NomeDaUnidadeOuCentro";
            estiloUnidadeOuCentro.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDaUnidadeOuCentro.DefaultCellStyle = estiloUnidadeOuCentro;
            this.NomeDaUnidadeOuCentro.HeaderText = "Centro de Custos / Unidade";
            this.NomeDaUnidadeOuCentro.Name = "NomeDaUnidadeOuCentro";
            this.NomeDaUnidadeOuCentro.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // IdImovelRural
            // 
            this.IdImovelRural.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IdImovelRural.DataPropertyName = "IdImovelRural";
            estiloImovel.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            estiloImovel.Format = "#";
            this.IdImovelRural.DefaultCellStyle = estiloImovel;
            this.IdImovelRural.HeaderText = "Imóvel";
            this.IdImovelRural.Name = "IdImovelRural";
            this.IdImovelRural.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdImovelRural.Width = 60;
            // 
            // NumeroDoContratoDeServicos
            // 
            this.NumeroDoContratoDeServicos.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NumeroDoContratoDeServicos.DataPropertyName = "NumeroDoContratoDeServicos";
            estiloContrato.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.NumeroDoContratoDeServicos.DefaultCellStyle = estiloContrato;
            this.NumeroDoContratoDeServicos.HeaderText = "Contrato";
            this.NumeroDoContratoDeServicos.Name = "NumeroDoContratoDeServicos";
            this.NumeroDoContratoDeServicos.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NumeroDoContratoDeServicos.Width = 56;
            // 
            // ValorDebito
            // 
            this.ValorDebito.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ValorDebito.DataPropertyName = "ValorDebito";
            estiloDebito.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            estiloDebito.Format = "N2";
            estiloDebito.NullValue = null;
            this.ValorDebito.DefaultCellStyle = estiloDebito;
            this.ValorDebito.HeaderText = "Débito";
            this.ValorDebito.Name = "ValorDebito";
            this.ValorDebito.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ValorDebito.Width = 90;
            // 
            // ValorCredito
            // 
            this.ValorCredito.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ValorCredito.DataPropertyName = "ValorCredito";
            estiloCredito.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            estiloCredito.Format = "N2";
            estiloCredito.NullValue = null;
            this.ValorCredito.DefaultCellStyle = estiloCredito;
            this.ValorCredito.HeaderText = "Crédito";
            this.ValorCredito.Name = "ValorCredito";
            this.ValorCredito.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ValorCredito.Width = 90;
            // 
            // PartidasContabeisControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelTotais);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gridPartidas);
            this.Name = "PartidasContabeisControl";
            this.Size = new System.Drawing.Size(760, 148);
            this.Load += new System.EventHandler(this.view_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridPartidas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartidasBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelTotais.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
