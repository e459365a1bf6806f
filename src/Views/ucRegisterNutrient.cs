/*
 * Edits the nutrients of the matrix picked in a combo box and lists the equations of the selected
 * nutrient. Showing the control fills the combo from matrixController. Changing the matrix binds a
 * copy of its TabNutrients to the nutrient grid and resets the form. Selecting a nutrient fills
 * the editors and loads its equations from eqaController. Save and delete change the matrix's
 * TabNutrients in memory and send the whole matrix as an "update" through CrudMatrix, then sync
 * remote to local. After each send, successful or not, the combo is rebuilt and the same matrix is
 * reselected by id.
 */
using PowerScan.Controllers;
using PowerScan.Models.OptSpec;

namespace PowerScan.Views
{
    /// <summary>
    /// Register of a matrix's nutrients: each change goes to the cloud as an update of the matrix
    /// with its nutrient list, then the account syncs. The selected nutrient's equations are
    /// listed.
    /// </summary>
    public class ucRegisterNutrient : UserControl
    {
        private GlobalController globalController;
        /// <summary>
        /// Null means a new nutrient; at save time its id is looked up in the matrix's own list
        /// rather than editing this object directly.
        /// </summary>
        private TabNutrient? selectedNutrient;

        public ucRegisterNutrient(GlobalController globalController)
        {
            InitializeComponent();
            this.globalController = globalController;
        }

        #region COMPONENTS

        private Label lblTitle;
        private Label lblMatrix;
        private ComboBox cmbMatrix;
        private DataGridView dgvNutrient;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewTextBoxColumn colObs;
        private DataGridViewCheckBoxColumn colActive;
        private Label lblName;
        private TextBox txtName;
        private Label lblDescription;
        private TextBox txtDescription;
        private Label lblObs;
        private TextBox txtObs;
        private CheckBox chkActive;
        private CheckBox chkDryMatterCalc;
        private CheckBox chkDryMatterElement;
        private Button btnNew;
        private Button btnSave;
        private Button btnDelete;
        private Label lblStatusMessage;
        private Label lblEquations;
        private DataGridView dgvEqa;
        private DataGridViewTextBoxColumn colEqaId;
        private DataGridViewTextBoxColumn colEqaName;
        private DataGridViewTextBoxColumn colEqaUnit;
        private DataGridViewCheckBoxColumn colEqaActive;
        #endregion

        private void InitializeComponent()
        {
            lblTitle = new Label();
            lblMatrix = new Label();
            cmbMatrix = new ComboBox();
            dgvNutrient = new DataGridView();
            colId = new DataGridViewTextBoxColumn();
            colName = new DataGridViewTextBoxColumn();
            colDescription = new DataGridViewTextBoxColumn();
            colObs = new DataGridViewTextBoxColumn();
            colActive = new DataGridViewCheckBoxColumn();
            lblName = new Label();
            txtName = new TextBox();
            lblDescription = new Label();
            txtDescription = new TextBox();
            lblObs = new Label();
            txtObs = new TextBox();
            chkActive = new CheckBox();
            chkDryMatterCalc = new CheckBox();
            chkDryMatterElement = new CheckBox();
            btnNew = new Button();
            btnSave = new Button();
            btnDelete = new Button();
            lblStatusMessage = new Label();
            lblEquations = new Label();
            dgvEqa = new DataGridView();
            colEqaId = new DataGridViewTextBoxColumn();
            colEqaName = new DataGridViewTextBoxColumn();
            colEqaUnit = new DataGridViewTextBoxColumn();
            colEqaActive = new DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvNutrient).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvEqa).BeginInit();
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
            lblTitle.Text = "Cadastro de nutrientes";
            // 
            // lblMatrix
            // 
            lblMatrix.AutoSize = true;
            lblMatrix.Location = new Point(340, 20);
            lblMatrix.Name = "lblMatrix";
            lblMatrix.Size = new Size(50, 18);
            lblMatrix.TabIndex = 1;
            lblMatrix.Text = "Matriz";
            // 
            // cmbMatrix
            // 
            cmbMatrix.DisplayMember = "displayMatrix";
            cmbMatrix.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMatrix.Location = new Point(400, 17);
            cmbMatrix.Name = "cmbMatrix";
            cmbMatrix.Size = new Size(400, 26);
            cmbMatrix.TabIndex = 2;
            cmbMatrix.SelectedIndexChanged += cmbMatrix_SelectedIndexChanged;
            // 
            // dgvNutrient
            // 
            dgvNutrient.AllowUserToAddRows = false;
            dgvNutrient.AllowUserToDeleteRows = false;
            dgvNutrient.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dgvNutrient.AutoGenerateColumns = false;
            dgvNutrient.BackgroundColor = Color.White;
            dgvNutrient.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvNutrient.Columns.AddRange(new DataGridViewColumn[] { colId, colName, colDescription, colObs, colActive });
            dgvNutrient.Location = new Point(20, 55);
            dgvNutrient.MultiSelect = false;
            dgvNutrient.Name = "dgvNutrient";
            dgvNutrient.ReadOnly = true;
            dgvNutrient.RowHeadersVisible = false;
            dgvNutrient.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvNutrient.Size = new Size(990, 250);
            dgvNutrient.TabIndex = 3;
            dgvNutrient.SelectionChanged += dgvNutrient_SelectionChanged;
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
            colName.DataPropertyName = "name";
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
            // colActive
            // 
            colActive.DataPropertyName = "active";
            colActive.HeaderText = "Ativo";
            colActive.Name = "colActive";
            colActive.Width = 100;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new Point(20, 315);
            lblName.Name = "lblName";
            lblName.Size = new Size(120, 18);
            lblName.TabIndex = 4;
            lblName.Text = "Nome";
            // 
            // txtName
            // 
            txtName.Location = new Point(20, 337);
            txtName.Name = "txtName";
            txtName.Size = new Size(300, 26);
            txtName.TabIndex = 5;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Location = new Point(340, 315);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(120, 18);
            lblDescription.TabIndex = 6;
            lblDescription.Text = "Descrição";
            // 
            // txtDescription
            // 
            txtDescription.Location = new Point(340, 337);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(300, 26);
            txtDescription.TabIndex = 7;
            // 
            // lblObs
            // 
            lblObs.AutoSize = true;
            lblObs.Location = new Point(660, 315);
            lblObs.Name = "lblObs";
            lblObs.Size = new Size(120, 18);
            lblObs.TabIndex = 8;
            lblObs.Text = "Observação";
            // 
            // txtObs
            // 
            txtObs.Location = new Point(660, 337);
            txtObs.Name = "txtObs";
            txtObs.Size = new Size(350, 26);
            txtObs.TabIndex = 9;
            // 
            // chkActive
            // 
            chkActive.AutoSize = true;
            chkActive.Location = new Point(20, 372);
            chkActive.Name = "chkActive";
            chkActive.Size = new Size(150, 22);
            chkActive.TabIndex = 10;
            chkActive.Text = "Ativo";
            chkActive.UseVisualStyleBackColor = true;
            // 
            // chkDryMatterCalc
            // 
            chkDryMatterCalc.AutoSize = true;
            chkDryMatterCalc.Location = new Point(180, 372);
            chkDryMatterCalc.Name = "chkDryMatterCalc";
            chkDryMatterCalc.Size = new Size(150, 22);
            chkDryMatterCalc.TabIndex = 11;
            chkDryMatterCalc.Text = "Cálculo em matéria seca";
            chkDryMatterCalc.UseVisualStyleBackColor = true;
            // 
            // chkDryMatterElement
            // 
            chkDryMatterElement.AutoSize = true;
            chkDryMatterElement.Location = new Point(440, 372);
            chkDryMatterElement.Name = "chkDryMatterElement";
            chkDryMatterElement.Size = new Size(150, 22);
            chkDryMatterElement.TabIndex = 12;
            chkDryMatterElement.Text = "Elemento de matéria seca";
            chkDryMatterElement.UseVisualStyleBackColor = true;
            // 
            // btnNew
            // 
            btnNew.BackColor = Color.Gray;
            btnNew.Cursor = Cursors.Hand;
            btnNew.FlatStyle = FlatStyle.Flat;
            btnNew.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            btnNew.ForeColor = Color.White;
            btnNew.Location = new Point(20, 405);
            btnNew.Name = "btnNew";
            btnNew.Size = new Size(120, 36);
            btnNew.TabIndex = 13;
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
            btnSave.Location = new Point(150, 405);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(120, 36);
            btnSave.TabIndex = 14;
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
            btnDelete.Location = new Point(280, 405);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(120, 36);
            btnDelete.TabIndex = 15;
            btnDelete.Text = "Excluir";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            // 
            // lblStatusMessage
            // 
            lblStatusMessage.AutoSize = true;
            lblStatusMessage.Location = new Point(420, 414);
            lblStatusMessage.Name = "lblStatusMessage";
            lblStatusMessage.Size = new Size(500, 18);
            lblStatusMessage.TabIndex = 16;
            lblStatusMessage.Text = "";
            // 
            // lblEquations
            // 
            lblEquations.AutoSize = true;
            lblEquations.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            lblEquations.Location = new Point(20, 455);
            lblEquations.Name = "lblEquations";
            lblEquations.Size = new Size(200, 18);
            lblEquations.TabIndex = 17;
            lblEquations.Text = "Equações do nutriente";
            // 
            // dgvEqa
            // 
            dgvEqa.AllowUserToAddRows = false;
            dgvEqa.AllowUserToDeleteRows = false;
            dgvEqa.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvEqa.AutoGenerateColumns = false;
            dgvEqa.BackgroundColor = Color.White;
            dgvEqa.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvEqa.Columns.AddRange(new DataGridViewColumn[] { colEqaId, colEqaName, colEqaUnit, colEqaActive });
            dgvEqa.Location = new Point(20, 480);
            dgvEqa.MultiSelect = false;
            dgvEqa.Name = "dgvEqa";
            dgvEqa.ReadOnly = true;
            dgvEqa.RowHeadersVisible = false;
            dgvEqa.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvEqa.Size = new Size(990, 200);
            dgvEqa.TabIndex = 18;
            // 
            // colEqaId
            // 
            colEqaId.DataPropertyName = "id";
            colEqaId.HeaderText = "ID";
            colEqaId.Name = "colEqaId";
            colEqaId.Width = 100;
            // 
            // colEqaName
            // 
            colEqaName.DataPropertyName = "equationName";
            colEqaName.HeaderText = "Equação";
            colEqaName.Name = "colEqaName";
            colEqaName.Width = 300;
            // 
            // colEqaUnit
            // 
            colEqaUnit.DataPropertyName = "measureUnit";
            colEqaUnit.HeaderText = "Unidade";
            colEqaUnit.Name = "colEqaUnit";
            colEqaUnit.Width = 100;
            // 
            // colEqaActive
            // 
            colEqaActive.DataPropertyName = "active";
            colEqaActive.HeaderText = "Ativa";
            colEqaActive.Name = "colEqaActive";
            colEqaActive.Width = 100;
            // 
            // ucRegisterNutrient
            // 
            AutoScaleDimensions = new SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(dgvEqa);
            Controls.Add(lblEquations);
            Controls.Add(lblStatusMessage);
            Controls.Add(btnDelete);
            Controls.Add(btnSave);
            Controls.Add(btnNew);
            Controls.Add(chkDryMatterElement);
            Controls.Add(chkDryMatterCalc);
            Controls.Add(chkActive);
            Controls.Add(txtObs);
            Controls.Add(lblObs);
            Controls.Add(txtDescription);
            Controls.Add(lblDescription);
            Controls.Add(txtName);
            Controls.Add(lblName);
            Controls.Add(dgvNutrient);
            Controls.Add(cmbMatrix);
            Controls.Add(lblMatrix);
            Controls.Add(lblTitle);
            Font = new Font("Nunito Sans", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Name = "ucRegisterNutrient";
            Size = new Size(1030, 696);
            VisibleChanged += ucRegisterNutrient_VisibleChanged;
            ((System.ComponentModel.ISupportInitialize)dgvNutrient).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvEqa).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The matrices are read again each time the screen is shown.
        /// </summary>
        private void ucRegisterNutrient_VisibleChanged(object sender, EventArgs e)
        {
            // Passing null selects the first matrix, because no id equals null.
            if (Visible && globalController.matrixController != null)
            {
                UpdateMatrixList(null);
            }
        }

        private void UpdateMatrixList(uint? idMatrix)
        {
            List<TabMatrix> matrices = globalController.matrixController.GetMatrixList();
            cmbMatrix.DataSource = matrices;
            // Example: idMatrix 7 reselects matrix 7 if it is still listed; otherwise, or when
            // idMatrix is null, the first matrix is used. An empty list leaves no selection.
            cmbMatrix.SelectedItem = matrices.FirstOrDefault(p => p.id == idMatrix) ?? matrices.FirstOrDefault();
            // Called explicitly because setting SelectedItem to the index already selected does
            // not raise the event, and the nutrients must still be rebound.
            cmbMatrix_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void cmbMatrix_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ToList binds a copy of the list, so later replacement of TabNutrients does not
            // change the grid until it is rebound. With no matrix selected, the grid is cleared.
            dgvNutrient.DataSource = (cmbMatrix.SelectedItem as TabMatrix)?.TabNutrients.ToList();
            dgvNutrient.ClearSelection();
            btnNew_Click(this, EventArgs.Empty);
        }

        private void dgvNutrient_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvNutrient.SelectedRows.Count > 0 && dgvNutrient.SelectedRows[0].DataBoundItem is TabNutrient nutrient)
            {
                selectedNutrient = nutrient;
                txtName.Text = nutrient.name;
                txtDescription.Text = nutrient.description;
                txtObs.Text = nutrient.obs;
                chkActive.Checked = nutrient.active;
                chkDryMatterCalc.Checked = nutrient.dryMatterCalc;
                chkDryMatterElement.Checked = nutrient.dryMatterElement;
                // Equations are read from eqaController by nutrient id each time the selection
                // changes.
                dgvEqa.DataSource = globalController.eqaController.GetEqaList(nutrient.id);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            selectedNutrient = null;
            txtName.Clear();
            txtDescription.Clear();
            txtObs.Clear();
            // New nutrients start as active, while both dry-matter options start unchecked.
            chkActive.Checked = true;
            chkDryMatterCalc.Checked = false;
            chkDryMatterElement.Checked = false;
            dgvEqa.DataSource = null;
        }

        private async void btnSave_Click(object sender, EventArgs e)
        {
            if (!(cmbMatrix.SelectedItem is TabMatrix matrix))
            {
                lblStatusMessage.Text = "Selecione uma matriz.";
                return;
            }
            if (txtName.Text.Trim().Length == 0)
            {
                lblStatusMessage.Text = "Informe o nome do nutriente.";
                txtName.Focus();
                return;
            }

            // The nutrient is found by id in the list that will be sent; when none matches, a new
            // one carrying the matrix id is appended, so the update sends it with the existing
            // nutrients.
            TabNutrient nutrient = matrix.TabNutrients.FirstOrDefault(p => p.id == selectedNutrient?.id);
            if (nutrient == null)
            {
                nutrient = new TabNutrient { idMatrix = matrix.id };
                matrix.TabNutrients.Add(nutrient);
            }
            nutrient.name = txtName.Text.Trim();
            nutrient.description = txtDescription.Text;
            nutrient.obs = txtObs.Text;
            nutrient.active = chkActive.Checked;
            nutrient.dryMatterCalc = chkDryMatterCalc.Checked;
            nutrient.dryMatterElement = chkDryMatterElement.Checked;
            await SendToCloud(matrix, null, "Nutriente salvo.");
        }

        private async void btnDelete_Click(object sender, EventArgs e)
        {
            if (!(cmbMatrix.SelectedItem is TabMatrix matrix) || selectedNutrient == null)
            {
                lblStatusMessage.Text = "Selecione um nutriente para excluir.";
                return;
            }
            string reason = ucRegisterMatrix.AskDeleteReason("Excluir nutriente", selectedNutrient.displayNutrient);
            if (reason != null)
            {
                // The deletion is expressed by the nutrient's absence from the list sent with the
                // update, together with the reason. Every item with the selected id is dropped.
                matrix.TabNutrients = matrix.TabNutrients.Where(p => p.id != selectedNutrient.id).ToList();
                await SendToCloud(matrix, reason, "Nutriente excluído.");
            }
        }

        /// <summary>
        /// Sends the matrix with its nutrient list, syncs the account and reads the lists again.
        /// </summary>
        private async Task SendToCloud(TabMatrix matrix, string reason, string doneMessage)
        {
            lblStatusMessage.Text = "Enviando...";
            // The operation is always "update" because nutrients travel inside their matrix; the
            // authenticate, CRUD and sync chain stops at the first failure, as on the matrix
            // screen.
            if (await globalController.ApiAuthenticate()
                && await globalController.matrixController.CrudMatrix("update", matrix, reason, globalController.loginController.loggedUser.id)
                && await globalController.appController.SyncRemoteToLocal() > 0)
            {
                lblStatusMessage.Text = doneMessage;
            }
            else
            {
                lblStatusMessage.Text = "Falha ao enviar para a nuvem. " + (globalController.matrixController.messageStatus ?? globalController.appController.messageStatus ?? globalController.loginMessage);
            }
            // This runs after success and failure alike. It reselects the edited matrix by id,
            // rebinds its nutrients and resets the form, and the status text set above stays on
            // screen.
            UpdateMatrixList(matrix.id);
        }
    }
}
