/*
 * Decides whether a payable's due date respects the minimum days-ahead limit held in a cached
 * system parameter. Several exemptions are checked first, in order, and each returns true at once.
 */
using Domain.entity;
using Facilities.classes;
using Facilities.Caches;
using System;

namespace IxsaVan.BusinessRules
{
    public static class VencimentoDeContaAPagarBR
    {
        public static bool IsVencimentoCompativelComLimiteMinimo(this ContaAPagar contaAPagar, DateTime dataDeVencimentoOriginal)
        {
            // A saved record whose due date equals the date it had before editing is never checked
            // again.
            if (contaAPagar.Id > 0 && contaAPagar.DataVencimento == dataDeVencimentoOriginal) return true;

            var limiteMin = Cache.ParametroDeSistemaCache.ValorDeParametroAsInt("LIMITE_MIN_DIAS_VENC_CONTAS_A_PAGAR");
            // A zero or negative limit turns the rule off.
            if (limiteMin <= 0) return true;

            if (Login.PodeAcessar(1305)) return true;

            // A due date equal to the base forecast date is accepted even when it is inside the
            // limit.
            if (contaAPagar.DataVencimentoPrevisaoBase.HasValue && (contaAPagar.DataVencimento == contaAPagar.DataVencimentoPrevisaoBase.GetValueOrDefault()))
                return true;

            // With a limit of 3, a due date of today plus 3 days passes and today plus 2 fails.
            var dataMinima = DateTime.Today.AddDays(limiteMin);
            return contaAPagar.DataVencimento >= dataMinima;
        }

        public static int LimiteMinimoDeDiasDeVencimento(this ContaAPagar contaAPagar)
        {
            return Cache.ParametroDeSistemaCache.ValorDeParametroAsInt("LIMITE_MIN_DIAS_VENC_CONTAS_A_PAGAR");
        }
    }
}
