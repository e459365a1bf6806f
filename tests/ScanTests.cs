/*
 * Tests spectrometer scanning and the prediction maths. Copying the sample device file into a
 * device folder in the working folder makes the program see a plugged spectrometer, and a
 * reference file there supplies reference values. The tests check the device status on the main
 * form, scans saved from the spectrum screen and predictions from the matrix screen. They also
 * check how ReadSpectrum scales raw counts and divides them by the reference. PredictionTests
 * calls EqaController's static filters and Predict directly, with hand-worked numbers.
 */
using System.IO;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using OptSpec;
using PowerScan.Controllers;
using PowerScan.Data;
using PowerScan.Models.OptSpec;
using PowerScan.Views;

namespace PowerScan.Tests
{
    public class ScanTests : CloudTestBase
    {
        /// <summary>
        /// Sample files are resolved from the build output folder because each test's current
        /// directory is a fresh temporary folder.
        /// </summary>
        private static readonly string Samples = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples");

        /// <summary>
        /// File.Copy throws if the target exists, so each test may call this only once.
        /// </summary>
        private void PlugSpectrometer()
        {
            Directory.CreateDirectory("device");
            File.Copy(Path.Combine(Samples, "device", "spectrometer.txt"), Path.Combine("device", "spectrometer.txt"));
        }

        /// <summary>
        /// Single throws when the named control is missing or found twice.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// The scan handler is private, so it is invoked through reflection with a null sender.
        /// </summary>
        private static void ClickScan(UserControl screen) =>
            screen.GetType().GetMethod("btnScan_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Without sync only the login happens, with no API authentication and no table download.
        /// </summary>
        private async Task<GlobalController> LoggedIn(bool sync)
        {
            GlobalController global = await StartWithAccount();
            Assert.True(Login(global, "ana.silva@agronorte.example", "ana12345", syncApp: true));
            if (sync)
            {
                Assert.True(await global.ApiAuthenticate());
                Assert.Equal(1, await global.appController.SyncRemoteToLocal());
            }
            return global;
        }

        [Fact]
        public void ScreensShowTheDeviceStatusAndTheReferenceIsLoadedAtStart()
        {
            // With no device or reference files, every status label reads disconnected, every scan
            // button is disabled and the reference stays at 0.
            var unplugged = new fMain();
            Assert.All(unplugged.Controls.Find("lblDeviceStatus", true), status => Assert.Equal("Espectrômetro desconectado", status.Text));
            Assert.All(unplugged.Controls.Find("btnScan", true), scan => Assert.False(scan.Enabled));
            Assert.Equal(0, unplugged.objOptSpec.referenceSpectra[0]);
            // The first form is disposed before the device files are copied in and a second form
            // is built.
            unplugged.Dispose();

            PlugSpectrometer();
            Directory.CreateDirectory("reference");
            File.Copy(Path.Combine(Samples, "reference", "reference.txt"), Path.Combine("reference", "reference.txt"));
            var main = new fMain();
            Assert.All(main.Controls.Find("lblDeviceStatus", true), status => Assert.Equal("Espectrômetro conectado | S/N: OPT-SPEC-0042", status.Text));
            // Index 0 and index 80 are the first and last of the 81 points that a scan grid shows.
            Assert.Equal(0.9f, main.objOptSpec.referenceSpectra[0]);
            Assert.Equal(1.1f, main.objOptSpec.referenceSpectra[80]);
            main.Dispose();
        }

        [Fact]
        public async Task ScanSpectrumShowsAndSavesTheSpectrum()
        {
            GlobalController global = await LoggedIn(sync: false);
            PlugSpectrometer();
            var optSpec = new COptsSpec();
            var device = new CUSBDevice();
            // The serial must be read from the device before GetBoardSerialNo can return it for
            // the status call.
            Assert.True(device.ConnectUSBDevice() && optSpec.GetDeviceSerialNo(device));
            var screen = new ucScanSpectrum(global, optSpec, device);
            screen.DeviceStatus(17, optSpec.GetBoardSerialNo());
            Find<TextBox>(screen, "txtName").Text = "Amostra 1";

            // Two clicks save two scans, and the list comes back newest first as ids 2, 1. So
            // scans[1] is the first scan.
            ClickScan(screen);
            ClickScan(screen);

            Assert.Equal(81, Find<DataGridView>(screen, "dgvSpectrum").Rows.Count);
            List<TabScan> scans = global.scanController.GetScanList();
            Assert.Equal(new uint[] { 2, 1 }, scans.Select(s => s.id).ToArray());
            TabScan scan = scans[1];
            Assert.Equal("Amostra 1", scan.name);
            // No note was typed, so none is stored.
            Assert.Null(scan.note);
            Assert.Equal("OPT-SPEC-0042", scan.deviceSerialNo);
            Assert.Equal("Ana Silva", scan.user.name);
            // Assigning the stored raw text to the serialized property is what fills spectraData
            // for reading.
            scan.SerializedScanSpectra = scan.rawSpectra;
            // The raw count of 3000 is scaled by vref over 4096: 3000 × 4.096 / 4096 = 3.0.
            Assert.Equal(3000 * 4.096 / 4096, scan.spectraData[0].Value, 6);
        }

        [Fact]
        public async Task ScanMatrixPredictsTheActiveEquationsAndSavesThem()
        {
            GlobalController global = await LoggedIn(sync: true);
            // Equation 2 is switched off directly in the database, so only one active equation is
            // left to predict.
            global.dbUserContext.Database.ExecuteSqlRaw("UPDATE TabEqa SET active = 0 WHERE id = 2");
            PlugSpectrometer();
            var optSpec = new COptsSpec();
            var device = new CUSBDevice();
            device.ConnectUSBDevice();
            var screen = new ucScanMatrix(global, optSpec, device);
            screen.DeviceStatus(17, "OPT-SPEC-0042");
            // The screen is shown, hidden and shown again before the matrix is picked from its
            // combo.
            screen.Visible = true;
            screen.Visible = false;
            screen.Visible = true;
            var matrices = Find<ComboBox>(screen, "cmbMatrix");
            matrices.SelectedItem = matrices.Items.Cast<TabMatrix>().Single(m => m.matrixName == "Milho grão");

            ClickScan(screen);

            DataGridView grid = Find<DataGridView>(screen, "dgvPredictions");
            // One row for the one active equation; cell 1 holds its name.
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("PB milho", grid.Rows[0].Cells[1].Value);
            TabScan scan = global.scanController.GetScanList().Single();
            Assert.Equal(1u, scan.idMatrix);
            // The same deserialize-by-assignment step as in the spectrum test fills the prediction
            // and fit lists.
            scan.SerializedPredictedData = scan.predictedData;
            scan.SerializedFitResult = scan.fitStats;
            Assert.Equal("Proteína bruta", scan.predictModel.Single().Nutrient);
            Assert.Equal(1, scan.fitResultModel.Predicted);
        }

        [Fact]
        public void ReferenceSpectrumDividesTheValuesWhereItIsAboveZero()
        {
            PlugSpectrometer();
            var optSpec = new COptsSpec();
            var device = new CUSBDevice();
            device.ConnectUSBDevice();
            // ReadSpectrum is called with all three constructor arguments null.
            var controller = new ScanController(null, null, null);
            // Only point 1 gets a reference value. Point 0 keeps a zero reference and so keeps its
            // scaled value of 3.0, while point 1 becomes 2.998 / 0.5.
            optSpec.referenceSpectra[1] = 0.5f;

            List<RawSpectra> spectrum = controller.ReadSpectrum(optSpec, device, 4.096F);

            Assert.Equal(900, spectrum[0].Wavelength);
            Assert.Equal(3.0, spectrum[0].Value, 6);
            Assert.Equal(2.998 / 0.5, spectrum[1].Value, 6);
        }
    }

    public class PredictionTests
    {
        [Fact]
        public void FiltersGiveTheirValues()
        {
            // Smooth averages three neighbours and two at each end: (3+6)/2 = 4.5 and (3+6+9)/3 =
            // 6. Derivative takes half the central difference and the plain difference at each
            // end: 4−1 = 3 and (9−1)/2 = 4.
            Assert.Equal(new[] { 4.5, 6, 9, 10.5 }, EqaController.Smooth(new double[] { 3, 6, 9, 12 }));
            Assert.Equal(new double[] { 3, 4, 6, 7 }, EqaController.Derivative(new double[] { 1, 4, 9, 16 }));
            // Snv centres on the mean of 2 and divides by the sample standard deviation, sqrt(2/2)
            // = 1. A population deviation would give ±1.22 instead.
            Assert.Equal(new double[] { -1, 0, 1 }, EqaController.Snv(new double[] { 1, 2, 3 }));
            // The values rise in a straight line with the wavelengths, so removing the fitted line
            // leaves zero at every point.
            Assert.Equal(new double[] { 0, 0, 0 }, EqaController.Detrend(new double[] { 900, 910, 920 }, new double[] { 1, 3, 5 }));
        }

        private static readonly List<RawSpectra> spectrum = new List<RawSpectra>
        {
            new RawSpectra { Wavelength = 900, Value = 1 },
            new RawSpectra { Wavelength = 910, Value = 2 },
            new RawSpectra { Wavelength = 920, Value = 4 },
        };

        /// <summary>
        /// The offset is 1 and the bias is 0.5. The coefficients are 2 at 912 nm and −1 at 1000 nm,
        /// and min and max set the range that flags OutOfRange.
        /// </summary>
        private static TabEqa Equation(float min, float max, sbyte smooth = 0) => new TabEqa
        {
            equationName = "E", measureUnit = "%", offset = 1, bias = 0.5f, min = min, max = max, smooth = smooth,
            coeffs = "[{\"Beta\":2,\"DataPoint\":\"1\",\"Wavelength\":912},{\"Beta\":-1,\"DataPoint\":\"2\",\"Wavelength\":1000}]"
        };

        [Fact]
        public void PredictionUsesTheNearestWavelengthsOffsetAndBias()
        {
            var controller = new EqaController(null, null, null);
            var nutrient = new TabNutrient { name = "N" };

            // 1 + 0.5 + 2 * value(910) - 1 * value(920)
            PredictedData plain = controller.Predict(nutrient, Equation(0, 10), spectrum);
            // 912 takes the nearest point, 910 with value 2. 1000 lies past the end and takes 920
            // with value 4. So 1 + 0.5 + 4 − 4 = 1.5.
            Assert.Equal(1.5, plain.Value, 6);
            Assert.False(plain.OutOfRange);
            Assert.Equal("N", plain.Nutrient);

            // smoothed: 910 -> 7/3, 920 -> 3
            Assert.Equal(1.5 + 14.0 / 3 - 3, controller.Predict(nutrient, Equation(0, 10, smooth: 1), spectrum).Value, 6);
            // 1.5 falls below a minimum of 2 here, and in the next line above a maximum of 1, so
            // both predictions are out of range.
            Assert.True(controller.Predict(nutrient, Equation(2, 10), spectrum).OutOfRange);
            Assert.True(controller.Predict(nutrient, Equation(0, 1), spectrum).OutOfRange);
        }
    }
}
