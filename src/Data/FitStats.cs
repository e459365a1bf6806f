namespace PowerScan.Data
{
    /// <summary>
    /// Counts of one scan's predictions: all of them, and those outside their equation's range.
    /// </summary>
    public class FitStats
    {
        public int Predicted { get; set; }
        public int OutOfRange { get; set; }
    }
}
