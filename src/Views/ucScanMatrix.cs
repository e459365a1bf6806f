/*
 * Lets the user pick a matrix and take a spectrometer reading of a sample. It then predicts a
 * value for every active equation of every active nutrient in that matrix, lists the results and
 * saves the reading, predictions and counts as one scan. The scan button is enabled only while
 * both the scanEnabled and deviceConnected flags are true. SetScanEnabled and DeviceStatus each
 * recompute the button from both flags. The matrix list is bound when the control becomes visible,
 * so a matrix must be selected before scanning can produce predictions.
 */
using OptSpec;
using PowerScan.Controllers;
using PowerScan.Data;
using PowerScan.Models.OptSpec;

namespace PowerScan.Views
{
    /// <summary>
    /// Scans a sample of a matrix, predicts each active equation of the matrix's active nutrients
    /// and saves the scan with its predictions.
    /// </summary>
    public class ucScanMatrix : UserControl
    {
        private GlobalController globalController;
        private COptsSpec optSpec;
        private CUSBDevice usbDevice;
        /// <summary>
        /// Starts true, so until SetScanEnabled(false) is called the button follows the device
        /// state alone; deviceConnected starts false, matching the button's initial Enabled =
        /// false.
        /// </summary>
        private bool scanEnabled = true;
        private bool deviceConnected;

        public ucScanMatrix(GlobalController globalController, COptsSpec optSpec, CUSBDevice usbDevice)
        {
            InitializeComponent();
            this.globalController = globalController;
            this.optSpec = optSpec;
            this.usbDevice = usbDevice;
        }

        #region COMPONENTS

        private Label lblTitle;
        private Label lblDeviceStatus;
        private Label lblMatrix;
        private ComboBox cmbMatrix;
        private Label lblName;
        private TextBox txtName;
        private Label lblNote;
        private TextBox txtNote;
        private Button btnScan;
        private Label lblStatusMessage;
        private DataGridView dgvPredictions;
        private DataGridViewTextBoxColumn colNutrient;
        private DataGridViewTextBoxColumn colEquation;
        private DataGridViewTextBoxColumn colValue;
        private DataGridViewTextBoxColumn colUnit;
        private DataGridViewTextBoxColumn colOutOfRange;
        #endregion

        private void InitializeComponent()
        {
            lblTitle = new Label();
            lblDeviceStatus = new Label();
            lblMatrix = new Label();
            cmbMatrix = new ComboBox();
            lblName = new Label();
            txtName = new TextBox();
            lblNote = new Label();
            txtNote = new TextBox();
            btnScan = new Button();
            lblStatusMessage = new Label();
            dgvPredictions = new DataGridView();
            colNutrient = new DataGridViewTextBoxColumn();
            colEquation = new DataGridViewTextBoxColumn();
            colValue = new DataGridViewTextBoxColumn();
            colUnit = new DataGridViewTextBoxColumn();
            colOutOfRange = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvPredictions).BeginInit();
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
            lblTitle.Text = "Escanear matriz";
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
            // lblMatrix
            // 
            lblMatrix.AutoSize = true;
            lblMatrix.Location = new Point(340, 20);
            lblMatrix.Name = "lblMatrix";
            lblMatrix.Size = new Size(50, 18);
            lblMatrix.TabIndex = 9;
            lblMatrix.Text = "Matriz";
            // 
            // cmbMatrix
            // 
            cmbMatrix.DisplayMember = "displayMatrix";
            cmbMatrix.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMatrix.Location = new Point(340, 42);
            cmbMatrix.Name = "cmbMatrix";
            cmbMatrix.Size = new Size(400, 26);
            cmbMatrix.TabIndex = 10;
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
            // dgvPredictions
            // 
            dgvPredictions.AllowUserToAddRows = false;
            dgvPredictions.AllowUserToDeleteRows = false;
            dgvPredictions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvPredictions.BackgroundColor = Color.White;
            dgvPredictions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPredictions.Columns.AddRange(new DataGridViewColumn[] { colNutrient, colEquation, colValue, colUnit, colOutOfRange });
            dgvPredictions.Location = new Point(20, 180);
            dgvPredictions.Name = "dgvPredictions";
            dgvPredictions.ReadOnly = true;
            dgvPredictions.RowHeadersVisible = false;
            dgvPredictions.Size = new Size(900, 480);
            dgvPredictions.TabIndex = 8;
            // 
            // colNutrient
            // 
            colNutrient.HeaderText = "Nutriente";
            colNutrient.Name = "colNutrient";
            colNutrient.Width = 250;
            // 
            // colEquation
            // 
            colEquation.HeaderText = "Equação";
            colEquation.Name = "colEquation";
            colEquation.Width = 250;
            // 
            // colValue
            // 
            colValue.DefaultCellStyle.Format = "0.00";
            colValue.HeaderText = "Valor";
            colValue.Name = "colValue";
            // 
            // colUnit
            // 
            colUnit.HeaderText = "Unidade";
            colUnit.Name = "colUnit";
            // 
            // colOutOfRange
            // 
            colOutOfRange.HeaderText = "Fora da faixa";
            colOutOfRange.Name = "colOutOfRange";
            colOutOfRange.Width = 150;
            // 
            // ucScanMatrix
            // 
            AutoScaleDimensions = new SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(dgvPredictions);
            Controls.Add(lblStatusMessage);
            Controls.Add(btnScan);
            Controls.Add(txtNote);
            Controls.Add(lblNote);
            Controls.Add(txtName);
            Controls.Add(lblName);
            Controls.Add(cmbMatrix);
            Controls.Add(lblMatrix);
            Controls.Add(lblDeviceStatus);
            Controls.Add(lblTitle);
            Font = new Font("Nunito Sans", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Name = "ucScanMatrix";
            Size = new Size(1030, 696);
            VisibleChanged += ucScanMatrix_VisibleChanged;
            ((System.ComponentModel.ISupportInitialize)dgvPredictions).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Both flags must hold: SetScanEnabled(true) with no device leaves the button off, and a
        /// later DeviceStatus(17, ...) then turns it on.
        /// </summary>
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
            // Any status other than 17, not just 16, is treated as disconnected.
            deviceConnected = status == 17;
            lblDeviceStatus.Text = deviceConnected ? "Espectrômetro conectado | S/N: " + serialNo : "Espectrômetro desconectado";
            lblDeviceStatus.ForeColor = deviceConnected ? Color.SeaGreen : Color.IndianRed;
            btnScan.Enabled = scanEnabled && deviceConnected;
        }

        /// <summary>
        /// The matrix list is read again each time the screen is shown.
        /// </summary>
        private void ucScanMatrix_VisibleChanged(object sender, EventArgs e)
        {
            // When matrixController is null the combo box keeps whatever list it had before.
            if (Visible && globalController.matrixController != null)
            {
                cmbMatrix.DataSource = globalController.matrixController.GetMatrixList();
            }
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            // The pattern match also rejects an empty selection, such as when the matrix list is
            // empty.
            if (!(cmbMatrix.SelectedItem is TabMatrix matrix))
            {
                MessageBox.Show("Selecione uma matriz para escanear.", "Escanear matriz", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            List<RawSpectra> spectrum = globalController.scanController.ReadSpectrum(optSpec, usbDevice, globalController.scanVref);
            // Returning here leaves the previous predictions in the grid and saves nothing.
            if (spectrum == null)
            {
                lblStatusMessage.Text = "Falha na leitura do espectrômetro.";
                return;
            }

            var predictions = new List<PredictedData>();
            // Each active equation of each active nutrient gives one prediction. For example, two
            // active nutrients with 3 and 1 active equations give 4 rows, and inactive entries are
            // skipped. With none, the scan is still saved with zero predictions.
            foreach (TabNutrient nutrient in globalController.nutrientController.GetNutrientList(matrix.id).Where(p => p.active))
            {
                foreach (TabEqa eqa in globalController.eqaController.GetEqaList(nutrient.id).Where(p => p.active))
                {
                    predictions.Add(globalController.eqaController.Predict(nutrient, eqa, spectrum));
                }
            }

            // Cleared first so rows from the previous scan are not kept alongside the new ones.
            dgvPredictions.Rows.Clear();
            foreach (PredictedData prediction in predictions)
            {
                dgvPredictions.Rows.Add(prediction.Nutrient, prediction.Equation, prediction.Value, prediction.MeasureUnit, prediction.OutOfRange ? "Sim" : "Não");
            }

            // Needs a logged user. Empty name or note boxes are stored as null, not "". With 4
            // predictions of which 1 is out of range, the stats hold Predicted = 4 and OutOfRange
            // = 1.
            TabScan scan = new TabScan
            {
                idUser = globalController.loginController.loggedUser.id,
                idMatrix = matrix.id,
                datetime = DateTime.Now,
                name = txtName.Text.Length > 0 ? txtName.Text : null,
                note = txtNote.Text.Length > 0 ? txtNote.Text : null,
                deviceSerialNo = optSpec.GetBoardSerialNo(),
                spectraData = spectrum,
                predictModel = predictions,
                fitResultModel = new FitStats { Predicted = predictions.Count, OutOfRange = predictions.Count(p => p.OutOfRange) }
            };
            // scan.id is read after SaveScan returns, and D10 pads it, so 42 shows as 0000000042.
            // On failure, the controller's messageStatus is appended.
            lblStatusMessage.Text = globalController.scanController.SaveScan(scan)
                ? "Escaneamento salvo. ID = " + scan.id.ToString("D10")
                : "Falha ao salvar o escaneamento. " + globalController.scanController.messageStatus;
        }
    }
}
