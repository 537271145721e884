/*
 * Checks program start-up against the shared server of the "Servidor" collection. A right login
 * must leave a session, the seed user's name and an MDI main form with five top-level menus in a
 * fixed order. A wrong password must surface the server's message and leave no session.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Facilities.classes;
using Xunit;

namespace IxsaVan.Tests
{
    [Collection("Servidor")]
    public class InicioTests
    {
        private readonly ServidorFixture fixture;

        public InicioTests(ServidorFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void InicioEntraNoServidorEAbreOFormularioPrincipalComSeuMenu()
        {
            using (var principal = Program.Inicia(fixture.Servidor.Endereco, "admin", "admin"))
            {
                Assert.NotNull(Login.SessionId);
                Assert.Equal("Administrador", Login.Usuario.Nome);
                Assert.True(principal.IsMdiContainer);
                // The menu captions are compared in order, so reordering or renaming a top-level
                // menu fails this test.
                var menus = principal.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToList();
                Assert.Equal(new[] { "Cadastros", "Contabilidade", "Estoques", "Faturamento", "Controle agrícola" }, menus);
            }
        }

        [Fact]
        public void SenhaErradaERecusadaComAMensagemDoServidor()
        {
            try
            {
                var ex = Assert.Throws<Exception>(() => Program.Inicia(fixture.Servidor.Endereco, "admin", "errada"));
                Assert.Equal("Usuário ou senha inválidos.", ex.Message);
                Assert.Null(Login.SessionId);
            }
            finally
            {
                // The failed attempt leaves the static session empty, so the admin session is
                // restored for the later tests in the collection.
                Login.Entra("admin", "admin");
            }
        }
    }
}
