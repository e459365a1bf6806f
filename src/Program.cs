using PowerScan.Services;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace PowerScan
{
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Clone because CurrentCulture may be read-only; changing a copy keeps the system
                // culture untouched while keeping its other formats.
                var _culInfo = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                // Only the decimal separator changes, so 1.5 formats and parses as "1.5" whatever
                // the regional setting.
                _culInfo.NumberFormat.NumberDecimalSeparator = ".";
                Thread.CurrentThread.CurrentCulture = _culInfo;
                Thread.CurrentThread.CurrentUICulture = _culInfo;

                ApplicationConfiguration.Initialize();
                Application.Run(new fMain());
            }
            catch(Exception ex)
            {
                // Any exception from window creation or the message loop ends here; the process
                // then exits after logging only the message.
                LogService.ErrorLogMessage($"Failed to start application. Desc: {ex.Message}");
            }
        }
    }
}
