/*
 * Lets the user import a spectrum through the fImportSpectra dialog, then lists the imported
 * points as wavelength and value rows.
 */
using Guna.UI2.WinForms;
using Guna.UI2.WinForms.Suite;
using PowerScan.Data;
using PowerScan.Properties;

namespace PowerScan.Views
{
    /// <summary>
    /// Support tool: imports a spectrum from another instrument's file and lists it.
    /// </summary>
    public class fWaveTool : Form
    {
        public fWaveTool()
        {
            InitializeComponent();
        }

        #region COMPONENTS

        private Guna2CustomGradientPanel pnlHeader;
        private Label lblTitle;
        private Button btnExit;
        private Button btnImport;
        private Label lblStatusMessage;
        private DataGridView dgvSpectrum;
        private DataGridViewTextBoxColumn colWavelength;
        private DataGridViewTextBoxColumn colValue;
        #endregion

        private void InitializeComponent()
        {
            CustomizableEdges customizableEdges1 = new CustomizableEdges();
            CustomizableEdges customizableEdges2 = new CustomizableEdges();
            pnlHeader = new Guna2CustomGradientPanel();
            lblTitle = new Label();
            btnExit = new Button();
            btnImport = new Button();
            lblStatusMessage = new Label();
            dgvSpectrum = new DataGridView();
            colWavelength = new DataGridViewTextBoxColumn();
            colValue = new DataGridViewTextBoxColumn();
            pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSpectrum).BeginInit();
            SuspendLayout();
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = Color.Transparent;
            pnlHeader.Controls.Add(lblTitle);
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
            pnlHeader.Size = new Size(540, 33);
            pnlHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Dock = DockStyle.Left;
            lblTitle.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Padding = new Padding(5, 8, 0, 0);
            lblTitle.Size = new Size(90, 28);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "WaveTool";
            // 
            // btnExit
            // 
            btnExit.BackColor = Color.Transparent;
            btnExit.BackgroundImage = Resources.delete_24px;
            btnExit.BackgroundImageLayout = ImageLayout.Center;
            btnExit.Cursor = Cursors.Hand;
            btnExit.DialogResult = DialogResult.Cancel;
            btnExit.Dock = DockStyle.Right;
            btnExit.FlatAppearance.BorderSize = 0;
            btnExit.FlatAppearance.MouseDownBackColor = Color.DarkRed;
            btnExit.FlatAppearance.MouseOverBackColor = Color.DarkRed;
            btnExit.FlatStyle = FlatStyle.Flat;
            btnExit.ForeColor = Color.White;
            btnExit.Location = new Point(508, 0);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(32, 33);
            btnExit.TabIndex = 0;
            btnExit.Text = "X";
            btnExit.UseVisualStyleBackColor = false;
            // 
            // btnImport
            // 
            btnImport.BackColor = Color.IndianRed;
            btnImport.Cursor = Cursors.Hand;
            btnImport.FlatStyle = FlatStyle.Flat;
            btnImport.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            btnImport.ForeColor = Color.White;
            btnImport.Location = new Point(12, 45);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(180, 36);
            btnImport.TabIndex = 1;
            btnImport.Text = "Importar espectro";
            btnImport.UseVisualStyleBackColor = false;
            btnImport.Click += btnImport_Click;
            // 
            // lblStatusMessage
            // 
            lblStatusMessage.AutoSize = true;
            lblStatusMessage.Location = new Point(210, 54);
            lblStatusMessage.Name = "lblStatusMessage";
            lblStatusMessage.Size = new Size(300, 18);
            lblStatusMessage.TabIndex = 2;
            lblStatusMessage.Text = "";
            // 
            // dgvSpectrum
            // 
            dgvSpectrum.AllowUserToAddRows = false;
            dgvSpectrum.AllowUserToDeleteRows = false;
            dgvSpectrum.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dgvSpectrum.AutoGenerateColumns = false;
            dgvSpectrum.BackgroundColor = Color.White;
            dgvSpectrum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSpectrum.Columns.AddRange(new DataGridViewColumn[] { colWavelength, colValue });
            dgvSpectrum.Location = new Point(12, 92);
            dgvSpectrum.MultiSelect = false;
            dgvSpectrum.Name = "dgvSpectrum";
            dgvSpectrum.ReadOnly = true;
            dgvSpectrum.RowHeadersVisible = false;
            dgvSpectrum.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSpectrum.Size = new Size(516, 340);
            dgvSpectrum.TabIndex = 3;
            // 
            // colWavelength
            // 
            colWavelength.DataPropertyName = "Wavelength";
            colWavelength.HeaderText = "Comprimento de onda (nm)";
            colWavelength.Name = "colWavelength";
            colWavelength.Width = 220;
            // 
            // colValue
            // 
            colValue.DataPropertyName = "Value";
            colValue.DefaultCellStyle.Format = "0.00000";
            colValue.HeaderText = "Valor";
            colValue.Name = "colValue";
            colValue.Width = 220;
            // 
            // fWaveTool
            // 
            AutoScaleDimensions = new SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = btnExit;
            ClientSize = new Size(540, 444);
            Controls.Add(dgvSpectrum);
            Controls.Add(lblStatusMessage);
            Controls.Add(btnImport);
            Controls.Add(pnlHeader);
            Font = new Font("Nunito Sans", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.None;
            Name = "fWaveTool";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSpectrum).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // The import dialog is disposed when the block ends. Its spectrum is read before that,
            // and only when the dialog closes with OK.
            using (fImportSpectra import = new fImportSpectra())
            {
                import.StartPosition = FormStartPosition.CenterParent;
                if (import.ShowDialog(this) == DialogResult.OK)
                {
                    ShowSpectrum(import.importedSpectra);
                }
            }
        }

        public void ShowSpectrum(List<RawSpectra> spectrum)
        {
            // Binding replaces any earlier spectrum. The columns map to the Wavelength and Value
            // properties, and values are shown with five decimals.
            dgvSpectrum.DataSource = spectrum;
            lblStatusMessage.Text = spectrum.Count + " pontos importados.";
        }
    }
}
