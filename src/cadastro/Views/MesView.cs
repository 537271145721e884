/*
 * Month-and-year dialog: the picker, formatted MM/yyyy, is bound in Load to the view model's Mes.
 * Ok passes control to Salva, and callers read the pick back through Mes.
 */
using System;
using IxsaVan.generico;
using IxsaVan.cadastro.ViewModels;
using System.Windows.Forms;

namespace IxsaVan.cadastro.Views
{
    public partial class MesView : GenericFormModal
    {
        private readonly MesViewModel viewModel;
        public DateTime Mes
        {
            get
            {
                return viewModel.Mes;
            }
        }

        public MesView(DateTime mes)
        {
            InitializeComponent();
            viewModel = new MesViewModel(this, mes);
        }

        public override void AtribuiDataBindings()
        {
            // OnPropertyChanged writes each picker step into the view model right away, so Mes
            // follows the picker even before Ok.
            tbMes.DataBindings.Add("Value", viewModel, "Mes", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void MesView_Load(object sender, System.EventArgs e)
        {
            AtribuiDataBindings();
        }

        private void btOk_Click(object sender, System.EventArgs e)
        {
            viewModel.Salva();
        }
    }
}
