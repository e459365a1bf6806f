using System.IO;
using System.Reflection;
using PowerScan.Controllers;
using PowerScan.Data;
using PowerScan.Models.OptSpec;
using PowerScan.Views;

namespace PowerScan.Tests
{
    public class HistoryTests : CloudTestBase
    {
        /// <summary>
        /// Toggling Visible raises VisibleChanged; a later Show is what makes the grid pick up
        /// scans saved after the screen was built.
        /// </summary>
        private static void Show(Control screen)
        {
            screen.Visible = false;
            screen.Visible = true;
        }

        [Fact]
        public async Task HistoryListsScansNewestFirstWithTheirDetails()
        {
            GlobalController global = await StartWithAccount();
            Assert.True(Login(global, SupportMail, SupportPassword));
            var spectrum = new List<RawSpectra> { new RawSpectra { Wavelength = 900, Value = 1.5 } };
            // The older scan is saved first, so the order checked below comes from datetime, not
            // insertion order.
            global.scanController.SaveScan(new TabScan { idUser = 1, datetime = new DateTime(2024, 1, 1), name = "Antiga", deviceSerialNo = "S1", spectraData = spectrum });
            global.scanController.SaveScan(new TabScan
            {
                idUser = 1, datetime = new DateTime(2024, 2, 1), name = "Nova", deviceSerialNo = "S1", spectraData = spectrum,
                predictModel = new List<PredictedData> { new PredictedData { Nutrient = "Proteína bruta", Equation = "PB", Value = 9.5, MeasureUnit = "%" } }
            });
            var screen = new ucListScanHistory(global, new OptSpec.COptsSpec(), new OptSpec.CUSBDevice());
            Show(screen);

            var scans = (DataGridView)screen.Controls.Find("dgvScans", true)[0];
            Assert.Equal(new[] { "Nova", "Antiga" }, scans.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value).ToArray());
            // Column 4 holds the name of the user with idUser 1, the support login.
            Assert.Equal("Suporte Técnico", scans.Rows[0].Cells[4].Value);
            var predictions = (DataGridView)screen.Controls.Find("dgvPredictions", true)[0];
            var points = (DataGridView)screen.Controls.Find("dgvSpectrum", true)[0];
            // The handler is non-public, so it is called by reflection after each change of
            // selected row.
            MethodInfo select = typeof(ucListScanHistory).GetMethod("dgvScans_SelectionChanged", BindingFlags.Instance | BindingFlags.NonPublic);

            scans.Rows[0].Selected = true;
            select.Invoke(screen, new object[] { null, EventArgs.Empty });
            Assert.Equal("Proteína bruta", ((List<PredictedData>)predictions.DataSource).Single().Nutrient);
            Assert.True(predictions.Visible);

            // "Antiga" has no predictions, so selecting it hides the predictions grid and shows
            // the spectrum instead.
            scans.Rows[0].Selected = false;
            scans.Rows[1].Selected = true;
            select.Invoke(screen, new object[] { null, EventArgs.Empty });
            Assert.True(points.Visible);
            Assert.False(predictions.Visible);
            Assert.Equal(1.5, ((List<RawSpectra>)points.DataSource).Single().Value);

            // The third scan needs no spectrum; it only has to come first once the screen is shown
            // again.
            global.scanController.SaveScan(new TabScan { idUser = 1, datetime = new DateTime(2024, 3, 1), name = "Terceira", deviceSerialNo = "S1" });
            Show(screen);
            Assert.Equal("Terceira", scans.Rows[0].Cells[1].Value);
        }
    }

    public class WaveToolTests : WorkingFolder
    {
        private static void ClickOk(fImportSpectra import) =>
            typeof(fImportSpectra).GetMethod("btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(import, new object[] { null, EventArgs.Empty });

        private static string Status(Form form) => form.Controls.Find("lblStatusMessage", true)[0].Text;

        [Fact]
        public void ImportedSpectrumIsListedInWaveTool()
        {
            // Each line is wavelength;value, so two lines become two points.
            File.WriteAllText("amostra.MR3", "1100;0.25\n1110;0.5\n");
            var import = new fImportSpectra();
            Assert.True(import.ImportFile("amostra.MR3"));
            var waveTool = new fWaveTool();

            waveTool.ShowSpectrum(import.importedSpectra);

            var grid = (DataGridView)waveTool.Controls.Find("dgvSpectrum", true)[0];
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(0.5, grid.Rows[1].Cells[1].Value);
            Assert.Equal("2 pontos importados.", Status(waveTool));
        }

        [Fact]
        public void ImportAsksForTheFormatAndRejectsAMalformedFile()
        {
            var import = new fImportSpectra();
            // A fresh form has no format selected, so OK is refused with a status message.
            ClickOk(import);
            Assert.Equal("Selecione o formato do arquivo antes de importar.", Status(import));

            File.WriteAllText("amostra.SG1", "1100;0.25\n1110 0.5\n");
            Assert.False(import.ImportFile("amostra.SG1"));
            Assert.Null(import.importedSpectra);
            Assert.StartsWith("Falha ao importar o arquivo. Linha 2 inválida", Status(import));
        }
    }
}
