namespace PowerScan
{
    partial class fMain
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges1 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges2 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges3 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges4 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            pnlHeader = new Guna.UI2.WinForms.Guna2CustomGradientPanel();
            lblLoggedUserName = new Label();
            btnSync = new Button();
            imgList24x_White = new ImageList(components);
            btnMinimize = new Button();
            btnMaximize = new Button();
            btnExit = new Button();
            lblPowerNIR = new Label();
            pnlFooter = new Guna.UI2.WinForms.Guna2CustomGradientPanel();
            lblAppVersion = new Label();
            sideBarMainMenuContainer = new FlowLayoutPanel();
            pnlLogoHeader = new Panel();
            lblAccountName = new Label();
            imgLogo = new PictureBox();
            pnlMenuScan_Container = new Panel();
            btnMenu_Scan_Matrix = new Button();
            btnMenu_Scan_Spectrum = new Button();
            btnMenu_Scan = new Button();
            pnlMenu_Register_Container = new Panel();
            btnMenu_Register_Nutrients = new Button();
            btnMenu_Register_Matrix = new Button();
            btnMenu_Register = new Button();
            pnlMenu_Consult_Container = new Panel();
            btnMenu_Consult_History = new Button();
            btnMenu_Consult = new Button();
            btnWaveTool = new Button();
            btnMenu_Logoff = new Button();
            pnlBody = new Panel();
            tmrTransitionSideBar = new System.Windows.Forms.Timer(components);
            tmrMenuCollapse = new System.Windows.Forms.Timer(components);
            tmrCheckSync = new System.Windows.Forms.Timer(components);
            pnlHeader.SuspendLayout();
            pnlFooter.SuspendLayout();
            sideBarMainMenuContainer.SuspendLayout();
            pnlLogoHeader.SuspendLayout();
            pnlMenuScan_Container.SuspendLayout();
            pnlMenu_Register_Container.SuspendLayout();
            pnlMenu_Consult_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgLogo).BeginInit();
            SuspendLayout();
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = Color.Transparent;
            pnlHeader.Controls.Add(lblPowerNIR);
            pnlHeader.Controls.Add(lblLoggedUserName);
            pnlHeader.Controls.Add(btnSync);
            pnlHeader.Controls.Add(btnMinimize);
            pnlHeader.Controls.Add(btnMaximize);
            pnlHeader.Controls.Add(btnExit);
            pnlHeader.CustomizableEdges = customizableEdges1;
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.FillColor = Color.IndianRed;
            pnlHeader.FillColor2 = Color.IndianRed;
            pnlHeader.FillColor3 = Color.IndianRed;
            pnlHeader.FillColor4 = Color.FromArgb(49, 122, 190);
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.ShadowDecoration.CustomizableEdges = customizableEdges2;
            pnlHeader.Size = new Size(1280, 40);
            pnlHeader.TabIndex = 0;
            pnlHeader.MouseDown += pnlHeader_MouseDown;
            // 
            // lblLoggedUserName
            // 
            lblLoggedUserName.BackColor = Color.Transparent;
            lblLoggedUserName.Dock = DockStyle.Right;
            lblLoggedUserName.ForeColor = Color.White;
            lblLoggedUserName.Location = new Point(830, 0);
            lblLoggedUserName.Name = "lblLoggedUserName";
            lblLoggedUserName.Size = new Size(300, 40);
            lblLoggedUserName.TabIndex = 5;
            lblLoggedUserName.TextAlign = ContentAlignment.MiddleRight;
            lblLoggedUserName.Visible = false;
            // 
            // btnSync
            // 
            btnSync.BackColor = Color.Transparent;
            btnSync.Cursor = Cursors.Hand;
            btnSync.Dock = DockStyle.Right;
            btnSync.FlatAppearance.BorderSize = 0;
            btnSync.FlatStyle = FlatStyle.Flat;
            btnSync.ForeColor = Color.White;
            btnSync.Location = new Point(1130, 0);
            btnSync.Name = "btnSync";
            btnSync.Size = new Size(40, 40);
            btnSync.ImageIndex = 5;
            btnSync.ImageList = imgList24x_White;
            btnSync.TabIndex = 4;
            btnSync.UseVisualStyleBackColor = false;
            btnSync.Visible = false;
            btnSync.Click += btnSync_Click;
            // 
            // imgList24x_White
            // 
            imgList24x_White.ColorDepth = ColorDepth.Depth32Bit;
            imgList24x_White.ImageStream = (ImageListStreamer)resources.GetObject("imgList24x_White.ImageStream");
            imgList24x_White.TransparentColor = Color.Transparent;
            imgList24x_White.Images.SetKeyName(0, "Scan_24px.png");
            imgList24x_White.Images.SetKeyName(1, "Register_24px.png");
            imgList24x_White.Images.SetKeyName(2, "Consult_24px.png");
            imgList24x_White.Images.SetKeyName(3, "Logoff_24px.png");
            imgList24x_White.Images.SetKeyName(4, "WaveTool_24px.png");
            imgList24x_White.Images.SetKeyName(5, "Sync_24px.png");
            // 
            // btnMinimize
            // 
            btnMinimize.BackColor = Color.Transparent;
            btnMinimize.Cursor = Cursors.Hand;
            btnMinimize.Dock = DockStyle.Right;
            btnMinimize.FlatAppearance.BorderSize = 0;
            btnMinimize.FlatStyle = FlatStyle.Flat;
            btnMinimize.ForeColor = Color.White;
            btnMinimize.Location = new Point(1170, 0);
            btnMinimize.Name = "btnMinimize";
            btnMinimize.Size = new Size(40, 40);
            btnMinimize.Font = new Font("Nunito Sans", 12F, FontStyle.Bold, GraphicsUnit.Point);
            btnMinimize.TabIndex = 3;
            btnMinimize.Text = "_";
            btnMinimize.UseVisualStyleBackColor = false;
            btnMinimize.Click += btnMinimize_Click;
            // 
            // btnMaximize
            // 
            btnMaximize.BackColor = Color.Transparent;
            btnMaximize.Cursor = Cursors.Hand;
            btnMaximize.Dock = DockStyle.Right;
            btnMaximize.FlatAppearance.BorderSize = 0;
            btnMaximize.FlatStyle = FlatStyle.Flat;
            btnMaximize.ForeColor = Color.White;
            btnMaximize.Location = new Point(1200, 0);
            btnMaximize.Name = "btnMaximize";
            btnMaximize.Size = new Size(40, 40);
            btnMaximize.Font = new Font("Nunito Sans", 12F, FontStyle.Bold, GraphicsUnit.Point);
            btnMaximize.TabIndex = 2;
            btnMaximize.Text = "□";
            btnMaximize.UseVisualStyleBackColor = false;
            btnMaximize.Click += btnMaximize_Click;
            // 
            // btnExit
            // 
            btnExit.BackColor = Color.Transparent;
            btnExit.Cursor = Cursors.Hand;
            btnExit.Dock = DockStyle.Right;
            btnExit.FlatAppearance.BorderSize = 0;
            btnExit.FlatStyle = FlatStyle.Flat;
            btnExit.ForeColor = Color.White;
            btnExit.Location = new Point(1240, 0);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(40, 40);
            btnExit.BackgroundImage = PowerScan.Properties.Resources.delete_24px;
            btnExit.BackgroundImageLayout = ImageLayout.Center;
            btnExit.FlatAppearance.MouseDownBackColor = Color.DarkRed;
            btnExit.FlatAppearance.MouseOverBackColor = Color.DarkRed;
            btnExit.Font = new Font("Nunito Sans", 12F, FontStyle.Bold, GraphicsUnit.Point);
            btnExit.TabIndex = 1;
            btnExit.Text = "X";
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += btnExit_Click;
            // 
            // lblPowerNIR
            // 
            lblPowerNIR.AutoSize = true;
            lblPowerNIR.BackColor = Color.Transparent;
            lblPowerNIR.Dock = DockStyle.Left;
            lblPowerNIR.Font = new Font("Nunito Sans", 12F, FontStyle.Bold, GraphicsUnit.Point);
            lblPowerNIR.ForeColor = Color.White;
            lblPowerNIR.Location = new Point(0, 0);
            lblPowerNIR.Name = "lblPowerNIR";
            lblPowerNIR.Padding = new Padding(10, 10, 0, 0);
            lblPowerNIR.Size = new Size(130, 32);
            lblPowerNIR.TabIndex = 0;
            lblPowerNIR.Text = "POWERSCAN";
            lblPowerNIR.MouseDown += pnlHeader_MouseDown;
            // 
            // pnlFooter
            // 
            pnlFooter.Controls.Add(lblAppVersion);
            pnlFooter.CustomizableEdges = customizableEdges3;
            pnlFooter.Dock = DockStyle.Bottom;
            pnlFooter.FillColor = Color.IndianRed;
            pnlFooter.FillColor2 = Color.IndianRed;
            pnlFooter.FillColor3 = Color.IndianRed;
            pnlFooter.FillColor4 = Color.FromArgb(49, 122, 190);
            pnlFooter.Location = new Point(0, 736);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.ShadowDecoration.CustomizableEdges = customizableEdges4;
            pnlFooter.Size = new Size(1280, 24);
            pnlFooter.TabIndex = 3;
            // 
            // lblAppVersion
            // 
            lblAppVersion.AutoSize = true;
            lblAppVersion.BackColor = Color.Transparent;
            lblAppVersion.Dock = DockStyle.Left;
            lblAppVersion.ForeColor = Color.White;
            lblAppVersion.Location = new Point(0, 0);
            lblAppVersion.Name = "lblAppVersion";
            lblAppVersion.Padding = new Padding(10, 3, 0, 0);
            lblAppVersion.Size = new Size(160, 21);
            lblAppVersion.TabIndex = 0;
            lblAppVersion.Text = "PowerScan Desktop App";
            // 
            // sideBarMainMenuContainer
            // 
            sideBarMainMenuContainer.BackColor = Color.FromArgb(45, 45, 48);
            sideBarMainMenuContainer.Controls.Add(pnlLogoHeader);
            sideBarMainMenuContainer.Controls.Add(pnlMenuScan_Container);
            sideBarMainMenuContainer.Controls.Add(pnlMenu_Register_Container);
            sideBarMainMenuContainer.Controls.Add(pnlMenu_Consult_Container);
            sideBarMainMenuContainer.Controls.Add(btnWaveTool);
            sideBarMainMenuContainer.Controls.Add(btnMenu_Logoff);
            sideBarMainMenuContainer.Dock = DockStyle.Left;
            sideBarMainMenuContainer.FlowDirection = FlowDirection.TopDown;
            sideBarMainMenuContainer.Location = new Point(0, 40);
            sideBarMainMenuContainer.MaximumSize = new Size(250, 0);
            sideBarMainMenuContainer.MinimumSize = new Size(50, 0);
            sideBarMainMenuContainer.Name = "sideBarMainMenuContainer";
            sideBarMainMenuContainer.Size = new Size(250, 696);
            sideBarMainMenuContainer.TabIndex = 2;
            sideBarMainMenuContainer.Visible = false;
            sideBarMainMenuContainer.WrapContents = false;
            // 
            // pnlLogoHeader
            // 
            pnlLogoHeader.Controls.Add(lblAccountName);
            pnlLogoHeader.Controls.Add(imgLogo);
            pnlLogoHeader.Location = new Point(0, 0);
            pnlLogoHeader.Margin = new Padding(0);
            pnlLogoHeader.Name = "pnlLogoHeader";
            pnlLogoHeader.Size = new Size(250, 60);
            pnlLogoHeader.TabIndex = 0;
            // 
            // lblAccountName
            // 
            lblAccountName.ForeColor = Color.White;
            lblAccountName.Location = new Point(55, 0);
            lblAccountName.Name = "lblAccountName";
            lblAccountName.Size = new Size(190, 60);
            lblAccountName.TabIndex = 1;
            lblAccountName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // imgLogo
            // 
            imgLogo.Cursor = Cursors.Hand;
            imgLogo.Image = PowerScan.Properties.Resources.dalvibex_256px;
            imgLogo.Location = new Point(5, 10);
            imgLogo.Name = "imgLogo";
            imgLogo.Size = new Size(40, 40);
            imgLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            imgLogo.TabIndex = 0;
            imgLogo.TabStop = false;
            imgLogo.Click += imgLogo_Click;
            // 
            // pnlMenuScan_Container
            // 
            pnlMenuScan_Container.Controls.Add(btnMenu_Scan_Matrix);
            pnlMenuScan_Container.Controls.Add(btnMenu_Scan_Spectrum);
            pnlMenuScan_Container.Controls.Add(btnMenu_Scan);
            pnlMenuScan_Container.Location = new Point(0, 0);
            pnlMenuScan_Container.Margin = new Padding(0);
            pnlMenuScan_Container.MaximumSize = new Size(250, 130);
            pnlMenuScan_Container.MinimumSize = new Size(250, 50);
            pnlMenuScan_Container.Name = "pnlMenuScan_Container";
            pnlMenuScan_Container.Size = new Size(250, 50);
            pnlMenuScan_Container.TabIndex = 1;
            pnlMenuScan_Container.Tag = "0";
            // 
            // btnMenu_Scan_Matrix
            // 
            btnMenu_Scan_Matrix.Cursor = Cursors.Hand;
            btnMenu_Scan_Matrix.Dock = DockStyle.Top;
            btnMenu_Scan_Matrix.FlatAppearance.BorderSize = 0;
            btnMenu_Scan_Matrix.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            btnMenu_Scan_Matrix.FlatStyle = FlatStyle.Flat;
            btnMenu_Scan_Matrix.ForeColor = Color.White;
            btnMenu_Scan_Matrix.Location = new Point(0, 0);
            btnMenu_Scan_Matrix.Name = "btnMenu_Scan_Matrix";
            btnMenu_Scan_Matrix.Padding = new Padding(50, 0, 0, 0);
            btnMenu_Scan_Matrix.Size = new Size(250, 40);
            btnMenu_Scan_Matrix.TabIndex = 2;
            btnMenu_Scan_Matrix.Text = "Escanear matriz";
            btnMenu_Scan_Matrix.TextAlign = ContentAlignment.MiddleLeft;
            btnMenu_Scan_Matrix.UseVisualStyleBackColor = true;
            btnMenu_Scan_Matrix.Click += btnMenu_Scan_Matrix_Click;
            // 
            // btnMenu_Scan_Spectrum
            // 
            btnMenu_Scan_Spectrum.Cursor = Cursors.Hand;
            btnMenu_Scan_Spectrum.Dock = DockStyle.Top;
            btnMenu_Scan_Spectrum.FlatAppearance.BorderSize = 0;
            btnMenu_Scan_Spectrum.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            btnMenu_Scan_Spectrum.FlatStyle = FlatStyle.Flat;
            btnMenu_Scan_Spectrum.ForeColor = Color.White;
            btnMenu_Scan_Spectrum.Location = new Point(0, 0);
            btnMenu_Scan_Spectrum.Name = "btnMenu_Scan_Spectrum";
            btnMenu_Scan_Spectrum.Padding = new Padding(50, 0, 0, 0);
            btnMenu_Scan_Spectrum.Size = new Size(250, 40);
            btnMenu_Scan_Spectrum.TabIndex = 1;
            btnMenu_Scan_Spectrum.Text = "Escanear espectro";
            btnMenu_Scan_Spectrum.TextAlign = ContentAlignment.MiddleLeft;
            btnMenu_Scan_Spectrum.UseVisualStyleBackColor = true;
            btnMenu_Scan_Spectrum.Click += btnMenu_Scan_Spectrum_Click;
            // 
            // btnMenu_Scan
            // 
            btnMenu_Scan.Cursor = Cursors.Hand;
            btnMenu_Scan.Dock = DockStyle.Top;
            btnMenu_Scan.FlatAppearance.BorderSize = 0;
            btnMenu_Scan.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            btnMenu_Scan.FlatStyle = FlatStyle.Flat;
            btnMenu_Scan.ForeColor = Color.White;
            btnMenu_Scan.ImageAlign = ContentAlignment.MiddleLeft;
            btnMenu_Scan.ImageIndex = 0;
            btnMenu_Scan.ImageList = imgList24x_White;
            btnMenu_Scan.Location = new Point(0, 0);
            btnMenu_Scan.Name = "btnMenu_Scan";
            btnMenu_Scan.Size = new Size(250, 50);
            btnMenu_Scan.TabIndex = 0;
            btnMenu_Scan.Text = "  Escanear";
            btnMenu_Scan.TextAlign = ContentAlignment.MiddleLeft;
            btnMenu_Scan.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnMenu_Scan.UseVisualStyleBackColor = true;
            btnMenu_Scan.Click += btnMenu_Scan_Click;
            // 
            // pnlMenu_Register_Container
            // 
            pnlMenu_Register_Container.Controls.Add(btnMenu_Register_Nutrients);
            pnlMenu_Register_Container.Controls.Add(btnMenu_Register_Matrix);
            pnlMenu_Register_Container.Controls.Add(btnMenu_Register);
            pnlMenu_Register_Container.Location = new Point(0, 0);
            pnlMenu_Register_Container.Margin = new Padding(0);
            pnlMenu_Register_Container.MaximumSize = new Size(250, 130);
            pnlMenu_Register_Container.MinimumSize = new Size(250, 50);
            pnlMenu_Register_Container.Name = "pnlMenu_Register_Container";
            pnlMenu_Register_Container.Size = new Size(250, 50);
            pnlMenu_Register_Container.TabIndex = 2;
            pnlMenu_Register_Container.Tag = "0";
            // 
            // btnMenu_Register_Nutrients
            // 
            btnMenu_Register_Nutrients.Cursor = Cursors.Hand;
            btnMenu_Register_Nutrients.Dock = DockStyle.Top;
            btnMenu_Register_Nutrients.FlatAppearance.BorderSize = 0;
            btnMenu_Register_Nutrients.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            btnMenu_Register_Nutrients.FlatStyle = FlatStyle.Flat;
            btnMenu_Register_Nutrients.ForeColor = Color.White;
            btnMenu_Register_Nutrients.Location = new Point(0, 0);
            btnMenu_Register_Nutrients.Name = "btnMenu_Register_Nutrients";
            btnMenu_Register_Nutrients.Padding = new Padding(50, 0, 0, 0);
            btnMenu_Register_Nutrients.Size = new Size(250, 40);
            btnMenu_Register_Nutrients.TabIndex = 2;
            btnMenu_Register_Nutrients.Text = "Nutrientes";
            btnMenu_Register_Nutrients.TextAlign = ContentAlignment.MiddleLeft;
            btnMenu_Register_Nutrients.UseVisualStyleBackColor = true;
            btnMenu_Register_Nutrients.Click += btnMenu_Register_Nutrients_Click;
            // 
            // btnMenu_Register_Matrix
            // 
            btnMenu_Register_Matrix.Cursor = Cursors.Hand;
            btnMenu_Register_Matrix.Dock = DockStyle.Top;
            btnMenu_Register_Matrix.FlatAppearance.BorderSize = 0;
            btnMenu_Register_Matrix.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            btnMenu_Register_Matrix.FlatStyle = FlatStyle.Flat;
            btnMenu_Register_Matrix.ForeColor = Color.White;
            btnMenu_Register_Matrix.Location = new Point(0, 0);
            btnMenu_Register_Matrix.Name = "btnMenu_Register_Matrix";
            btnMenu_Register_Matrix.Padding = new Padding(50, 0, 0, 0);
            btnMenu_Register_Matrix.Size = new Size(250, 40);
            btnMenu_Register_Matrix.TabIndex = 1;
            btnMenu_Register_Matrix.Text = "Matrizes";
            btnMenu_Register_Matrix.TextAlign = ContentAlignment.MiddleLeft;
            btnMenu_Register_Matrix.UseVisualStyleBackColor = true;
            btnMenu_Register_Matrix.Click += btnMenu_Register_Matrix_Click;
            // 
            // btnMenu_Register
            // 
            btnMenu_Register.Cursor = Cursors.Hand;
            btnMenu_Register.Dock = DockStyle.Top;
            btnMenu_Register.FlatAppearance.BorderSize = 0;
            btnMenu_Register.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            btnMenu_Register.FlatStyle = FlatStyle.Flat;
            btnMenu_Register.ForeColor = Color.White;
            btnMenu_Register.ImageAlign = ContentAlignment.MiddleLeft;
            btnMenu_Register.ImageIndex = 1;
            btnMenu_Register.ImageList = imgList24x_White;
            btnMenu_Register.Location = new Point(0, 0);
            btnMenu_Register.Name = "btnMenu_Register";
            btnMenu_Register.Size = new Size(250, 50);
            btnMenu_Register.TabIndex = 0;
            btnMenu_Register.Text = "  Cadastros";
            btnMenu_Register.TextAlign = ContentAlignment.MiddleLeft;
            btnMenu_Register.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnMenu_Register.UseVisualStyleBackColor = true;
            btnMenu_Register.Click += btnMenu_Register_Click;
            // 
            // pnlMenu_Consult_Container
            // 
            pnlMenu_Consult_Container.Controls.Add(btnMenu_Consult_History);
            pnlMenu_Consult_Container.Controls.Add(btnMenu_Consult);
            pnlMenu_Consult_Container.Location = new Point(0, 0);
            pnlMenu_Consult_Container.Margin = new Padding(0);
            pnlMenu_Consult_Container.MaximumSize = new Size(250, 90);
            pnlMenu_Consult_Container.MinimumSize = new Size(250, 50);
            pnlMenu_Consult_Container.Name = "pnlMenu_Consult_Container";
            pnlMenu_Consult_Container.Size = new Size(250, 50);
            pnlMenu_Consult_Container.TabIndex = 3;
            pnlMenu_Consult_Container.Tag = "0";
            // 
            // btnMenu_Consult_History
            // 
            btnMenu_Consult_History.Cursor = Cursors.Hand;
            btnMenu_Consult_History.Dock = DockStyle.Top;
            btnMenu_Consult_History.FlatAppearance.BorderSize = 0;
            btnMenu_Consult_History.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            btnMenu_Consult_History.FlatStyle = FlatStyle.Flat;
            btnMenu_Consult_History.ForeColor = Color.White;
            btnMenu_Consult_History.Location = new Point(0, 0);
            btnMenu_Consult_History.Name = "btnMenu_Consult_History";
            btnMenu_Consult_History.Padding = new Padding(50, 0, 0, 0);
            btnMenu_Consult_History.Size = new Size(250, 40);
            btnMenu_Consult_History.TabIndex = 1;
            btnMenu_Consult_History.Text = "Histórico de escaneamentos";
            btnMenu_Consult_History.TextAlign = ContentAlignment.MiddleLeft;
            btnMenu_Consult_History.UseVisualStyleBackColor = true;
            btnMenu_Consult_History.Click += btnMenu_Consult_History_Click;
            // 
            // btnMenu_Consult
            // 
            btnMenu_Consult.Cursor = Cursors.Hand;
            btnMenu_Consult.Dock = DockStyle.Top;
            btnMenu_Consult.FlatAppearance.BorderSize = 0;
            btnMenu_Consult.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            btnMenu_Consult.FlatStyle = FlatStyle.Flat;
            btnMenu_Consult.ForeColor = Color.White;
            btnMenu_Consult.ImageAlign = ContentAlignment.MiddleLeft;
            btnMenu_Consult.ImageIndex = 2;
            btnMenu_Consult.ImageList = imgList24x_White;
            btnMenu_Consult.Location = new Point(0, 0);
            btnMenu_Consult.Name = "btnMenu_Consult";
            btnMenu_Consult.Size = new Size(250, 50);
            btnMenu_Consult.TabIndex = 0;
            btnMenu_Consult.Text = "  Consultas";
            btnMenu_Consult.TextAlign = ContentAlignment.MiddleLeft;
            btnMenu_Consult.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnMenu_Consult.UseVisualStyleBackColor = true;
            btnMenu_Consult.Click += btnMenu_Consult_Click;
            // 
            // btnWaveTool
            // 
            btnWaveTool.Cursor = Cursors.Hand;
            btnWaveTool.FlatAppearance.BorderSize = 0;
            btnWaveTool.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            btnWaveTool.FlatStyle = FlatStyle.Flat;
            btnWaveTool.ForeColor = Color.White;
            btnWaveTool.ImageAlign = ContentAlignment.MiddleLeft;
            btnWaveTool.ImageIndex = 4;
            btnWaveTool.ImageList = imgList24x_White;
            btnWaveTool.Location = new Point(0, 0);
            btnWaveTool.Margin = new Padding(0);
            btnWaveTool.Name = "btnWaveTool";
            btnWaveTool.Size = new Size(250, 50);
            btnWaveTool.TabIndex = 4;
            btnWaveTool.Text = "  WaveTool";
            btnWaveTool.TextAlign = ContentAlignment.MiddleLeft;
            btnWaveTool.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnWaveTool.UseVisualStyleBackColor = true;
            btnWaveTool.Click += btnWaveTool_Click;
            btnWaveTool.Visible = false;
            // 
            // btnMenu_Logoff
            // 
            btnMenu_Logoff.Cursor = Cursors.Hand;
            btnMenu_Logoff.FlatAppearance.BorderSize = 0;
            btnMenu_Logoff.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            btnMenu_Logoff.FlatStyle = FlatStyle.Flat;
            btnMenu_Logoff.ForeColor = Color.White;
            btnMenu_Logoff.ImageAlign = ContentAlignment.MiddleLeft;
            btnMenu_Logoff.ImageIndex = 3;
            btnMenu_Logoff.ImageList = imgList24x_White;
            btnMenu_Logoff.Location = new Point(0, 0);
            btnMenu_Logoff.Margin = new Padding(0);
            btnMenu_Logoff.Name = "btnMenu_Logoff";
            btnMenu_Logoff.Size = new Size(250, 50);
            btnMenu_Logoff.TabIndex = 5;
            btnMenu_Logoff.Text = "  Sair";
            btnMenu_Logoff.TextAlign = ContentAlignment.MiddleLeft;
            btnMenu_Logoff.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnMenu_Logoff.UseVisualStyleBackColor = true;
            btnMenu_Logoff.Click += btnMenu_Logoff_Click;
            // 
            // pnlBody
            // 
            pnlBody.Dock = DockStyle.Fill;
            pnlBody.Location = new Point(250, 40);
            pnlBody.Name = "pnlBody";
            pnlBody.Size = new Size(1030, 696);
            pnlBody.TabIndex = 1;
            // 
            // tmrTransitionSideBar
            // 
            tmrTransitionSideBar.Interval = 10;
            tmrTransitionSideBar.Tick += tmrTransitionSideBar_Tick;
            // 
            // tmrMenuCollapse
            // 
            tmrMenuCollapse.Interval = 10;
            tmrMenuCollapse.Tick += tmrMenuCollapse_Tick;
            // 
            // tmrCheckSync
            // 
            tmrCheckSync.Interval = 60000;
            tmrCheckSync.Tick += tmrCheckSync_Tick;
            // 
            // fMain
            // 
            AutoScaleDimensions = new SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1280, 760);
            Controls.Add(pnlBody);
            Controls.Add(sideBarMainMenuContainer);
            Controls.Add(pnlFooter);
            Controls.Add(pnlHeader);
            Font = new Font("Nunito Sans", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.None;
            MinimumSize = new Size(1280, 760);
            Name = "fMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "PowerScan";
            Load += fMain_Load;
            VisibleChanged += fMain_VisibleChanged;
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            pnlFooter.ResumeLayout(false);
            pnlFooter.PerformLayout();
            sideBarMainMenuContainer.ResumeLayout(false);
            pnlLogoHeader.ResumeLayout(false);
            pnlMenuScan_Container.ResumeLayout(false);
            pnlMenu_Register_Container.ResumeLayout(false);
            pnlMenu_Consult_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imgLogo).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
