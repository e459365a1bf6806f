using PowerScan.Controllers;

namespace PowerScan.Views
{
    public class ucRegisterNutrient : UserControl
    {
        private GlobalController globalController;

        public ucRegisterNutrient(GlobalController obj)
        {
            globalController = obj;
        }
    }
}
