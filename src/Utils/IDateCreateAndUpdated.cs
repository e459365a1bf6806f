namespace PowerScan.Utils
{
    /// <summary>
    /// Rows that carry their creation and last update dates.
    /// </summary>
    public interface IDateCreateAndUpdated
    {
        DateTime createAt { get; set; }
        DateTime? updateAt { get; set; }
    }
}
