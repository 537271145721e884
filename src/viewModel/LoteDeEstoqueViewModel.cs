/*
 * Edits one stock batch, its number and its expiry date, held in a LoteDeEstoqueDTO;
 * IsModoConsulta decides whether the form is editable or read-only. Setters write straight into
 * the DTO and then validate, and the number check also asks the server whether another batch of
 * the same item already uses that number. Salva validates everything again, posts the DTO only
 * when no error remains, and writes the returned Id and TimeStamp back into the same DTO. Failures
 * are shown through a ViewServices instance the class creates itself.
 */
using System;
using System.Data.SqlTypes;
using DataTransfer.DTO;
using Infra.TypeExtension;
using WebserviceClients.Rest;
using IxsaVan.Interfaces;

namespace IxsaVan.viewModel
{
    public class LoteDeEstoqueViewModel : VmBase
    {
        private readonly LoteDeEstoqueDTO lote;
        private readonly IViewServices viewServices = new ViewServices();

        private bool isModoConsulta;
        public bool IsModoConsulta
        {
            get { return isModoConsulta; }
            set
            {
                if (isModoConsulta == value) return;
                isModoConsulta = value;
                // The three button flags are derived from this field, so each one gets its own
                // notification.
                Notify(() => IsBotaoSalvarVisivel);
                Notify(() => IsBotaoCancelarVisivel);
                Notify(() => IsBotaoFecharVisivel);
                Notify(() => IsModoConsulta);
            }
        }

        public bool IsBotaoSalvarVisivel => IsModoConsulta == false;
        public bool IsBotaoCancelarVisivel => IsModoConsulta == false;
        public bool IsBotaoFecharVisivel => IsModoConsulta;

        public string NomeDoItemDeEstoque => lote.NomeDoItemDeEstoque;

        public string Numero
        {
            get { return lote.Numero; }
            set
            {
                if (string.Equals(Numero, value, StringComparison.Ordinal)) return;
                lote.Numero = value;
                // The DTO is updated before validaNumero runs because the check reads lote.Numero,
                // not the incoming value.
                validaNumero();
                Notify(() => Numero);
            }
        }

        public string DataDeValidade
        {
            get { return lote.DataDeValidade.HasValue ? lote.DataDeValidade.Value.ToString("dd/MM/yyyy") : string.Empty; }
            set
            {
                if (string.Equals(DataDeValidade, value, StringComparison.Ordinal)) return;
                // Whatever MyDate.FormatAndParseNull returns is stored as is; a null date passes
                // validaDataDeValidade with no error.
                lote.DataDeValidade = MyDate.FormatAndParseNull(value);
                validaDataDeValidade();
                Notify(() => DataDeValidade);
            }
        }

        public LoteDeEstoqueViewModel(LoteDeEstoqueDTO lote, bool isModoConsulta)
        {
            this.lote = lote;
            // Setting the flag through the property raises the button notifications only when it
            // is true, since the field starts as false.
            this.IsModoConsulta = isModoConsulta;
        }

        public bool Salva()
        {
            try
            {
                validaFormulario();
                // Validation resets the cursor, so the wait cursor is shown only after it, just
                // before the save request.
                if (HasErrors) return false;
                viewServices.ShowWaitCursor();
                var identificador = RestClient.Post<IdentificadorDTO>("EstoquesAPI/Lotes/SalvaLote", lote);
                lote.Id = identificador.Id;
                lote.TimeStamp = identificador.TimeStamp;
                return true;
            }
            catch (Exception error)
            {
                viewServices.ShowError(error);
                return false;
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        private void validaFormulario()
        {
            errors.Clear();
            validaNumero();
            validaDataDeValidade();
        }

        private void validaNumero()
        {
            RemoveErrors("Numero");

            try
            {
                if (string.IsNullOrWhiteSpace(lote.Numero))
                {
                    AddError("Numero", "Preenchimento obrigatório");
                    RaiseErrorsChanged("Numero");
                }

                viewServices.ShowDefaultCursor();
                var consulta = new FiltroDeConsultaDeLoteDeEstoqueDTO()
                {
                    IdItemDeEstoque = lote.IdItemDeEstoque,
                    NumeroDoLote = lote.Numero
                };

                // The lookup runs even for a blank number. Its result is compared by Id so the
                // batch being edited does not count as a duplicate of itself: a match with Id 7
                // while editing Id 5 adds "Número já utilizado".
                var loteEncontrado = RestClient.Post<LoteDeEstoqueDTO>("EstoquesAPI/Lotes/ConsultaLotePorNumero", consulta);

                if (loteEncontrado != null && loteEncontrado.Id != lote.Id)
                {
                    AddError("Numero", "Número já utilizado");
                    RaiseErrorsChanged("Numero");
                }
            }
            catch (Exception error)
            {
                // Any request failure becomes a validation message on Numero, so HasErrors blocks
                // saving instead of an exception escaping the setter.
                AddError("Numero", error.Message);
                RaiseErrorsChanged("Numero");
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }

        }

        private void validaDataDeValidade()
        {
            RemoveErrors("DataDeValidade");

            if (lote.DataDeValidade.HasValue == false)
                return;
            // Dates outside the SQL Server datetime range, which starts on 1 January 1753, are
            // rejected; for example, 01/01/1700 gets "Data inválida".
            if (lote.DataDeValidade < SqlDateTime.MinValue.Value)
            {
                AddError("DataDeValidade", "Data inválida");
                RaiseErrorsChanged("DataDeValidade");
                return;
            }
            if (lote.DataDeValidade > SqlDateTime.MaxValue.Value)
            {
                AddError("DataDeValidade", "Data inválida");
                RaiseErrorsChanged("DataDeValidade");
            }
        }
    }
}
