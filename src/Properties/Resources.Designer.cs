namespace PowerScan.Properties
{
    /// <summary>
    /// Strongly typed access to the images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("PowerScan.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap dalvibex_256px => (Bitmap)ResourceManager.GetObject("dalvibex_256px");

        internal static Bitmap delete_24px => (Bitmap)ResourceManager.GetObject("delete_24px");

        internal static Bitmap Trash_16px => (Bitmap)ResourceManager.GetObject("Trash_16px");
    }
}
