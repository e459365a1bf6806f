/*
 * Hosts the main window: it creates the shared spectrometer objects and one instance of each
 * screen user control, docks them all in the body panel and switches between them by showing one
 * and hiding the rest from the side-bar menu. The login control is shown first, and its
 * VisibleChanged handler reveals the menu, the sync button and the spectrum scan screen once it
 * hides. USB plug and unplug notifications arrive through WndProc, which reconnects the device and
 * pushes its status to both scan screens. Two timers animate the side bar and its submenus, and a
 * third periodically authenticates, pulls remote data and sets the shared sync message and request
 * flag.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Reflection;
using System.ComponentModel;
using Newtonsoft.Json;
using PowerScan.Models;
using PowerScan.Services;
using PowerScan.Controllers;
using System.Runtime.CompilerServices;
using OptSpec;
using System.Drawing.Drawing2D;
using static PowerScan.fMain;
using PowerScan.Views;
using PowerScan.Utils;

namespace PowerScan
{
    public partial class fMain : Form
    {
        //Form dragging settings
        const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// Passing HT_CAPTION with WM_NCLBUTTONDOWN makes Windows treat a click on the client area
        /// as a click on the title bar, so the native move loop drags the borderless form.
        /// </summary>
        const int HT_CAPTION = 0x2;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int LPAR);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// The highlight colour the menu handlers use is Color.Gray; these two fields are not read
        /// by them.
        /// </summary>
        private Color btnSideBarActiveColor = Color.FromArgb(64, 64, 64);
        private Color buttonSubMenuColor = Color.Transparent;

        /// <summary>
        /// A single device object and a single spectrometer object are shared by reference with
        /// both scan screens and the history screen, so a connect or serial read here is seen by
        /// all of them.
        /// </summary>
        public CUSBDevice objUsbDevice;
        public COptsSpec objOptSpec;

        /// <summary>
        /// True while the side bar is at full width; tmrTransitionSideBar_Tick reads it to choose
        /// whether to shrink or grow and flips it when the animation ends.
        /// </summary>
        private bool sideBarExpand;
        private bool pnlMenuScan_Container_Collapsed;
        /// <summary>
        /// Holds whichever submenu panel was clicked last, so tmrMenuCollapse_Tick animates only
        /// that panel; clicking another menu button mid-animation retargets the running timer.
        /// </summary>
        private Panel pnlSideBarMenu_Container;
        private Button btnSideBarMenu_Active;

        public GlobalController appGlobal;
        private ucLogin? ucLogin;
        private ucScanSpectrum? ucScanSpectrum;
        private ucScanMatrix? ucScanMatrix;
        private ucRegisterMatrix? ucRegisterMatrix;
        private ucRegisterNutrient? ucRegisterNutrient;
        private ucListScanHistory? ucListScanHistory;
        private IContainer components;
        private Guna.UI2.WinForms.Guna2CustomGradientPanel pnlHeader;
        private Guna.UI2.WinForms.Guna2CustomGradientPanel pnlFooter;
        private Button btnExit;
        private PictureBox imgLogo;
        private Button btnMaximize;
        private Guna.UI2.WinForms.Guna2Panel pnlDivisor;
        private Button btnMinimize;
        private Guna.UI2.WinForms.Guna2Panel guna2Panel1;
        private FlowLayoutPanel sideBarMainMenuContainer;
        private Panel pnlLogoHeader;
        private Label lblPowerNIR;
        private System.Windows.Forms.Timer tmrTransitionSideBar;
        private Panel panel3;
        private Button btnMenu_Scan_Spectrum;
        private Panel pnlMenuScan_Container;
        private Button btnMenu_Scan_Matrix;
        private Button btnMenu_Scan;
        private System.Windows.Forms.Timer tmrMenuCollapse;
        private Panel pnlMenuRegisters_Container;
        private Button button6;
        private Button button7;
        private Button btnMenu_Registers;
        private Button button2;
        private Panel pnlMenu_Register_Container;
        private Button btnMenu_Register_Nutrients;
        private Button btnMenu_Register_Matrix;
        private Button btnMenu_Register;
        private Button button9;
        private Label lblAppVersion;
        private Panel panel4;
        private Button btnSync;
        private Panel pnlBody;
        private Panel panel1;
        private Label lblMenu_Title;
        private ImageList imgList24x_White;
        private Button btnMenu_Logoff;
        private System.Windows.Forms.Timer tmrCheckSync;
        private Panel pnlMenu_Consult_Container;
        private Button btnMenu_Consult;
        private ToolTip toolTip;
        private Button btnMenu_Consult_History;
        private Label lblBeta;
        private Button btnWaveTool;
        private Panel panel2;
        private Label label1;
        private Label lblAccountName;
        private Label lblLoggedUserName;

        /// <summary>
        /// Construction order matters: the global controller exists before InitializeComponent so
        /// designer-wired handlers can use it, the login control is hooked and added before the
        /// other screens, and the log service starts before the reference file is read so a read
        /// failure can be logged.
        /// </summary>
        public fMain() 
        {
            //Direct global controller to call exposed function outside fMain
            appGlobal = new GlobalController();
            // Back-reference that lets the global controller reach this form, for example to call
            // setSupportAccess.
            appGlobal.mainForm = this;

            //Allow form to be moved using mouse (left click pressed and drag anywhere on top area of form)
            MouseDown += move_window;
            
            // The style flags are set after the designer has built the controls, and together with
            // WS_EX_COMPOSITED in CreateParams they make the form paint through an off-screen
            // buffer.
            InitializeComponent();
            //https://learn.microsoft.com/en-us/dotnet/desktop/winforms/controls/flickering-or-flashing-controls-on-a-windows-form
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
            // The version text comes from the executing assembly's version number, so it changes
            // with the build and not with a constant here.
            lblAppVersion.Text = "PowerScan Desktop App | v" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            if (!appGlobal.initSuccess)
            {
                // The form still opens after this message; the only effect of a failed init,
                // beyond the prompt, is that scanning is disabled further down.
                MessageBox.Show("Houve um erro ao inicializar as configurações. Se o problema persistir, contate o suporte técnico.", "Config. Sistema", MessageBoxButtons.OK);
            }

            objOptSpec = new COptsSpec();
            objUsbDevice = new CUSBDevice();

            Tools.SetDoubleBuffered(pnlBody); //Fix the flickering of UCs

            //Login
            pnlBody.Dock = DockStyle.Fill;
            // The VisibleChanged handler is attached before any account logic runs, because
            // UpdateAccountList can log a remembered user in and hide this control while the
            // constructor is still going.
            ucLogin = new ucLogin(appGlobal);
            ucLogin.VisibleChanged += ucLogin_VisibleChanged;
            ucLogin.Dock = DockStyle.Fill;
            pnlBody.Controls.Add(ucLogin);
            ucLogin.Visible = true;

            //Begin the app code after login
            //Update login account list and authenticate user if there is remembered user.
            ucLogin.UpdateAccountList();

            //Scan Spectrum
            ucScanSpectrum = new ucScanSpectrum(appGlobal, objOptSpec, objUsbDevice);
            // Every screen starts hidden and docked to fill pnlBody, so they are stacked on top of
            // each other and only Show/Hide decides which one is seen.
            ucScanSpectrum.Visible = false;
            ucScanSpectrum.Dock = DockStyle.Fill;
            pnlBody.Controls.Add(ucScanSpectrum);

            //Register Matrix
            ucRegisterMatrix = new ucRegisterMatrix(appGlobal);
            ucRegisterMatrix.Visible = false;
            ucRegisterMatrix.Dock = DockStyle.Fill;
            pnlBody.Controls.Add(ucRegisterMatrix);

            //Register nutrients
            ucRegisterNutrient = new ucRegisterNutrient(appGlobal);
            ucRegisterNutrient.Visible = false;
            ucRegisterNutrient.Dock = DockStyle.Fill;
            pnlBody.Controls.Add(ucRegisterNutrient);

            //Scan Matrix
            ucScanMatrix = new ucScanMatrix(appGlobal, objOptSpec, objUsbDevice);
            ucScanMatrix.Visible = false;
            ucScanMatrix.Dock = DockStyle.Fill;
            pnlBody.Controls.Add(ucScanMatrix);

            //Check if app is active and init succeeded. Disable the scan screens if not.
            if (!appGlobal.initSuccess)
            {
                // Both scan screens are disabled, but the history and register screens stay usable
                // when init fails.
                ucScanSpectrum.SetScanEnabled(false);
                ucScanMatrix.SetScanEnabled(false);
            }

            //List scan history
            ucListScanHistory = new ucListScanHistory(appGlobal, objOptSpec, objUsbDevice);
            ucListScanHistory.Visible = false;
            ucListScanHistory.Dock = DockStyle.Fill;
            pnlBody.Controls.Add(ucListScanHistory);

            // Get initial status of connection with spectrometer
            if (objUsbDevice.FindDevice() > 0)
            {
                // At startup the status is pushed twice: first with an empty serial as soon as the
                // link is up, then again with the board serial if it could be read, so the screens
                // show a connected device even when the serial read fails.
                if (objUsbDevice.ConnectUSBDevice())
                {
                    ucScanSpectrum.DeviceStatus(17, "");
                    ucScanMatrix.DeviceStatus(17, "");
                    if (objOptSpec.GetDeviceSerialNo(objUsbDevice))
                    {
                        ucScanSpectrum.DeviceStatus(17, objOptSpec.GetBoardSerialNo());
                        ucScanMatrix.DeviceStatus(17, objOptSpec.GetBoardSerialNo());
                    }
                }
            }

            // Starts in the expanded state, which the first logo click turns into a shrink
            // animation.
            sideBarExpand = true;
            pnlMenuScan_Container_Collapsed = true;

            // Init Log Service
            if (!LogService.InitLogService()) { MessageBox.Show("Falha ao gerar log de sistema. Contate o suporte", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Error); }

            // Inicja referência do sensor para correção de drift com spectralon.
            try
            {
                // The path is built from the current working directory, not from the executable's
                // folder, so starting the app from another directory makes the file be seen as
                // missing.
                String filePath = Directory.GetCurrentDirectory() + "\\reference\\reference.txt";
                if (File.Exists(filePath))
                {
                    // Line i of the file goes into referenceSpectra[i], one float per line;
                    // float.Parse follows the current culture's decimal separator, and any parse
                    // or IO exception ends the loop at that line and is only logged.
                    String[] lines = File.ReadAllLines(filePath);
                    if (lines.Length > 0)
                    {
                        for (int i = 0; i < lines.Length; i++)
                        {
                            objOptSpec.referenceSpectra[i] = float.Parse(lines[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the form still opens with whatever
                // reference values were loaded before the failure.
                LogService.SysLogMessage($"Failed to read reference file. Exception desc: {ex.Message}");
            }
        }

        // Tenta corrigir flickering in the form.
        protected override CreateParams CreateParams
        {
            get
            {
                var createparams = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint the form and all its child controls bottom
                // to top through one buffer, which is what suppresses the flicker of the stacked
                // user controls.
                createparams.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
                return createparams;
            }
        }

        // Allow form to be moved using mouse (left click pressed and drag anywhere on top area of form)
        private void move_window(object sender, MouseEventArgs e)
        {
            // Only fires for clicks on the form's own surface; clicks on child controls go to
            // those controls, which is why the header has its own handler.
            if (e.Button == MouseButtons.Left)
            {
                // The mouse capture has to be released first, otherwise the form keeps the mouse
                // and Windows cannot start its own move loop.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        // This will fire on form load
        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // With no accounts configured the login control only shows a setup prompt; otherwise
            // the account list is refreshed again now that the form is loading.
            if (appGlobal.accountCount == 0)
            {
                ucLogin.statusMessage = "Por favor, configure uma conta de acesso.";
            }
            else { 
                ucLogin.UpdateAccountList();
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btnMaximize_Click(object sender, EventArgs e)
        {
            // Toggles between maximized and normal, so a second click restores the previous size.
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void pnlHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // SendMessage returns only once the drag ends, so the cross cursor is shown for
                // the duration of the drag and reset to the default afterwards.
                ReleaseCapture();
                this.Cursor = Cursors.Cross;
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Each tick moves the width 50 pixels toward the opposite limit, and the timer stops only
        /// when the width equals that limit exactly; the account name label is hidden while
        /// collapsed and shown again once fully expanded.
        /// </summary>
        private void tmrTransitionSideBar_Tick(object sender, EventArgs e)
        {
            if (sideBarExpand == true)
            {
                sideBarMainMenuContainer.Width -= 50;
                if (sideBarMainMenuContainer.Width == sideBarMainMenuContainer.MinimumSize.Width)
                {
                    sideBarExpand = false;
                    tmrTransitionSideBar.Stop();
                    lblAccountName.Visible = false;

                }
            }
            else
            {
                sideBarMainMenuContainer.Width += 50;
                if (sideBarMainMenuContainer.Width == sideBarMainMenuContainer.MaximumSize.Width)
                {
                    sideBarExpand = true;
                    tmrTransitionSideBar.Stop();
                    lblAccountName.Visible = true;

                }
            }
        }

        private void imgLogo_Click(object sender, EventArgs e)
        {
            // Each click starts one animation; the direction comes from sideBarExpand, so clicks
            // alternate between collapsing and expanding.
            tmrTransitionSideBar.Start();
        }

        private void fMain_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The Tag works as the submenu's state: "0" means collapsed, so the panel grows 10 pixels
        /// per tick until its maximum height and the Tag becomes 1; any other Tag, including none,
        /// shrinks it to its minimum height and sets the Tag to 0. Tag holds an int after the first
        /// run, so it is compared through ToString.
        /// </summary>
        private void tmrMenuCollapse_Tick(object sender, EventArgs e)
        {
            if (pnlSideBarMenu_Container?.Tag?.ToString() == "0")
            {
                pnlSideBarMenu_Container.Height += 10;
                if (pnlSideBarMenu_Container.Height == pnlSideBarMenu_Container.MaximumSize.Height)
                {
                    pnlSideBarMenu_Container.Tag = 1;
                    tmrMenuCollapse.Stop();
                }
            }
            else
            {
                pnlSideBarMenu_Container.Height -= 10;
                if (pnlSideBarMenu_Container.Height == pnlSideBarMenu_Container.MinimumSize.Height)
                {
                    pnlSideBarMenu_Container.Tag = 0;
                    tmrMenuCollapse.Stop();
                }
            }
        }

        /// <summary>
        /// The three menu buttons share one timer; each only picks which container the timer
        /// animates before starting it.
        /// </summary>
        private void btnMenu_Scan_Click(object sender, EventArgs e)
        {
            pnlSideBarMenu_Container = pnlMenuScan_Container;
            tmrMenuCollapse.Start();
        }

        private void btnMenu_Register_Click(object sender, EventArgs e)
        {
            pnlSideBarMenu_Container = pnlMenu_Register_Container;
            tmrMenuCollapse.Start();
        }

        private void btnMenu_Consult_Click(object sender, EventArgs e)
        {
            pnlSideBarMenu_Container = pnlMenu_Consult_Container;
            tmrMenuCollapse.Start();
        }

        /// <summary>
        /// Runs whenever the login control shows or hides: the menu, the sync button, the user
        /// label and the sync-check timer are visible or running only while the login is hidden,
        /// and the spectrum scan becomes the default screen after login.
        /// </summary>
        public void ucLogin_VisibleChanged(object sender, EventArgs e)
        {
            btnSync.ImageIndex = 5;
            sideBarMainMenuContainer.Visible = !ucLogin.Visible;
            btnSync.Visible = !ucLogin.Visible;
            // This guard is needed because the handler can run from UpdateAccountList inside the
            // constructor, before ucScanSpectrum has been created.
            if (ucScanSpectrum != null)
            {
                ucScanSpectrum.Visible = !ucLogin.Visible;
                lblLoggedUserName.Visible = !ucLogin.Visible;
                tmrCheckSync.Enabled = !ucLogin.Visible;
            }
            lblAccountName.Text = appGlobal.localAccountName;
            // The null-conditionals leave the name and access level empty when no user is logged
            // in, so the label still gets its prefix and separator.
            lblLoggedUserName.Text = "Usuário: " + appGlobal.loginController?.loggedUser?.name + " | " + appGlobal.loginController?.loggedUser?.accessLevel;
        }

        private void btnMenu_Logoff_Click(object sender, EventArgs e)
        {
            // Log off has no separate logic; it closes the whole application like the exit button.
            btnExit_Click(sender, e);
        }

        ///<summary> // Allow program to detect changes on usb connections, to update fMain panel with status of device.
        // Source: https://learn.microsoft.com/en-us/dotnet/desktop/winforms/messaging-in-windows-forms-components?view=netframeworkdesktop-4.8
        // https://learn.microsoft.com/pt-br/windows/win32/devio/wm-devicechange?redirectedfrom=MSDN
        ///</summary>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // WM_DEVICECHANGE and the other listed messages are inspected by their WParam event
            // code; base.WndProc is always called at the end, so normal message handling goes on
            // whatever case matched.
            if (m.Msg == 0x219 || m.Msg == 0x8004 || m.Msg == 0x8003 || m.Msg == 0x18)
            {
                switch (m.WParam.ToInt32())
                {
                    case 0x8000: // Device has been plugged in (or seems to be)
                        // On arrival nothing is done if the device is already connected; otherwise
                        // it is found, connected and its serial read, and status 17 with the board
                        // serial is sent only when all three steps succeed.
                        if (!objUsbDevice.DeviceConnected())
                        {
                            if (objUsbDevice.FindDevice() > 0)
                            {
                                if (objUsbDevice.ConnectUSBDevice())
                                {
                                    if (objOptSpec.GetDeviceSerialNo(objUsbDevice))
                                    {
                                        ucScanSpectrum.DeviceStatus(17, objOptSpec.GetBoardSerialNo());
                                        ucScanMatrix.DeviceStatus(17, objOptSpec.GetBoardSerialNo());
                                    }
                                }
                            }
                        }
                        break;
                    case 0x8004: // Device removed
                        // A removal event only marks the screens with status 16 when no device can
                        // be found any more, so unplugging some other USB device leaves a
                        // connected spectrometer shown as connected.
                        if (objUsbDevice.FindDevice() <= 0)
                        {
                            ucScanSpectrum.DeviceStatus(16, "");
                            ucScanMatrix.DeviceStatus(16, "");
                        }
                        break;
                    case 0x7:    // System resources updated, maybe device was unplugged
                        // On a device-node change, a found device has its serial refreshed if
                        // already connected and a connect is then attempted as well; when none is
                        // found, both scan screens get status 16 with an empty serial.
                        if (objUsbDevice.FindDevice() > 0)
                        {
                            // Exists device connected
                            if (objUsbDevice.DeviceConnected())
                            {
                                // We are connected
                                if (objOptSpec.GetDeviceSerialNo(objUsbDevice))
                                {
                                    ucScanSpectrum.DeviceStatus(17, objOptSpec.GetBoardSerialNo());
                                    ucScanMatrix.DeviceStatus(17, objOptSpec.GetBoardSerialNo());
                                }
                            }
                            if (objUsbDevice.ConnectUSBDevice())
                            {
                                if (objOptSpec.GetDeviceSerialNo(objUsbDevice))
                                {
                                    ucScanSpectrum.DeviceStatus(17, objOptSpec.GetBoardSerialNo());
                                    ucScanMatrix.DeviceStatus(17, objOptSpec.GetBoardSerialNo());
                                }
                            }
                        }
                        else
                        {
                            ucScanSpectrum.DeviceStatus(16, "");
                            ucScanMatrix.DeviceStatus(16, "");
                        }
                        break;
                }
            }
            base.WndProc(ref m);
        }

        private void btnMenu_Scan_Matrix_Click(object sender, EventArgs e)
        {
            // Each menu handler shows its own screen and highlights its button in gray, then hides
            // the other four screens and resets their buttons to transparent; adding a screen
            // means updating all five handlers.
            ucScanMatrix.Show();
            btnMenu_Scan_Matrix.BackColor = Color.Gray;
            // Hide others tabs
            ucScanSpectrum.Hide();
            ucRegisterNutrient.Hide();
            ucRegisterMatrix.Hide();
            ucListScanHistory.Hide();
            // Restore default color
            btnMenu_Scan_Spectrum.BackColor = Color.Transparent;
            btnMenu_Register_Matrix.BackColor = Color.Transparent;
            btnMenu_Register_Nutrients.BackColor = Color.Transparent;
            btnMenu_Consult_History.BackColor = Color.Transparent;
        }

        private void btnMenu_Register_Matrix_Click(object sender, EventArgs e)
        {
            ucRegisterMatrix.Show();
            btnMenu_Register_Matrix.BackColor = Color.Gray;
            // Hide others tabs
            ucScanSpectrum.Hide();
            ucRegisterNutrient.Hide();
            ucScanMatrix.Hide();
            ucListScanHistory.Hide();
            // Restore default color
            btnMenu_Scan_Spectrum.BackColor = Color.Transparent;
            btnMenu_Scan_Matrix.BackColor = Color.Transparent;
            btnMenu_Register_Nutrients.BackColor = Color.Transparent;
            btnMenu_Consult_History.BackColor = Color.Transparent;
        }

        private void btnMenu_Scan_Spectrum_Click(object sender, EventArgs e)
        {
            ucScanSpectrum.Show();
            btnMenu_Scan_Spectrum.BackColor = Color.Gray;
            // Hide others tabs
            ucRegisterMatrix.Hide();
            ucRegisterNutrient.Hide();
            ucScanMatrix.Hide();
            ucListScanHistory.Hide();
            // Restore default color
            btnMenu_Register_Matrix.BackColor = Color.Transparent;
            btnMenu_Scan_Matrix.BackColor = Color.Transparent;
            btnMenu_Register_Nutrients.BackColor = Color.Transparent;
            btnMenu_Consult_History.BackColor = Color.Transparent;
        }

        private void btnMenu_Register_Nutrients_Click(object sender, EventArgs e)
        {
            ucRegisterNutrient.Show();
            btnMenu_Register_Nutrients.BackColor = Color.Gray;
            // Hide others tabs
            ucScanSpectrum.Hide();
            ucRegisterMatrix.Hide();
            ucScanMatrix.Hide();
            ucListScanHistory.Hide();
            // Restore default color
            btnMenu_Scan_Spectrum.BackColor = Color.Transparent;
            btnMenu_Register_Matrix.BackColor = Color.Transparent;
            btnMenu_Scan_Matrix.BackColor = Color.Transparent;
            btnMenu_Consult_History.BackColor = Color.Transparent;
        }

        private void btnMenu_Consult_History_Click(object sender, EventArgs e)
        {
            ucListScanHistory.Show();
            btnMenu_Consult_History.BackColor = Color.Gray;
            // Hide others tabs
            ucScanSpectrum.Hide();
            ucRegisterMatrix.Hide();
            ucScanMatrix.Hide();
            ucRegisterNutrient.Hide();
            // Restore default color
            btnMenu_Scan_Spectrum.BackColor = Color.Transparent;
            btnMenu_Register_Matrix.BackColor = Color.Transparent;
            btnMenu_Scan_Matrix.BackColor = Color.Transparent;
            btnMenu_Register_Nutrients.BackColor = Color.Transparent;
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the sync window closes; a form shown modally is not disposed
            // on close, so it is disposed here explicitly.
            fSync sync = new fSync(appGlobal);
            sync.ShowDialog();
            sync.Dispose();
        }

        private async void tmrCheckSync_Tick(object sender, EventArgs e)
        {
            // The check runs only for a local login, and a failed API authentication skips the
            // whole tick silently, leaving the previous sync message and flag as they were.
            if (appGlobal.loginController.IsLoggedInLocal)
            {
                if (await appGlobal.ApiAuthenticate())
                {
                    // The sync message is recomputed only when the remote-to-local sync reports a
                    // positive result.
                    if (await appGlobal.appController.SyncRemoteToLocal() > 0)
                    {
                        var lastSync = appGlobal.appController.GetLastSyncIntervalInDays();
                        // When the app is inactive or its license is not OK, the day count is
                        // ignored and a configuration-error sync is always requested.
                        if (appGlobal.appController.appActive == true && appGlobal.appController.appLicenseOk == true)
                        {
                            switch (lastSync)
                            {
                                case -2:
                                    appGlobal.syncMessage = "Sincronização necessária para ajustar as configurações de nova instalação.";
                                    appGlobal.syncRequest = true;
                                    break;
                                case -1:
                                    appGlobal.syncMessage = "Sincronize para ajustar erros de configuração do sistema.";
                                    appGlobal.syncRequest = true;
                                    break;
                                // Exactly 15 days asks for a sync to continue and anything above
                                // 15 asks for one for preventive maintenance; both set
                                // syncRequest, for example lastSync = 20 gives the maintenance
                                // message with syncRequest true.
                                case 15:
                                    appGlobal.syncMessage = "Sincronização necessária para continuar.";
                                    appGlobal.syncRequest = true;
                                    break;
                                default:
                                    if (lastSync > 15)
                                    {
                                        appGlobal.syncMessage = "Sincronização necessária para manutenção preventiva.";
                                        appGlobal.syncRequest = true;
                                    }
                                    else
                                    {
                                        // Days before the limit are counted down, e.g. lastSync = 10
                                        // gives "agendada para 5 dias" and leaves syncRequest
                                        // false. Values 0 to 14 give 15 down to 1 days.
                                        appGlobal.syncMessage = "Sincronização agendada para " + (15 - lastSync).ToString() + " dias.";
                                        appGlobal.syncRequest = false;
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            appGlobal.syncMessage = "Sincronize para ajustar erros de configuração do sistema.";
                            appGlobal.syncRequest = true;
                        }
                    }
                }
                else
                {
                    // No internet connection for sync.
                }
            }
        }

        private void fMain_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void btnWaveTool_Click(object sender, EventArgs e)
        {
            // The wave tool opens as a modal dialog and is disposed after it closes, the same
            // pattern as the sync window.
            fWaveTool waveTool = new fWaveTool();
            waveTool.ShowDialog();
            waveTool.Dispose();
        }

        /// <summary>
        /// Shows or hides the wave tool button; it is the only member of this form that changes
        /// that button's visibility.
        /// </summary>
        public void setSupportAccess(bool value)
        {
            btnWaveTool.Visible = value;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container (timers, tooltip and image list) before
            // the base class disposes the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
