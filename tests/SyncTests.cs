/*
 * Tests how the local database is synced from the cloud test server. Each test logs in and
 * authenticates but leaves the table download to the test itself. SyncRemoteToLocal returns 1 on
 * success and -1 on failure. A second sync brings down only rows the cloud has changed, and rows
 * moved to a cloud trash table are removed locally. Other tests query SyncController's counts and
 * error messages directly, and one drives fMain's periodic check through its timer handler.
 */
extern alias cloud;

using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using PowerScan.Api.Request;
using PowerScan.Controllers;

namespace PowerScan.Tests
{
    public class SyncTests : CloudTestBase
    {
        /// <summary>
        /// Unlike the other test classes, this helper does not sync, so each test runs the first
        /// download itself.
        /// </summary>
        private async Task<GlobalController> LoggedInForSync()
        {
            GlobalController global = await StartWithAccount();
            Assert.True(Login(global, SupportMail, SupportPassword, syncApp: true));
            Assert.True(await global.ApiAuthenticate());
            return global;
        }

        [Fact]
        public async Task LoginScreenSyncBringsTheCloudTablesAndASecondSyncDownloadsNothing()
        {
            GlobalController global = await LoggedInForSync();

            Assert.Equal(1, await global.appController.SyncRemoteToLocal());
            var db = global.dbUserContext;
            Assert.Equal(new[] { "Farelo de soja", "Milho grão" }, db.Matrix.Select(m => m.matrixName).OrderBy(n => n).ToArray());
            Assert.Equal(3, db.Nutrient.Count());
            Assert.Equal(3, db.Eqa.Count());
            Assert.Equal(3, db.User.Count());
            // After a sync the interval since the last one is 0 days. The sync tests get -2 before
            // any sync and after a failed one.
            Assert.Equal(0, global.appController.GetLastSyncIntervalInDays());
            Assert.False(global.appController.appActive);
            Assert.False(global.appController.appLicenseOk);

            // A local change that the cloud does not know of stays: nothing was downloaded again.
            db.Database.ExecuteSqlRaw("UPDATE TabMatrix SET matrixName = 'local' WHERE id = 1");
            Assert.Equal(1, await global.appController.SyncRemoteToLocal());
            Assert.Equal("local", db.Matrix.AsNoTracking().Single(m => m.id == 1).matrixName);
        }

        [Fact]
        public async Task RowsChangedOrTrashedInTheCloudFollowLocally()
        {
            GlobalController global = await LoggedInForSync();
            Assert.Equal(1, await global.appController.SyncRemoteToLocal());

            var tables = cloud.Accounts[0]["tables"];
            // The third equation moves to TabEqa_Trash and gets a creation time one second past
            // now, later than the sync just made.
            var eqa = (JObject)tables["TabEqa"][2];
            eqa.Remove();
            eqa["createAt"] = DateTime.Now.AddSeconds(1);
            ((JArray)tables["TabEqa_Trash"]).Add(eqa);
            // The rename carries a fresh updateAt, and the next sync brings it down.
            tables["TabMatrix"][1]["matrixName"] = "Farelo de soja 48%";
            tables["TabMatrix"][1]["updateAt"] = DateTime.Now;

            Assert.Equal(1, await global.appController.SyncRemoteToLocal());
            var db = global.dbUserContext;
            // Equation 3 is removed locally and ids 1 and 2 remain.
            Assert.Equal(new uint[] { 1, 2 }, db.Eqa.AsNoTracking().Select(e => e.id).OrderBy(i => i).ToArray());
            Assert.Equal("Farelo de soja 48%", db.Matrix.AsNoTracking().Single(m => m.id == 2).matrixName);
        }

        [Fact]
        public async Task SyncFailsWithTheCloudStopped()
        {
            GlobalController global = await LoggedInForSync();
            cloud.Stop();

            Assert.Equal(-1, await global.appController.SyncRemoteToLocal());
            Assert.NotNull(global.appController.messageStatus);
            Assert.Equal(-2, global.appController.GetLastSyncIntervalInDays());
        }

        [Fact]
        public async Task SyncControllerAnswersAgainstTheCloud()
        {
            GlobalController global = await LoggedInForSync();
            SyncController sync = global.syncController;

            Assert.Equal("API Version: 1.0.0-stand-in", await sync.GetAPIVersion());
            // The cloud has never updated a nutrient, so lastUpdated is null.
            Api_CountAndLastUpdated remote = await sync.CheckSync(new Api_CountAndLastUpdated { dbName = "agronorte", tableName = "TabNutrient" });
            Assert.Equal(3u, remote.numberOfRegister);
            Assert.Equal(new DateTime(2023, 5, 10, 10, 12, 0), remote.lastCreated);
            Assert.Null(remote.lastUpdated);
            Assert.Equal(0u, (await sync.CheckTrashSync(new Api_CountTrash { dbName = "agronorte", tableName = "TabMatrix" })).numberOfRegister);
            // No table sync has run in this test, so there are no local nutrients, while local
            // users already number 3.
            Assert.Equal(0u, sync.GetCountLastUpdateLocal(new Api_CountAndLastUpdated { dbName = "agronorte", tableName = "TabNutrient" }).numberOfRegister);
            Assert.Equal(3u, sync.GetCountLastUpdateLocal(new Api_CountAndLastUpdated { dbName = "agronorte", tableName = "TabUser" }).numberOfRegister);

            // A request missing its database or table name returns null and sets a message naming
            // what is missing.
            Assert.Null(await sync.CheckSync(new Api_CountAndLastUpdated { tableName = "TabUser" }));
            Assert.Equal("Database name missing.", sync.messageStatus);
            Assert.Null(await sync.CheckTrashSync(new Api_CountTrash { dbName = "agronorte" }));
            Assert.Equal("Table name missing.", sync.messageStatus);

            sync.authToken = "expired";
            Assert.Null(await sync.CheckSync(new Api_CountAndLastUpdated { dbName = "agronorte", tableName = "TabUser" }));
            Assert.Equal("Não autorizado", sync.messageStatus);

            cloud.Stop();
            // With the cloud stopped, GetAPIVersion returns a status string instead of the
            // version.
            Assert.StartsWith("API Status: ", await sync.GetAPIVersion());
        }

        [Fact]
        public async Task PeriodicCheckSyncsAfterLogin()
        {
            // The returned controller is not used; the form builds its own from the same working
            // folder.
            await StartWithAccount();
            var main = new fMain();
            Assert.True(Login(main.appGlobal, SupportMail, SupportPassword));
            Assert.Equal(-2, main.appGlobal.appController.GetLastSyncIntervalInDays());

            // The tick starts a sync without waiting for it, so the loop polls syncMessage every
            // 100 ms and gives up after 100 tries.
            typeof(fMain).GetMethod("tmrCheckSync_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, EventArgs.Empty });
            string before = main.appGlobal.syncMessage;
            for (int i = 0; i < 100 && main.appGlobal.syncMessage == before; i++)
            {
                await Task.Delay(100);
            }

            Assert.Equal(0, main.appGlobal.appController.GetLastSyncIntervalInDays());
            // The cloud's App row refuses the licence, so a sync stays requested.
            Assert.Equal("Sincronize para ajustar erros de configuração do sistema.", main.appGlobal.syncMessage);
            Assert.True(main.appGlobal.syncRequest);
            main.Dispose();
        }
    }
}
