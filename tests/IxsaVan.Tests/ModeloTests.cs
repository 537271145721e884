/*
 * Exercises client-side models that need no server: the weekend due-date adjuster, the CPF, CNPJ,
 * e-mail and CEP validators, the searchable binding list and the rounding correction of an
 * accounting classification. Each test builds its own objects, so the class takes no fixture.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DataTransfer.DTO;
using Infra.Service;
using Infra.Type;
using IxsaVan.viewModel;
using Xunit;

namespace IxsaVan.Tests
{
    public class ModeloTests
    {
        [Fact]
        public void VencimentoNoFimDeSemanaVaiParaASextaOuParaASegunda()
        {
            var sabado = new AjusteDeDataDeVencimentoViewModel(new DateTime(2026, 12, 12));
            Assert.Equal("O dia 12/12/2026 é sábado.", sabado.Mensagem);
            // Saturday the 12th moves back one day to Friday the 11th, and postponing then gives
            // Monday the 14th.
            sabado.AntecipaParaSextaFeira();
            Assert.Equal(new DateTime(2026, 12, 11), sabado.DataDeVencimento);
            sabado.AdiaParaSegundaFeira();
            Assert.Equal(new DateTime(2026, 12, 14), sabado.DataDeVencimento);

            var domingo = new AjusteDeDataDeVencimentoViewModel(new DateTime(2026, 12, 13));
            Assert.Equal("O dia 13/12/2026 é domingo.", domingo.Mensagem);
            domingo.AntecipaParaSextaFeira();
            Assert.Equal(new DateTime(2026, 12, 11), domingo.DataDeVencimento);
            // The formatted setter takes ddMMyy digits, so "150127" becomes 15 January 2027.
            domingo.DataDeVencimentoFormatada = "150127";
            Assert.Equal(new DateTime(2027, 1, 15), domingo.DataDeVencimento);
            // Restoring returns to the date given to the constructor, even after a typed date
            // replaced it.
            domingo.RestaurarDataOriginal();
            Assert.Equal(new DateTime(2026, 12, 13), domingo.DataDeVencimento);
        }

        [Fact]
        public void ValidadoresDeCpfCnpjEmailECep()
        {
            Assert.True(ValidadorDeCpf.Valida("529.982.247-25"));
            // Same digits with another last check digit must fail, and ten digits fail on length.
            Assert.False(ValidadorDeCpf.Valida("529.982.247-24"));
            Assert.False(ValidadorDeCpf.Valida("5299822472"));
            Assert.True(ValidadorDeCnpj.Valida("11.222.333/0001-81"));
            Assert.False(ValidadorDeCnpj.Valida("11.222.333/0001-80"));
            // Several addresses may be joined by semicolons, and one malformed entry fails the
            // whole string.
            Assert.True(ValidadorDeEmail.Valida("a@b.com.br;c.d@e.com"));
            Assert.False(ValidadorDeEmail.Valida("a@b.com.br;c.d@"));
            Assert.True(ValidadorDeCep.Valida("87020-025"));
            Assert.False(ValidadorDeCep.Valida("8702-025"));
        }

        /// <summary>
        /// Plain row type whose two string properties are the targets of the search and sort below.
        /// </summary>
        private class Linha
        {
            public string Nome { get; set; }
            public string Codigo { get; set; }
        }

        [Fact]
        public void ListaBuscaOcultandoEOrdenaSemPerderOsOcultos()
        {
            var lista = new ExtendedBindingList<Linha>(new[]
            {
                new Linha { Nome = "Soja", Codigo = "10" },
                new Linha { Nome = "Milho", Codigo = "9" },
                new Linha { Nome = "Soja em grão", Codigo = "2" }
            });

            // "SOJA" matches "Soja" and "Soja em grão", so matching ignores case, and the count
            // returned is of visible rows.
            Assert.Equal(2, lista.Search("SOJA"));
            // "2" comes before "10", which ordinal text comparison would reverse.
            lista.Sort("Codigo");
            Assert.Equal(new[] { "2", "10" }, lista.Select(l => l.Codigo));
            // An empty search shows all three rows again, and the hidden "9" comes back in its
            // sorted place between "2" and "10".
            Assert.Equal(3, lista.Search(""));
            Assert.Equal(new[] { "2", "9", "10" }, lista.Select(l => l.Codigo));
            lista.Sort("Nome", ListSortDirection.Descending);
            Assert.Equal("Soja em grão", lista[0].Nome);
        }

        [Fact]
        public void DiferencaDeArredondamentoVaiParaOMaiorItem()
        {
            var classificacao = new ClassificacaoContabilDTO();
            classificacao.Itens.Add(new ClassificacaoContabilDTO.Item { Valor = 3.33m });
            classificacao.Itens.Add(new ClassificacaoContabilDTO.Item { Valor = 6.66m });

            // 3.33 + 6.66 = 9.99; the 0.01 left to reach 10 goes to the larger item, 6.66 becoming
            // 6.67.
            classificacao.CorrigeDiferencaDeArredondamento(10m);

            Assert.Equal(10m, classificacao.ValorTotal);
            Assert.Equal(6.67m, classificacao.Itens[1].Valor);
        }
    }
}
