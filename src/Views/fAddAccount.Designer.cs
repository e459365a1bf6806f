namespace PowerScan.Views
{
    partial class fAddAccount
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges1 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges2 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            Guna.UI2.WinForms.Suite.CustomizableEdges customizableEdges3 = new Guna.UI2.WinForms.Suite.CustomizableEdges();
            tableLayoutPanel = new TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            lblAccount_Title = new System.Windows.Forms.Label();
            dbgridAccounts = new DataGridView();
            id = new DataGridViewTextBoxColumn();
            clientName = new DataGridViewTextBoxColumn();
            lsbAccounts = new ListBox();
            panel1 = new Panel();
            btnDeleteAccount = new Button();
            btnOk = new Button();
            panel2 = new Panel();
            prgIndicator = new Guna.UI2.WinForms.Guna2ProgressIndicator();
            btnAddAccount = new Button();
            pnlHeader = new Guna.UI2.WinForms.Guna2CustomGradientPanel();
            label2 = new System.Windows.Forms.Label();
            btnExit = new Button();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dbgridAccounts).BeginInit();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            pnlHeader.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            tableLayoutPanel.Controls.Add(label1, 0, 3);
            tableLayoutPanel.Controls.Add(lblAccount_Title, 0, 0);
            tableLayoutPanel.Controls.Add(dbgridAccounts, 0, 1);
            tableLayoutPanel.Controls.Add(lsbAccounts, 0, 4);
            tableLayoutPanel.Controls.Add(panel1, 0, 5);
            tableLayoutPanel.Controls.Add(panel2, 0, 2);
            tableLayoutPanel.Location = new Point(5, 40);
            tableLayoutPanel.Margin = new Padding(5, 4, 5, 4);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 7;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 8.010336F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 40.051678F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 9.560723F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 6.976744F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 24.806202F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.Size = new Size(444, 418);
            tableLayoutPanel.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Left;
            label1.Location = new Point(3, 230);
            label1.Name = "label1";
            label1.Padding = new Padding(0, 5, 0, 0);
            label1.Size = new Size(239, 27);
            label1.TabIndex = 28;
            label1.Text = "Contas vinculadas neste computador";
            // 
            // lblAccount_Title
            // 
            lblAccount_Title.AutoSize = true;
            lblAccount_Title.Dock = DockStyle.Left;
            lblAccount_Title.Location = new Point(3, 0);
            lblAccount_Title.Name = "lblAccount_Title";
            lblAccount_Title.Padding = new Padding(0, 5, 0, 0);
            lblAccount_Title.Size = new Size(126, 32);
            lblAccount_Title.TabIndex = 25;
            lblAccount_Title.Text = "Contas disponíveis";
            // 
            // dbgridAccounts
            // 
            dbgridAccounts.AllowUserToAddRows = false;
            dbgridAccounts.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(128, 255, 128);
            dbgridAccounts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dbgridAccounts.BackgroundColor = Color.White;
            dbgridAccounts.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dbgridAccounts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dbgridAccounts.Columns.AddRange(new DataGridViewColumn[] { id, clientName });
            dbgridAccounts.Dock = DockStyle.Fill;
            dbgridAccounts.GridColor = Color.Gainsboro;
            dbgridAccounts.Location = new Point(3, 35);
            dbgridAccounts.MultiSelect = false;
            dbgridAccounts.Name = "dbgridAccounts";
            dbgridAccounts.ReadOnly = true;
            dataGridViewCellStyle2.Font = new Font("Nunito Sans", 10F, FontStyle.Regular, GraphicsUnit.Point);
            dbgridAccounts.RowsDefaultCellStyle = dataGridViewCellStyle2;
            dbgridAccounts.RowTemplate.Height = 25;
            dbgridAccounts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dbgridAccounts.Size = new Size(438, 154);
            dbgridAccounts.TabIndex = 26;
            dbgridAccounts.CellClick += dbgridAccounts_CellClick;
            // 
            // id
            // 
            id.DataPropertyName = "id";
            dataGridViewCellStyle3.Format = "D10";
            dataGridViewCellStyle3.NullValue = null;
            id.DefaultCellStyle = dataGridViewCellStyle3;
            id.HeaderText = "ID";
            id.Name = "id";
            id.ReadOnly = true;
            id.ToolTipText = "Código do cliente";
            // 
            // clientName
            // 
            clientName.DataPropertyName = "companyName";
            clientName.FillWeight = 300F;
            clientName.HeaderText = "Conta";
            clientName.Name = "clientName";
            clientName.ReadOnly = true;
            clientName.ToolTipText = "Nome do cliente";
            clientName.Width = 300;
            // 
            // lsbAccounts
            // 
            lsbAccounts.Dock = DockStyle.Fill;
            lsbAccounts.FormattingEnabled = true;
            lsbAccounts.ItemHeight = 18;
            lsbAccounts.Location = new Point(3, 260);
            lsbAccounts.Name = "lsbAccounts";
            lsbAccounts.Size = new Size(438, 93);
            lsbAccounts.TabIndex = 29;
            // 
            // panel1
            // 
            panel1.Controls.Add(btnDeleteAccount);
            panel1.Controls.Add(btnOk);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(3, 359);
            panel1.Name = "panel1";
            panel1.Size = new Size(438, 34);
            panel1.TabIndex = 30;
            // 
            // btnDeleteAccount
            // 
            btnDeleteAccount.BackColor = Color.Gainsboro;
            btnDeleteAccount.Cursor = Cursors.Hand;
            btnDeleteAccount.Dock = DockStyle.Left;
            btnDeleteAccount.Image = PowerScan.Properties.Resources.Trash_16px;
            btnDeleteAccount.Location = new Point(0, 0);
            btnDeleteAccount.Margin = new Padding(5, 4, 5, 4);
            btnDeleteAccount.Name = "btnDeleteAccount";
            btnDeleteAccount.Size = new Size(34, 34);
            btnDeleteAccount.TabIndex = 29;
            btnDeleteAccount.UseVisualStyleBackColor = false;
            btnDeleteAccount.Click += btnDeleteAccount_Click;
            // 
            // btnOk
            // 
            btnOk.Cursor = Cursors.Hand;
            btnOk.DialogResult = DialogResult.Cancel;
            btnOk.Dock = DockStyle.Right;
            btnOk.Location = new Point(337, 0);
            btnOk.Margin = new Padding(5, 4, 5, 4);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(101, 34);
            btnOk.TabIndex = 28;
            btnOk.Text = "&Ok";
            // 
            // panel2
            // 
            panel2.Controls.Add(prgIndicator);
            panel2.Controls.Add(btnAddAccount);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(3, 195);
            panel2.Name = "panel2";
            panel2.Size = new Size(438, 32);
            panel2.TabIndex = 31;
            // 
            // prgIndicator
            // 
            prgIndicator.AutoStart = true;
            prgIndicator.Dock = DockStyle.Left;
            prgIndicator.Enabled = false;
            prgIndicator.Location = new Point(0, 0);
            prgIndicator.Name = "prgIndicator";
            prgIndicator.ShadowDecoration.CustomizableEdges = customizableEdges1;
            prgIndicator.Size = new Size(39, 32);
            prgIndicator.TabIndex = 32;
            prgIndicator.Visible = false;
            // 
            // btnAddAccount
            // 
            btnAddAccount.Cursor = Cursors.Hand;
            btnAddAccount.Dock = DockStyle.Right;
            btnAddAccount.Location = new Point(337, 0);
            btnAddAccount.Margin = new Padding(5, 4, 5, 4);
            btnAddAccount.Name = "btnAddAccount";
            btnAddAccount.Size = new Size(101, 32);
            btnAddAccount.TabIndex = 27;
            btnAddAccount.Text = "Adicionar";
            btnAddAccount.Click += btnAddAccount_Click;
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = Color.Transparent;
            pnlHeader.Controls.Add(label2);
            pnlHeader.Controls.Add(btnExit);
            pnlHeader.CustomizableEdges = customizableEdges2;
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.FillColor = Color.IndianRed;
            pnlHeader.FillColor2 = Color.IndianRed;
            pnlHeader.FillColor3 = Color.IndianRed;
            pnlHeader.FillColor4 = Color.FromArgb(49, 122, 190);
            pnlHeader.Location = new Point(3, 3);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.RightToLeft = RightToLeft.No;
            pnlHeader.ShadowDecoration.CustomizableEdges = customizableEdges3;
            pnlHeader.Size = new Size(448, 33);
            pnlHeader.TabIndex = 2;
            pnlHeader.MouseDown += pnlHeader_MouseDown;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Left;
            label2.Font = new Font("Nunito Sans", 10F, FontStyle.Bold, GraphicsUnit.Point);
            label2.ForeColor = Color.White;
            label2.Location = new Point(0, 0);
            label2.Name = "label2";
            label2.Padding = new Padding(0, 8, 0, 0);
            label2.Size = new Size(188, 28);
            label2.TabIndex = 26;
            label2.Text = "Gerenciar contas de acesso";
            // 
            // btnExit
            // 
            btnExit.BackColor = Color.Transparent;
            btnExit.BackgroundImage = PowerScan.Properties.Resources.delete_24px;
            btnExit.BackgroundImageLayout = ImageLayout.Center;
            btnExit.Cursor = Cursors.Hand;
            btnExit.DialogResult = DialogResult.Cancel;
            btnExit.Dock = DockStyle.Right;
            btnExit.FlatAppearance.BorderSize = 0;
            btnExit.FlatAppearance.MouseDownBackColor = Color.DarkRed;
            btnExit.FlatAppearance.MouseOverBackColor = Color.DarkRed;
            btnExit.FlatStyle = FlatStyle.Flat;
            btnExit.ImeMode = ImeMode.NoControl;
            btnExit.Location = new Point(416, 0);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(32, 33);
            btnExit.TabIndex = 0;
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += btnExit_Click;
            // 
            // fAddAccount
            // 
            AccessibleName = "Gerenciar contas";
            AutoScaleDimensions = new SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(454, 474);
            Controls.Add(pnlHeader);
            Controls.Add(tableLayoutPanel);
            DoubleBuffered = true;
            Font = new Font("Nunito Sans", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(5, 4, 5, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "fAddAccount";
            Padding = new Padding(3);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += fAddAccount_Load;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dbgridAccounts).EndInit();
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tableLayoutPanel;
        private Guna.UI2.WinForms.Guna2CustomGradientPanel pnlHeader;
        private Button btnExit;
        private System.Windows.Forms.Label lblAccount_Title;
        private DataGridView dbgridAccounts;
        private System.Windows.Forms.Label label1;
        private Button btnAddAccount;
        private ListBox lsbAccounts;
        private Panel panel1;
        private Button btnOk;
        private Button btnDeleteAccount;
        private System.Windows.Forms.Label label2;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn clientName;
        private Panel panel2;
        private Guna.UI2.WinForms.Guna2ProgressIndicator prgIndicator;
    }
}
