using Microsoft.EntityFrameworkCore;
using OptSpec;
using PowerScan.Data;
using PowerScan.Models.OptSpec;

namespace PowerScan.Controllers
{
    public class ScanController
    {
        private ApplicationDbUser _userContext;

        public string authToken { get; set; }
        public string messageStatus { get; set; }

        public ScanController(ApplicationDbUser userContext, string baseAddress, string token)
        {
            _userContext = userContext;
            authToken = token;
        }

        /// <summary>
        /// The local scans, newest first, with their matrix and user.
        /// </summary>
        public List<TabScan> GetScanList()
        {
            return _userContext.Scan.AsNoTracking().Include(p => p.matrix).Include(p => p.user)
                .OrderByDescending(p => p.datetime).ThenByDescending(p => p.id).ToList();
        }

        /// <summary>
        /// Reads a spectrum from the spectrometer and turns its counts into values:
        /// counts * scanVref / 4096, divided by the reference spectrum where that is above 0.
        /// Null when the spectrometer can't be read.
        /// </summary>
        public List<RawSpectra> ReadSpectrum(COptsSpec optSpec, CUSBDevice usbDevice, float scanVref)
        {
            if (!optSpec.ReadSpectrum(usbDevice, out double[] wavelengths, out ushort[] counts))
            {
                return null;
            }
            var spectrum = new List<RawSpectra>();
            for (int i = 0; i < counts.Length; i++)
            {
                double value = counts[i] * (double)scanVref / 4096;
                if (i < optSpec.referenceSpectra.Length && optSpec.referenceSpectra[i] > 0)
                {
                    value /= optSpec.referenceSpectra[i];
                }
                spectrum.Add(new RawSpectra { Wavelength = wavelengths[i], Value = value });
            }
            return spectrum;
        }

        /// <summary>
        /// Saves a new scan with the next id and its spectrum, predictions and fit stats
        /// serialized.
        /// </summary>
        public bool SaveScan(TabScan scan)
        {
            try
            {
                scan.id = (_userContext.Scan.Max(p => (uint?)p.id) ?? 0) + 1;
                scan.createAt = DateTime.Now;
                scan.rawSpectra = scan.SerializedScanSpectra;
                scan.predictedData = scan.SerializedPredictedData;
                scan.fitStats = scan.SerializedFitResult;
                _userContext.Scan.Add(scan);
                _userContext.SaveChanges();
                _userContext.Entry(scan).State = EntityState.Detached;
                return true;
            }
            catch (Exception ex)
            {
                messageStatus = ex.Message;
                PowerScan.Services.LogService.ErrorLogMessage("Failed on SaveScan(). Desc: " + ex.Message);
                return false;
            }
        }
    }
}
