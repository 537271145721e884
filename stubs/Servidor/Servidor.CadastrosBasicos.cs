using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Infra.TypeExtension;

namespace Servidor
{
    /// <summary>
    /// Part of the stand-in for the product's ERP server.
    /// The basic registers: clients/suppliers/employees, units of measure, IRPF accounts and
    /// e-mail templates are stored into the lists the caches serve; the payroll events are looked
    /// up by code. A record saved with Id 0 is added with the next Id; any other replaces the
    /// stored one if its timestamp is the stored one. Each save gives the record a new timestamp.
    /// </summary>
    public partial class Servidor
    {
        partial void RegistraRotasDeCadastrosBasicos()
        {
            Rota("FinanceiroAPI/ClientesFornecedores/SalvaClienteFornecedor", SalvaClienteFornecedor);
            Rota("FinanceiroAPI/EventosDeFolhaDePagamento/ConsultaPeloCodigo", r => Dados.EventosDeFolhaDePagamento.FirstOrDefault(e => string.Equals(e.Codigo, r.Argumentos[0], StringComparison.OrdinalIgnoreCase)));
            Rota("EstoquesAPI/UnidadesDeMedida/SalvaUnidade", SalvaUnidadeDeMedida);
            Rota("IRPFService/SalvaContaIRPF", SalvaContaIRPF);
            Rota("Ferramentas/SalvaModeloDeEmail", SalvaModeloDeEmail);
        }

        /// <summary>
        /// CPF and CNPJ are stored as digits only, the form in which the client looks for
        /// duplicates among the cached records.
        /// </summary>
        private object SalvaClienteFornecedor(Requisicao requisicao)
        {
            var clifor = requisicao.Corpo<ClienteFornecedorDTO>();
            clifor.Cpf = clifor.Cpf.RemoveNonNumericChars();
            clifor.Cnpj = clifor.Cnpj.RemoveNonNumericChars();
            clifor.Id = Guarda(Dados.ClientesFornecedores, clifor, clifor.Id, c => c.Id, c => c.TimeStamp);
            clifor.TimeStamp = novoTimeStamp();
            return new IdentificadorDTO { Id = clifor.Id, TimeStamp = clifor.TimeStamp };
        }

        private object SalvaUnidadeDeMedida(Requisicao requisicao)
        {
            var unidade = requisicao.Corpo<UnidadeDeMedidaDTO>();
            unidade.Id = Guarda(Dados.UnidadesDeMedida, unidade, unidade.Id, u => u.Id, u => u.TimeStamp);
            unidade.TimeStamp = novoTimeStamp();
            return new IdentificadorDTO { Id = unidade.Id, TimeStamp = unidade.TimeStamp };
        }

        /// <summary>
        /// A new account gets the next short code when CONTA_IRPF_CODIGO_REDUZIDO_AUTOMATICO says
        /// so; the answer is the account with its id, timestamp and short code.
        /// </summary>
        private object SalvaContaIRPF(Requisicao requisicao)
        {
            var conta = requisicao.Corpo<ContaIRPFDTO>();
            if (string.IsNullOrWhiteSpace(conta.Nome))
            {
                throw new Exception("Nome da conta não informado!");
            }
            var automatico = Dados.ParametrosDeSistema.FirstOrDefault(p => p.Nome == "CONTA_IRPF_CODIGO_REDUZIDO_AUTOMATICO")?.Valor == "Sim";
            if (conta.Id == 0 && automatico)
            {
                conta.CodigoReduzido = Dados.ContasIRPF.Select(c => c.CodigoReduzido).DefaultIfEmpty(0).Max() + 1;
            }
            conta.Id = Guarda(Dados.ContasIRPF, conta, conta.Id, c => c.Id, c => c.TimeStamp);
            conta.TimeStamp = novoTimeStamp();
            return conta;
        }

        /// <summary>
        /// A template is known by its name within a company: the saved one replaces the stored one
        /// of the same name and company, or is added.
        /// </summary>
        private object SalvaModeloDeEmail(Requisicao requisicao)
        {
            var modelo = requisicao.Corpo<ModeloDeEmailDTO>();
            if (Dados.ContasDeEmail.All(c => c.Id != modelo.IdConta))
            {
                throw new Exception("Conta de e-mail não informada!");
            }
            if (string.IsNullOrWhiteSpace(modelo.Assunto))
            {
                throw new Exception("Assunto não informado!");
            }
            Dados.ModelosDeEmails.RemoveAll(m => m.Nome == modelo.Nome && m.IdEmpresa == modelo.IdEmpresa);
            Dados.ModelosDeEmails.Add(modelo);
            return null;
        }

        /// <summary>
        /// Adds the record with the next id, or puts it in the place of the stored one with its id;
        /// a stale timestamp means someone else changed it since it was read. Returns the id.
        /// </summary>
        private static int Guarda<T>(List<T> lista, T registro, int id, Func<T, int> idDe, Func<T, byte[]> timeStampDe)
        {
            if (id == 0)
            {
                var novoId = lista.Select(idDe).DefaultIfEmpty(0).Max() + 1;
                lista.Add(registro);
                return novoId;
            }
            var indice = lista.FindIndex(r => idDe(r) == id);
            if (indice < 0)
            {
                throw new Exception("Registro não encontrado (Id " + id + ").");
            }
            if (!(timeStampDe(lista[indice]) ?? new byte[0]).SequenceEqual(timeStampDe(registro) ?? new byte[0]))
            {
                throw new Exception("O registro foi alterado por outro usuário. Atualize e tente novamente.");
            }
            lista[indice] = registro;
            return id;
        }
    }

    public partial class Dados
    {
        public List<EventoDeFolhaDePagamento> EventosDeFolhaDePagamento { get; set; } = new List<EventoDeFolhaDePagamento>();
    }

    /// <summary>
    /// A payroll event, known by its code (e.g. "SALARIO").
    /// </summary>
    public class EventoDeFolhaDePagamento : EventoDeFolhaDePagamentoDTO
    {
        public string Codigo { get; set; }
    }
}
