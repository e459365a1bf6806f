using PowerScan.Controllers;

namespace PowerScan.Views
{
    public class fSync : Form
    {
        private GlobalController globalController;

        public fSync(GlobalController obj)
        {
            globalController = obj;
        }
    }
}
