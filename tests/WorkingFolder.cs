using System.IO;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PowerScan.Tests
{
    /// <summary>
    /// PowerScan keeps its files in the working folder: each test runs in a new temporary one.
    /// </summary>
    public class WorkingFolder : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "powerscan-" + Guid.NewGuid().ToString("N"));

        public WorkingFolder()
        {
            Directory.CreateDirectory(Path);
            Directory.SetCurrentDirectory(Path);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
