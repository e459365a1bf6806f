/*
 * A borderless dialog that imports one spectra file. The user picks an extension in the combo box,
 * and OK opens a file picker filtered to that extension; the chosen file is then read into
 * importedSpectra. The dialog closes with OK only when a file is picked and read without an
 * exception. Read failures keep it open, with the reason in the status label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using Guna.UI2.WinForms.Suite;
using PowerScan.Controllers;
using PowerScan.Data;
using PowerScan.Models.OptSpec;
using PowerScan.Properties;
using SpectraFiles;

namespace PowerScan.Views
{
    public class fImportSpectra : Form
    {
        #region OBJECTS/FIELDS
        private GlobalController globalController;
        private TabNutrient nutrient;
        private List<TabNutrient> listByNameAsc;
        private DataModel dataModel;

        /// <summary>
        /// The spectrum read from the chosen file, for the caller once the dialog closes with OK.
        /// </summary>
        public List<RawSpectra> importedSpectra { get; private set; }
        #endregion 

        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public fImportSpectra()
        {
            InitializeComponent();
        }
        #endregion

        #region COMPONENTS

        private Panel pnlBg;
        private TableLayoutPanel layoutBg;
        private Panel pnlButtons;
        private Button btnAbort;
        private Button btnOk;
        private Panel pnlComboImport;
        private Panel pnlStatusMessage;
        private Label lblStatusMessage;
        private Guna2CustomGradientPanel pnlHeader;
        private Label label2;
        private Guna2ProgressIndicator prgIndicator;
        private ComboBox cmbSelectFileFormat;
        private Button btnExit;
        #endregion

        private void InitializeComponent()
        {
            CustomizableEdges customizableEdges1 = new CustomizableEdges();
            CustomizableEdges customizableEdges2 = new CustomizableEdges();
            CustomizableEdges customizableEdges3 = new CustomizableEdges();
            pnlBg = new Panel();
            layoutBg = new TableLayoutPanel();
            pnlButtons = new Panel();
            btnAbort = new Button();
            btnOk = new Button();
            pnlComboImport = new Panel();
            cmbSelectFileFormat = new ComboBox();
            pnlStatusMessage = new Panel();
            lblStatusMessage = new Label();
            pnlHeader = new Guna2CustomGradientPanel();
            label2 = new Label();
            prgIndicator = new Guna2ProgressIndicator();
            btnExit = new Button();
            pnlBg.SuspendLayout();
            layoutBg.SuspendLayout();
            pnlButtons.SuspendLayout();
            pnlComboImport.SuspendLayout();
            pnlStatusMessage.SuspendLayout();
            pnlHeader.SuspendLayout();
            SuspendLayout();
            // 
            // pnlBg
            // 
            pnlBg.BorderStyle = BorderStyle.FixedSingle;
            pnlBg.Controls.Add(layoutBg);
            pnlBg.Controls.Add(pnlHeader);
            pnlBg.Dock = DockStyle.Fill;
            pnlBg.Location = new Point(0, 0);
            pnlBg.Name = "pnlBg";
            pnlBg.Size = new Size(436, 349);
            pnlBg.TabIndex = 2;
            // 
            // layoutBg
            // 
            layoutBg.ColumnCount = 1;
            layoutBg.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            layoutBg.Controls.Add(pnlButtons, 0, 2);
            layoutBg.Controls.Add(pnlComboImport, 0, 0);
            layoutBg.Controls.Add(pnlStatusMessage, 0, 1);
            layoutBg.Dock = DockStyle.Fill;
            layoutBg.Location = new Point(0, 33);
            layoutBg.Name = "layoutBg";
            layoutBg.RowCount = 4;
            layoutBg.RowStyles.Add(new RowStyle(SizeType.Percent, 74.5F));
            layoutBg.RowStyles.Add(new RowStyle(SizeType.Percent, 25.5F));
            layoutBg.RowStyles.Add(new RowStyle(SizeType.Absolute, 89F));
            layoutBg.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            layoutBg.Size = new Size(434, 314);
            layoutBg.TabIndex = 4;
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(btnAbort);
            pnlButtons.Controls.Add(btnOk);
            pnlButtons.Dock = DockStyle.Fill;
            pnlButtons.Location = new Point(3, 207);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(428, 83);
            pnlButtons.TabIndex = 0;
            // 
            // btnAbort
            // 
            btnAbort.BackColor = Color.LightSalmon;
            btnAbort.Cursor = Cursors.Hand;
            btnAbort.DialogResult = DialogResult.Abort;
            btnAbort.Location = new Point(54, 24);
            btnAbort.Name = "btnAbort";
            btnAbort.Size = new Size(101, 36);
            btnAbort.TabIndex = 1;
            btnAbort.Text = "Cancelar";
            btnAbort.UseVisualStyleBackColor = false;
            btnAbort.Click += btnAbort_Click;
            // 
            // btnOk
            // 
            btnOk.Cursor = Cursors.Hand;
            btnOk.Location = new Point(226, 24);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(107, 36);
            btnOk.TabIndex = 0;
            btnOk.Text = "Ok";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // pnlComboImport
            // 
            pnlComboImport.Controls.Add(cmbSelectFileFormat);
            pnlComboImport.Dock = DockStyle.Fill;
            pnlComboImport.Location = new Point(3, 3);
            pnlComboImport.Name = "pnlComboImport";
            pnlComboImport.Size = new Size(428, 146);
            pnlComboImport.TabIndex = 1;
            // 
            // cmbSelectFileFormat
            // 
            cmbSelectFileFormat.Anchor = AnchorStyles.Left;
            cmbSelectFileFormat.AutoCompleteMode = AutoCompleteMode.Suggest;
            cmbSelectFileFormat.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbSelectFileFormat.Cursor = Cursors.Hand;
            cmbSelectFileFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSelectFileFormat.Font = new Font("Microsoft Sans Serif", 8.999998F);
            cmbSelectFileFormat.FormattingEnabled = true;
            cmbSelectFileFormat.Items.AddRange(new object[] { ".polidata", ".MR3", ".SG1" });
            cmbSelectFileFormat.Location = new Point(54, 61);
            cmbSelectFileFormat.MaxDropDownItems = 50;
            cmbSelectFileFormat.Name = "cmbSelectFileFormat";
            cmbSelectFileFormat.Size = new Size(299, 23);
            cmbSelectFileFormat.TabIndex = 38;
            // 
            // pnlStatusMessage
            // 
            pnlStatusMessage.Controls.Add(lblStatusMessage);
            pnlStatusMessage.Dock = DockStyle.Fill;
            pnlStatusMessage.Location = new Point(3, 155);
            pnlStatusMessage.Name = "pnlStatusMessage";
            pnlStatusMessage.Size = new Size(428, 46);
            pnlStatusMessage.TabIndex = 2;
            // 
            // lblStatusMessage
            // 
            lblStatusMessage.Dock = DockStyle.Fill;
            lblStatusMessage.Font = new Font("Microsoft Sans Serif", 11.25F);
            lblStatusMessage.Location = new Point(0, 0);
            lblStatusMessage.Name = "lblStatusMessage";
            lblStatusMessage.Size = new Size(428, 46);
            lblStatusMessage.TabIndex = 2;
            lblStatusMessage.Text = "Selecione o formato do arquivo";
            lblStatusMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = Color.Transparent;
            pnlHeader.Controls.Add(label2);
            pnlHeader.Controls.Add(prgIndicator);
            pnlHeader.Controls.Add(btnExit);
            pnlHeader.CustomizableEdges = customizableEdges1;
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.FillColor = Color.IndianRed;
            pnlHeader.FillColor2 = Color.IndianRed;
            pnlHeader.FillColor3 = Color.IndianRed;
            pnlHeader.FillColor4 = Color.FromArgb(49, 122, 190);
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.RightToLeft = RightToLeft.No;
            pnlHeader.ShadowDecoration.CustomizableEdges = customizableEdges2;
            pnlHeader.Size = new Size(434, 33);
            pnlHeader.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Left;
            label2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            label2.ForeColor = Color.White;
            label2.Location = new Point(33, 0);
            label2.Name = "label2";
            label2.Padding = new Padding(0, 8, 0, 0);
            label2.Size = new Size(137, 25);
            label2.TabIndex = 26;
            label2.Text = "Importar Espectro";
            // 
            // prgIndicator
            // 
            prgIndicator.AutoStart = true;
            prgIndicator.Dock = DockStyle.Left;
            prgIndicator.Enabled = false;
            prgIndicator.Location = new Point(0, 0);
            prgIndicator.Name = "prgIndicator";
            prgIndicator.ProgressColor = Color.White;

            prgIndicator.ShadowDecoration.CustomizableEdges = customizableEdges3;
            prgIndicator.Size = new Size(33, 33);
            prgIndicator.TabIndex = 33;
            prgIndicator.Visible = false;
            // 
            // btnExit
            // 
            btnExit.BackColor = Color.Transparent;
            btnExit.BackgroundImage = Resources.delete_24px;
            btnExit.BackgroundImageLayout = ImageLayout.Center;
            btnExit.Cursor = Cursors.Hand;
            btnExit.DialogResult = DialogResult.Abort;
            btnExit.Dock = DockStyle.Right;
            btnExit.FlatAppearance.BorderSize = 0;
            btnExit.FlatAppearance.MouseDownBackColor = Color.DarkRed;
            btnExit.FlatAppearance.MouseOverBackColor = Color.DarkRed;
            btnExit.FlatStyle = FlatStyle.Flat;
            btnExit.ImeMode = ImeMode.NoControl;
            btnExit.Location = new Point(402, 0);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(32, 33);
            btnExit.TabIndex = 0;
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += btnExit_Click;
            // 
            // fImportSpectra
            // 
            ClientSize = new Size(436, 349);
            Controls.Add(pnlBg);
            FormBorderStyle = FormBorderStyle.None;
            Name = "fImportSpectra";
            pnlBg.ResumeLayout(false);
            layoutBg.ResumeLayout(false);
            pnlButtons.ResumeLayout(false);
            pnlComboImport.ResumeLayout(false);
            pnlStatusMessage.ResumeLayout(false);
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            ResumeLayout(false);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A format must be chosen; then a file of that extension is read and the dialog closes
        /// with OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 until an item is chosen. Because the combo is a drop-down list,
            // its Text then always equals one of the three extensions.
            if (cmbSelectFileFormat.SelectedIndex < 0)
            {
                lblStatusMessage.Text = "Selecione o formato do arquivo antes de importar.";
                return;
            }

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // With .MR3 selected, the filter is "Espectro (*.MR3)|*.MR3". The picker shows the
                // part before the bar, and the pattern after it limits the listed files.
                dialog.Filter = "Espectro (*" + cmbSelectFileFormat.Text + ")|*" + cmbSelectFileFormat.Text;
                // ImportFile runs only when the picker returns OK. A cancelled picker or a failed
                // read leaves this dialog open for another try.
                if (dialog.ShowDialog(this) == DialogResult.OK && ImportFile(dialog.FileName))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// Reads a spectra file into importedSpectra; false with the reason in the status label.
        /// </summary>
        public bool ImportFile(string fileName)
        {
            try
            {
                // Each key/value pair from the reader becomes one RawSpectra, with the key as the
                // wavelength. The list is assigned only after the whole read and conversion
                // succeed.
                importedSpectra = SpectraFileReader.Read(fileName).Select(p => new RawSpectra { Wavelength = p.Key, Value = p.Value }).ToList();
                return true;
            }
            catch (Exception ex)
            {
                // Because the assignment above never ran, importedSpectra keeps its earlier value.
                lblStatusMessage.Text = "Falha ao importar o arquivo. " + ex.Message;
                return false;
            }
        }
    }
}
