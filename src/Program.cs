/*
 * Starts the Windows Forms application on the main form after setting the current thread to use a
 * period as its decimal separator. Any exception from startup or while the form runs is written to
 * the error log.
 */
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
                // A clone is edited because the current culture object can be read-only; other
                // settings such as date formats stay the user's. For example, 1,5 in a
                // comma-decimal culture now reads and prints as 1.5.
                var culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                culture.NumberFormat.NumberDecimalSeparator = ".";
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;

                ApplicationConfiguration.Initialize();
                Application.Run(new fMain());
            }
            catch(Exception ex)
            {
                LogService.ErrorLogMessage($"Failed to start application. Desc: {ex.Message}");
            }
        }
    }
}
