/*
 * Shows the accounts offered by the API in a grid and the accounts already linked on this computer
 * in a list box, and lets the user link or unlink them through LoginController. Clicking a grid
 * cell stores that row's id in addAccountId, which the Add button then reads, so adding does
 * nothing until a row with an id above zero has been clicked. Removal works the other way: the id
 * is parsed back out of the list box text. The window has no border, so left-button presses on the
 * form or header are passed to Windows as title-bar clicks to let the user drag it.
 */
using Guna.UI2.WinForms;
using PowerScan.Api.Request;
using PowerScan.Controllers;
using PowerScan.Properties;
using System.Runtime.InteropServices;
using Label = System.Windows.Forms.Label;

namespace PowerScan.Views
{
    internal partial class fAddAccount : Form
    {
        #region Variables & Constructor

        private readonly LoginController login;
        private readonly string apiToken;
        private readonly List<Account> accountListLocal;
        private readonly List<Api_AccountList> accountList;

        /// <summary>
        /// Id of the last clicked grid row. It stays 0 until a row is clicked, and TryParse sets it
        /// back to 0 if the cell text is not an integer, which keeps the Add button from acting.
        /// </summary>
        private int addAccountId = 0;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int LPAR);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ReleaseCapture();

        //THIS IS THE CODE TO MAKE THIS CONTROL A DRAGGABLE CONTROL.
        private const Int32 WM_NCLBUTTONDOWN = 161;
        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION tells Windows the button went down on a title
        /// bar, so Windows runs its own window drag.
        /// </summary>
        private const Int32 HT_CAPTION = 2;

        public fAddAccount(LoginController loginController, string token, List<Api_AccountList> list, List<Account> localAccounts)
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            this.MouseDown += new MouseEventHandler(move_window);

            login = loginController;
            apiToken = token;

            accountList = list;
            accountListLocal = localAccounts;

            // With auto-generation off, the grid shows only the two designer columns, bound by
            // DataPropertyName to id and companyName.
            dbgridAccounts.AutoGenerateColumns = false;
        }
        #endregion

        #region Move windows
        private void move_window(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releases the mouse capture the control took on button down, so the system's move
                // handling can take over.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }
        private void pnlHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                Cursor = Cursors.Cross;

                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }

            Cursor = Cursors.Default;
        }
        #endregion
        #region Header events

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void fAddAccount_Load(object sender, EventArgs e)
        {
            if (accountList != null)
            {
                dbgridAccounts.DataSource = accountList;
                dbgridAccounts.Update();
            }

            if (accountListLocal != null)
            {
                lsbAccounts.Items.Clear();
                foreach (var item in accountListLocal)
                {
                    // Entries use the form "name | ID: n". btnDeleteAccount_Click relies on this
                    // by splitting on ':' to recover the id.
                    lsbAccounts.Items.Add(item.accountName + " | ID: " + item.id.ToString());
                }
            }
        }

        private async void btnAddAccount_Click(object sender, EventArgs e)
        {
            if (addAccountId > 0)
            {
                prgIndicator.Show();
                prgIndicator.Enabled = true;
                // The indicator is shown before the prompt, and each branch below hides and
                // disables it again.
                if (MessageBox.Show($"Deseja adicionar a conta selecionada? ID = {addAccountId.ToString("D10")}", "Adicionar conta", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // A null result means the stored id has no match in accountList, and control
                    // falls through to the error message.
                    Api_AccountList account = accountList.FirstOrDefault(p => p.id == addAccountId);
                    if (account != null)
                    {
                        if (await login.AddAccountLocal(account))
                        {
                            // Uses the same "name | ID: n" layout as the load, so the new entry
                            // can be removed later.
                            lsbAccounts.Items.Add(account.companyName + " | ID: " + account.id.ToString());
                            prgIndicator.Hide();
                            prgIndicator.Enabled = false;
                            MessageBox.Show("Conta adicionada com sucesso! Volte e faça o login.", "Adicionar conta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    prgIndicator.Hide();
                    prgIndicator.Enabled = false;
                    MessageBox.Show("Erro ao adicionar conta. Tente novamente ou contate o suporte!", "Adicionar conta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    prgIndicator.Hide();
                    prgIndicator.Enabled = false;
                }
            }
        }

        private void dbgridAccounts_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // CurrentCell can be null, and -1 skips the read. Cells[0] is the id column.
            int row = dbgridAccounts.CurrentCell?.RowIndex ?? -1;
            if (row >= 0)
            {
                int.TryParse(dbgridAccounts.Rows[row].Cells[0].Value.ToString(), out addAccountId);
            }
        }
        #endregion

        private void btnDeleteAccount_Click(object sender, EventArgs e)
        {
            if (lsbAccounts.SelectedIndex >= 0)
            {
                // For example, "Acme | ID: 42" splits into "Acme | ID" and " 42". int.TryParse
                // accepts the leading space and yields 42.
                string[] itemParts = lsbAccounts.SelectedItems[0].ToString().Split(':');

                int id = 0;
                if (int.TryParse(itemParts[1], out id))
                {
                    if (MessageBox.Show($"Deseja remover a conta selecionada? ID = {id.ToString("D10")}", "Gerenciar contas", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (login.RemoveLocalAccount(id))
                        {
                            // The list box entry is removed only after the local store reports
                            // success, so the list stays in step with the stored accounts.
                            lsbAccounts.Items.RemoveAt(lsbAccounts.SelectedIndex);
                            MessageBox.Show("Conta removida!", "Gerenciar contas", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                            MessageBox.Show("Erro ao remover conta. Tente novamente ou contate o suporte!", "Gerenciar contas", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                }
            }
        }
    }
}
