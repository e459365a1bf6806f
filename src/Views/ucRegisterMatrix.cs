using PowerScan.Controllers;

namespace PowerScan.Views
{
    public class ucRegisterMatrix : UserControl
    {
        private GlobalController globalController;

        public ucRegisterMatrix(GlobalController obj)
        {
            globalController = obj;
        }
    }
}
