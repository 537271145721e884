/*
 * Shows a yes/no question built from a ConfirmacaoDTO through a ConfirmacaoViewModel. The
 * constructor creates the view model first and then binds the controls to it. Each button records
 * its answer through the view model before closing with OK for "Sim" or non-OK for "Não".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using IxsaVan.viewModel;

namespace IxsaVan.generico.Views
{
    /// <summary>
    /// Asks the question of a ConfirmacaoDTO, with its optional extra check box; the answer
    /// ("Sim" or "Não") and the tick are written into the DTO by the view model.
    /// </summary>
    public class ConfirmacaoView : GenericFormModal
    {
        private readonly ConfirmacaoViewModel viewModel;

        public ConfirmacaoView(ConfirmacaoDTO confirmacao)
        {
            InitializeComponent();
            // The view model has to exist before AtribuiDataBindings runs, because every line
            // there reads it.
            viewModel = new ConfirmacaoViewModel(confirmacao);
            AtribuiDataBindings();
        }

        public override void AtribuiDataBindings()
        {
            Text = viewModel.Titulo;
            lbMensagem.Text = viewModel.TextoMensagem;
            ckOpcaoAdicional.Text = viewModel.TextoOpcaoAdicional;
            // The extra option shows only when the DTO names one.
            ckOpcaoAdicional.Visible = !String.IsNullOrEmpty(viewModel.TextoOpcaoAdicional);
            // OnPropertyChanged copies each tick into MarcouOpcaoAdicional straight away, so the
            // view model is current when a button is clicked.
            ckOpcaoAdicional.DataBindings.Add("Checked", viewModel, "MarcouOpcaoAdicional", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void btSim_Click(object sender, EventArgs e)
        {
            viewModel.AplicarOpcao("Sim");
            Fecha(true);
        }

        private void btNao_Click(object sender, EventArgs e)
        {
            // Esc also reaches this handler because btNao is the CancelButton. Closing from the
            // title bar runs neither handler, so AplicarOpcao is never called.
            viewModel.AplicarOpcao("Não");
            Fecha(false);
        }

        private Panel panel1;
        private Label lbMensagem;
        private CheckBox ckOpcaoAdicional;
        private Button btSim;
        private Button btNao;

        private void InitializeComponent()
        {
            panel1 = new Panel();
            lbMensagem = new Label();
            ckOpcaoAdicional = new CheckBox();
            btSim = new Button();
            btNao = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lbMensagem
            // 
            lbMensagem.Location = new Point(12, 12);
            lbMensagem.Name = "lbMensagem";
            lbMensagem.Size = new Size(350, 70);
            // 
            // ckOpcaoAdicional
            // 
            ckOpcaoAdicional.AutoSize = true;
            ckOpcaoAdicional.Location = new Point(15, 90);
            ckOpcaoAdicional.Name = "ckOpcaoAdicional";
            ckOpcaoAdicional.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lbMensagem);
            panel1.Controls.Add(ckOpcaoAdicional);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(376, 120);
            panel1.TabIndex = 0;
            // 
            // btSim
            // 
            btSim.Location = new Point(232, 144);
            btSim.Name = "btSim";
            btSim.Size = new Size(75, 23);
            btSim.TabIndex = 1;
            btSim.Text = "&Sim";
            btSim.UseVisualStyleBackColor = true;
            btSim.Click += btSim_Click;
            // 
            // btNao
            // 
            btNao.Location = new Point(313, 144);
            btNao.Name = "btNao";
            btNao.Size = new Size(75, 23);
            btNao.TabIndex = 2;
            btNao.Text = "&Não";
            btNao.UseVisualStyleBackColor = true;
            btNao.Click += btNao_Click;
            // 
            // ConfirmacaoView
            // 
            AcceptButton = btSim;
            CancelButton = btNao;
            ClientSize = new Size(400, 179);
            Controls.Add(panel1);
            Controls.Add(btSim);
            Controls.Add(btNao);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmacaoView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
