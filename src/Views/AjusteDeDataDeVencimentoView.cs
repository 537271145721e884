/*
 * Runs a WinForms dialog that lets the user keep, shift or retype a due date, with
 * AjusteDeDataDeVencimentoViewModel holding the date. Every radio button change runs aplicaAjuste,
 * which asks the view model to recompute. Load attaches the bindings and restores the saved
 * choice. OK stores the choice and closes with DialogResult.OK, after which callers read
 * DataDeVencimento.
 */
using System;
using System.Windows.Forms;
using IxsaVan.components;
using IxsaVan.generico;
using IxsaVan.viewModel;

namespace IxsaVan.Views
{
	public partial class AjusteDeDataDeVencimentoView : GenericFormModal
	{
		private readonly AjusteDeDataDeVencimentoViewModel viewModel;

		public DateTime DataDeVencimento => viewModel.DataDeVencimento;

		public AjusteDeDataDeVencimentoView(DateTime dataDeVencimento)
		{
			InitializeComponent();
			viewModel = new AjusteDeDataDeVencimentoViewModel(dataDeVencimento);
			// Focusing the inner text box switches to the rbModificar option. That option has no
			// branch in aplicaAjuste, so the date keeps whatever was typed.
			tbDataDeVencimento.TextBox.GotFocus += tbDataDeVencimento_GotFocus;
		}

		public override void AtribuiDataBindings()
		{
			// Typed text goes to the view model on every change, shown and parsed as dd/MM/yyyy.
			tbDataDeVencimento.TextBox.DataBindings.Add("Text", viewModel, "DataDeVencimentoFormatada", true, DataSourceUpdateMode.OnPropertyChanged, null, "dd/MM/yyyy");
			lbMensagem.DataBindings.Add("Text", viewModel, "Mensagem");
		}

		private void aplicaAjuste()
		{
			if (rbManter.Checked)
			{
				viewModel.RestaurarDataOriginal();
			}
			else if (rbAntecipar.Checked)
			{
				viewModel.AntecipaParaSextaFeira();
			}
			else if (rbAdiar.Checked)
			{
				viewModel.AdiaParaSegundaFeira();
			}
		}

		private void AjusteDeDataDeVencimentoView_Load(object sender, EventArgs e)
		{
			AtribuiDataBindings();
			// The cases must match the strings written in btSalvar_Click. A saved "Manter", or any
			// other value, falls to the default.
			switch (viewModel.RecuperaPreferenciaDeUsuario())
			{
				case "Antecipar":
					rbAntecipar.Checked = true;
					break;
				case "Adiar":
					rbAdiar.Checked = true;
					break;
				case "Alterar manualmente":
					rbModificar.Checked = true;
					break;
				default:
					rbManter.Checked = true;
					break;
			}
		}

		private void rbManter_CheckedChanged(object sender, EventArgs e)
		{
			// Each handler ignores its sender, because aplicaAjuste reads the state of every radio
			// button itself.
			aplicaAjuste();
		}

		private void rbAntecipar_CheckedChanged(object sender, EventArgs e)
		{
			aplicaAjuste();
		}

		private void rbAdiar_CheckedChanged(object sender, EventArgs e)
		{
			aplicaAjuste();
		}

		private void rbModificar_CheckedChanged(object sender, EventArgs e)
		{
			aplicaAjuste();
		}

		private void btSalvar_Click(object sender, EventArgs e)
		{
			if (rbAntecipar.Checked)
			{
				viewModel.SalvaPreferenciaDeUsuario("Antecipar");
			}
			else if (rbAdiar.Checked)
			{
				viewModel.SalvaPreferenciaDeUsuario("Adiar");
			}
			else if (rbModificar.Checked)
			{
				viewModel.SalvaPreferenciaDeUsuario("Alterar manualmente");
			}
			else
			{
				viewModel.SalvaPreferenciaDeUsuario("Manter");
			}
			DialogResult = DialogResult.OK;
		}

		private void tbDataDeVencimento_GotFocus(object sender, EventArgs e)
		{
			if (!rbModificar.Checked)
			{
				rbModificar.Checked = true;
			}
		}
	}
}
