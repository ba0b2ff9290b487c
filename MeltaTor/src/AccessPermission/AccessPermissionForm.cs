using System;
using System.Linq;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.MessageNotification;
using MeltaTor.BusinessObject.Model.AccessModel;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.Core.AccountClientVerify;

namespace MeltaTor.AccessPermission
{
    /// <summary>
    /// Gives one mail recipient access to a linked vault file or folder. AppManager.GetAccessStatus
    /// shows one of these for each recipient who lacks access.
    /// </summary>
    public partial class AccessPermissionForm : Form
    {
        /// <summary>
        /// What the AccountClient calls return when the service reports success.
        /// </summary>
        private const string Success = "Success";

        private readonly string emailAddress;
        private readonly string accountName;
        private readonly string vaultName;

        /// <summary>
        /// The folder whose ACL governs the linked node: the node itself for a folder, its parent
        /// folder for a file.
        /// </summary>
        private readonly string aclPath;

        /// <summary>
        /// The permission choices in the order of their values: 1 Read, 2 Upload, 3 Manage.
        /// </summary>
        private readonly RadioButton[] permissionButtons;

        /// <summary>
        /// Shows who gets access to what, with permissionType preselected (Read when it is not 1 to 3).
        /// </summary>
        public AccessPermissionForm(string displayName, string emailAddress, string accountName, string vaultName, string aclPath, string nodeFullPath, int permissionType)
        {
            InitializeComponent();
            this.emailAddress = emailAddress;
            this.accountName = accountName;
            this.vaultName = vaultName;
            this.aclPath = aclPath;
            permissionButtons = new[] { rdbRead, rdbUpload, rdbManage };
            lblRecipient.Text = displayName + " <" + emailAddress + ">";
            lblNodePath.Text = nodeFullPath;
            (permissionButtons.ElementAtOrDefault(permissionType - 1) ?? rdbRead).Checked = true;
        }

        /// <summary>
        /// Grants the chosen permission and closes on success; on failure names the step that failed
        /// and stays open.
        /// </summary>
        private void BtnGrantAccess_Click(object sender, EventArgs e)
        {
            try
            {
                UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                RadioButton chosen = permissionButtons.First(button => button.Checked);
                string failedStep = GrantAccess(Array.IndexOf(permissionButtons, chosen) + 1);
                if (failedStep != null)
                {
                    MessageControl.ShowErrorMessageBox("Access was not granted. This step failed: " + failedStep + ".");
                    return;
                }
                MessageControl.ShowSucessMessageBox(emailAddress + " now has " + chosen.Text + " access to " + aclPath + ".");
                Close();
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
                MessageControl.ShowErrorMessageBox(ex.Message);
            }
            finally
            {
                UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Makes the recipient a member of the account and, when there is one, of the vault, then sets
        /// the recipient's permission on aclPath. Returns the first step that failed, or null.
        /// </summary>
        private string GrantAccess(int permissions)
        {
            var userDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
            string token = userDetail.delegateToken;
            string userEmail = userDetail.EmailId;
            if (AccountClient.CheckAccountUserGroup(token, userEmail, emailAddress, accountName) != Success
                && AccountClient.AddUserToAccount(token, userEmail, emailAddress, accountName) != Success)
            {
                return "adding " + emailAddress + " to the account " + accountName;
            }
            if (!string.IsNullOrEmpty(vaultName)
                && AccountClient.CheckVaultUserGroup(token, userEmail, emailAddress, accountName, vaultName) != Success
                && AccountClient.AddUserToVault(token, userEmail, emailAddress, accountName, vaultName) != Success)
            {
                return "adding " + emailAddress + " to the vault " + vaultName;
            }
            string userId = AccountClient.GetUserIdForAccessGranting(token, userEmail, emailAddress, accountName);
            if (string.IsNullOrEmpty(userId))
            {
                return "finding the user id of " + emailAddress;
            }
            var updateAcl = new UpdateAclModel { user_id = userId, permissions = permissions };
            if (AccountClient.GrantFolderAccess(token, userEmail, emailAddress, accountName, vaultName, aclPath, updateAcl) != Success)
            {
                return "granting access to " + aclPath;
            }
            return null;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
