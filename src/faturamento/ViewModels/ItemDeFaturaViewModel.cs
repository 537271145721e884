/*
 * Exposes a single invoice line item for binding, writing edits straight into the wrapped
 * FaturaDTO.Item. Each setter rounds the value, stores it on the item and raises change
 * notifications for the totals that depend on it, so bound views re-read them from the item.
 * IsModoConsulta is fixed at construction.
 */
using System;

using DataTransfer.DTO;
using IxsaVan.facilities;

namespace IxsaVan.faturamento.ViewModels
{
    public class ItemDeFaturaViewModel : viewModel.VmBase
    {
        private readonly FaturaDTO.Item item;

        public bool IsModoConsulta { get; }

        public string Especificacao
        {
            get
            {
                return this.item.Especificacao;
            }
        }

        public string UnidadeDeMedida
        {
            get
            {
                return this.item.UnidadeDeMedida;
            }
        }

        public decimal Quantidade
        {
            get
            {
                return this.item.Quantidade;
            }
            set
            {
                // The comparison uses the unrounded input, so a value that rounds to the current
                // one is still stored and notified.
                if (this.Quantidade.Equals(value))
                    return;
                // decimal.Round defaults to banker's rounding, so 1.005 becomes 1.00 and 1.015
                // becomes 1.02.
                this.item.Quantidade = decimal.Round(value, 2);
                this.notify("ValorBruto");
                this.notify("ValorLiquido");
                this.notificaPropriedade(NomesDePropriedades.Quantidade);
            }
        }

        public decimal PrecoUnitario
        {
            get
            {
                return this.item.PrecoUnitario;
            }
            set
            {
                if (this.PrecoUnitario.Equals(value))
                    return;
                // Unit price keeps six decimals, while quantity and amounts keep two.
                this.item.PrecoUnitario = decimal.Round(value, 6);
                this.notify("ValorBruto");
                this.notify("ValorLiquido");
                this.notificaPropriedade(NomesDePropriedades.PrecoUnitario);
            }
        }

        public decimal ValorBruto
        {
            get
            {
                return this.item.ValorBruto;
            }
            set
            {
                if (this.ValorBruto.Equals(value))
                    return;
                // Setting the gross value notifies PrecoUnitario as well as the net value, so
                // views re-read the unit price from the item.
                this.item.ValorBruto = decimal.Round(value, 2);
                this.notify("ValorLiquido");
                this.notify("PrecoUnitario");
                this.notificaPropriedade(NomesDePropriedades.ValorBruto);
            }
        }

        public decimal ValorAcrescimosEDescontos
        {
            get
            {
                return this.item.ValorAcrescimosEDescontos;
            }
            set
            {
                if (this.ValorAcrescimosEDescontos.Equals(value))
                    return;
                // One signed field holds both surcharges and discounts, and only the net value is
                // notified.
                this.item.ValorAcrescimosEDescontos = decimal.Round(value, 2);
                this.notify("ValorLiquido");
                this.notificaPropriedade(NomesDePropriedades.ValorAcrescimosEDescontos);
            }
        }

        /// <summary>
        /// Read-only: the net value comes from the item, and the setters above keep the view in
        /// step by notifying it.
        /// </summary>
        public decimal ValorLiquido
        {
            get
            {
                return this.item.ValorLiquido;
            }
        }

        public ItemDeFaturaViewModel(FaturaDTO.Item item, bool isModoConsulta)
        {
            this.item = item;
            IsModoConsulta = isModoConsulta;
        }
    }
}
