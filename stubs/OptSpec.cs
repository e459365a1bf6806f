// Stand-in for the OptSpec spectrometer library (a USB device that is not on this machine). The
// "device" is the text file device\spectrometer.txt in the working folder: its first line is the
// serial number, then one "wavelength;counts" line per pixel. The device is found while the file
// exists.
using System.Globalization;
using System.IO;

namespace OptSpec
{
    public class CUSBDevice
    {
        private bool connected;

        internal static string DeviceFile => Path.Combine(Directory.GetCurrentDirectory(), "device", "spectrometer.txt");

        /// <summary>Number of spectrometers found: 1 when the device file exists, else 0.</summary>
        public int FindDevice() => File.Exists(DeviceFile) ? 1 : 0;

        public bool ConnectUSBDevice()
        {
            connected = FindDevice() > 0;
            return connected;
        }

        public bool DeviceConnected() => connected && FindDevice() > 0;
    }

    public class COptsSpec
    {
        private string serialNo = "";

        /// <summary>Reference (white standard) spectrum, one value per pixel.</summary>
        public float[] referenceSpectra = new float[4096];

        public bool GetDeviceSerialNo(CUSBDevice device)
        {
            if (!device.DeviceConnected()) return false;
            serialNo = File.ReadLines(CUSBDevice.DeviceFile).FirstOrDefault()?.Trim() ?? "";
            return serialNo.Length > 0;
        }

        public string GetBoardSerialNo() => serialNo;

        /// <summary>Reads one spectrum: the wavelength (nm) and raw ADC counts of each pixel.</summary>
        public bool ReadSpectrum(CUSBDevice device, out double[] wavelengths, out ushort[] counts)
        {
            wavelengths = new double[0];
            counts = new ushort[0];
            if (!device.DeviceConnected()) return false;
            var pixels = File.ReadLines(CUSBDevice.DeviceFile).Skip(1).Where(l => l.Trim().Length > 0)
                .Select(l => l.Split(';')).ToList();
            wavelengths = pixels.Select(p => double.Parse(p[0], CultureInfo.InvariantCulture)).ToArray();
            counts = pixels.Select(p => ushort.Parse(p[1], CultureInfo.InvariantCulture)).ToArray();
            return true;
        }
    }
}
