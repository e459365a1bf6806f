/*
 * Checks GlobalController startup in an empty working folder. The first start writes the default
 * config and the second reads it back. It also checks that the config database stamps createAt
 * when a row is inserted and updateAt only when the row is changed.
 */
using Microsoft.EntityFrameworkCore;
using PowerScan.Controllers;

namespace PowerScan.Tests
{
    public class StartTests : WorkingFolder
    {
        [Fact]
        public void FirstStartCreatesConfigDefaultsAndSecondStartReadsThem()
        {
            // With no config present the first start succeeds, has no accounts and asks for a
            // sync.
            var first = new GlobalController();
            Assert.True(first.initSuccess);
            Assert.Equal(0, first.accountCount);
            Assert.True(first.syncRequest);
            Assert.Equal("http://api.labcloud.example:7787", first.apiUrl);
            // The first config context is disposed before the second start, which must read back
            // what the first one wrote.
            first.dbConfigContext.Dispose();

            var second = new GlobalController();
            Assert.True(second.initSuccess);
            Assert.Equal("http://api.labcloud.example:7787", second.apiUrl);
            Assert.Equal(4.096F, second.scanVref);
            Assert.Empty(second.localAccountsList);
            // AsNoTracking reads the stored row rather than an entity already tracked by the
            // context.
            Assert.Equal(10, second.dbConfigContext.AppConfig.AsNoTracking().Single().syncCheckSecondsInterval);
        }

        [Fact]
        public void ConfigDatabaseStampsCreationAndUpdateDates()
        {
            var config = new ApplicationDbConfig();
            config.Database.EnsureCreated();
            var server = new Server { id = 2, endpoint = "http://localhost", port = "1" };
            config.Server.Add(server);
            config.SaveChanges();
            // Saving a new row sets createAt and leaves updateAt null.
            Assert.NotEqual(default, server.createAt);
            Assert.Null(server.updateAt);

            DateTime created = server.createAt;
            server.port = "2";
            config.SaveChanges();
            // Saving a change sets updateAt and leaves createAt as it was.
            Assert.NotNull(server.updateAt);
            Assert.Equal(created, server.createAt);
        }
    }
}
