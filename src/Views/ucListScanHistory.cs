using OptSpec;
using PowerScan.Controllers;

namespace PowerScan.Views
{
    public class ucListScanHistory : UserControl
    {
        private GlobalController globalController;

        public ucListScanHistory(GlobalController obj, COptsSpec optSpec, CUSBDevice usbDevice)
        {
            globalController = obj;
        }

        public void SetScanEnabled(bool value) { }
        public void DeviceStatus(int status, string serialNo) { }
    }
}
