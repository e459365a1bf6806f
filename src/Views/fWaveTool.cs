namespace PowerScan.Views
{
    public class fWaveTool : Form
    {
    }
}
