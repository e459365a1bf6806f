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
        public string Folder { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "powerscan-" + Guid.NewGuid().ToString("N"));

        public WorkingFolder()
        {
            // Controls made in a test must not take over the test's awaits: no message loop runs them.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Directory.CreateDirectory(Folder);
            Directory.SetCurrentDirectory(Folder);
        }

        public virtual void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
