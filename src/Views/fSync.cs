/*
 * Shows the account's sync state. On load it displays the stored sync message and the API version.
 * If no token is held it authenticates, then fills the grid with local and cloud record counts and
 * last change dates for each table in a fixed list. The sync button authenticates, pulls remote
 * data into the local store, writes a success or failure message back to the shared controller and
 * refreshes the grid. The form reads and writes its state only through the GlobalController passed
 * to its constructor.
 */
using System.IO;
using Guna.UI2.WinForms;
using Guna.UI2.WinForms.Suite;
using PowerScan.Api.Request;
using PowerScan.Controllers;
using PowerScan.Properties;

namespace PowerScan.Views
{
    /// <summary>
    /// Sync dialog: the sync message, the API version, the local and cloud figures of each synced
    /// table, and a button that syncs the account.
    /// </summary>
    public class fSync : Form
    {
        /// <summary>
        /// Tables compared in the grid, in this order; each one becomes one row.
        /// </summary>
        private static readonly string[] syncTables = { "TabApp", "TabUser", "TabMatrix", "TabNutrient", "TabEqa" };

        private GlobalController globalController;

        public fSync(GlobalController globalController)
        {
            InitializeComponent();
            this.globalController = globalController;
        }

        #region COMPONENTS

        private Guna2CustomGradientPanel pnlHeader;
        private Label lblTitle;
        private Guna2ProgressIndicator prgIndicator;
        private Button btnExit;
        private Label lblSyncMessage;
        private Label lblApiVersion;
        private DataGridView dgvTables;
        private DataGridViewTextBoxColumn colTable;
        private DataGridViewTextBoxColumn colLocalCount;
        private DataGridViewTextBoxColumn colCloudCount;
        private DataGridViewTextBoxColumn colLocalUpdated;
        private DataGridViewTextBoxColumn colCloudUpdated;
        private Button btnSync;
        #endregion

        private void InitializeComponent()
        {
            CustomizableEdges customizableEdges1 = new CustomizableEdges();
            CustomizableEdges customizableEdges2 = new CustomizableEdges();
            CustomizableEdges customizableEdges3 = new CustomizableEdges();
            pnlHeader = new Guna2CustomGradientPanel();
            lblTitle = new Label();
            prgIndicator = new Guna2ProgressIndicator();
            btnExit = new Button();
            lblSyncMessage = new Label();
            lblApiVersion = new Label();
            dgvTables = new DataGridView();
            colTable = new DataGridViewTextBoxColumn();
            colLocalCount = new DataGridViewTextBoxColumn();
            colCloudCount = new DataGridViewTextBoxColumn();
            colLocalUpdated = new DataGridViewTextBoxColumn();
            colCloudUpdated = new DataGridViewTextBoxColumn();
            btnSync = new Button();
            pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvTables).BeginInit();
            SuspendLayout();
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = Color.Transparent;
            pnlHeader.Controls.Add(lblTitle);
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
            pnlHeader.ShadowDecoration.CustomizableEdges = customizableEdges2;
            pnlHeader.Size = new Size(700, 33);
            pnlHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Dock = DockStyle.Left;
            lblTitle.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(33, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Padding = new Padding(0, 8, 0, 0);
            lblTitle.Size = new Size(110, 28);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "Sincronização";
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
            prgIndicator.TabIndex = 2;
            prgIndicator.Visible = false;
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
            btnExit.Location = new Point(668, 0);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(32, 33);
            btnExit.TabIndex = 0;
            btnExit.Text = "X";
            btnExit.UseVisualStyleBackColor = false;
            // 
            // lblSyncMessage
            // 
            lblSyncMessage.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            lblSyncMessage.Location = new Point(12, 45);
            lblSyncMessage.Name = "lblSyncMessage";
            lblSyncMessage.Size = new Size(676, 24);
            lblSyncMessage.TabIndex = 1;
            // 
            // lblApiVersion
            // 
            lblApiVersion.Location = new Point(12, 72);
            lblApiVersion.Name = "lblApiVersion";
            lblApiVersion.Size = new Size(676, 24);
            lblApiVersion.TabIndex = 2;
            lblApiVersion.Text = "API Version: ...";
            // 
            // dgvTables
            // 
            dgvTables.AllowUserToAddRows = false;
            dgvTables.AllowUserToDeleteRows = false;
            dgvTables.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvTables.BackgroundColor = Color.White;
            dgvTables.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvTables.Columns.AddRange(new DataGridViewColumn[] { colTable, colLocalCount, colCloudCount, colLocalUpdated, colCloudUpdated });
            dgvTables.Location = new Point(12, 102);
            dgvTables.Name = "dgvTables";
            dgvTables.ReadOnly = true;
            dgvTables.RowHeadersVisible = false;
            dgvTables.Size = new Size(676, 200);
            dgvTables.TabIndex = 3;
            // 
            // colTable
            // 
            colTable.HeaderText = "Tabela";
            colTable.Name = "colTable";
            // 
            // colLocalCount
            // 
            colLocalCount.HeaderText = "Registros (local)";
            colLocalCount.Name = "colLocalCount";
            // 
            // colCloudCount
            // 
            colCloudCount.HeaderText = "Registros (nuvem)";
            colCloudCount.Name = "colCloudCount";
            // 
            // colLocalUpdated
            // 
            colLocalUpdated.HeaderText = "Última alteração (local)";
            colLocalUpdated.Name = "colLocalUpdated";
            // 
            // colCloudUpdated
            // 
            colCloudUpdated.HeaderText = "Última alteração (nuvem)";
            colCloudUpdated.Name = "colCloudUpdated";
            // 
            // btnSync
            // 
            btnSync.BackColor = Color.IndianRed;
            btnSync.Cursor = Cursors.Hand;
            btnSync.FlatStyle = FlatStyle.Flat;
            btnSync.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            btnSync.ForeColor = Color.White;
            btnSync.Location = new Point(538, 312);
            btnSync.Name = "btnSync";
            btnSync.Size = new Size(150, 36);
            btnSync.TabIndex = 4;
            btnSync.Text = "Sincronizar";
            btnSync.UseVisualStyleBackColor = false;
            btnSync.Click += btnSync_Click;
            // 
            // fSync
            // 
            AutoScaleDimensions = new SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = btnExit;
            ClientSize = new Size(700, 360);
            Controls.Add(btnSync);
            Controls.Add(dgvTables);
            Controls.Add(lblApiVersion);
            Controls.Add(lblSyncMessage);
            Controls.Add(pnlHeader);
            Font = new Font("Nunito Sans", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.None;
            Name = "fSync";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += fSync_Load;
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvTables).EndInit();
            ResumeLayout(false);
        }

        private async void fSync_Load(object sender, EventArgs e)
        {
            lblSyncMessage.Text = globalController.syncMessage;
            lblApiVersion.Text = await globalController.syncController.GetAPIVersion();
            // Authenticates only when no token is held yet, so a token exists before UpdateTables
            // asks the cloud for its figures.
            if (globalController.apiToken == null)
            {
                await globalController.ApiAuthenticate();
            }
            await UpdateTables();
        }

        /// <summary>
        /// One row per synced table: local and cloud counts and last change dates ("-" when the
        /// cloud can't be read).
        /// </summary>
        private async Task UpdateTables()
        {
            dgvTables.Rows.Clear();
            // Strips the folder and extension from the local database path, so a path ending in
            // user.db gives user, the name sent in every request.
            string dbName = Path.GetFileNameWithoutExtension(globalController.dbUserContext.dbName);
            foreach (string table in syncTables)
            {
                var request = new Api_CountAndLastUpdated { dbName = dbName, tableName = table };
                Api_CountAndLastUpdated local = globalController.syncController.GetCountLastUpdateLocal(request);
                // Tables are queried one after another. A null cloud reply shows "-" in both cloud
                // columns, while a null local reply leaves its cells empty.
                Api_CountAndLastUpdated cloud = await globalController.syncController.CheckSync(request);
                // Each last change date falls back to the creation date when no update date is
                // set.
                dgvTables.Rows.Add(table, local?.numberOfRegister, cloud?.numberOfRegister.ToString() ?? "-",
                    local?.lastUpdated ?? local?.lastCreated, cloud == null ? "-" : (object)(cloud.lastUpdated ?? cloud.lastCreated));
            }
        }

        private async void btnSync_Click(object sender, EventArgs e)
        {
            // The button stays disabled until the grid is refreshed, so a second sync can't start
            // while one runs.
            btnSync.Enabled = false;
            prgIndicator.Visible = true;
            prgIndicator.Enabled = true;
            // Success needs both a true authentication and SyncRemoteToLocal returning more than
            // zero; a result of zero is reported as a failure. When authentication fails, the sync
            // is not attempted.
            if (await globalController.ApiAuthenticate() && await globalController.appController.SyncRemoteToLocal() > 0)
            {
                globalController.syncMessage = "Sincronização realizada com sucesso!";
            }
            else
            {
                // The reason prefers the app controller's status and falls back to the login
                // message when that is null.
                globalController.syncMessage = "Falha ao sincronizar. " + (globalController.appController.messageStatus ?? globalController.loginMessage);
            }
            // The message is also stored on the shared controller, so the next load of this dialog
            // shows it again.
            lblSyncMessage.Text = globalController.syncMessage;
            await UpdateTables();
            prgIndicator.Visible = false;
            prgIndicator.Enabled = false;
            btnSync.Enabled = true;
        }
    }
}
