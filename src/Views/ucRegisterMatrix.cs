/*
 * Lets the user list, create, edit and delete matrices through a read-only grid and an edit form
 * underneath it. Showing the control reloads the grid from matrixController and empties the form.
 * Selecting a row copies its fields into the editors and keeps that row object in selectedMatrix.
 * Save and delete pass the object to SendToCloud, which authenticates, calls CrudMatrix with an
 * insert, update or delete operation and then syncs remote to local. The grid is reloaded only
 * when all three steps succeed. AskDeleteReason is static and internal so the nutrient screen asks
 * for deletion reasons with the same dialog.
 */
using PowerScan.Controllers;
using PowerScan.Models.OptSpec;

namespace PowerScan.Views
{
    /// <summary>
    /// Register of matrices: new, save and delete go to the cloud, then the account syncs.
    /// </summary>
    public class ucRegisterMatrix : UserControl
    {
        private GlobalController globalController;
        /// <summary>
        /// Bound object of the row being edited; null means the form describes a new matrix, which
        /// makes Save send "insert" rather than "update".
        /// </summary>
        private TabMatrix? selectedMatrix;

        public ucRegisterMatrix(GlobalController globalController)
        {
            InitializeComponent();
            this.globalController = globalController;
        }

        #region COMPONENTS

        private Label lblTitle;
        private DataGridView dgvMatrix;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewTextBoxColumn colObs;
        private DataGridViewCheckBoxColumn colDryMatter;
        private Label lblMatrixName;
        private TextBox txtMatrixName;
        private Label lblDescription;
        private TextBox txtDescription;
        private Label lblObs;
        private TextBox txtObs;
        private CheckBox chkDryMatter;
        private Button btnNew;
        private Button btnSave;
        private Button btnDelete;
        private Label lblStatusMessage;
        #endregion

        private void InitializeComponent()
        {
            lblTitle = new Label();
            dgvMatrix = new DataGridView();
            colId = new DataGridViewTextBoxColumn();
            colName = new DataGridViewTextBoxColumn();
            colDescription = new DataGridViewTextBoxColumn();
            colObs = new DataGridViewTextBoxColumn();
            colDryMatter = new DataGridViewCheckBoxColumn();
            lblMatrixName = new Label();
            txtMatrixName = new TextBox();
            lblDescription = new Label();
            txtDescription = new TextBox();
            lblObs = new Label();
            txtObs = new TextBox();
            chkDryMatter = new CheckBox();
            btnNew = new Button();
            btnSave = new Button();
            btnDelete = new Button();
            lblStatusMessage = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvMatrix).BeginInit();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Nunito Sans", 14F, FontStyle.Bold, GraphicsUnit.Point);
            lblTitle.Location = new Point(20, 15);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(250, 18);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Cadastro de matrizes";
            // 
            // dgvMatrix
            // 
            dgvMatrix.AllowUserToAddRows = false;
            dgvMatrix.AllowUserToDeleteRows = false;
            dgvMatrix.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dgvMatrix.AutoGenerateColumns = false;
            dgvMatrix.BackgroundColor = Color.White;
            dgvMatrix.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvMatrix.Columns.AddRange(new DataGridViewColumn[] { colId, colName, colDescription, colObs, colDryMatter });
            dgvMatrix.Location = new Point(20, 55);
            dgvMatrix.MultiSelect = false;
            dgvMatrix.Name = "dgvMatrix";
            dgvMatrix.ReadOnly = true;
            dgvMatrix.RowHeadersVisible = false;
            dgvMatrix.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvMatrix.Size = new Size(990, 330);
            dgvMatrix.TabIndex = 1;
            dgvMatrix.SelectionChanged += dgvMatrix_SelectionChanged;
            // 
            // colId
            // 
            colId.DataPropertyName = "id";
            colId.HeaderText = "ID";
            colId.Name = "colId";
            colId.Width = 100;
            // 
            // colName
            // 
            colName.DataPropertyName = "matrixName";
            colName.HeaderText = "Nome";
            colName.Name = "colName";
            colName.Width = 250;
            // 
            // colDescription
            // 
            colDescription.DataPropertyName = "description";
            colDescription.HeaderText = "Descrição";
            colDescription.Name = "colDescription";
            colDescription.Width = 250;
            // 
            // colObs
            // 
            colObs.DataPropertyName = "obs";
            colObs.HeaderText = "Observação";
            colObs.Name = "colObs";
            colObs.Width = 200;
            // 
            // colDryMatter
            // 
            colDryMatter.DataPropertyName = "dryMatter";
            colDryMatter.HeaderText = "Matéria seca";
            colDryMatter.Name = "colDryMatter";
            colDryMatter.Width = 100;
            // 
            // lblMatrixName
            // 
            lblMatrixName.AutoSize = true;
            lblMatrixName.Location = new Point(20, 400);
            lblMatrixName.Name = "lblMatrixName";
            lblMatrixName.Size = new Size(120, 18);
            lblMatrixName.TabIndex = 2;
            lblMatrixName.Text = "Nome";
            // 
            // txtMatrixName
            // 
            txtMatrixName.Location = new Point(20, 422);
            txtMatrixName.Name = "txtMatrixName";
            txtMatrixName.Size = new Size(300, 26);
            txtMatrixName.TabIndex = 3;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Location = new Point(340, 400);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(120, 18);
            lblDescription.TabIndex = 4;
            lblDescription.Text = "Descrição";
            // 
            // txtDescription
            // 
            txtDescription.Location = new Point(340, 422);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(300, 26);
            txtDescription.TabIndex = 5;
            // 
            // lblObs
            // 
            lblObs.AutoSize = true;
            lblObs.Location = new Point(660, 400);
            lblObs.Name = "lblObs";
            lblObs.Size = new Size(120, 18);
            lblObs.TabIndex = 6;
            lblObs.Text = "Observação";
            // 
            // txtObs
            // 
            txtObs.Location = new Point(660, 422);
            txtObs.Name = "txtObs";
            txtObs.Size = new Size(350, 26);
            txtObs.TabIndex = 7;
            // 
            // chkDryMatter
            // 
            chkDryMatter.AutoSize = true;
            chkDryMatter.Location = new Point(20, 460);
            chkDryMatter.Name = "chkDryMatter";
            chkDryMatter.Size = new Size(150, 22);
            chkDryMatter.TabIndex = 8;
            chkDryMatter.Text = "Matéria seca";
            chkDryMatter.UseVisualStyleBackColor = true;
            // 
            // btnNew
            // 
            btnNew.BackColor = Color.Gray;
            btnNew.Cursor = Cursors.Hand;
            btnNew.FlatStyle = FlatStyle.Flat;
            btnNew.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            btnNew.ForeColor = Color.White;
            btnNew.Location = new Point(20, 500);
            btnNew.Name = "btnNew";
            btnNew.Size = new Size(120, 36);
            btnNew.TabIndex = 9;
            btnNew.Text = "Novo";
            btnNew.UseVisualStyleBackColor = false;
            btnNew.Click += btnNew_Click;
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.IndianRed;
            btnSave.Cursor = Cursors.Hand;
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(150, 500);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(120, 36);
            btnSave.TabIndex = 10;
            btnSave.Text = "Salvar";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnDelete
            // 
            btnDelete.BackColor = Color.DarkRed;
            btnDelete.Cursor = Cursors.Hand;
            btnDelete.FlatStyle = FlatStyle.Flat;
            btnDelete.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            btnDelete.ForeColor = Color.White;
            btnDelete.Location = new Point(280, 500);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(120, 36);
            btnDelete.TabIndex = 11;
            btnDelete.Text = "Excluir";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            // 
            // lblStatusMessage
            // 
            lblStatusMessage.AutoSize = true;
            lblStatusMessage.Location = new Point(20, 550);
            lblStatusMessage.Name = "lblStatusMessage";
            lblStatusMessage.Size = new Size(500, 18);
            lblStatusMessage.TabIndex = 12;
            lblStatusMessage.Text = "";
            // 
            // ucRegisterMatrix
            // 
            AutoScaleDimensions = new SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(lblStatusMessage);
            Controls.Add(btnDelete);
            Controls.Add(btnSave);
            Controls.Add(btnNew);
            Controls.Add(chkDryMatter);
            Controls.Add(txtObs);
            Controls.Add(lblObs);
            Controls.Add(txtDescription);
            Controls.Add(lblDescription);
            Controls.Add(txtMatrixName);
            Controls.Add(lblMatrixName);
            Controls.Add(dgvMatrix);
            Controls.Add(lblTitle);
            Font = new Font("Nunito Sans", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Name = "ucRegisterMatrix";
            Size = new Size(1030, 696);
            VisibleChanged += ucRegisterMatrix_VisibleChanged;
            ((System.ComponentModel.ISupportInitialize)dgvMatrix).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The list is read again each time the screen is shown.
        /// </summary>
        private void ucRegisterMatrix_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the control is hidden, so the reload is limited to
            // showing, and it is skipped while matrixController is not set.
            if (Visible && globalController.matrixController != null)
            {
                UpdateMatrixList();
            }
        }

        private void UpdateMatrixList()
        {
            dgvMatrix.DataSource = globalController.matrixController.GetMatrixList();
            // Clearing the selection and then resetting the form leaves nothing selected and
            // selectedMatrix null, so the next Save after a reload is an insert.
            dgvMatrix.ClearSelection();
            btnNew_Click(this, EventArgs.Empty);
        }

        private void dgvMatrix_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing the selection raises this event with no selected row; the check then skips
            // the update, so the editors keep their text.
            if (dgvMatrix.SelectedRows.Count > 0 && dgvMatrix.SelectedRows[0].DataBoundItem is TabMatrix matrix)
            {
                // The bound object itself is kept, so Save writes the edited fields into the same
                // object that the grid row shows.
                selectedMatrix = matrix;
                txtMatrixName.Text = matrix.matrixName;
                txtDescription.Text = matrix.description;
                txtObs.Text = matrix.obs;
                chkDryMatter.Checked = matrix.dryMatter;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            selectedMatrix = null;
            txtMatrixName.Clear();
            txtDescription.Clear();
            txtObs.Clear();
            chkDryMatter.Checked = false;
        }

        private async void btnSave_Click(object sender, EventArgs e)
        {
            // A name made only of spaces counts as empty; the name is stored trimmed, while
            // description and obs are stored exactly as typed.
            if (txtMatrixName.Text.Trim().Length == 0)
            {
                lblStatusMessage.Text = "Informe o nome da matriz.";
                txtMatrixName.Focus();
                return;
            }

            TabMatrix matrix = selectedMatrix ?? new TabMatrix();
            matrix.matrixName = txtMatrixName.Text.Trim();
            matrix.description = txtDescription.Text;
            matrix.obs = txtObs.Text;
            matrix.dryMatter = chkDryMatter.Checked;
            // Example: after Novo, selectedMatrix is null and the operation is "insert"; after
            // clicking a row it is "update" on that row's object.
            await SendToCloud(selectedMatrix == null ? "insert" : "update", matrix, null, "Matriz salva.");
        }

        private async void btnDelete_Click(object sender, EventArgs e)
        {
            if (selectedMatrix == null)
            {
                lblStatusMessage.Text = "Selecione uma matriz para excluir.";
                return;
            }
            // A null reason means the dialog was cancelled or left blank, and then nothing is
            // sent.
            string reason = AskDeleteReason("Excluir matriz", selectedMatrix.displayMatrix);
            if (reason != null)
            {
                await SendToCloud("delete", selectedMatrix, reason, "Matriz excluída.");
            }
        }

        /// <summary>
        /// Sends the change, syncs the account and reads the list again.
        /// </summary>
        private async Task SendToCloud(string operation, TabMatrix matrix, string reason, string doneMessage)
        {
            lblStatusMessage.Text = "Enviando...";
            // The && chain stops at the first failure: no CRUD without authentication, and no sync
            // without a successful CRUD. The sync must return more than zero, so a sync returning
            // 0 takes the failure branch even after CrudMatrix succeeded.
            if (await globalController.ApiAuthenticate()
                && await globalController.matrixController.CrudMatrix(operation, matrix, reason, globalController.loginController.loggedUser.id)
                && await globalController.appController.SyncRemoteToLocal() > 0)
            {
                // The reload also empties the form, so the success text is set after it.
                UpdateMatrixList();
                lblStatusMessage.Text = doneMessage;
            }
            else
            {
                // The first non-null status among the matrix controller, the app controller and
                // the login message is appended; when all are null, only the prefix is shown.
                lblStatusMessage.Text = "Falha ao enviar para a nuvem. " + (globalController.matrixController.messageStatus ?? globalController.appController.messageStatus ?? globalController.loginMessage);
            }
        }

        /// <summary>
        /// Asks the reason of a deletion; null when cancelled or left empty.
        /// </summary>
        internal static string AskDeleteReason(string title, string item)
        {
            // The using block disposes the dialog after ShowDialog returns; the reason text is
            // read inside the block, before disposal.
            using (Form prompt = new Form())
            {
                Label lblReason = new Label { Text = item + "\nMotivo da exclusão:", Location = new Point(12, 12), Size = new Size(400, 40) };
                TextBox txtReason = new TextBox { Location = new Point(12, 56), Size = new Size(400, 26) };
                Button btnOk = new Button { Text = "Excluir", DialogResult = DialogResult.OK, Location = new Point(232, 92), Size = new Size(90, 30) };
                Button btnCancel = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(322, 92), Size = new Size(90, 30) };
                prompt.Text = title;
                prompt.ClientSize = new Size(424, 134);
                prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
                prompt.StartPosition = FormStartPosition.CenterParent;
                prompt.AcceptButton = btnOk;
                prompt.CancelButton = btnCancel;
                prompt.Controls.AddRange(new Control[] { lblReason, txtReason, btnOk, btnCancel });
                // AcceptButton and CancelButton map Enter to OK and Escape to Cancel. Example: "
                // duplicada " with OK returns "duplicada"; "   " with OK, or any text with Cancel,
                // returns null.
                return prompt.ShowDialog() == DialogResult.OK && txtReason.Text.Trim().Length > 0 ? txtReason.Text.Trim() : null;
            }
        }
    }
}
