/*
 * Appends timestamped lines to the log files. Each message kind writes to its own file through the
 * shared Write method, and a single lock serialises the appends.
 */
using System.IO;
using System.Threading.Tasks;

namespace PowerScan.Services
{
    /// <summary>
    /// Appends one timestamped line per message to a file per kind under the log folder of the
    /// working folder.
    /// </summary>
    public static class LogService
    {
        /// <summary>
        /// The lock covers all log files, so two threads never append to the same file at once.
        /// </summary>
        private static readonly object fileLock = new object();

        private static string LogFolder => Path.Combine(Directory.GetCurrentDirectory(), "log");

        public static bool InitLogService()
        {
            try
            {
                Directory.CreateDirectory(LogFolder);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static Task ErrorLogMessage(string message) => Write("error.log", message);
        public static Task SysLogMessage(string message) => Write("system.log", message);
        public static Task SyncSysLogMessage(string message) => Write("sync.log", message);
        public static Task UserLogMessage(string message) => Write("user.log", message);
        public static Task APILogMessage(string message) => Write("api.log", message);

        private static Task Write(string fileName, string message)
        {
            lock (fileLock)
            {
                // The folder is created on every write, so logging works even if InitLogService
                // was never called or the folder was removed.
                Directory.CreateDirectory(LogFolder);
                File.AppendAllText(Path.Combine(LogFolder, fileName), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {message}{Environment.NewLine}");
            }
            // The write is already finished when the task is returned, so an I/O exception reaches
            // the caller directly and is not held in the task.
            return Task.CompletedTask;
        }
    }
}
