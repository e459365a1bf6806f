using System.IO;
using Microsoft.EntityFrameworkCore;
using PowerScan.Api.Request;
using PowerScan.Controllers;

namespace PowerScan.Tests
{
    public class AccountTests : CloudTestBase
    {
        [Fact]
        public async Task AddAccountStoresItAndCreatesItsEncryptedUserDatabase()
        {
            GlobalController global = await StartWithAccount();

            Assert.Equal(AccountName, global.loginController.GetLocalAccounts().Single().accountName);
            string dbFile = Path.Combine("userdata", "agronorte.db");
            Assert.True(File.Exists(dbFile));
            Assert.DoesNotContain("SQLite format 3", File.ReadAllText(dbFile).Substring(0, 16));
            Assert.True(global.ConnectLocalAccount(AccountName));
            Assert.Equal(3, global.dbUserContext.User.Count());
        }

        [Theory]
        [InlineData(SupportMail, "wrong-password", "Falha na autenticação. Usuário ou senha inválidos.")]
        [InlineData("carlos@agronorte.example", "carlos123", "Conta bloqueada. Contate o suporte técnico")]
        public async Task CloudLoginMistakesGiveTheirMessages(string mail, string password, string message)
        {
            var global = new GlobalController();
            Assert.Equal("", await global.loginController.GetAuthTokenApi(new Api_LoginRequest { email = mail, password = password }));
            Assert.Equal(message, global.loginController.loginStatusMessage);
            Assert.False(global.loginController.IsLoggedInCloud);
            Assert.Null(global.loginController.authToken);
        }

        [Fact]
        public async Task RemoveAccountDeletesTheRowAndMovesTheDatabaseAside()
        {
            GlobalController global = await StartWithAccount();

            Assert.True(global.loginController.RemoveLocalAccount(1));
            Assert.Empty(global.loginController.GetLocalAccounts());
            Assert.False(File.Exists(Path.Combine("userdata", "agronorte.db")));
            Assert.Single(Directory.GetFiles("userdata", "agronorte.db.*.deleted"));
        }

        [Fact]
        public async Task LocalLoginChecksTheUserDatabase()
        {
            GlobalController global = await StartWithAccount();

            Assert.False(Login(global, "ana.silva@agronorte.example", "wrong"));
            Assert.Equal("Falha na autentiação. Verifique o e-mail e/ou senha.", global.loginController.loginStatusMessage);
            Assert.False(Login(global, "nobody@agronorte.example", "ana12345"));
            Assert.StartsWith("Usuário não encontrado", global.loginController.loginStatusMessage);
            Assert.True(Login(global, "ana.silva@agronorte.example", "ana12345"));
            Assert.Equal("Operador", global.loginController.loggedUser.accessLevel);
            Assert.True(global.loginController.IsLoggedInLocal);
        }

        [Fact]
        public async Task SavedLoginIsReadBackAtNextStartAndRemovedWithoutTheOption()
        {
            GlobalController global = await StartWithAccount();
            Assert.True(Login(global, SupportMail, SupportPassword, saveLogin: true));

            var next = new GlobalController();
            Assert.Equal(SupportMail, next.savedCredentials.email);
            Assert.Equal(SupportPassword, next.savedCredentials.password);

            Assert.True(Login(next, SupportMail, SupportPassword, saveLogin: false));
            Assert.Null(new GlobalController().savedCredentials);
        }

        [Fact]
        public async Task LicenceOfTheCloudsAppRowRefusesLocalLogin()
        {
            GlobalController global = await StartWithAccount();
            Assert.True(Login(global, SupportMail, SupportPassword, syncApp: true));
            Assert.True(await global.ApiAuthenticate());
            Assert.Equal(1, await global.appController.SyncRemoteToLocal());

            Assert.False(Login(global, SupportMail, SupportPassword));
            Assert.Equal("Licença de acesso vencida. Contate o suporte Fabrikam para renovar.", global.loginController.loginStatusMessage);
            Assert.Null(global.loginController.loggedUser);
        }
    }
}
