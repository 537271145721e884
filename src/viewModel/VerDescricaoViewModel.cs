/*
 * Shows a read-only description text; the constructor only stores it and resets the cursor to the
 * default.
 */
using IxsaVan.Interfaces;

namespace IxsaVan.viewModel
{
    public class VerDescricaoViewModel : VmBase
    {
        private readonly IViewServices viewServices;
        private readonly string descricao;

        public string Texto => descricao;

        public VerDescricaoViewModel(IViewServices viewServices, string descricao)
        {
            this.viewServices = viewServices;
            this.descricao = descricao;

            viewServices.ShowDefaultCursor();
        }
    }
}
