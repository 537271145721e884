using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    /// <summary>
    /// Part of the stand-in for the product's ERP server.
    /// Finance: the receivables of the invoices' installments, the clients' receivable forecasts
    /// they settle, the bank slips generated for them and the current accounts with their
    /// remittance file sequence.
    /// </summary>
    public partial class Servidor
    {
        partial void RegistraRotasDeFinanceiro()
        {
            Rota("FinanceiroAPI/ContasAReceber/PrevisoesDeCliente", r => Dados.PrevisoesDeContasAReceber
                .Where(p => p.IdCliente == r.ArgumentoInt(0) && !p.Baixada)
                .Cast<PrevisaoDeContaAReceberDTO>().ToList());
            Rota("FinanceiroAPI/BoletosBancarios/Gera", GeraBoletos);
            Rota("FinanceiroAPI/BoletosBancarios/SalvaNossoNumero", SalvaNossoNumero);
            Rota("Financeiro/ConsultaContaCorrente", r => ContaCorrente(r.Corpo<int>()));
            Rota("Financeiro/SalvaContaCorrente", SalvaContaCorrente);
            Rota("Financeiro/ListaContasCorrentesComContratoDeCobranca", r => ContasCorrentesDaEmpresa(r.Corpo<int>()).Where(c => !string.IsNullOrEmpty(c.CodigoDoBanco)).ToArray());
            Rota("Financeiro/ListaContasCorrentesParaDeposito", r => ContasCorrentesDaEmpresa(r.Corpo<int>()));
        }

        private List<ContaCorrenteDTO> ContasCorrentesDaEmpresa(int idEmpresa)
        {
            ContasCorrentes(null);
            return Dados.ContasCorrentes.Where(c => c.IdEmpresa == idEmpresa).OrderBy(c => c.Id).ToList();
        }

        private ContaCorrenteDTO ContaCorrente(int id)
        {
            ContasCorrentes(null);
            return Dados.ContasCorrentes.FirstOrDefault(c => c.Id == id) ?? throw new Exception("Conta corrente não encontrada!");
        }

        /// <summary>
        /// Stores the account if its timestamp is the stored one, and gives it a new one.
        /// </summary>
        private object SalvaContaCorrente(Requisicao requisicao)
        {
            var conta = requisicao.Corpo<ContaCorrenteDTO>();
            var armazenada = ContaCorrente(conta.Id);
            if (!(armazenada.TimeStamp ?? new byte[0]).SequenceEqual(conta.TimeStamp ?? new byte[0]))
                throw new Exception("A conta corrente foi alterada por outro usuário. Atualize e tente novamente.");
            conta.TimeStamp = novoTimeStamp();
            Dados.ContasCorrentes[Dados.ContasCorrentes.IndexOf(armazenada)] = conta;
            return new IdentificadorDTO { Id = conta.Id, TimeStamp = conta.TimeStamp };
        }

        /// <summary>
        /// Keeps the invoice's installments as its receivables: new ones get an id, changed ones
        /// are updated, the ones gone are removed unless already received. A forecast named by an
        /// installment is settled once: deleted, or its value reduced by the installment's.
        /// </summary>
        private void SalvaContasAReceber(FaturaDTO fatura)
        {
            var mantidas = new List<int>();
            foreach (var duplicata in fatura.Duplicatas)
            {
                var conta = Dados.ContasAReceber.FirstOrDefault(c => c.Id == duplicata.IdContaAReceber && c.IdFatura == fatura.Id);
                if (conta == null)
                {
                    conta = new ContaAReceberDeFatura { Id = Dados.ContasAReceber.Select(c => c.Id).DefaultIfEmpty(0).Max() + 1, IdFatura = fatura.Id };
                    Dados.ContasAReceber.Add(conta);
                    duplicata.IdContaAReceber = conta.Id;
                }
                conta.IdEmpresa = fatura.IdEmpresa;
                conta.IdCliente = fatura.IdCliente;
                conta.NumeroParcela = duplicata.NumeroParcela;
                conta.DataVencimento = duplicata.DataVencimento;
                conta.Valor = duplicata.Valor;
                duplicata.ValorRecebido = conta.ValorRecebido;
                mantidas.Add(conta.Id);

                if (duplicata.IdPrevisao != null && !duplicata.IsPrevisaoJaBaixada)
                {
                    var previsao = Dados.PrevisoesDeContasAReceber.FirstOrDefault(p => p.Id == duplicata.IdPrevisao && !p.Baixada)
                        ?? throw new Exception($"Previsão {duplicata.IdPrevisao} não encontrada ou já baixada!");
                    if (duplicata.FormaDeBaixaDaPrevisao == "Excluir")
                    {
                        previsao.Baixada = true;
                    }
                    else
                    {
                        previsao.Valor = Math.Max(0, previsao.Valor - duplicata.Valor);
                        previsao.Baixada = previsao.Valor == 0;
                    }
                    duplicata.IsPrevisaoJaBaixada = true;
                }
            }

            var removidas = Dados.ContasAReceber.Where(c => c.IdFatura == fatura.Id && !mantidas.Contains(c.Id)).ToList();
            if (removidas.Any(c => c.ValorRecebido > 0))
                throw new Exception("Parcelas já recebidas não podem ser excluídas!");
            removidas.ForEach(c => Dados.ContasAReceber.Remove(c));
        }

        /// <summary>
        /// One slip per receivable asked for, or per invoice asked for (its first open
        /// receivable), on the given account; a receivable that already has a slip on that account
        /// gets it again, updated. Receivables not found or already received get none.
        /// </summary>
        private object GeraBoletos(Requisicao requisicao)
        {
            var parametros = requisicao.Corpo<ParametrosParaGeracaoDeBoletosBancariosDTO>();
            ContaCorrente(parametros.IdContaCorrente);

            var contas = parametros.IdsContasAReceber.Select(id => Dados.ContasAReceber.FirstOrDefault(c => c.Id == id))
                .Concat(parametros.IdsFaturas.Select(id => Dados.ContasAReceber.Where(c => c.IdFatura == id && c.Valor > c.ValorRecebido)
                    .OrderBy(c => c.DataVencimento).FirstOrDefault()))
                .Where(c => c != null && c.Valor > c.ValorRecebido)
                .ToList();

            var boletos = new List<BoletoBancarioDTO>();
            foreach (var conta in contas)
            {
                var boleto = Dados.BoletosBancarios.FirstOrDefault(b => b.IdContaAReceber == conta.Id && b.IdContaCorrente == parametros.IdContaCorrente);
                if (boleto == null)
                {
                    boleto = new BoletoBancario
                    {
                        Id = Dados.BoletosBancarios.Select(b => b.Id).DefaultIfEmpty(0).Max() + 1,
                        IdContaAReceber = conta.Id,
                        IdContaCorrente = parametros.IdContaCorrente
                    };
                    Dados.BoletosBancarios.Add(boleto);
                }
                boleto.IdFatura = conta.IdFatura;
                boleto.DataDeVencimento = conta.DataVencimento;
                boleto.ValorFinal = conta.Valor - conta.ValorRecebido;
                boletos.Add(new BoletoBancarioDTO
                {
                    Id = boleto.Id,
                    IdContaAReceber = boleto.IdContaAReceber,
                    IdFatura = boleto.IdFatura,
                    DataDeVencimento = boleto.DataDeVencimento,
                    ValorFinal = boleto.ValorFinal,
                    NossoNumeroCompleto = boleto.NossoNumeroCompleto
                });
            }
            return boletos;
        }

        private object SalvaNossoNumero(Requisicao requisicao)
        {
            foreach (var registro in requisicao.Corpo<NossoNumeroDeBoletosBancariosDTO>().Boletos)
            {
                var boleto = Dados.BoletosBancarios.FirstOrDefault(b => b.Id == registro.Id) ?? throw new Exception($"Boleto {registro.Id} não encontrado!");
                boleto.NossoNumeroCompleto = registro.NossoNumeroCompleto;
            }
            return null;
        }
    }

    public partial class Dados
    {
        public List<ContaAReceberDeFatura> ContasAReceber { get; set; } = new List<ContaAReceberDeFatura>();
        public List<PrevisaoDeContaAReceber> PrevisoesDeContasAReceber { get; set; } = new List<PrevisaoDeContaAReceber>();
        public List<BoletoBancario> BoletosBancarios { get; set; } = new List<BoletoBancario>();
    }

    /// <summary>
    /// The receivable of one installment of an invoice.
    /// </summary>
    public class ContaAReceberDeFatura
    {
        public int Id { get; set; }
        public int IdFatura { get; set; }
        public int IdEmpresa { get; set; }
        public int IdCliente { get; set; }
        public string NumeroParcela { get; set; }
        public DateTime DataVencimento { get; set; }
        public decimal Valor { get; set; }
        public decimal ValorRecebido { get; set; }
    }

    /// <summary>
    /// A client's expected receivable, open until an installment settles it.
    /// </summary>
    public class PrevisaoDeContaAReceber : PrevisaoDeContaAReceberDTO
    {
        public int IdCliente { get; set; }
        public bool Baixada { get; set; }
    }

    public class BoletoBancario : BoletoBancarioDTO
    {
        public int IdContaCorrente { get; set; }
    }
}
