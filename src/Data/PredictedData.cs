namespace PowerScan.Data
{
    /// <summary>
    /// The value of one nutrient predicted by one equation on a scan.
    /// </summary>
    public class PredictedData
    {
        public string Nutrient { get; set; }
        public string Equation { get; set; }
        public double Value { get; set; }
        public string MeasureUnit { get; set; }
        public bool OutOfRange { get; set; }
    }
}
