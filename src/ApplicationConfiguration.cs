namespace PowerScan
{
    /// <summary>
    /// Application start-up settings (.NET Framework has no generated ApplicationConfiguration).
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
