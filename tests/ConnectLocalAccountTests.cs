using Aes256CryptCsharp;
using Microsoft.EntityFrameworkCore;
using PowerScan.Controllers;
using PowerScan.Models.OptSpec;

namespace PowerScan.Tests
{
    /// <summary>
    /// Each case seeds one account in the config database and a matching user database, then checks
    /// the sync message and flag that ConnectLocalAccount derives from it.
    /// </summary>
    public class ConnectLocalAccountTests : WorkingFolder
    {
        [Theory]
        [InlineData(null, "Sincronização necessária para ajustar as configurações de nova instalação.", true)]
        [InlineData(0, "Sincronização agendada para 15 dias.", false)]
        [InlineData(15, "Sincronização necessária para continuar.", true)]
        [InlineData(20, "Sincronização necessária para manutenção preventiva.", true)]
        [InlineData(-1, "Sincronize para ajustar erros de configuração do sistema.", true)]
        public void SyncMessageFollowsDaysSinceLastSync(int? daysAgo, string message, bool syncRequest)
        {
            var global = new GlobalController();
            global.dbConfigContext.Account.Add(new Account
            {
                id = 1, accountName = "Lab", dbName = "lab",
                password = new Aes256Crypt("PASSWORD_CIPHER_TOKEN_PLACEHOLDER").EncryptString("db-secret")
            });
            global.dbConfigContext.SaveChanges();
            System.IO.Directory.CreateDirectory("userdata");
            // The file name and password pair with the account's dbName and the plain text that
            // was encrypted above.
            using (var user = new ApplicationDbUser("lab.db", "db-secret"))
            {
                user.Database.EnsureCreated();
                if (daysAgo == -1)
                {
                    // -1 drops TabApp itself, which gives a different message from null, where the
                    // table exists but has no row.
                    user.Database.ExecuteSqlRaw("DROP TABLE TabApp");
                }
                else if (daysAgo != null)
                {
                    // The extra minute keeps lastSync at least daysAgo whole days back, even as
                    // time passes before the check.
                    user.App.Add(new TabApp { id = 1, createAt = DateTime.Now, lastSync = DateTime.Now.AddDays(-(int)daysAgo).AddMinutes(-1) });
                    user.SaveChanges();
                }
            }

            Assert.True(global.ConnectLocalAccount("Lab"));
            Assert.Equal(message, global.syncMessage);
            Assert.Equal(syncRequest, global.syncRequest);
        }
    }
}
