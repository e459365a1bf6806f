/*
 * Shows the login screen and routes its actions into the shared GlobalController. Login connects
 * to the local database of the account chosen in the combo box and authenticates locally through
 * loginController. On success it hides the control and sets support access on the main form from
 * the user's access level. The add-account link gets an API token from the typed credentials,
 * fetches the user's remote accounts and opens fAddAccount; closing that form refills the combo
 * box through UpdateAccountList. The cloud-sync button repeats local authentication with syncApp
 * set, then authenticates online and pulls remote data to local. All feedback goes through
 * statusMessage, which shows or hides the status label.
 */
using PowerScan.Api;
using PowerScan.Api.Request;
using PowerScan.Controllers;
using PowerScan.Properties;
using PowerScan.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;


namespace PowerScan.Views
{
   public  class ucLogin : UserControl
    {


        /// <summary>
        /// Injected through the constructor and shared with the rest of the app; every handler
        /// reaches the database, loginController, mainForm and the API token through it.
        /// </summary>
        private GlobalController globalController;
        /// <summary>
        /// Created once in the constructor and refilled with the current email and password on each
        /// add-account click before it is sent for a token.
        /// </summary>
        private Api_LoginRequest loginRequest;

        /// <summary>
        /// Owns the designer components created with it, such as imgList16x_blue; Dispose releases
        /// them together.
        /// </summary>
        private IContainer components;
        private Guna.UI2.WinForms.Guna2CustomGradientPanel pnlBackground;
        private PictureBox imgLogo;
        private Guna.UI2.WinForms.Guna2ShadowPanel pnlLogin;
        private Button btnLogin;
        private CheckBox chbSaveLogin;
        private TextBox txtPassword;
        private TextBox txtEmail;
        private LinkLabel lnkForgotPwd;
        private ComboBox cmbSelectAccount;
        private LinkLabel lnkAddAccount;
        private Button btnShowPassword;
        private Label lblLoginTitle;
        private LinkLabel lnkOnlineHelp;
        private Label lblPowerNir;
        private Label lblStatusMessage;
        private Guna.UI2.WinForms.Guna2ProgressIndicator prgIndicator;
        private ImageList imgList16x_blue;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Button btnSyncCloud;

        public ucLogin(GlobalController globalController)
        {
            InitializeComponent();
            // Turns on user painting with optimized double buffering so the gradient background
            // and shadow panel redraw without flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.globalController = globalController;
            loginRequest = new Api_LoginRequest();

            // Preenche email e senha salvos em cache
            if (globalController.savedCredentials != null)
            {
                // Restores the fields only when a saved email is non-empty, so an object holding
                // an empty email leaves the form blank and the checkbox unchecked.
                if(globalController?.savedCredentials?.email?.Length > 0)
                {
                    // Must come first: assigning txtEmail fires txtEmail_TextChanged, which clears
                    // the password and unchecks the box, so the two lines below would be wiped if
                    // they ran earlier.
                    txtEmail.Text = globalController.savedCredentials.email;
                    txtPassword.Text = globalController.savedCredentials.password;
                    chbSaveLogin.Checked = true;
                }
            }
        }

        private void frameLogin_Resize(object sender, EventArgs e)
        {


        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Clearing the status here also hides the label through the statusMessage setter.
            this.statusMessage = null;

            // An empty combo box means UpdateAccountList found no local accounts, so there is no
            // database to connect to.
            if(cmbAccounts.Items.Count > 0)
            {
                if(txtEmail.Text.Length > 8 && txtPassword.Text.Length > 4)
                {

                    this.statusMessage = "Autenticando...";

                    // Connects to the database named by the selected account text; InitUserContext
                    // must then run on dbUserContext before AuthLocal can query users.
                    if (globalController.ConnectLocalAccount(cmbAccounts.Text))
                    {
                        globalController.loginController.InitUserContext(globalController.dbUserContext);

                        // syncApp is false here; btnSyncCloud_Click runs the same call with
                        // syncApp true.
                        bool authOK = globalController.loginController.AuthLocal(email: txtEmail.Text,
                                                                        password: txtPassword.Text,
                                                                        saveLogin: chbSaveLogin.Checked,
                                                                        syncApp: false);
                        if (authOK)
                        {
                            // Stores the account name only after authentication succeeds, so a
                            // failed attempt leaves the previous value in place.
                            globalController.localAccountName = cmbAccounts.Text;

                            // Only the exact access level "Suporte" enables support access; any
                            // other value, or a null user, disables it.
                            if(globalController?.loginController?.loggedUser?.accessLevel == "Suporte")
                            {
                                globalController?.mainForm?.setSupportAccess(true);
                            }else
                            {
                                globalController?.mainForm?.setSupportAccess(false);
                            }

                            // Hiding the control is the only success signal this method gives;
                            // whatever hosts it has to react to the visibility change.
                            this.Visible = false;
                        }
                        else
                        {
                            // On failure loginController supplies the reason, so its message text
                            // controls what the user sees.
                            this.statusMessage = globalController.loginController.loginStatusMessage;
                        }

                    }
                    else
                    {
                        this.statusMessage = "Falha na conexão à base de dados. Verifique novamente ou contate o suporte.";
                    }

                }else
                {
                    MessageBox.Show("Preencha o E-mail e/ou senha.",
                                    "Login",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    txtEmail.Focus();
                }
            }else
            {
                this.statusMessage = "Nenhuma conta disponível. Clique em adicionar conta";
            }

            // Runs on every path, including the validation failures, so the indicator never stays
            // on after a login attempt.
            prgIndicator.Visible = false;
            prgIndicator.Enabled = false;
        }

        /// <summary>
        /// async void on the UI thread: while the awaits below are pending, a second click runs
        /// this handler again, and the Tag flag is what turns that click away.
        /// </summary>
        private async void lnkAddAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Tag holds "0" when free and "1" while a request is running; null is treated as
                // free, in case nothing has set the Tag yet.
                switch (lnkAddAccount.Tag)
                {
                    case null:
                    case "0":   // 0 = Liberado; 1 = Ocupado;

                        lnkAddAccount.Tag = "1";  // Flag anti-clique simultâneo

                        prgIndicator.Visible = true;
                        prgIndicator.Enabled = true;                        
                        this.statusMessage = "Autenticando... Augarde.";

                        loginRequest.email = txtEmail.Text;
                        loginRequest.password = txtPassword.Text;


                        // Accepts any non-empty pair, a looser rule than btnLogin_Click's length
                        // check.
                        if ((loginRequest.email.Length > 0) && (loginRequest.password.Length > 0))
                        {
                            if (globalController.loginController == null)
                            {
                                throw new Exception("Login controller não inicializado");
                            }

                            // A null token turns into an exception on the next line, which the
                            // catch below turns into a status message and log entries.
                            string? authToken = await globalController.loginController.GetAuthTokenApi(loginRequest);

                            string token = authToken ?? throw new Exception("Falha ao gerar token de autenticação. Tente novamente ou contate o suporte.");

                            // The token's length picks the outcome. Up to 100 characters is
                            // treated as a failure, and loginController's message is shown. From
                            // 101 to 500 characters the text is taken to be a WebApi error message
                            // and shown as the status. Above 500 it is taken as a real token. For
                            // example, a 300-character string is displayed, not stored.
                            if (token.Length > 100)   // Sucesso
                            {
                                if (token.Length > 500)
                                {
                                    // Stored globally before the account list request, so
                                    // GetUserAccountList and later API calls can use it.
                                    globalController.apiToken = token;
                                    this.statusMessage = null;
                                    prgIndicator.Visible = false;
                                    prgIndicator.Enabled = false;

                                    List<Api_AccountList>? accountApiList = await globalController.loginController.GetUserAccountList();

                                    if(accountApiList != null)
                                    {
                                        // The dialog receives the token, the remote list and the
                                        // local accounts together with the controller.
                                        fAddAccount fAddAccount = new fAddAccount(globalController.loginController, token, accountApiList, globalController.localAccountsList);
                                        // Subscribed before ShowDialog so the combo box refresh
                                        // runs when the dialog closes, before Dispose.
                                        fAddAccount.FormClosed += fAddAccount_FormClosed;

                                        fAddAccount.ShowDialog();
                                        fAddAccount.Dispose();
                                    }else
                                    {
                                        MessageBox.Show("Não há contas disponíveis para este usuário.",
                                                        "Adicionar conta",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Warning);
                                        txtEmail.Focus();
                                    }

                                }
                                else
                                {
                                    // In this length range the token string is displayed as the
                                    // status text.
                                    this.statusMessage = token;   // Exibe mensagem de erro do WebApi em Status Message
                                }
                            }
                            else
                            {
                                this.statusMessage = globalController.loginController.loginStatusMessage;
                            }

                        }
                        else
                        {
                            MessageBox.Show("Digite o email e a senha corretamente",
                                            "Adicionar conta",
                                                                                   MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            txtEmail.Focus();
                        }

                        // Normal exit from the busy branch: hide the indicator and set Tag back to
                        // "0" so the link accepts clicks again.
                        prgIndicator.Visible = false;
                        prgIndicator.Enabled = false;
                        lnkAddAccount.Tag = "0"; // Desbloqueia Link

                        break;

                    // Any Tag other than null or "0", in practice "1", means a request is still
                    // running.
                    default: // Ocupado.

                        MessageBox.Show("Aguarde..",
                                        "Adicionar conta",
                                                               MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                        break;
                }
            }
            catch (Exception ex)
            {
                // Each failure is logged in three entries (message, stack trace, controller
                // status), and the indicator and click flag are reset so the link still works
                // after an error.
                this.statusMessage = "Exception! Não foi possível autenticar. Tente novamente ou contate o suporte.";
                await LogService.ErrorLogMessage("Auth Exception em Add Account. Message: " + ex.Message);
                await LogService.ErrorLogMessage("Auth Exception em AddAccount. StackTrace: " + ex.StackTrace);
                await LogService.ErrorLogMessage("Auth Exception em AddAccount. Login Message Status: " + globalController?.loginController?.loginStatusMessage);
                prgIndicator.Visible = false;
                prgIndicator.Enabled = false;
                lnkAddAccount.Tag = "0"; // Desbloqueia Link
            }
            
        }

        [
        System.ComponentModel.Bindable(true)]
        public string password
        {
            // The password and email properties read and write the text boxes directly and have no
            // storage of their own.
            set { txtPassword.Text = value; }
            get { return txtPassword.Text; }

        }

        [
        System.ComponentModel.Bindable(true)]
        public string email
        {
            set { txtEmail.Text = value; }
            get { return txtEmail.Text; }

        }

        [
        System.ComponentModel.Bindable(true)]
        public string statusMessage
        {
            // WinForms returns an empty Text when null is assigned, so assigning null or "" hides
            // the label and any other text shows it.
            set {
                lblStatusMessage.Text = value;
                if (lblStatusMessage.Text.Length > 0)
                {
                    lblStatusMessage.Visible = true;
                }else
                {
                    lblStatusMessage.Visible = false;
                }
            }
            get { return lblStatusMessage.Text; }

        }

        [
        System.ComponentModel.Bindable(true)]
        public ComboBox cmbAccounts
        {
            // The setter only reassigns the field; the combo box that InitializeComponent placed
            // in pnlLogin stays on screen.
            set { cmbSelectAccount = value; }
            get { return cmbSelectAccount; }

        }

        /// <summary>
        /// Rebuilds the combo box from loginController.GetLocalAccounts. It is called from
        /// fAddAccount_FormClosed so accounts added there appear at once.
        /// </summary>
        public void UpdateAccountList()
        {


            // With no loginController the list is left as it was, not cleared.
            if (globalController.loginController != null)
            {
                // Recupera cada conta local
                List<Account> tmpList = globalController.loginController.GetLocalAccounts();

                // Cleared before refilling so repeated calls never duplicate entries.
                this.cmbAccounts.Items.Clear();

                // Itera contas recuperadas no banco de dados para popular a combobox
                if (tmpList.Count > 0)
                {
                    for (int i = 0; i < tmpList.Count; i++)
                    {
                        this.cmbAccounts.Items.Add(tmpList[i].accountName);
                    }

                    // Selecting index 0 gives the login handlers an account text right away. With
                    // an empty list nothing is selected, and both login paths report that no
                    // account is available.
                    cmbSelectAccount.SelectedIndex = 0;  // Seleciona o primeiro item instertido
                }
            }
        }

        /// <summary>
        /// Public so fAddAccount's FormClosed event can be wired from lnkAddAccount_LinkClicked; it
        /// clears stale status text before refreshing.
        /// </summary>
        public void fAddAccount_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.statusMessage = null;
            UpdateAccountList();  // Atualiza itens da combobox
            txtEmail.Focus();
        }

        /// <summary>
        /// Toggles masking with Tag and ImageIndex together. Tag "0" means the password is hidden
        /// and image 0 (eye) is shown; Tag "1" means it is visible and image 1 (hide) is shown.
        /// </summary>
        private void btnShowPassword_Click(object sender, EventArgs e)
        {
            if (btnShowPassword.Tag == "0")
            {
                txtPassword.UseSystemPasswordChar = false;
                // new char() is '\0', which turns off PasswordChar masking so the text shows
                // plainly.
                txtPassword.PasswordChar = new char();
                btnShowPassword.Tag = "1";
                btnShowPassword.ImageIndex = 1;             // Ocultar
            }
            else
            {
                // Restores the bullet mask set in InitializeComponent along with the system
                // password character.
                txtPassword.PasswordChar = '\u25CF';     // Bullet special chart
                txtPassword.UseSystemPasswordChar = true;
                btnShowPassword.Tag = "0";
                btnShowPassword.ImageIndex = 0;             // Mostrar
            }
        }

        /// <summary>
        /// Enter in the email field moves on to the password, and Enter there submits, giving
        /// keyboard-only login.
        /// </summary>
        private void txtEmail_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                txtPassword.Focus();
            }
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Calls the click handler directly, so the same validation and status handling
                // apply as for the button.
                btnLogin_Click(sender, e);
            }
        }

        /// <summary>
        /// Any edit to the email, including the constructor's restore of the saved email, unchecks
        /// "remember" and empties the password so credentials from one email are never kept under
        /// another.
        /// </summary>
        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            chbSaveLogin.Checked = false;
            txtPassword.Clear();
        }

        private void txtEmail_Click(object sender, EventArgs e)
        {
            // Selecting everything on click lets a single keystroke replace the whole email.
            txtEmail.SelectAll();
        }

        /// <summary>
        /// This is the same local authentication as login, but with syncApp set, followed by an
        /// online authentication and a remote-to-local sync.
        /// </summary>
        private async void btnSyncCloud_Click(object sender, EventArgs e)
        {
            
            // The button is disabled for the whole run, and re-enabled at the end, so the awaits
            // below cannot overlap with a second click.
            statusMessage = null;
            btnSyncCloud.Enabled = false;
            prgIndicator.Show();
            prgIndicator.Visible = true;

            if (cmbAccounts.Items.Count > 0)
            {
                if (globalController.ConnectLocalAccount(cmbAccounts.Text))
                {
                    // The account selector is locked once the connection succeeds, so the
                    // selection cannot change while authentication and sync use that database.
                    cmbAccounts.Enabled = false;

                    globalController.loginController.InitUserContext(globalController.dbUserContext);

                    bool authOK = globalController.loginController.AuthLocal(email: txtEmail.Text,
                                                                    password: txtPassword.Text,
                                                                    saveLogin: chbSaveLogin.Checked,
                                                                    syncApp: true);
                    if (authOK)
                    {
                       // Online authentication comes after local success. When it returns false no
                       // sync is tried and the status set above is left as it is.
                       if (await globalController?.ApiAuthenticate())  // Necessita de internet
                       {
                        int syncResult = await globalController?.appController.SyncRemoteToLocal();

                        // A positive result from SyncRemoteToLocal counts as success; zero or a
                        // negative value reports failure.
                        if(syncResult > 0)
                        {
                            statusMessage = "Sincronização realizada com sucesso!";
                        }else
                        {
                            statusMessage = "Falha ao sincronizar contas. Verifique a conexão com a internet e tente novamente.";
                        }
                       }

                    }
                    else
                    {
                        this.statusMessage = globalController.loginController.loginStatusMessage;
                    }

                }
                else
                {
                    MessageBox.Show("Preencha o E-mail e/ou senha.",
                                    "Login",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    txtEmail.Focus();
                }
            }
            else
            {
                this.statusMessage = "Nenhuma conta disponível. Clique em adicionar conta";
            }

            // Runs on all paths, hiding the indicator and re-enabling the button.
            prgIndicator.Hide();
            prgIndicator.Visible = false;
            btnSyncCloud.Enabled = true;
        }

        private void ucLogin_Paint(object sender, PaintEventArgs e)
        {
            // Set on every paint, though InitializeComponent already sets DoubleBuffered to true.
            DoubleBuffered = true;
        }

        /// <summary>
        /// Disposes the designer container and its ImageList, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a three-column table (25%, 50%, 25%) centres pnlLogin in the middle
        /// column, with the status label below it and the logo panel on the right. It sets the
        /// starting Tag values of "0" that the show-password and add-account handlers rely on, and
        /// loads the image list whose indexes 0, 1 and 2 (eye, hide, cloud) the buttons use. It
        /// also wires every event handler in this class.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges1 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges2 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucLogin));
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges3 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            pnlBackground = new Guna.UI2.WinForms.Guna2CustomGradientPanel();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblStatusMessage = new Label();
            pnlLogin = new Guna.UI2.WinForms.Guna2ShadowPanel();
            btnSyncCloud = new Button();
            imgList16x_blue = new ImageList(components);
            prgIndicator = new Guna.UI2.WinForms.Guna2ProgressIndicator();
            lnkOnlineHelp = new LinkLabel();
            lnkAddAccount = new LinkLabel();
            btnShowPassword = new Button();
            lblLoginTitle = new Label();
            lnkForgotPwd = new LinkLabel();
            cmbSelectAccount = new ComboBox();
            btnLogin = new Button();
            chbSaveLogin = new CheckBox();
            txtPassword = new TextBox();
            txtEmail = new TextBox();
            panel1 = new Panel();
            imgLogo = new PictureBox();
            lblPowerNir = new Label();
            pnlBackground.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            pnlLogin.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)imgLogo).BeginInit();
            SuspendLayout();
            // 
            // pnlBackground
            // 
            pnlBackground.AutoSize = true;
            pnlBackground.Controls.Add(tableLayoutPanel1);
            pnlBackground.CustomizableEdges = customizableEdges1;
            pnlBackground.Dock = DockStyle.Fill;
            pnlBackground.FillColor = Color.IndianRed;
            pnlBackground.FillColor2 = Color.IndianRed;
            pnlBackground.FillColor3 = Color.IndianRed;
            pnlBackground.FillColor4 = Color.FromArgb(49, 122, 190);
            pnlBackground.Location = new Point(0, 0);
            pnlBackground.Name = "pnlBackground";
            pnlBackground.ShadowDecoration.CustomizableEdges = customizableEdges2;
            pnlBackground.Size = new Size(1035, 647);
            pnlBackground.TabIndex = 5;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.Controls.Add(lblStatusMessage, 1, 2);
            tableLayoutPanel1.Controls.Add(pnlLogin, 1, 1);
            tableLayoutPanel1.Controls.Add(panel1, 2, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 10.384615F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 89.61539F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 41F));
            tableLayoutPanel1.Size = new Size(1035, 647);
            tableLayoutPanel1.TabIndex = 10;
            // 
            // lblStatusMessage
            // 
            lblStatusMessage.BackColor = Color.Transparent;
            lblStatusMessage.Dock = DockStyle.Fill;
            lblStatusMessage.Font = new Font("Nunito Sans", 8F, FontStyle.Bold, GraphicsUnit.Point);
            lblStatusMessage.ForeColor = Color.Gainsboro;
            lblStatusMessage.Location = new Point(261, 563);
            lblStatusMessage.Name = "lblStatusMessage";
            lblStatusMessage.Size = new Size(511, 42);
            lblStatusMessage.TabIndex = 0;
            lblStatusMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlLogin
            // 
            pnlLogin.Anchor = AnchorStyles.None;
            pnlLogin.BackColor = Color.Transparent;
            pnlLogin.Controls.Add(btnSyncCloud);
            pnlLogin.Controls.Add(prgIndicator);
            pnlLogin.Controls.Add(lnkOnlineHelp);
            pnlLogin.Controls.Add(lnkAddAccount);
            pnlLogin.Controls.Add(btnShowPassword);
            pnlLogin.Controls.Add(lblLoginTitle);
            pnlLogin.Controls.Add(lnkForgotPwd);
            pnlLogin.Controls.Add(cmbSelectAccount);
            pnlLogin.Controls.Add(btnLogin);
            pnlLogin.Controls.Add(chbSaveLogin);
            pnlLogin.Controls.Add(txtPassword);
            pnlLogin.Controls.Add(txtEmail);
            pnlLogin.FillColor = Color.White;
            pnlLogin.Location = new Point(306, 100);
            pnlLogin.MinimumSize = new Size(420, 420);
            pnlLogin.Name = "pnlLogin";
            pnlLogin.Radius = 5;
            pnlLogin.ShadowColor = Color.Black;
            pnlLogin.Size = new Size(420, 420);
            pnlLogin.TabIndex = 1;
            // 
            // btnSyncCloud
            // 
            btnSyncCloud.Cursor = Cursors.Hand;
            btnSyncCloud.FlatStyle = FlatStyle.Flat;
            btnSyncCloud.ForeColor = Color.Transparent;
            btnSyncCloud.ImageIndex = 2;
            btnSyncCloud.ImageList = imgList16x_blue;
            btnSyncCloud.Location = new Point(365, 96);
            btnSyncCloud.Name = "btnSyncCloud";
            btnSyncCloud.Size = new Size(38, 23);
            btnSyncCloud.TabIndex = 12;
            btnSyncCloud.Tag = "0";
            btnSyncCloud.UseVisualStyleBackColor = true;
            btnSyncCloud.Click += btnSyncCloud_Click;
            // 
            // imgList16x_blue
            // 
            imgList16x_blue.ColorDepth = ColorDepth.Depth32Bit;
            imgList16x_blue.ImageStream = (ImageListStreamer)resources.GetObject("imgList16x_blue.ImageStream");
            imgList16x_blue.TransparentColor = Color.Transparent;
            imgList16x_blue.Images.SetKeyName(0, "Eye_16px.png");
            imgList16x_blue.Images.SetKeyName(1, "Hide_16px.png");
            imgList16x_blue.Images.SetKeyName(2, "cloud_sync_16px.png");
            // 
            // prgIndicator
            // 
            prgIndicator.Anchor = AnchorStyles.Right;
            prgIndicator.AutoStart = true;
            prgIndicator.Enabled = false;
            prgIndicator.Location = new Point(199, 319);
            prgIndicator.Name = "prgIndicator";
            prgIndicator.ShadowDecoration.CustomizableEdges = customizableEdges3;
            prgIndicator.Size = new Size(39, 46);
            prgIndicator.TabIndex = 11;
            prgIndicator.Visible = false;
            // 
            // lnkOnlineHelp
            // 
            lnkOnlineHelp.AutoSize = true;
            lnkOnlineHelp.Cursor = Cursors.Hand;
            lnkOnlineHelp.LinkColor = Color.CadetBlue;
            lnkOnlineHelp.Location = new Point(285, 372);
            lnkOnlineHelp.Name = "lnkOnlineHelp";
            lnkOnlineHelp.Size = new Size(87, 20);
            lnkOnlineHelp.TabIndex = 10;
            lnkOnlineHelp.TabStop = true;
            lnkOnlineHelp.Text = "Ajuda online";
            lnkOnlineHelp.Visible = false;
            // 
            // lnkAddAccount
            // 
            lnkAddAccount.AutoSize = true;
            lnkAddAccount.Cursor = Cursors.Hand;
            lnkAddAccount.LinkColor = Color.CadetBlue;
            lnkAddAccount.Location = new Point(165, 372);
            lnkAddAccount.Name = "lnkAddAccount";
            lnkAddAccount.Size = new Size(105, 20);
            lnkAddAccount.TabIndex = 9;
            lnkAddAccount.TabStop = true;
            lnkAddAccount.Tag = "0";
            lnkAddAccount.Text = "Adicionar conta";
            lnkAddAccount.LinkClicked += lnkAddAccount_LinkClicked;
            // 
            // btnShowPassword
            // 
            btnShowPassword.Cursor = Cursors.Hand;
            btnShowPassword.FlatStyle = FlatStyle.Flat;
            btnShowPassword.ForeColor = Color.Transparent;
            btnShowPassword.ImageIndex = 0;
            btnShowPassword.ImageList = imgList16x_blue;
            btnShowPassword.Location = new Point(365, 149);
            btnShowPassword.Name = "btnShowPassword";
            btnShowPassword.Size = new Size(38, 23);
            btnShowPassword.TabIndex = 8;
            btnShowPassword.Tag = "0";
            btnShowPassword.UseVisualStyleBackColor = true;
            btnShowPassword.Click += btnShowPassword_Click;
            // 
            // lblLoginTitle
            // 
            lblLoginTitle.AutoSize = true;
            lblLoginTitle.Font = new Font("Nunito Sans", 13F, FontStyle.Bold, GraphicsUnit.Point);
            lblLoginTitle.Location = new Point(172, 35);
            lblLoginTitle.Name = "lblLoginTitle";
            lblLoginTitle.Size = new Size(66, 26);
            lblLoginTitle.TabIndex = 7;
            lblLoginTitle.Text = "LOGIN";
            // 
            // lnkForgotPwd
            // 
            lnkForgotPwd.AutoSize = true;
            lnkForgotPwd.Cursor = Cursors.Hand;
            lnkForgotPwd.LinkColor = Color.CadetBlue;
            lnkForgotPwd.Location = new Point(42, 372);
            lnkForgotPwd.Name = "lnkForgotPwd";
            lnkForgotPwd.Size = new Size(108, 20);
            lnkForgotPwd.TabIndex = 6;
            lnkForgotPwd.TabStop = true;
            lnkForgotPwd.Text = "Esqueci a senha";
            lnkForgotPwd.Visible = false;
            // 
            // cmbSelectAccount
            // 
            cmbSelectAccount.Cursor = Cursors.Hand;
            cmbSelectAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSelectAccount.FormattingEnabled = true;
            cmbSelectAccount.Location = new Point(71, 222);
            cmbSelectAccount.Name = "cmbSelectAccount";
            cmbSelectAccount.Size = new Size(288, 26);
            cmbSelectAccount.TabIndex = 5;
            // 
            // btnLogin
            // 
            btnLogin.BackColor = Color.IndianRed;
            btnLogin.Cursor = Cursors.Hand;
            btnLogin.FlatAppearance.BorderSize = 0;
            btnLogin.FlatAppearance.MouseDownBackColor = Color.FromArgb(64, 64, 64);
            btnLogin.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            btnLogin.FlatStyle = FlatStyle.Flat;
            btnLogin.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            btnLogin.ForeColor = Color.White;
            btnLogin.Location = new Point(71, 272);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(288, 36);
            btnLogin.TabIndex = 3;
            btnLogin.Text = "ENTRAR";
            btnLogin.UseVisualStyleBackColor = false;
            btnLogin.Click += btnLogin_Click;
            // 
            // chbSaveLogin
            // 
            chbSaveLogin.AutoSize = true;
            chbSaveLogin.Cursor = Cursors.Hand;
            chbSaveLogin.Font = new Font("Nunito Sans", 8F, FontStyle.Regular, GraphicsUnit.Point);
            chbSaveLogin.Location = new Point(71, 178);
            chbSaveLogin.Name = "chbSaveLogin";
            chbSaveLogin.Size = new Size(96, 20);
            chbSaveLogin.TabIndex = 2;
            chbSaveLogin.Text = "lembrar senha";
            chbSaveLogin.UseVisualStyleBackColor = true;
            // 
            // txtPassword
            // 
            txtPassword.Cursor = Cursors.Hand;
            txtPassword.Location = new Point(71, 146);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '\u25CF';
            txtPassword.Size = new Size(288, 26);
            txtPassword.TabIndex = 1;
            txtPassword.KeyPress += txtPassword_KeyPress;
            // 
            // txtEmail
            // 
            txtEmail.CharacterCasing = CharacterCasing.Lower;
            txtEmail.Cursor = Cursors.Hand;
            txtEmail.Location = new Point(71, 96);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(288, 26);
            txtEmail.TabIndex = 0;
            txtEmail.Click += txtEmail_Click;
            txtEmail.TextChanged += txtEmail_TextChanged;
            txtEmail.KeyPress += txtEmail_KeyPress;
            // 
            // panel1
            // 
            panel1.Controls.Add(imgLogo);
            panel1.Controls.Add(lblPowerNir);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(778, 398);
            panel1.Name = "panel1";
            panel1.Size = new Size(254, 162);
            panel1.TabIndex = 0;
            // 
            // imgLogo
            // 
            imgLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            imgLogo.BackColor = Color.Transparent;
            imgLogo.Image = Resources.dalvibex_256px;
            imgLogo.Location = new Point(126, 50);
            imgLogo.Name = "imgLogo";
            imgLogo.Size = new Size(70, 62);
            imgLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            imgLogo.TabIndex = 0;
            imgLogo.TabStop = false;
            // 
            // lblPowerNir
            // 
            lblPowerNir.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblPowerNir.AutoSize = true;
            lblPowerNir.BackColor = Color.Transparent;
            lblPowerNir.Font = new Font("Nunito Sans", 15F, FontStyle.Bold, GraphicsUnit.Point);
            lblPowerNir.ForeColor = Color.White;
            lblPowerNir.Location = new Point(89, 115);
            lblPowerNir.Name = "lblPowerNir";
            lblPowerNir.Size = new Size(147, 29);
            lblPowerNir.TabIndex = 8;
            lblPowerNir.Text = "POWERSCAN";
            // 
            // ucLogin
            // 
            AutoScaleDimensions = new SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlBackground);
            DoubleBuffered = true;
            Font = new Font("Nunito Sans", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Margin = new Padding(3, 4, 3, 4);
            MinimumSize = new Size(1035, 647);
            Name = "ucLogin";
            Size = new Size(1035, 647);
            Paint += ucLogin_Paint;
            Resize += frameLogin_Resize;
            pnlBackground.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            pnlLogin.ResumeLayout(false);
            pnlLogin.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)imgLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
