/*
 * A modal dialog that edits one accounting classification: account, cost center, business unit,
 * rural property and amount. The form owns a view model built from the constructor arguments and
 * forwards every button and shortcut to it. Data bindings are attached in the Load handler, once
 * the view model already exists, and keep the text boxes and row visibility in step with the view
 * model's properties.
 */
using IxsaVan.generico;
using IxsaVan.contabil.ViewModels;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace IxsaVan.contabil.Views
{
  public partial class ClassificacaoContabilView : GenericFormModal
  {
    /// <summary>
    /// Set by both constructors after InitializeComponent and used by every handler below.
    /// </summary>
    readonly ClassificacaoContabilViewModel viewModel;

    public ClassificacaoContabilView(bool isModoConsulta, DataTransfer.DTO.ClassificacaoContabilDTO classificacao)
    {
      InitializeComponent();      
      this.viewModel = new ClassificacaoContabilViewModel(this, isModoConsulta, classificacao);
    }

    public ClassificacaoContabilView(string titulo, bool isModoConsulta, DataTransfer.DTO.ClassificacaoContabilDTO classificacao)
    {
      InitializeComponent();
      // Replaces the designer's default caption.
      this.Text = titulo;
      this.viewModel = new ClassificacaoContabilViewModel(this, isModoConsulta, classificacao);
    }

    public override void AtribuiDataBindings()
    {
      tbContaContabil.DataBindings.Add("Text", viewModel, "DescricaoDaContaContabil");
      tbCentroDeCustos.DataBindings.Add("Text", viewModel, "DescricaoDoCentroDeCustos");
      tbUnidadeDeNegocio.DataBindings.Add("Text", viewModel, "DescricaoDaUnidadeDeNegocio");
      tbImovelRural.DataBindings.Add("Text", viewModel, "DescricaoDoImovelRural");

      // Formatted binding: the amount shows as "#,##0.00" with the current culture's separators,
      // and the typed text reaches the view model only when the box validates.
      tbValor.DataBindings.Add("Text", viewModel, "Valor", true, DataSourceUpdateMode.OnValidation, null, "#,##0.00");

      lbCentroDeCustos.DataBindings.Add("Visible", viewModel, "IsCentroDeCustosVisivel");
      // The label and its panel share one flag, so the whole row hides together.
      panelCentroDeCustos.DataBindings.Add("Visible", viewModel, "IsCentroDeCustosVisivel");

      lbUnidadeDeNegocio.DataBindings.Add("Visible", viewModel, "IsUnidadeDeNegocioVisivel");
      panelUnidadeDeNegocio.DataBindings.Add("Visible", viewModel, "IsUnidadeDeNegocioVisivel");

      lbImovelRural.DataBindings.Add("Visible", viewModel, "IsImovelRuralVisivel");
      panelImovelRural.DataBindings.Add("Visible", viewModel, "IsImovelRuralVisivel");
    }

    private void view_Load(object sender, EventArgs e)
    {
      AtribuiDataBindings();
    }

    /// <summary>
    /// Only Alt combinations are handled. Alt+O calls Validate first, so a pending edit in the
    /// amount box is pushed to the view model before Finaliza runs.
    /// </summary>
    private void view_KeyDown(object sender, KeyEventArgs e)
    {
      if (!e.Alt)
        return;

      switch (e.KeyCode)
      {
        case Keys.C: Close(); break;
        case Keys.O: if (Validate()) btOk_Click(btOk, null); break;
      }
    }

    private void btOk_Click(object sender, EventArgs e)
    {
      this.viewModel.Finaliza();
    }

    private void btSelecionarContaContabil_Click(object sender, EventArgs e)
    {
      this.viewModel.SelecionaContaContabil();
    }

    private void btSelecionarCentroDeCustos_Click(object sender, EventArgs e)
    {
      this.viewModel.SelecionaCentroDeCustos();
    }

    private void btSelecionarUnidadeDeNegocio_Click(object sender, EventArgs e)
    {
      this.viewModel.SelecionaUnidadeDeNegocio();
    }

    private void btDividir_Click(object sender, EventArgs e)
    {
      this.viewModel.Distribui();
    }

    /// <summary>
    /// Turns a blank or whitespace-only amount into "0", so an empty box is treated as zero.
    /// </summary>
    private void numericTextBox_Validating(object sender, CancelEventArgs e)
    {
      IxsaVan.components.NumericTextBox ntb = sender as IxsaVan.components.NumericTextBox;
      if (ntb.Text == null || ntb.Text.Trim().Length == 0)
        ntb.Text = "0";
    }

    private void btSelecionarImovelRural_Click(object sender, EventArgs e)
    {
      this.viewModel.SelecionaImovelRural();
    }

    private void btDesvincularImovelRural_Click(object sender, EventArgs e)
    {
      this.viewModel.DesvinculaImovelRural();
    }
  }
}
