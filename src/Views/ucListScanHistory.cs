/*
 * Lists the account's scans each time the control becomes visible and shows details for the
 * selected one. Each grid row keeps its TabScan in Tag, and the selection handler reads it back.
 * It then binds either the prediction grid or the spectrum grid; both sit in the same place and
 * only one is visible at a time. The scans come from the scan controller held by the
 * GlobalController given to the constructor.
 */
using OptSpec;
using PowerScan.Controllers;
using PowerScan.Models.OptSpec;

namespace PowerScan.Views
{
    /// <summary>
    /// The account's scans, newest first, and the predictions (or else the spectrum) of the
    /// selected one.
    /// </summary>
    public class ucListScanHistory : UserControl
    {
        private GlobalController globalController;

        public ucListScanHistory(GlobalController globalController, COptsSpec optSpec, CUSBDevice usbDevice)
        {
            InitializeComponent();
            this.globalController = globalController;
        }

        #region COMPONENTS

        private Label lblTitle;
        private DataGridView dgvScans;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colMatrix;
        private DataGridViewTextBoxColumn colSerialNo;
        private DataGridViewTextBoxColumn colUser;
        private Label lblDetails;
        private DataGridView dgvPredictions;
        private DataGridViewTextBoxColumn colNutrient;
        private DataGridViewTextBoxColumn colEquation;
        private DataGridViewTextBoxColumn colValue;
        private DataGridViewTextBoxColumn colUnit;
        private DataGridViewCheckBoxColumn colOutOfRange;
        private DataGridView dgvSpectrum;
        private DataGridViewTextBoxColumn colWavelength;
        private DataGridViewTextBoxColumn colSpectrumValue;
        #endregion

        private void InitializeComponent()
        {
            lblTitle = new Label();
            dgvScans = new DataGridView();
            colDate = new DataGridViewTextBoxColumn();
            colName = new DataGridViewTextBoxColumn();
            colMatrix = new DataGridViewTextBoxColumn();
            colSerialNo = new DataGridViewTextBoxColumn();
            colUser = new DataGridViewTextBoxColumn();
            lblDetails = new Label();
            dgvPredictions = new DataGridView();
            colNutrient = new DataGridViewTextBoxColumn();
            colEquation = new DataGridViewTextBoxColumn();
            colValue = new DataGridViewTextBoxColumn();
            colUnit = new DataGridViewTextBoxColumn();
            colOutOfRange = new DataGridViewCheckBoxColumn();
            dgvSpectrum = new DataGridView();
            colWavelength = new DataGridViewTextBoxColumn();
            colSpectrumValue = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvScans).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvPredictions).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvSpectrum).BeginInit();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Nunito Sans", 14F, FontStyle.Bold, GraphicsUnit.Point);
            lblTitle.Location = new Point(20, 15);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(300, 18);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Histórico de escaneamentos";
            // 
            // dgvScans
            // 
            dgvScans.AllowUserToAddRows = false;
            dgvScans.AllowUserToDeleteRows = false;
            dgvScans.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dgvScans.AutoGenerateColumns = false;
            dgvScans.BackgroundColor = Color.White;
            dgvScans.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvScans.Columns.AddRange(new DataGridViewColumn[] { colDate, colName, colMatrix, colSerialNo, colUser });
            dgvScans.Location = new Point(20, 55);
            dgvScans.MultiSelect = false;
            dgvScans.Name = "dgvScans";
            dgvScans.ReadOnly = true;
            dgvScans.RowHeadersVisible = false;
            dgvScans.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvScans.Size = new Size(990, 300);
            dgvScans.TabIndex = 1;
            dgvScans.SelectionChanged += dgvScans_SelectionChanged;
            // 
            // colDate
            // 
                        colDate.HeaderText = "Data";
            colDate.Name = "colDate";
            colDate.Width = 160;
            // 
            // colName
            // 
            colName.HeaderText = "Nome";
            colName.Name = "colName";
            colName.Width = 250;
            // 
            // colMatrix
            // 
            colMatrix.HeaderText = "Matriz";
            colMatrix.Name = "colMatrix";
            colMatrix.Width = 250;
            // 
            // colSerialNo
            // 
            colSerialNo.HeaderText = "Nº de série";
            colSerialNo.Name = "colSerialNo";
            colSerialNo.Width = 150;
            // 
            // colUser
            // 
            colUser.HeaderText = "Usuário";
            colUser.Name = "colUser";
            colUser.Width = 170;
            // 
            // lblDetails
            // 
            lblDetails.AutoSize = true;
            lblDetails.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            lblDetails.Location = new Point(20, 365);
            lblDetails.Name = "lblDetails";
            lblDetails.Size = new Size(400, 18);
            lblDetails.TabIndex = 2;
            lblDetails.Text = "Detalhes";
            // 
            // dgvPredictions
            // 
            dgvPredictions.AllowUserToAddRows = false;
            dgvPredictions.AllowUserToDeleteRows = false;
            dgvPredictions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvPredictions.AutoGenerateColumns = false;
            dgvPredictions.BackgroundColor = Color.White;
            dgvPredictions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPredictions.Columns.AddRange(new DataGridViewColumn[] { colNutrient, colEquation, colValue, colUnit, colOutOfRange });
            dgvPredictions.Location = new Point(20, 390);
            dgvPredictions.MultiSelect = false;
            dgvPredictions.Name = "dgvPredictions";
            dgvPredictions.ReadOnly = true;
            dgvPredictions.RowHeadersVisible = false;
            dgvPredictions.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPredictions.Size = new Size(990, 290);
            dgvPredictions.TabIndex = 3;
            // 
            // colNutrient
            // 
            colNutrient.DataPropertyName = "Nutrient";
            colNutrient.HeaderText = "Nutriente";
            colNutrient.Name = "colNutrient";
            colNutrient.Width = 250;
            // 
            // colEquation
            // 
            colEquation.DataPropertyName = "Equation";
            colEquation.HeaderText = "Equação";
            colEquation.Name = "colEquation";
            colEquation.Width = 250;
            // 
            // colValue
            // 
            colValue.DataPropertyName = "Value";
            colValue.DefaultCellStyle.Format = "0.00";
            colValue.HeaderText = "Valor";
            colValue.Name = "colValue";
            colValue.Width = 120;
            // 
            // colUnit
            // 
            colUnit.DataPropertyName = "MeasureUnit";
            colUnit.HeaderText = "Unidade";
            colUnit.Name = "colUnit";
            colUnit.Width = 100;
            // 
            // colOutOfRange
            // 
            colOutOfRange.DataPropertyName = "OutOfRange";
            colOutOfRange.HeaderText = "Fora da faixa";
            colOutOfRange.Name = "colOutOfRange";
            colOutOfRange.Width = 120;
            // 
            // dgvSpectrum
            // 
            dgvSpectrum.AllowUserToAddRows = false;
            dgvSpectrum.AllowUserToDeleteRows = false;
            dgvSpectrum.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            dgvSpectrum.AutoGenerateColumns = false;
            dgvSpectrum.BackgroundColor = Color.White;
            dgvSpectrum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSpectrum.Columns.AddRange(new DataGridViewColumn[] { colWavelength, colSpectrumValue });
            dgvSpectrum.Location = new Point(20, 390);
            dgvSpectrum.MultiSelect = false;
            dgvSpectrum.Name = "dgvSpectrum";
            dgvSpectrum.ReadOnly = true;
            dgvSpectrum.RowHeadersVisible = false;
            dgvSpectrum.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSpectrum.Size = new Size(500, 290);
            dgvSpectrum.TabIndex = 4;
            dgvSpectrum.Visible = false;
            // 
            // colWavelength
            // 
            colWavelength.DataPropertyName = "Wavelength";
            colWavelength.HeaderText = "Comprimento de onda (nm)";
            colWavelength.Name = "colWavelength";
            colWavelength.Width = 220;
            // 
            // colSpectrumValue
            // 
            colSpectrumValue.DataPropertyName = "Value";
            colSpectrumValue.DefaultCellStyle.Format = "0.00000";
            colSpectrumValue.HeaderText = "Valor";
            colSpectrumValue.Name = "colSpectrumValue";
            colSpectrumValue.Width = 220;
            // 
            // ucListScanHistory
            // 
            AutoScaleDimensions = new SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(dgvSpectrum);
            Controls.Add(dgvPredictions);
            Controls.Add(lblDetails);
            Controls.Add(dgvScans);
            Controls.Add(lblTitle);
            Font = new Font("Nunito Sans", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Name = "ucListScanHistory";
            Size = new Size(1030, 696);
            VisibleChanged += ucListScanHistory_VisibleChanged;
            ((System.ComponentModel.ISupportInitialize)dgvScans).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvPredictions).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvSpectrum).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The list is read again each time the screen is shown.
        /// </summary>
        private void ucListScanHistory_VisibleChanged(object sender, EventArgs e)
        {
            // Nothing is loaded while the scan controller is null.
            if (Visible && globalController.scanController != null)
            {
                dgvScans.Rows.Clear();
                foreach (TabScan scan in globalController.scanController.GetScanList())
                {
                    // Dates show as day/month/year with 24-hour time. A missing matrix or user
                    // leaves its cell empty.
                    int row = dgvScans.Rows.Add(scan.datetime.ToString("dd/MM/yyyy HH:mm:ss"), scan.name, scan.matrix?.displayMatrix, scan.deviceSerialNo, scan.user?.name);
                    // The row keeps its scan so the selection handler can read it back without
                    // another lookup.
                    dgvScans.Rows[row].Tag = scan;
                }
                // Called directly so the details match whichever row is selected after the grid is
                // refilled.
                dgvScans_SelectionChanged(this, EventArgs.Empty);
            }
        }

        private void dgvScans_SelectionChanged(object sender, EventArgs e)
        {
            // With no row selected nothing changes, and the detail grids keep their last content.
            if (dgvScans.SelectedRows.Count > 0 && dgvScans.SelectedRows[0].Tag is TabScan scan)
            {
                // Copies the stored prediction and spectrum data into the serialized properties
                // before predictModel and spectraData are read below.
                scan.SerializedPredictedData = scan.predictedData;
                scan.SerializedScanSpectra = scan.rawSpectra;
                // A null or empty predictModel counts as no prediction, so the spectrum grid is
                // shown instead.
                bool predicted = scan.predictModel?.Count > 0;
                dgvPredictions.DataSource = scan.predictModel;
                dgvSpectrum.DataSource = scan.spectraData;
                dgvPredictions.Visible = predicted;
                dgvSpectrum.Visible = !predicted;
                // The note is added to the heading only when it is not null.
                lblDetails.Text = (predicted ? "Predições" : "Espectro") + (scan.note != null ? " | Obs.: " + scan.note : "");
            }
        }
    }
}
