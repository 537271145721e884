/*
 * Reconciles ledger entries by setting IsConciliado on the RazaoContabilDTO details it pairs up,
 * skipping opening and closing balance lines. It can match an entry against opposite-Natureza
 * entries with the same unformatted document whose values add up to it. It can also pair single
 * entries of equal value, or match one entry against a subset of smaller entries within 45 days.
 * Every pass works only on entries not yet reconciled, so the order of calls decides which matches
 * win, and LimpaVerificacoes clears all flags to start over.
 */
using DataTransfer.DTO;
using Facilities.classes;
using Infra.TypeExtension;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxsaVan.contabil
{
    public class VerificadorDoRazaoContabil
    {
        public void LimpaVerificacoes(RazaoContabilDTO razao)
        {
            foreach (var detalhe in razao.Detalhes)
                detalhe.IsConciliado = false;
        }
        public void VerificaDocumentos(RazaoContabilDTO razao)
        {
            // Empty documents are excluded, since they would otherwise group every undocumented
            // entry together.
            var detalhesNaoConciliados = razao.Detalhes.Where(d => !d.IsSaldoInicial && !d.IsSaldoFinal && !string.IsNullOrEmpty(d.Documento) && !d.IsConciliado).ToList();
            if (!detalhesNaoConciliados.Any())
                return;
            foreach (var detalhe in detalhesNaoConciliados)
            {
                // The list holds the same objects that earlier iterations mark, so an entry
                // already consumed as a counterpart is skipped here rather than matched a second
                // time.
                if (detalhe.IsConciliado)
                    continue;
                // For example, a 100 entry with document "123" and two opposite-Natureza entries
                // of 60 and 40 with that document are all marked. With no counterparts the sum is
                // 0, which matches only a zero value.
                var detalhesAConciliar = detalhesNaoConciliados.Where(d => d.Natureza != detalhe.Natureza && d.DocumentoSemFormatacao == detalhe.DocumentoSemFormatacao && !d.IsConciliado).ToList();
                if (detalhesAConciliar.Sum(d => d.Valor) == detalhe.Valor)
                    aplicaCorrespondencia(detalhe, detalhesAConciliar);
            }
        }
        public int VerificaValores(RazaoContabilDTO razao)
        {
            var correspondenciasEncontradas = 0;
            // Unlike the document pass, entries without a document are included here.
            var detalhesNaoConciliados = razao.Detalhes.Where(d => !d.IsSaldoInicial && !d.IsSaldoFinal && !d.IsConciliado).ToList();
            if (!detalhesNaoConciliados.Any())
                return 0;
            foreach (var detalhe in detalhesNaoConciliados)
            {
                if (detalhe.IsConciliado)
                    continue;
                var detalhesEncontrados = detalhesNaoConciliados.Where(d => d.Natureza != detalhe.Natureza && d.Valor == detalhe.Valor && !d.IsConciliado).ToList();
                if (!detalhesEncontrados.Any())
                    continue;
                // When several values tie, the one nearest in date wins.
                var detalheEncontrado = detalhesEncontrados.Count == 1 ? detalhesEncontrados.First() : obtemDetalheMaisProximo(detalhe.Data.Value, detalhesEncontrados);
                aplicaCorrespondencia(detalhe, detalheEncontrado);
                // Each match marks two entries, so the return value counts entries, not pairs.
                correspondenciasEncontradas += 2;
            }
            return correspondenciasEncontradas;
        }
        public int VerificaSoma(List<RazaoContabilDTO.Detail> detalhes, RazaoContabilDTO.Detail detalhe)
        {
            var dataInicial = detalhe.Data.Value.AddDays(-45);
            var dataFinal = detalhe.Data.Value.AddDays(45);
            if (detalhe.IsConciliado)
                throw new Exception("Correspondência já encontrada!");
            // Only candidates smaller than the target can be parts of a sum. Sorting largest first
            // is what obtemDetalhesCorrespondentes relies on for pruning.
            var detalhesCandidatos = detalhes.Where(d => !d.IsSaldoInicial && !d.IsSaldoFinal && d.Natureza != detalhe.Natureza && d.Data >= dataInicial && d.Data <= dataFinal && d.Valor < detalhe.Valor && !d.IsConciliado).OrderByDescending(d => d.Valor).ToList();
            if (!detalhesCandidatos.Any())
                throw new Exception("Nenhuma correspondência foi encontrada!");
            var detalhesCorrespondentes = obtemDetalhesCorrespondentes(detalhe.Valor.Value, detalhesCandidatos);
            if (detalhesCorrespondentes == null)
                return 0;
            aplicaCorrespondencia(detalhe, detalhesCorrespondentes);
            // The count excludes the target entry itself.
            return detalhesCorrespondentes.Count;
        }
        private RazaoContabilDTO.Detail obtemDetalheMaisProximo(DateTime data, List<RazaoContabilDTO.Detail> detalhesCandidatos)
        {
            RazaoContabilDTO.Detail retorno = null;
            int menorDiferenca = 0;
            foreach (var candidato in detalhesCandidatos)
            {
                var diferenca = data.DiferencaAbsolutaEmDias(candidato.Data.Value);
                // On equal distances the earlier candidate in the list is kept. An empty list
                // yields null.
                if (retorno == null || diferenca < menorDiferenca)
                {
                    retorno = candidato;
                    menorDiferenca = diferenca;
                }
            }
            return retorno;
        }
        private List<RazaoContabilDTO.Detail> obtemDetalhesCorrespondentes(decimal valor, List<RazaoContabilDTO.Detail> detalhesCandidatos)
        {
            // If even all candidates together fall short, no subset can reach the value.
            if (detalhesCandidatos.Sum(d => d.Valor) < valor)
                return null;
            while (true)
            {
                var numeroDeCandidatos = detalhesCandidatos.Count;
                if (numeroDeCandidatos < 2)
                    return null;
                var detalheCandidato = detalhesCandidatos[0];
                var detalheUltimoCandidato = detalhesCandidatos[numeroDeCandidatos - 1];
                // The list is sorted descending, so index 0 is the largest and the last index is
                // the smallest. If the largest plus the smallest already exceeds the target, no
                // pair can use the largest, and with nonnegative values neither can any larger
                // group.
                if (!(detalheCandidato.Valor + detalheUltimoCandidato.Valor > valor))
                    break;
                detalhesCandidatos.Remove(detalheCandidato); /// O maior candidato pode ser igualado por dois ou mais detalhes, então removo o que é maior que o necessário
            }
            // Subsets of 2 to 10 entries are tried, smallest size first. For a target of 100 with
            // candidates 50, 30 and 20, size 2 gives at most 80 and is skipped, and size 3 finds
            // 50+30+20.
            for (int numero = 2; numero <= 10; numero++)
            {
                if (detalhesCandidatos.Count < numero)
                    return null;
                // The first numero entries are the largest, so if they fall short, no subset of
                // that size can reach the value.
                if (detalhesCandidatos.Take(numero).Sum(d => d.Valor) < valor)
                    continue;
                var combinacoes = new Combinations<RazaoContabilDTO.Detail>(detalhesCandidatos, numero);
                foreach (IList<RazaoContabilDTO.Detail> combinacao in combinacoes)
                {
                    var valorDeCandidatos = combinacao.Sum(detalhe => detalhe.Valor);
                    // The first combination with an exact sum is returned. Later equal-sum
                    // combinations are ignored.
                    if (valorDeCandidatos == valor)
                        return combinacao.ToList();
                }
            }
            return null;
        }
        private void aplicaCorrespondencia(RazaoContabilDTO.Detail detalheCorrespondido,RazaoContabilDTO.Detail detalheCorrespondente)
        {
            detalheCorrespondido.IsConciliado = true;
            detalheCorrespondente.IsConciliado = true;
        }
        private void aplicaCorrespondencia(RazaoContabilDTO.Detail detalheCorrespondido, List<RazaoContabilDTO.Detail> detalhesCorrespondentes)
        {
            detalheCorrespondido.IsConciliado = true;
            foreach (var detalheCorrespondente in detalhesCorrespondentes)
                detalheCorrespondente.IsConciliado = true;
        }
    }
}
