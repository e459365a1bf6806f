using OptSpec;
using PowerScan.Controllers;

namespace PowerScan.Views
{
    public class ucScanMatrix : UserControl
    {
        private GlobalController globalController;

        public ucScanMatrix(GlobalController obj, COptsSpec optSpec, CUSBDevice usbDevice)
        {
            globalController = obj;
        }

        public void SetScanEnabled(bool value) { }
        public void DeviceStatus(int status, string serialNo) { }
    }
}
