

/*
 * Holds mutable static fallback values for a reference setting and a server address.
 */
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PowerScan.Data
{
    public static class AppConfigDefault
    {
        public static double vref = 4.096;
        public static string serverAddress = "http://service.example";
    }
}
