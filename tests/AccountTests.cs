using System.IO;
using System.Reflection;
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
        public async Task ManageAccountsDialogShowsWhatEachClickDid()
        {
            GlobalController global = await StartWithAccount();
            List<Api_AccountList> cloudAccounts = await global.loginController.GetUserAccountList();
            var answered = new List<string>();
            using var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    answered.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.DialogResult = DialogResult.Yes;
                }
            };
            answer.Start();
            Type dialogType = typeof(GlobalController).Assembly.GetType("PowerScan.Views.fAddAccount");
            // A fault in an async click handler is kept where the form's message loop would get it.
            var clicks = new FaultRecordingContext();
            SynchronizationContext.SetSynchronizationContext(clicks);
            void Click(Form dialog, string handler, EventArgs e) =>
                dialogType.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, e });

            var empty = (Form)Activator.CreateInstance(dialogType, global.loginController, "", new List<Api_AccountList>(), new List<Account>());
            empty.Show();
            Click(empty, "dbgridAccounts_CellClick", new DataGridViewCellEventArgs(0, -1));
            Click(empty, "btnAddAccount_Click", EventArgs.Empty);
            Assert.Null(clicks.fault);
            Assert.Empty(answered);
            empty.Dispose();

            var dialog = (Form)Activator.CreateInstance(dialogType, global.loginController, "", cloudAccounts, global.loginController.GetLocalAccounts());
            dialog.Show();
            var local = (ListBox)dialog.Controls.Find("lsbAccounts", true).Single();
            local.SelectedIndex = 0;
            Click(dialog, "btnDeleteAccount_Click", EventArgs.Empty);
            Assert.Equal("Conta removida!", answered.Last());
            Assert.Empty(local.Items);

            // The account's folder can't be made where a file holds its name.
            Directory.Delete("userdata", true);
            File.WriteAllText("userdata", "");
            Click(dialog, "dbgridAccounts_CellClick", new DataGridViewCellEventArgs(0, 0));
            Click(dialog, "btnAddAccount_Click", EventArgs.Empty);
            Assert.Equal("Erro ao adicionar conta. Tente novamente ou contate o suporte!", answered.Last());
            Assert.Empty(local.Items);
            dialog.Dispose();
            SynchronizationContext.SetSynchronizationContext(null);
        }

        private class FaultRecordingContext : SynchronizationContext
        {
            public Exception fault;

            public override void Post(SendOrPostCallback callback, object state)
            {
                try { callback(state); } catch (Exception e) { fault = e; }
            }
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
