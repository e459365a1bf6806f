/*
 * Tests the matrix register against the cloud test server. Each test logs in with the support
 * account, authenticates with the API and pulls the cloud tables before it acts. CrudMatrix
 * changes only the cloud, so every assertion on local rows comes after another SyncRemoteToLocal
 * has brought the change down. The tests also cover the register screen's empty-name check and the
 * failures caused by a bad token or a stopped server.
 */
using System.Reflection;
using Newtonsoft.Json.Linq;
using PowerScan.Controllers;
using PowerScan.Models.OptSpec;
using PowerScan.Views;

namespace PowerScan.Tests
{
    public class RegisterTests : CloudTestBase
    {
        /// <summary>
        /// Returns a controller that is logged in and holds the synced cloud tables. A
        /// SyncRemoteToLocal result of 1 is success here, while the sync tests get -1 when the
        /// cloud is stopped.
        /// </summary>
        private async Task<GlobalController> LoggedIn()
        {
            GlobalController global = await StartWithAccount();
            Assert.True(Login(global, SupportMail, SupportPassword, syncApp: true));
            Assert.True(await global.ApiAuthenticate());
            Assert.Equal(1, await global.appController.SyncRemoteToLocal());
            return global;
        }

        /// <summary>
        /// SingleOrDefault returns null when no matrix has the name, and the delete test relies on
        /// that. It throws if two matrices share a name.
        /// </summary>
        private static TabMatrix Matrix(GlobalController global, string name) =>
            global.matrixController.GetMatrixList().SingleOrDefault(m => m.matrixName == name);

        [Fact]
        public async Task MatricesAreAddedEditedAndDeletedThroughTheCloud()
        {
            GlobalController global = await LoggedIn();
            MatrixController matrices = global.matrixController;

            // Insert passes no reason and user 0. In a delete these two arguments end up in the
            // cloud trash row as reasonDelete and idUserDelete.
            Assert.True(await matrices.CrudMatrix("insert", new TabMatrix { matrixName = "Sorgo", description = "Grão", obs = "" }, null, 0));
            Assert.Equal(1, await global.appController.SyncRemoteToLocal());
            TabMatrix sorghum = Matrix(global, "Sorgo");
            // The two matrices synced at login hold ids 1 and 2, so the new one gets 3.
            Assert.Equal(3u, sorghum.id);

            sorghum.matrixName = "Sorgo grão";
            Assert.True(await matrices.CrudMatrix("update", sorghum, null, 0));
            Assert.Equal(1, await global.appController.SyncRemoteToLocal());
            // The rename keeps id 3 through the update and the sync.
            Assert.Equal(3u, Matrix(global, "Sorgo grão").id);

            // The screen is hidden and then shown, after which its combo is expected to list the
            // renamed matrix.
            var scanMatrix = new ucScanMatrix(global, new OptSpec.COptsSpec(), new OptSpec.CUSBDevice());
            scanMatrix.Visible = false;
            scanMatrix.Visible = true;
            // The display text pads the id to ten digits, then adds " - " and the name: id 3 gives
            // "0000000003 - Sorgo grão".
            Assert.Contains("0000000003 - Sorgo grão", ((ComboBox)scanMatrix.Controls.Find("cmbMatrix", true)[0]).Items.Cast<TabMatrix>().Select(m => m.displayMatrix));

            TabMatrix corn = Matrix(global, "Milho grão");
            Assert.True(await matrices.CrudMatrix("delete", corn, "Fora de linha", 1));
            Assert.Equal(1, await global.appController.SyncRemoteToLocal());
            Assert.Null(Matrix(global, "Milho grão"));
            // Deleting matrix 1 also removes its nutrients locally, and with them the equations of
            // nutrients 1 and 2.
            Assert.Empty(global.dbUserContext.Nutrient.Where(n => n.idMatrix == 1));
            Assert.Empty(global.dbUserContext.Eqa.Where(e => e.idNutrient == 1 || e.idNutrient == 2));
            // The deleted row is stored in the cloud's TabMatrix_Trash along with the reason and
            // user id passed to the delete.
            JToken trashed = cloud.Accounts[0]["tables"]["TabMatrix_Trash"].Single();
            Assert.Equal("Fora de linha", (string)trashed["reasonDelete"]);
            Assert.Equal(1, (int)trashed["idUserDelete"]);
        }

        [Fact]
        public async Task NutrientsFollowTheMatrixUpdate()
        {
            GlobalController global = await LoggedIn();
            TabMatrix corn = Matrix(global, "Milho grão");

            // The update sends the matrix's whole nutrient list: one nutrient is added, one is
            // dropped and one is kept.
            corn.TabNutrients.Add(new TabNutrient { name = "Fibra", active = true, idMatrix = corn.id });
            corn.TabNutrients = corn.TabNutrients.Where(n => n.name != "Umidade").ToList();
            Assert.True(await global.matrixController.CrudMatrix("update", corn, "Sem uso", 1));
            Assert.Equal(1, await global.appController.SyncRemoteToLocal());

            // After the sync the local nutrients for the matrix match the list that was sent.
            Assert.Equal(new[] { "Fibra", "Proteína bruta" }, global.nutrientController.GetNutrientList(corn.id).Select(n => n.name).ToArray());
            // The update empties the equations listed for nutrient id 2, while nutrient 1 keeps
            // its single equation.
            Assert.Empty(global.eqaController.GetEqaList(2));
            Assert.Single(global.eqaController.GetEqaList(1));
        }

        [Fact]
        public async Task SavingAMatrixWithoutNameAsksForIt()
        {
            GlobalController global = await LoggedIn();
            var screen = new ucRegisterMatrix(global);

            // The save handler is private, so it is invoked through reflection with a null sender
            // and the name field left empty.
            typeof(ucRegisterMatrix).GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty });

            Assert.Equal("Informe o nome da matriz.", screen.Controls.Find("lblStatusMessage", true)[0].Text);
            // The count stays at the two synced matrices, so nothing was saved.
            Assert.Equal(2, global.matrixController.GetMatrixList().Count);
        }

        [Fact]
        public async Task CrudFailsWithoutAuthorizationOrServer()
        {
            GlobalController global = await LoggedIn();
            var matrix = new TabMatrix { matrixName = "Aveia" };

            // The real token is kept so it can be restored after the expired one is tried.
            string token = global.matrixController.authToken;
            global.matrixController.authToken = "expired";
            Assert.False(await global.matrixController.CrudMatrix("insert", matrix, null, 0));
            Assert.Equal("Não autorizado", global.matrixController.messageStatus);

            // With the server stopped, the second failure is written to log/api.log. That path is
            // relative to the test's own working folder.
            cloud.Stop();
            global.matrixController.authToken = token;
            Assert.False(await global.matrixController.CrudMatrix("insert", matrix, null, 0));
            Assert.Contains("Failed on CrudMatrix(). Desc: " + global.matrixController.messageStatus, File.ReadAllText("log/api.log"));
            // Neither failed insert left a local matrix behind.
            Assert.Null(Matrix(global, "Aveia"));
        }
    }
}
