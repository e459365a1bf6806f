namespace PowerScan.Data
{
    /// <summary>
    /// One point of a scanned spectrum.
    /// </summary>
    public class RawSpectra
    {
        public double Wavelength { get; set; }
        public double Value { get; set; }
    }
}
