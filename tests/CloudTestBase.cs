/*
 * Tests built on this class get a temporary working folder plus a local cloud server on a free
 * loopback port. The constructor starts that server, then points the config database's server row
 * at it. StartWithAccount logs in to the cloud, picks the seeded account by its company name and
 * adds it locally, and Login then opens that local account and authenticates without the cloud.
 * Dispose stops the server before the base class restores and deletes the folder.
 */
extern alias cloud;

using System.Net;
using System.Net.Sockets;
using cloud::CloudApi;
using PowerScan.Api.Request;
using PowerScan.Controllers;

namespace PowerScan.Tests
{
    /// <summary>
    /// A temporary working folder whose config database points at a cloud stand-in started on a
    /// free port.
    /// </summary>
    public class CloudTestBase : WorkingFolder
    {
        public const string SupportMail = "suporte@labcloud.example";
        public const string SupportPassword = "suporte123";
        public const string AccountName = "Laboratório Agro Norte";

        protected readonly CloudApiServer cloud;
        protected readonly int port;

        public CloudTestBase()
        {
            // Port 0 lets the system pick a free port, and the probe stops at once so the server
            // can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            cloud = new CloudApiServer(port, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"));
            cloud.Start();

            var first = new GlobalController();
            // Single throws unless the config database holds exactly one server row.
            Server server = first.dbConfigContext.Server.Single();
            server.endpoint = "http://localhost";
            server.port = port.ToString();
            first.dbConfigContext.SaveChanges();
            first.dbConfigContext.Dispose();
        }

        /// <summary>
        /// A program start with the account of the seed added through the cloud, as ucLogin and
        /// fAddAccount do it.
        /// </summary>
        protected async Task<GlobalController> StartWithAccount(string mail = SupportMail, string password = SupportPassword)
        {
            var global = new GlobalController();
            string token = await global.loginController.GetAuthTokenApi(new Api_LoginRequest { email = mail, password = password });
            // A token longer than 500 characters counts as a successful login; on failure the
            // assertion shows loginStatusMessage.
            Assert.True(token.Length > 500, global.loginController.loginStatusMessage);
            List<Api_AccountList> accounts = await global.loginController.GetUserAccountList();
            Assert.True(await global.loginController.AddAccountLocal(accounts.Single(a => a.companyName == AccountName)));
            return global;
        }

        /// <summary>
        /// Local login as ucLogin's ENTRAR does it.
        /// </summary>
        protected static bool Login(GlobalController global, string mail, string password, bool saveLogin = false, bool syncApp = false)
        {
            // The account is connected first, and its user context then goes to the login
            // controller before AuthLocal runs.
            Assert.True(global.ConnectLocalAccount(AccountName));
            global.loginController.InitUserContext(global.dbUserContext);
            return global.loginController.AuthLocal(mail, password, saveLogin, syncApp);
        }

        public override void Dispose()
        {
            // The server stops before the base Dispose deletes the folder.
            cloud.Stop();
            base.Dispose();
        }
    }
}
