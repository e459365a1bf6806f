using System.Reflection;

namespace PowerScan.Utils
{
    public static class Tools
    {
        /// <summary>
        /// Turns on the protected DoubleBuffered property of a control, against flickering.
        /// </summary>
        public static void SetDoubleBuffered(Control control)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(control, true, null);
        }
    }
}
