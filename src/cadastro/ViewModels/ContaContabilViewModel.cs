/*
 * Edits one chart-of-accounts entry for a WPF form by wrapping a ContaContabilDTO and writing
 * every bound property straight through to it, raising a change notification for each. Setting the
 * parent account id recomputes the level, digit count, nature, next sequence and full
 * classification from the account cache and the local level table. The three selection methods
 * call view-supplied delegates, which must be assigned before those methods run, and then route
 * the picked id through the matching property setter. Field validators record per-property errors
 * as values change, and Salva reruns all of them before posting the DTO and copying back
 * server-assigned values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DataTransfer.DTO;
using Domain.entity;
using Infra.TypeExtension;
using WebserviceClients.Rest;

namespace IxsaVan.cadastro.ViewModels {
   public class ContaContabilViewModel : viewModel.VmBase {
      private readonly ViewServices view;

      /// <summary>
      /// The DTO under edit is stored by reference, so the caller's object is changed in place and
      /// is exactly what Salva posts.
      /// </summary>
      private ContaContabilDTO conta { get; }

      /// <summary>
      /// Supplied by the view; SelecionaContaMae calls it with the cache's synthetic accounts and
      /// true and treats a null result as a cancel.
      /// </summary>
      Func<List<ContaContabilDTO>, bool, ContaContabilDTO> selecionaContaContabil;
      public Func<List<ContaContabilDTO>, bool, ContaContabilDTO> SelecionaContaContabil {
         get { return selecionaContaContabil; }
         set {
            if (Equals(selecionaContaContabil, value)) return;
            selecionaContaContabil = value; notify("SelecionaContaContabil");
         }
      }

      Func<ContaIRPFDTO> selecionaContaDoIRPF;
      public Func<ContaIRPFDTO> SelecionaContaDoIRPF {
         get { return selecionaContaDoIRPF; }
         set {
            if (Equals(selecionaContaDoIRPF, value)) return;
            selecionaContaDoIRPF = value; notify("SelecionaContaDoIRPF");
         }
      }

      Func<PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO.Conta> selecionaContaDaDfc;
      public Func<PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO.Conta> SelecionaContaDaDfc {
         get { return selecionaContaDaDfc; }
         set {
            if (Equals(selecionaContaDaDfc, value)) return;
            selecionaContaDaDfc = value; notify("SelecionaContaDaDfc");
         }
      }

      public List<string> GruposDoOrcamentoAgricola { 
         get { return Constants.Constants.GruposDoOrcamentoAgricola.Grupos; }
      }

      public List<string> TiposDeCustosVariaveis {
         get { return Constants.Constants.TiposDeCustosVariaveis.Tipos; }
      }

      public List<string> Naturezas {
         get { return Constants.Constants.NaturezasContabeis.Naturezas; }
      }

      public List<string> NiveisDeAcesso {
         get { return Constants.Constants.NiveisDeAcessoDeContasContabeis.Niveis; }
      }

      public List<string> GruposDoDRE {
         get { return Constants.Constants.GruposDoDRE.Grupos; }
      }

      public List<string> GruposDoIRPF {
         get { return Constants.Constants.GruposDeResultadoDoIRPF.Grupos; }
      }

      /// <summary>
      /// A parameter value of 1 turns on automatic reduced codes, while IsCodigoReduzidoReadOnly
      /// treats any nonzero value as read-only: a value of 2 locks the field without
      /// auto-generating it.
      /// </summary>
      public bool IsGeracaoAutomaticaDeCodigoReduzido {
         get { return Facilities.Caches.Cache.ParametroDeSistemaCache.ValorDeParametroAsInt("CONTA_CONTABIL_ID_PADRAO_CODIGO_REDUZIDO") == 1; }
      }

      public bool IsCodigoReduzidoReadOnly {
         get { return Facilities.Caches.Cache.ParametroDeSistemaCache.ValorDeParametroAsInt("CONTA_CONTABIL_ID_PADRAO_CODIGO_REDUZIDO") != 0; }
      }

      /// <summary>
      /// A new account (Id 0) under automatic generation has no code until saved, so the field is
      /// hidden; otherwise only deepest-level accounts show it.
      /// </summary>
      public bool IsCodigoReduzidoVisivel {
         get {
            if (IsGeracaoAutomaticaDeCodigoReduzido && conta.Id == 0)
               return false;

            return conta.Grau == Facilities.Caches.Cache.ContaContabilCache.MaiorGrau;
         }
      }

      public bool IsContaMaeVisivel {
         get { return conta.Grau > 1; }
      }

      public bool IsTipoDeCustoVariavelVisivel {
         get { return conta.GrupoDeOrcamentoAgricola == "CUSTOS VARIAVEIS"; }
      }

      public bool IsClassificacaoDestinoVisivel {
         get { return Facilities.Caches.Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("MAPEAR_CONTAS_CONTABEIS_PARA_EXPORTACAO"); }
      }

      public bool IsContaIRPFVisivel {
         get { return Facilities.Caches.Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IRPF_ATIVADO"); }
      }

      public bool IsContaDaDfcVisivel {
         get { return true; }
      }

      public bool IsEbitdaVisivel {
         // GrupoDoDRE's setter also copies this value into IsEbitda, so the flag is reset whenever
         // the group changes.
         get { return conta.IsCustos || conta.IsDespesas; }
      }

      public int NumeroDeDigitosDaSequenciaDeClassificacao {
         get { return conta.DigitosDoGrau; }
      }

      /// <summary>
      /// With 3 digits the format is "000", so sequence 7 displays as "007"; zero digits gives a
      /// null format and plain number formatting.
      /// </summary>
      public string FormatoDaSequenciaDeClassificacao {
         get { return conta.DigitosDoGrau == 0 ? null : new string('0', conta.DigitosDoGrau); }
      }

      public bool Ativa {
         get { return conta.Ativa; }
         set {
            if (Ativa == value) return;
            conta.Ativa = value; notify("Ativa");
         }
      }

      public int CodigoReduzido {
         get { return conta.CodigoReduzido; }
         set {
            if (CodigoReduzido == value) return;
            conta.CodigoReduzido = value; validaCodigoReduzido(); notify("CodigoReduzido");
         }
      }

      /// <summary>
      /// Order matters here: the id is stored first because ContaMae and GrauDaConta read it, and
      /// level and digits must be set before montaClassificacao runs. Example: parent "1.02" at
      /// level 2 with highest child sequence 4 and level 3 using 3 digits gives sequence 5 and
      /// classification "1.02.005".
      /// </summary>
      public int? IdContaMae {
         get { return conta.IdContaMae; }
         set {
            if (IdContaMae == value) return;
            conta.IdContaMae = value;
            conta.NomeDaContaMae = ContaMae?.Nome;
            conta.ClassificacaoDaContaMae = ContaMae?.Classificacao;
            // The child inherits the parent's nature; clearing the parent leaves it null.
            conta.Natureza = ContaMae?.Natureza;
            conta.SequenciaClassificacao = Facilities.Caches.Cache.ContaContabilCache.MaiorSequenciaClassificacao(ContaMae) + 1;
            conta.Grau = GrauDaConta?.Grau ?? 0;
            conta.DigitosDoGrau = GrauDaConta?.Digitos ?? 0;
            conta.Classificacao = montaClassificacao();
            notify("NomeDaContaMae"); notify("ClassificacaoDaContaMae"); notify("SequenciaClassificacao"); notify("FormatoDaSequenciaDeClassificacao"); notify("Natureza");
            validaContaMae();
            notify("ContaMae");
            notify("GrauDaConta");
            notify("IdContaMae");
         }
      }

      public string NomeDaContaMae {
         get { return conta.NomeDaContaMae; }
      }

      public string Nome {
         get { return conta.Nome; }
         set {
            if (string.Equals(Nome, value, StringComparison.Ordinal)) return;
            // Empty input is stored as null and anything else is trimmed, so "  Caixa " is stored
            // as "Caixa" and validated in that form.
            conta.Nome = string.IsNullOrEmpty(value) ? null : value.Trim(); validaNome(); notify("Nome");
         }
      }

      public string ClassificacaoDaContaMae {
         // Top-level accounts have no prefix; deeper ones get the parent's classification plus the
         // '.' separator that montaClassificacao prepends to the padded sequence.
         get { return conta.Grau == 1 ? null : conta.ClassificacaoDaContaMae + '.'; }
      }

      public string SequenciaClassificacao {
         get { return conta.SequenciaClassificacao.ToString(FormatoDaSequenciaDeClassificacao); }
         set {
            if (string.Equals(SequenciaClassificacao, value, StringComparison.Ordinal)) return;
            // The new sequence rebuilds the full classification before the uniqueness check, which
            // compares complete classifications.
            conta.SequenciaClassificacao = value.ToInt(); conta.Classificacao = montaClassificacao(); validaClassificacao(); notify("SequenciaClassificacao");
         }
      }

      public string Natureza {
         get { return conta.Natureza; }
         set {
            if (string.Equals(Natureza, value, StringComparison.Ordinal)) return;
            conta.Natureza = value; notify("Natureza");
         }
      }

      public string NivelDeAcesso {
         get { return conta.NivelDeAcesso; }
         set {
            if (string.Equals(NivelDeAcesso, value, StringComparison.Ordinal)) return;
            conta.NivelDeAcesso = value; notify("NivelDeAcesso");
         }
      }

      public string GrupoDoDRE {
         get { return conta.GrupoDoDRE; }
         set {
            if (string.Equals(GrupoDoDRE, value, StringComparison.Ordinal)) return;
            // IsEbitda is forced to match IsEbitdaVisivel, so it is true whenever the checkbox
            // shows and false whenever it is hidden.
            conta.GrupoDoDRE = value; conta.IsEbitda = IsEbitdaVisivel; notify("IsEbitda"); notify("IsEbitdaVisivel"); notify("GrupoDoDRE");
         }
      }

      public bool IsEbitda {
         get { return conta.IsEbitda; }
         set {
            if (IsEbitda == value) return;
            conta.IsEbitda = value; notify("IsEbitda");
         }
      }

      public string GrupoDeOrcamentoAgricola {
         get { return conta.GrupoDeOrcamentoAgricola; }
         set {
            if (string.Equals(GrupoDeOrcamentoAgricola, value, StringComparison.Ordinal)) return;
            conta.GrupoDeOrcamentoAgricola = value;
            // Any group other than variable costs resets the type to "NENHUM", so a hidden type
            // never keeps an old choice.
            if (conta.GrupoDeOrcamentoAgricola != "CUSTOS VARIAVEIS")
               conta.TipoDeCustoVariavel = "NENHUM";
            notify("IsTipoDeCustoVariavelVisivel");
            notify("GrupoDeOrcamentoAgricola");
         }
      }

      public string TipoDeCustoVariavel {
         get { return conta.TipoDeCustoVariavel; }
         set {
            if (string.Equals(TipoDeCustoVariavel, value, StringComparison.Ordinal)) return;
            conta.TipoDeCustoVariavel = value; validaTipoDeCustoVariavel(); notify("TipoDeCustoVariavel");
         }
      }

      public string ClassificacaoDestino {
         get { return conta.ClassificacaoDestino; }
         set {
            if (string.Equals(ClassificacaoDestino, value, StringComparison.Ordinal)) return;
            conta.ClassificacaoDestino = value; notify("ClassificacaoDestino");
         }
      }

      public int? IdContaIRPF {
         get { return conta.IdContaIRPF; }
         set {
            if (IdContaIRPF == value) return;
            conta.IdContaIRPF = value;
            // The name lookup reads conta.IdContaIRPF, so it must follow the assignment above.
            conta.NomeDaContaIRPF = ContaIRPF?.Nome;
            notify("NomeDaContaIRPF");
            notify("IdContaIRPF");
         }
      }

      public string NomeDaContaIRPF {
         get { return conta.NomeDaContaIRPF; }
      }

      public int? IdContaDaDfc {
         get { return conta.IdContaDaDfc; }
         set {
            if (IdContaDaDfc == value) return;
            conta.IdContaDaDfc = value;
            conta.NomeDaContaDaDfc = ContaDaDfc?.Nome;
            notify("NomeDaContaDaDfc");
            notify("IdContaDaDfc");
         }
      }

      public string NomeDaContaDaDfc {
         get { return conta.NomeDaContaDaDfc; }
      }

      public string Finalidade {
         get { return conta.Finalidade; }
         set {
            if (string.Equals(Finalidade, value, StringComparison.Ordinal)) return;
            conta.Finalidade = value; notify("Finalidade");
         }
      }

      private ContaContabilDTO ContaMae { 
         get { return Facilities.Caches.Cache.ContaContabilCache.ConsultaContaPorId(IdContaMae); }
      }

      private GrauDeContaContabil GrauDaConta {
         // Root accounts take level 1 and children take the parent's level plus one; if the table
         // lacks that level the result is null and IdContaMae stores level and digits as 0.
         get { return ContaMae == null ? Facilities.Caches.CacheLocal.GrausDoPlanoDeContas.FirstOrDefault(g => g.Grau == 1)
                                       : Facilities.Caches.CacheLocal.GrausDoPlanoDeContas.FirstOrDefault(g => g.Grau == ContaMae.Grau + 1); }
      }

      private ContaIRPFDTO ContaIRPF {
         get { return Facilities.Caches.Cache.ContaIRPFCache.ConsultaContaPorId(conta.IdContaIRPF); }
      }

      private PlanoDeContasDaDemonstracaoDeFluxoDeCaixaDTO.Conta ContaDaDfc {
         // A null id is looked up as 0.
         get { return Facilities.Caches.CacheLocal.PlanoDeContasDaDemonstracaoDeFluxoDeCaixa.ConsultaConta(conta.IdContaDaDfc.GetValueOrDefault()); }
      }

      public ContaContabilViewModel(ViewServices view, ContaContabilDTO conta) {
         this.view = view;
         this.conta = conta;
      }

      /// <summary>
      /// The wait cursor is restored in finally even when the picker is cancelled, and any failure,
      /// including an unassigned delegate, is shown to the user instead of propagating.
      /// </summary>
      public void SelecionaContaMae() {
         try {
            view.ShowWaitCursor();
            var contaMae = SelecionaContaContabil(Facilities.Caches.Cache.ContaContabilCache.ContasSinteticas, true);
            if (contaMae == null)
               return;

            // Going through the property setter is what triggers the recomputation of level,
            // sequence and classification.
            IdContaMae = contaMae.Id;
         }
         catch (Exception exception) {
            view.ShowError(exception);
         }
         finally {
            view.ShowDefaultCursor();
         }
      }

      public void SelecionaContaIRPF() {
         try {
            view.ShowWaitCursor();
            var contaIRPF = SelecionaContaDoIRPF();
            if (contaIRPF == null)
               return;

            IdContaIRPF = contaIRPF.Id;
            this.conta.NomeDaContaIRPF = ContaIRPF?.Nome;
            notify("NomeDaContaIRPF");
         }
         catch (Exception exception) {
            view.ShowError(exception);
         }
         finally {
            view.ShowDefaultCursor();
         }
      }

      public void SelecionaContaDfc() {
         try {
            view.ShowWaitCursor();
            var contaDaDfc = SelecionaContaDaDfc();
            if (contaDaDfc == null)
               return;

            // The setter already refreshes the stored DFC name from the local plan.
            IdContaDaDfc = contaDaDfc.Id;

            notify("NomeDaContaDaDfc");
         }
         catch (Exception exception) {
            view.ShowError(exception);
         }
         finally {
            view.ShowDefaultCursor();
         }
      }

      /// <summary>
      /// Returns false on validation errors or on any exception; the exception is shown first.
      /// </summary>
      public bool Salva() {
         try {
            view.ShowWaitCursor();
            validaFormulario();
            if (HasErrors)
               return false;

            var response = RestClient.Post<ContaContabilDTO>("ContabilidadeGerencialAPI/ContasContabeis/Salva", conta);
            // Only Id, TimeStamp and CodigoReduzido are taken from the response, which covers a
            // reduced code the server generates for a new account.
            conta.Id = response.Id;
            conta.TimeStamp = response.TimeStamp;
            conta.CodigoReduzido = response.CodigoReduzido;

            return true;
         }
         catch (Exception exception) {
            view.ShowError(exception);
            return false;
         }
         finally {
            view.ShowDefaultCursor();
         }
      }

      /// <summary>
      /// Returns null when the level has no digit count; otherwise pads the sequence and prefixes
      /// the parent part, e.g. 12 with 4 digits under "3.1." gives "3.1.0012".
      /// </summary>
      private string montaClassificacao() {
         if (conta.DigitosDoGrau == 0) return null;
         var format = new string('0', conta.DigitosDoGrau);
         var sequencia = conta.SequenciaClassificacao.ToString(format);
         return string.IsNullOrEmpty(ClassificacaoDaContaMae) ? sequencia : ClassificacaoDaContaMae + sequencia;
      }

      private void validaFormulario() {
         // Errors are cleared and rebuilt from scratch so stale entries do not block the save;
         // every field, classification included, is rechecked here.
         errors.Clear();
         validaCodigoReduzido();
         validaContaMae();
         validaNome();
         validaClassificacao();
         validaTipoDeCustoVariavel();
      }

      private void validaCodigoReduzido() {
         // Compares against every cached account except this one by Id, so an unchanged code on an
         // existing account is not flagged as a duplicate.
         bool isCodigoEmUso() {
            return Facilities.Caches.Cache.ContaContabilCache.Contas.Where(c => c.Id != conta.Id && c.CodigoReduzido == conta.CodigoReduzido).Any();
         };

         RemoveErrors("CodigoReduzido");

         // No check applies when the code is system-controlled or the account is above the deepest
         // level, since only those deepest-level accounts carry a code.
         if (IsCodigoReduzidoReadOnly || conta.Grau < Facilities.Caches.Cache.ContaContabilCache.MaiorGrau)
            return;

         // Zero stands for "not entered", and the duplicate check is skipped in that case.
         if (conta.CodigoReduzido == 0) {
            AddError("CodigoReduzido", "Informação obrigatória"); RaiseErrorsChanged("CodigoReduzido");
            return;
         }

         if (isCodigoEmUso()) {
            AddError("CodigoReduzido", "Código já utilizado"); RaiseErrorsChanged("CodigoReduzido");
         }
      }

      private void validaContaMae() {
         RemoveErrors("NomeDaContaMae");

         if (conta.IdContaMae == null)
            return;

         // An account cannot be chosen as its own parent.
         if (conta.IdContaMae == conta.Id) {
            AddError("NomeDaContaMae", "Conta mãe não permitida"); RaiseErrorsChanged("NomeDaContaMae");
         }
      }

      private void validaNome() {
         RemoveErrors("Nome");

         // Whitespace-only names fail here even though the Nome setter trims them to an empty
         // string rather than null.
         if (string.IsNullOrWhiteSpace(conta.Nome)) {
            AddError("Nome", "Informação obrigatória"); RaiseErrorsChanged("Nome");
            return;

         }

         if (!conta.Nome.IsAsciiReceitaFederal()) {
            AddError("Nome", "Caracteres especiais não são permitidos"); RaiseErrorsChanged("Nome");
         }
      }

      private void validaClassificacao() {
         // Uniqueness is checked on the full classification string, so the same sequence under
         // different parents is allowed.
         bool isClassificacaoEmUso() {
            return Facilities.Caches.Cache.ContaContabilCache.Contas.Where(c => c.Id != conta.Id && c.Classificacao == conta.Classificacao).Any();
         };

         RemoveErrors("SequenciaClassificacao");

         // A sequence of 0 would format as all zeros, which is rejected before the uniqueness
         // check.
         if (conta.SequenciaClassificacao == 0) {
            AddError("SequenciaClassificacao", "Sequencia de zeros não permitida"); RaiseErrorsChanged("SequenciaClassificacao");
            return;
         }

         if (isClassificacaoEmUso()) {
            AddError("SequenciaClassificacao", "Classificação já utilizada"); RaiseErrorsChanged("SequenciaClassificacao");
         }
      }

      private void validaTipoDeCustoVariavel() {
         RemoveErrors("TipoDeCustoVariavel");

         // The type is only required when the agricultural budget group is variable costs;
         // otherwise any earlier error is just cleared.
         if (conta.GrupoDeOrcamentoAgricola != "CUSTOS VARIAVEIS")
            return;

         if (string.IsNullOrWhiteSpace(conta.TipoDeCustoVariavel)) {
            AddError("TipoDeCustoVariavel", "Opção inválida"); RaiseErrorsChanged("TipoDeCustoVariavel");
         }
      }
   }
}
