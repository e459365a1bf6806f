/*
 * Takes a spectrometer reading, lists each point as a wavelength and value row and saves the
 * reading as a scan of the logged user. It makes no predictions and sets no matrix. The scan
 * button follows the same rule as the matrix screen: it is enabled only when both scanEnabled and
 * deviceConnected are true. Both SetScanEnabled and DeviceStatus recompute it.
 */
using OptSpec;
using PowerScan.Controllers;
using PowerScan.Data;
using PowerScan.Models.OptSpec;

namespace PowerScan.Views
{
    /// <summary>
    /// Scans a spectrum, shows it and saves it as a scan of the logged user.
    /// </summary>
    public class ucScanSpectrum : UserControl
    {
        private GlobalController globalController;
        private COptsSpec optSpec;
        private CUSBDevice usbDevice;
        /// <summary>
        /// Starts true, so the button follows the device state alone until SetScanEnabled(false) is
        /// called.
        /// </summary>
        private bool scanEnabled = true;
        private bool deviceConnected;

        public ucScanSpectrum(GlobalController globalController, COptsSpec optSpec, CUSBDevice usbDevice)
        {
            InitializeComponent();
            this.globalController = globalController;
            this.optSpec = optSpec;
            this.usbDevice = usbDevice;
        }

        #region COMPONENTS

        private Label lblTitle;
        private Label lblDeviceStatus;
        private Label lblName;
        private TextBox txtName;
        private Label lblNote;
        private TextBox txtNote;
        private Button btnScan;
        private Label lblStatusMessage;
        private DataGridView dgvSpectrum;
        private DataGridViewTextBoxColumn colWavelength;
        private DataGridViewTextBoxColumn colValue;
        #endregion

        private void InitializeComponent()
        {
            lblTitle = new Label();
            lblDeviceStatus = new Label();
            lblName = new Label();
            txtName = new TextBox();
            lblNote = new Label();
            txtNote = new TextBox();
            btnScan = new Button();
            lblStatusMessage = new Label();
            dgvSpectrum = new DataGridView();
            colWavelength = new DataGridViewTextBoxColumn();
            colValue = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvSpectrum).BeginInit();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Nunito Sans", 14F, FontStyle.Bold, GraphicsUnit.Point);
            lblTitle.Location = new Point(20, 15);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(200, 29);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Escanear espectro";
            // 
            // lblDeviceStatus
            // 
            lblDeviceStatus.AutoSize = true;
            lblDeviceStatus.ForeColor = Color.IndianRed;
            lblDeviceStatus.Location = new Point(20, 55);
            lblDeviceStatus.Name = "lblDeviceStatus";
            lblDeviceStatus.Size = new Size(250, 18);
            lblDeviceStatus.TabIndex = 1;
            lblDeviceStatus.Text = "Espectrômetro desconectado";
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new Point(20, 90);
            lblName.Name = "lblName";
            lblName.Size = new Size(120, 18);
            lblName.TabIndex = 2;
            lblName.Text = "Nome da amostra";
            // 
            // txtName
            // 
            txtName.Location = new Point(20, 112);
            txtName.Name = "txtName";
            txtName.Size = new Size(300, 26);
            txtName.TabIndex = 3;
            // 
            // lblNote
            // 
            lblNote.AutoSize = true;
            lblNote.Location = new Point(340, 90);
            lblNote.Name = "lblNote";
            lblNote.Size = new Size(80, 18);
            lblNote.TabIndex = 4;
            lblNote.Text = "Observação";
            // 
            // txtNote
            // 
            txtNote.Location = new Point(340, 112);
            txtNote.Name = "txtNote";
            txtNote.Size = new Size(400, 26);
            txtNote.TabIndex = 5;
            // 
            // btnScan
            // 
            btnScan.BackColor = Color.IndianRed;
            btnScan.Cursor = Cursors.Hand;
            btnScan.Enabled = false;
            btnScan.FlatStyle = FlatStyle.Flat;
            btnScan.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            btnScan.ForeColor = Color.White;
            btnScan.Location = new Point(760, 106);
            btnScan.Name = "btnScan";
            btnScan.Size = new Size(150, 36);
            btnScan.TabIndex = 6;
            btnScan.Text = "Escanear";
            btnScan.UseVisualStyleBackColor = false;
            btnScan.Click += btnScan_Click;
            // 
            // lblStatusMessage
            // 
            lblStatusMessage.AutoSize = true;
            lblStatusMessage.Location = new Point(20, 150);
            lblStatusMessage.Name = "lblStatusMessage";
            lblStatusMessage.Size = new Size(0, 18);
            lblStatusMessage.TabIndex = 7;
            // 
            // dgvSpectrum
            // 
            dgvSpectrum.AllowUserToAddRows = false;
            dgvSpectrum.AllowUserToDeleteRows = false;
            dgvSpectrum.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvSpectrum.BackgroundColor = Color.White;
            dgvSpectrum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSpectrum.Columns.AddRange(new DataGridViewColumn[] { colWavelength, colValue });
            dgvSpectrum.Location = new Point(20, 180);
            dgvSpectrum.Name = "dgvSpectrum";
            dgvSpectrum.ReadOnly = true;
            dgvSpectrum.RowHeadersVisible = false;
            dgvSpectrum.Size = new Size(500, 480);
            dgvSpectrum.TabIndex = 8;
            // 
            // colWavelength
            // 
            colWavelength.HeaderText = "Comprimento de onda (nm)";
            colWavelength.Name = "colWavelength";
            colWavelength.Width = 220;
            // 
            // colValue
            // 
            colValue.DefaultCellStyle.Format = "0.00000";
            colValue.HeaderText = "Valor";
            colValue.Name = "colValue";
            colValue.Width = 220;
            // 
            // ucScanSpectrum
            // 
            AutoScaleDimensions = new SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(dgvSpectrum);
            Controls.Add(lblStatusMessage);
            Controls.Add(btnScan);
            Controls.Add(txtNote);
            Controls.Add(lblNote);
            Controls.Add(txtName);
            Controls.Add(lblName);
            Controls.Add(lblDeviceStatus);
            Controls.Add(lblTitle);
            Font = new Font("Nunito Sans", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Name = "ucScanSpectrum";
            Size = new Size(1030, 696);
            ((System.ComponentModel.ISupportInitialize)dgvSpectrum).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public void SetScanEnabled(bool value)
        {
            scanEnabled = value;
            btnScan.Enabled = scanEnabled && deviceConnected;
        }

        /// <summary>
        /// 17: spectrometer connected (with its serial number); 16: disconnected.
        /// </summary>
        public void DeviceStatus(int status, string serialNo)
        {
            // Any status other than 17 counts as disconnected.
            deviceConnected = status == 17;
            lblDeviceStatus.Text = deviceConnected ? "Espectrômetro conectado | S/N: " + serialNo : "Espectrômetro desconectado";
            lblDeviceStatus.ForeColor = deviceConnected ? Color.SeaGreen : Color.IndianRed;
            btnScan.Enabled = scanEnabled && deviceConnected;
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            List<RawSpectra> spectrum = globalController.scanController.ReadSpectrum(optSpec, usbDevice, globalController.scanVref);
            // A null reading leaves the old rows in the grid and saves nothing.
            if (spectrum == null)
            {
                lblStatusMessage.Text = "Falha na leitura do espectrômetro.";
                return;
            }

            // One row per spectrum point, with values shown to five decimals.
            dgvSpectrum.Rows.Clear();
            foreach (RawSpectra point in spectrum)
            {
                dgvSpectrum.Rows.Add(point.Wavelength, point.Value);
            }

            // idMatrix, predictModel and fitResultModel are left unset here. Empty name or note
            // text is stored as null.
            TabScan scan = new TabScan
            {
                idUser = globalController.loginController.loggedUser.id,
                datetime = DateTime.Now,
                name = txtName.Text.Length > 0 ? txtName.Text : null,
                note = txtNote.Text.Length > 0 ? txtNote.Text : null,
                deviceSerialNo = optSpec.GetBoardSerialNo(),
                spectraData = spectrum
            };
            // The id is read after saving and padded to ten digits, so 7 shows as 0000000007.
            lblStatusMessage.Text = globalController.scanController.SaveScan(scan)
                ? "Escaneamento salvo. ID = " + scan.id.ToString("D10")
                : "Falha ao salvar o escaneamento. " + globalController.scanController.messageStatus;
        }
    }
}
