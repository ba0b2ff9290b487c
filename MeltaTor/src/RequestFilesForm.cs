using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using MeltaTor.BusinessObject;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.Manager;
using MeltaTor.BusinessObject.MessageNotification;
using MeltaTor.BusinessObject.Model.AccessModel;
using MeltaTor.BusinessObject.Model.EmailTemplate;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.BusinessObject.ResourceFile;
using MeltaTor.BusinessObject.ViewModel.AccountDetails;
using MeltaTor.Common;
using MeltaTor.CommonFIleConfirmation;
using MeltaTor.Core.AccountClientVerify;
using MeltaTor.Notification;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeltaTor
{
    /// <summary>
    /// Asks the recipients of a mail being written to upload files into a vault or folder the user
    /// picks: a link to that folder, with a request, goes into the body at the caret.
    /// </summary>
    public partial class RequestFilesForm : Form
    {
        /// <summary>
        /// The message above the folder link in the inserted request.
        /// </summary>
        private const string RequestFilesMessage = "Please upload the requested files into this folder:";

        /// <summary>
        /// The mail the request is inserted into; its recipients are checked for upload access.
        /// </summary>
        private readonly Outlook.MailItem mailToRequestFiles;
        private readonly ImageList treeViewImageList = new ImageList();

        public RequestFilesForm(Outlook.MailItem mailItem)
        {
            InitializeComponent();
            mailToRequestFiles = mailItem;
        }

        /// <summary>
        /// The signed-in user's token and e-mail, read from the settings on each use.
        /// </summary>
        private static DTOUserDeatail UserDetail => (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");

        /// <summary>
        /// Shows the tip in place of the form when it applies; else loads the accounts.
        /// </summary>
        private void RequestFilesForm_Load(object sender, EventArgs e)
        {
            if (AppManager.IsBelnoRenTipVisible(mailToRequestFiles))
            {
                new BelnoRenTip().ShowDialog();
                Close();
                return;
            }
            ShowAccountList();
        }

        /// <summary>
        /// Fills the tree's roots with the user's accounts, developer accounts left out. Each gets a
        /// placeholder child, so it can be expanded; BeforeExpand loads the real children.
        /// </summary>
        private async void ShowAccountList()
        {
            try
            {
                AppManager.ShowLoaderOnActiveForm();
                DTOUserDeatail userDetail = UserDetail;
                List<Child> accounts = await AccountClient.GetAccountList(userDetail.delegateToken, userDetail.EmailId);
                if (accounts != null)
                {
                    CommonImageFile();
                    foreach (Child account in accounts.Where(p => !p.accountExProperties.developer_account))
                    {
                        TreeFileExplorerRequestFiles.Nodes.Add(account.name).Nodes.Add(account.name);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            finally
            {
                AppManager.HideLoaderOnActiveForm();
            }
        }

        /// <summary>
        /// Loads the tree's images; their order gives the indexes BeforeExpand uses.
        /// </summary>
        private void CommonImageFile()
        {
            try
            {
                foreach (string imageName in new[] { "FolderLockImage", "NodeTreeImage", "FolderImage2", "FolderImage" })
                {
                    treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\" + imageName + ".png"));
                }
                TreeFileExplorerRequestFiles.ImageList = treeViewImageList;
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Replaces the node's children with its vaults, containers and folders from the service (files
        /// are left out). A large folder is loaded only when the user agrees, an account always.
        /// Each child's Name is its node type and its Tag its link.
        /// </summary>
        private void TreeFileExplorerRequestFiles_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                string nodePath = e.Node.FullPath;
                DTOUserDeatail userDetail = UserDetail;
                long childrenCount = Utility.GetChildrenCount(userDetail.delegateToken, userDetail.EmailId, nodePath);
                e.Node.Nodes.Clear();
                if (!Utility.ExpandConfirmation(nodePath, childrenCount) && e.Node.Parent != null)
                {
                    // The placeholder goes back, so the node can be expanded again later.
                    e.Node.Nodes.Add(e.Node.Text);
                    e.Cancel = true;
                    return;
                }
                var pleaseWaitForm = new PleaseWaitForm(nodePath);
                if (childrenCount > 50)
                {
                    pleaseWaitForm.Show();
                }
                List<Child> children = AccountClient.GetSelectedNodebyAccountList(userDetail.delegateToken, userDetail.EmailId, nodePath);
                pleaseWaitForm.Close();
                if (children == null)
                {
                    MessageControl.ShowErrorMessageBox(CommonResource.FileNotExistMsg);
                    return;
                }
                foreach (Child child in children.Where(p => p.nodeType != AppConstant.FileNodeType))
                {
                    int imageIndex = child.nodeType switch
                    {
                        AppConstant.ContainerNodeType => 1,
                        AppConstant.VaultNodeType => 2,
                        AppConstant.FolderNodeType => 3,
                        _ => 0,
                    };
                    TreeNode childNode = e.Node.Nodes.Add(child.nodeType, child.name, imageIndex, imageIndex);
                    childNode.Tag = child.link_uri;
                    childNode.Nodes.Add(child.name);
                }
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
        /// Checks the recipients' upload access to the chosen vault or folder, then inserts the request
        /// at the caret and closes.
        /// </summary>
        private void BtnRequest_Click(object sender, EventArgs e)
        {
            TreeNode folderNode = TreeFileExplorerRequestFiles.SelectedNode;
            if (folderNode == null || !AppConstant.FolderNodeTypes.Contains(folderNode.Name))
            {
                MessageControl.ShowWarningMessageBox(CommonResource.UnAuthorizedFolderMessage);
                return;
            }
            try
            {
                CheckUploadAccess(folderNode);
                string emailBody = BuildEmailBody(folderNode);
                mailToRequestFiles.GetInspector.WordEditor.Application.Selection.InsertAfter("~{{|{SVReplaceHere}|}}~");
                mailToRequestFiles.HTMLBody = mailToRequestFiles.HTMLBody.Replace("~{{|{SVReplaceHere}|}}~", emailBody);
                Close();
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
                MessageControl.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// When the mail has recipients and the folder's account has FeatureAccountingPackage off, lets
        /// AppManager.GetAccessStatus offer upload access to those who lack it. A failed check is shown,
        /// and the request is inserted all the same.
        /// </summary>
        private void CheckUploadAccess(TreeNode folderNode)
        {
            try
            {
                if (mailToRequestFiles.Recipients.Count == 0)
                {
                    return;
                }
                List<TreeNode> ancestors = folderNode.AncestorsAndSelf();
                string accountName = ancestors[0].Text;
                DTOUserDeatail userDetail = UserDetail;
                var accountDetail = AccountClient.GetSelectedNodebyAccountListForStructuredUnstructured(userDetail.delegateToken, userDetail.EmailId, accountName);
                Feature accountingPackage = accountDetail?.accountExProperties?.features?.Find(p => p.key == "FeatureAccountingPackage");
                if (accountingPackage != null && !accountingPackage.value)
                {
                    AppManager.GetAccessStatus(new GetAccessMethodParameters
                    {
                        NodeType = AppConstant.FolderNodeType,
                        selectedNodeAccountName = accountName,
                        selectedNodeVault = ancestors.Find(p => p.Name == AppConstant.VaultNodeType)?.Text,
                        selectedNodeFullPath = folderNode.FullPath,
                        permissionType = 2,
                        mailToAddLink = mailToRequestFiles,
                        delegationToken = userDetail.delegateToken,
                        userEmail = userDetail.EmailId,
                    });
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
                MessageControl.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// The request: the e-mail template in the content settings' colours and font, with the request
        /// message and the folder's link.
        /// </summary>
        private string BuildEmailBody(TreeNode folderNode)
        {
            var contentSetting = (ContentSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(ContentSettingModel), "ContentSetting");
            // The folder link goes in last, so a folder name can't be taken for a placeholder.
            return File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "\\HtmlTemplates\\EmailFileTemplate.html")
                .Replace("{BackgroundColor}", contentSetting?.BackGroundColorCode)
                .Replace("{FontColor}", contentSetting?.FontColor)
                .Replace("{Font}", contentSetting?.Font)
                .Replace("{FileSharingMessage}", RequestFilesMessage)
                .Replace("{ParentFolder}", string.Empty)
                .Replace("{AddFiles}", "<a href='" + WebUtility.HtmlEncode((string)folderNode.Tag) + "'>" + WebUtility.HtmlEncode(folderNode.Text) + "</a>");
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
