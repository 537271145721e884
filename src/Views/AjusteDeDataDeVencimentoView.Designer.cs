namespace IxsaVan.Views
{
	partial class AjusteDeDataDeVencimentoView
	{
		/// <summary>
		/// Variável de designer necessária.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpar os recursos que estão sendo usados.
		/// </summary>
		/// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código gerado pelo Windows Form Designer

		/// <summary>
		/// Método necessário para suporte ao Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.btSalvar = new System.Windows.Forms.Button();
			this.lbMensagem = new System.Windows.Forms.Label();
			this.rbManter = new System.Windows.Forms.RadioButton();
			this.rbAntecipar = new System.Windows.Forms.RadioButton();
			this.rbAdiar = new System.Windows.Forms.RadioButton();
			this.rbModificar = new System.Windows.Forms.RadioButton();
			this.panelPrincipal = new System.Windows.Forms.Panel();
			this.tbDataDeVencimento = new IxsaVan.components.DateTextBox();
			this.btCancelar = new System.Windows.Forms.Button();
			this.panelPrincipal.SuspendLayout();
			this.SuspendLayout();
			// 
			// btSalvar
			// 
			this.btSalvar.Location = new System.Drawing.Point(137, 248);
			this.btSalvar.Name = "btSalvar";
			this.btSalvar.Size = new System.Drawing.Size(75, 23);
			this.btSalvar.TabIndex = 18;
			this.btSalvar.Text = "&Ok";
			this.btSalvar.UseVisualStyleBackColor = true;
			this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
			// 
			// lbMensagem
			// 
			this.lbMensagem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbMensagem.Location = new System.Drawing.Point(12, 20);
			this.lbMensagem.Name = "lbMensagem";
			this.lbMensagem.Size = new System.Drawing.Size(281, 20);
			this.lbMensagem.TabIndex = 19;
			this.lbMensagem.Text = "A data informada é um sábado ou domingo.";
			// 
			// rbManter
			// 
			this.rbManter.AutoSize = true;
			this.rbManter.Checked = true;
			this.rbManter.Location = new System.Drawing.Point(17, 20);
			this.rbManter.Name = "rbManter";
			this.rbManter.Size = new System.Drawing.Size(144, 17);
			this.rbManter.TabIndex = 20;
			this.rbManter.TabStop = true;
			this.rbManter.Text = "Manter a data informada";
			this.rbManter.UseVisualStyleBackColor = true;
			this.rbManter.CheckedChanged += new System.EventHandler(this.rbManter_CheckedChanged);
			// 
			// rbAntecipar
			// 
			this.rbAntecipar.AutoSize = true;
			this.rbAntecipar.Location = new System.Drawing.Point(17, 53);
			this.rbAntecipar.Name = "rbAntecipar";
			this.rbAntecipar.Size = new System.Drawing.Size(202, 17);
			this.rbAntecipar.TabIndex = 21;
			this.rbAntecipar.Text = "Antecipar para a sexta-feira anterior";
			this.rbAntecipar.UseVisualStyleBackColor = true;
			this.rbAntecipar.CheckedChanged += new System.EventHandler(this.rbAntecipar_CheckedChanged);
			// 
			// rbAdiar
			// 
			this.rbAdiar.AutoSize = true;
			this.rbAdiar.Location = new System.Drawing.Point(17, 86);
			this.rbAdiar.Name = "rbAdiar";
			this.rbAdiar.Size = new System.Drawing.Size(198, 17);
			this.rbAdiar.TabIndex = 22;
			this.rbAdiar.Text = "Adiar para a segunda-feira seguinte";
			this.rbAdiar.UseVisualStyleBackColor = true;
			this.rbAdiar.CheckedChanged += new System.EventHandler(this.rbAdiar_CheckedChanged);
			// 
			// rbModificar
			// 
			this.rbModificar.AutoSize = true;
			this.rbModificar.Location = new System.Drawing.Point(17, 119);
			this.rbModificar.Name = "rbModificar";
			this.rbModificar.Size = new System.Drawing.Size(87, 17);
			this.rbModificar.TabIndex = 22;
			this.rbModificar.Text = "Alterar para:";
			this.rbModificar.UseVisualStyleBackColor = true;
			this.rbModificar.CheckedChanged += new System.EventHandler(this.rbModificar_CheckedChanged);
			// 
			// panelPrincipal
			// 
			this.panelPrincipal.BackColor = System.Drawing.Color.White;
			this.panelPrincipal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelPrincipal.Controls.Add(this.tbDataDeVencimento);
			this.panelPrincipal.Controls.Add(this.rbManter);
			this.panelPrincipal.Controls.Add(this.rbAntecipar);
			this.panelPrincipal.Controls.Add(this.rbModificar);
			this.panelPrincipal.Controls.Add(this.rbAdiar);
			this.panelPrincipal.Location = new System.Drawing.Point(12, 53);
			this.panelPrincipal.Name = "panelPrincipal";
			this.panelPrincipal.Size = new System.Drawing.Size(281, 176);
			this.panelPrincipal.TabIndex = 25;
			// 
			// tbDataDeVencimento
			// 
			this.tbDataDeVencimento.Location = new System.Drawing.Point(110, 117);
			this.tbDataDeVencimento.Name = "tbDataDeVencimento";
			this.tbDataDeVencimento.Size = new System.Drawing.Size(104, 21);
			this.tbDataDeVencimento.TabIndex = 26;
			// 
			// btCancelar
			// 
			this.btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancelar.Location = new System.Drawing.Point(218, 248);
			this.btCancelar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.btCancelar.Name = "btCancelar";
			this.btCancelar.Size = new System.Drawing.Size(75, 23);
			this.btCancelar.TabIndex = 26;
			this.btCancelar.Text = "Cancelar";
			this.btCancelar.UseVisualStyleBackColor = true;
			// 
			// AjusteDeDataDeVencimentoView
			// 
			this.AcceptButton = this.btSalvar;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(307, 283);
			this.Controls.Add(this.btCancelar);
			this.Controls.Add(this.panelPrincipal);
			this.Controls.Add(this.lbMensagem);
			this.Controls.Add(this.btSalvar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AjusteDeDataDeVencimentoView";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Ajuste de data";
			this.Load += new System.EventHandler(this.AjusteDeDataDeVencimentoView_Load);
			this.panelPrincipal.ResumeLayout(false);
			this.panelPrincipal.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button btSalvar;
		private System.Windows.Forms.Label lbMensagem;
		private System.Windows.Forms.RadioButton rbManter;
		private System.Windows.Forms.RadioButton rbAntecipar;
		private System.Windows.Forms.RadioButton rbAdiar;
		private System.Windows.Forms.RadioButton rbModificar;
		private global::System.Windows.Forms.Panel panelPrincipal;
		private global::IxsaVan.components.DateTextBox tbDataDeVencimento;
		private global::System.Windows.Forms.Button btCancelar;
	}
}
