/*
 * Shows a dialog that uploads one Outlook mail to a folder picked from a remote account tree and
 * then stores a sync rule in user settings. On load the mail (handed in through SelectedMailItem
 * or taken from the active explorer) is saved locally, its sender or recipients and subject are
 * shown, and the account roots are fetched asynchronously. Expanding a node replaces its
 * placeholder child with the node's non-file children, and selecting a node whose Name is a folder
 * type enables the button and stores its FullPath as the target. Clicking the button checks for
 * existing rules, then runs the upload on a BackgroundWorker whose completion handler hides the
 * loader and re-enables the button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MeltaTor.BusinessObject.ViewModel.AccountDetails;
using MeltaTor.BusinessObject.Manager;
using MeltaTor.BusinessObject.MessageNotification;
using MeltaTor.BusinessObject;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.Model.ExecutionDependency;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.BusinessObject.Model.SyncDTO;
using static MeltaTor.Common.SyncingDelegates;
using MeltaTor.Core.AccountClientVerify;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Outlook = Microsoft.Office.Interop.Outlook;
using ResourceFile = MeltaTor.BusinessObject.ResourceFile;
using EncryptionDecryption = MeltaTor.BusinessObject.Manager.EncryptionDecryption;

namespace MeltaTor
{
    public partial class AddSyncForm : System.Windows.Forms.Form
    {
        #region [DLLImport Methods]

        /// <summary>
        /// Gdi32 region builder used by the constructor; the returned handle goes straight into
        /// Region.FromHrgn to clip the form to rounded corners.
        /// </summary>
        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn
            (
                int nLeftRect, // x-coordinate of upper-left corner  
                int nTopRect, // y-coordinate of upper-left corner  
                int nRightRect, // x-coordinate of lower-right corner  
                int nBottomRect, // y-coordinate of lower-right corner  
                int nWidthEllipse, // width of ellipse  
                int nHeightEllipse // height of ellipse  
            );

        #endregion

        #region [Private Properties]
        /// <summary>
        /// Backing cache for ApplicaionExplorerSelection; null until the property is first read.
        /// </summary>
        private Outlook.Selection _ApplicaionExplorerSelection = null;
        /// <summary>
        /// Reads Selection[1] of the active explorer on first access and returns that cached object
        /// afterwards, even if the explorer's selection later changes.
        /// </summary>
        private Outlook.Selection ApplicaionExplorerSelection
        {
            get
            {
                if (Utility.IsNull(_ApplicaionExplorerSelection))
                {
                    _ApplicaionExplorerSelection = Globals.ThisAddIn.Application.ActiveExplorer().Selection[1];
                    return _ApplicaionExplorerSelection;
                }
                else
                {
                    return _ApplicaionExplorerSelection;
                }
            }
        }
        
        /// <summary>
        /// Backing cache for ApplicaionExplorerCategories; filled on first read, which happens in
        /// the constructor.
        /// </summary>
        private Outlook.Categories _ApplicaionExplorerCategories;

        /// <summary>
        /// Returns the session's category collection, fetched once from the active explorer and
        /// then reused.
        /// </summary>
        private Outlook.Categories ApplicaionExplorerCategories
        {
            get
            {
                if (Utility.IsNull(_ApplicaionExplorerCategories))
                {
                    _ApplicaionExplorerCategories = Globals.ThisAddIn.Application.ActiveExplorer().Session.Categories;
                    return _ApplicaionExplorerCategories;
                }
                else
                {
                    return _ApplicaionExplorerCategories;
                }
            }
        }
        #endregion

        /// <summary>
        /// Optional input set by the caller before the form loads; AddSyncForm_Load reads it once.
        /// </summary>
        public Outlook.MailItem SelectedMailItem { get; set; }
        /// <summary>
        /// The mail this form works on; assigned in AddSyncForm_Load only when the chosen item is a
        /// MailItem, and read by IsSyncingAlreadyAssign and the background upload.
        /// </summary>
        private Outlook.MailItem selectedMailItem = null;
        private DTOUserDeatail userSettings = new DTOUserDeatail();
        /// <summary>
        /// Filled by CommonImageFile; the order images are added fixes the ImageIndex values used
        /// in TreeFileExplorer_BeforeExpand.
        /// </summary>
        private ImageList treeViewImageList = new ImageList();
        public AddSyncForm()
        {
            InitializeComponent();
            // The button stays off until TreeFileExplorer_AfterSelect sees a folder node.
            this.btnSyncNow.Enabled = false;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            // The region uses Width and Height as they are at construction, with 20-pixel corner
            // ellipses.
            this.Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, Width, Height, 20, 20));
            // Passes the session categories to Utility before the form is shown.
            Utility.CreateIfSyncStatusCategoryExists(ApplicaionExplorerCategories);
        }

        /// <summary>
        /// Returns true only when a matching stored rule was found and the user answered No;
        /// returns false when nothing matched or the user chose Yes. Stored values are compared
        /// with EncryptText of the live value, so a match needs EncryptText to yield the same
        /// string that was stored.
        /// </summary>
        private bool IsSyncingAlreadyAssign()
        {
            bool isAlreadySynced = false;
            try
            {
                // With sync-all checked, searches the ConversationSync setting for this mail's
                // conversation ID.
                if (rdbSyncAll.Checked == true)
                {
                    DTOMailSyncConversation conversationresult = UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOMailSyncConversation), "ConversationSync") as DTOMailSyncConversation;
                    if (conversationresult != null && conversationresult.MailItems.Exists(p => p.ConversationId == EncryptionDecryption.Cryptography.EncryptText(selectedMailItem.ConversationID)))
                    {
                        DialogResult newresult = MessageBox.Show("There is already synced conversation functionality going on for this Email \n Do you want to proceed?", ResourceFile.CommonResource.CaptionWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                        // Yes clears the flag so the sync goes ahead; No sets it so
                        // BtnSyncNow_Click does nothing.
                        switch (newresult)
                        {
                            case DialogResult.Yes:
                                isAlreadySynced = false;
                                break;
                            case DialogResult.No:
                                isAlreadySynced = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
                else if (rdbSyncConversation.Checked == true)
                {
                    // With sync-conversation checked, searches InboxSync first for the sender
                    // address, then for any recipient.
                    DTOMailSync result = UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOMailSync), "InboxSync") as DTOMailSync;
                    if (result != null)
                    {
                        string senderEmails = Common.AppManager.GetSenderEmailAddress(this.selectedMailItem);
                        if (result.MailItems.Exists(p => p.EmailFrom == EncryptionDecryption.Cryptography.EncryptText(senderEmails)))
                        {
                            isAlreadySynced = true;
                        }
                    }

                    if (!isAlreadySynced)
                    {
                        // The same InboxSync setting is read a second time, here to check
                        // recipients.
                        DTOMailSync resultSend = UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOMailSync), "InboxSync") as DTOMailSync;
                        if (resultSend != null)
                        {
                            string recipients = Common.AppManager.GetReceiverEmailAddress(this.selectedMailItem);
                            // The receiver string is split on ';'; for "a@x;b@y" it checks a@x,
                            // then b@y, and stops at the first match.
                            string[] resipientList = recipients.Split(';');
                            for (int i = 0; i < resipientList.Length; i++)
                            {
                                if (resultSend.MailItems.Exists(p => p.EmailFrom == EncryptionDecryption.Cryptography.EncryptText(resipientList[i])))
                                {
                                    isAlreadySynced = true;
                                    break;
                                }
                            }
                        }
                    }
                    
                    // One prompt covers both a sender and a recipient match.
                    if (isAlreadySynced)
                    {
                        DialogResult newresult = MessageBox.Show("There is already synced all functionality going on for this Email \n\n Do you want to proceed?", ResourceFile.CommonResource.CaptionWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                        switch (newresult)
                        {
                            case DialogResult.Yes:
                                isAlreadySynced = false;
                                break;
                            case DialogResult.No:
                                isAlreadySynced = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
                return isAlreadySynced;
            }
            catch
            {
                // Rethrows unchanged, so errors reach BtnSyncNow_Click, which shows and logs them.
                throw;
            }
        }

        private void BtnSyncNow_Click(object sender, EventArgs e)
        {
            try
            {
                // A true result means the user declined to proceed, so nothing else happens.
                if (!IsSyncingAlreadyAssign())
                {
                    // Only the sync-one and sync-all states are passed; an empty string back means
                    // no usable option.
                    FuncGetSyncSelection funcGetSyncSelection = new FuncGetSyncSelection(Utility.GetSyncSelection);
                    string syncingOption = funcGetSyncSelection(rdbSyncOne.Checked, rdbSyncAll.Checked);
                    switch (syncingOption)
                    {
                        case "":
                            // The Retry/Cancel answer is not read; the form simply stays open for
                            // another try.
                            MessageBox.Show(ResourceFile.CommonResource.ErrorEmailSyncProcessSelection, ResourceFile.CommonResource.NoSyncoptionSelectedMsg, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            break;
                        default:
                            // The loader shown here is hidden by Bgw_syncNow_RunWorkerCompleted.
                            Common.AppManager.ShowLoaderOnActiveForm();
                            btnSyncNow.Enabled = false;
                            // RunWorkerAsync throws InvalidOperationException if the worker is
                            // still busy; that would land in the catch below.
                            bgw_syncNow.RunWorkerAsync();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including stack trace, is shown and then logged.
                MessageBox.Show("ErrorMessage  :-" + ex.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                LogMessage.LogError(ex);
            }
            finally
            {
                // While the upload runs the button stays off; the completed handler turns it on.
                this.btnSyncNow.Enabled = !bgw_syncNow.IsBusy;
            }

        }

        private void AddSyncForm_Load(object sender, EventArgs e)
        {
            try
            {
                // explorer is dereferenced on the next line before the null check below, so only
                // the item-type test there guards the rest.
                Outlook.Explorer explorer = Globals.ThisAddIn.Application.ActiveExplorer();

                // A mail window hands in its own mail; from the main window the selected one is synced.
                object item = SelectedMailItem ?? explorer.Selection[1];
                string fromEmailAddress = string.Empty;
                // Non-mail items skip this block, leaving both labels empty and selectedMailItem
                // null; the account tree still loads.
                if (explorer != null && item is Outlook.MailItem)
                {
                    this.selectedMailItem = item as Outlook.MailItem;
                    var parentFolder = selectedMailItem.Parent as Outlook.Folder;
                    // Only parent folders named exactly "Inbox" or "Sent Items" fill
                    // fromEmailAddress; any other folder leaves it empty.
                    switch (parentFolder.Name)
                    {
                        case "Inbox":
                            fromEmailAddress = Common.AppManager.GetSenderEmailAddress(selectedMailItem);
                            break;
                        case "Sent Items":
                            fromEmailAddress = Common.AppManager.GetReceiverEmailAddress(selectedMailItem);
                            break;
                    }
                    // The local copy is made now; Bgw_syncNow_DoWork later uploads from this path.
                    this.localFilePathToUpload = Common.AppManager.SaveSelectedMailItemOnLocal(this.selectedMailItem);
                    string emailSubject = this.selectedMailItem.Subject;
                    lblToMail.Text = fromEmailAddress;
                    lblSubject.Text = emailSubject;
                    this.lblLocationMessage.Text = ResourceFile.CommonResource.LabelSyncLocationMessage;
                }

                // ShowAccountList is async void and not awaited, so Load returns before the
                // accounts arrive; its errors are caught inside it.
                ShowAccountList();
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        private async void ShowAccountList()
        {
            try
            {
                Common.AppManager.ShowLoaderOnActiveForm();
                DTOUserDeatail userDetail = new DTOUserDeatail();
                userDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
                // After the await, WinForms resumes on the UI thread, which is what allows the
                // tree nodes to be changed below.
                List<Child> AccountList = await AccountClient.GetAccountList(userDetail.delegateToken, userDetail.EmailId);
                if (AccountList != null)
                {
                    CommonImageFile();
                    // rootIndex counts only the nodes actually added, so Nodes[rootIndex] is always the node
                    // just added. For accounts [A (developer), B], B lands at index 0 while i is
                    // 1.
                    int rootIndex = 0;
                    for (int i = 0; i < AccountList.Count; i++)
                    {
                        string accountName = AccountList[i].name;
                        // Developer accounts are left out of the tree.
                        if (!AccountList[i].accountExProperties.developer_account)
                        {
                            // Each root gets a child carrying its own name only so the expand
                            // arrow appears; TreeFileExplorer_BeforeExpand clears it and loads the
                            // real children.
                            TreeFileExplorer.Nodes.Add(accountName);
                            TreeFileExplorer.Nodes[rootIndex].Nodes.Add(accountName);
                            rootIndex++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            finally
            {
                // Because of the await, this runs once the account fetch finishes or fails, not
                // when Load returns.
                Common.AppManager.HideLoaderOnActiveForm();
            }
        }

        /// <summary>
        /// Loads the children of a node on every expansion, replacing whatever it held, so the tree
        /// is always re-read from the server.
        /// </summary>
        private void TreeFileExplorer_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                this.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                
                // FullPath joins node texts with the tree's PathSeparator (backslash by default),
                // so "Acct\Vault\Docs" is the remote path sent to the server.
                string nodePath = e.Node.FullPath;
                e.Node.Nodes.Clear();

                DTOUserDeatail userDetail = new DTOUserDeatail();
                userDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
                // The child count is fetched first so the user can be asked before a large
                // listing.
                long NumberOfChild = Utility.GetChildrenCount(userDetail.delegateToken, userDetail.EmailId, nodePath, false);
                // A declined expansion puts back a placeholder and cancels, so the node stays
                // expandable for a later try; root nodes (no Parent) are expanded whatever the
                // answer.
                if (!Utility.ExpandConfirmation(nodePath, NumberOfChild) && e.Node.Parent != null)
                {
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.Add(e.Node.Text);
                    e.Cancel = true;
                    return;
                }

                CommonFIleConfirmation.PleaseWaitForm waitForm = new CommonFIleConfirmation.PleaseWaitForm(nodePath);
                // The wait form is built every time but shown only above 50 children; it is closed
                // after the fetch either way.
                if (NumberOfChild > 50)
                    waitForm.Show();

                // This fetch is synchronous on the UI thread, so the form does not respond until
                // it returns.
                List<Child> children = AccountClient.GetSelectedNodebyAccountList(userDetail.delegateToken, userDetail.EmailId, nodePath);
                waitForm.Close();
                if (children != null)
                {
                    for (int i = 0; i < children.Count; i++)
                    {
                        // File nodes are dropped; only containers, vaults and folders are listed.
                        if (children[i].nodeType != AppConstant.FileNodeType)
                        {
                            TreeNode nodeTree = new TreeNode();
                            nodeTree.Text = children[i].name;

                            // The node type is kept in Name; TreeFileExplorer_AfterSelect reads it
                            // to decide whether the node is a valid target.
                            nodeTree.Name = children[i].nodeType;
                            e.Node.Nodes.Add(nodeTree);
                            // Indexes follow CommonImageFile's add order: 1 is NodeTreeImage, 2 is
                            // FolderImage2, 3 is FolderImage; other types keep their default
                            // index.
                            switch (children[i].nodeType)
                            {
                                case AppConstant.VaultNodeType:
                                    nodeTree.ImageIndex = 2;
                                    break;
                                case AppConstant.FolderNodeType:
                                    nodeTree.ImageIndex = 3;
                                    break;
                                case AppConstant.ContainerNodeType:
                                    nodeTree.ImageIndex = 1;
                                    break;
                            }

                            // Placeholder so the child shows an expand arrow before it is loaded.
                            nodeTree.Nodes.Add(children[i].name);

                        }
                    }

                }
                else
                {
                    // The node was already cleared, so after this message it shows no children.
                    MessageBox.Show(ResourceFile.CommonResource.FileNotExistMsg);
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            finally
            {
                // Runs on the early return too, so the wait cursor is always reset.
                this.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Registered before TreeFileExplorer_BeforeExpand in the designer, so it runs first on
        /// each expansion.
        /// </summary>
        private void CollapseTreeFileExplorer(object sender, TreeViewCancelEventArgs e)
        {
            e.Node.Collapse();
        }

        /// <summary>
        /// Adds four images, at indexes 0 to 3, from the Images folder under the application base
        /// directory. If any file fails to load, the exception is logged and the ImageList is not
        /// attached, so nodes show no icons; it is called once per successful account fetch.
        /// </summary>
        public void CommonImageFile()
        {
            try
            {
                treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + @"\Images\FolderLockImage.png"));
                treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + @"\Images\NodeTreeImage.png"));
                treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + @"\Images\FolderImage2.png"));
                treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + @"\Images\FolderImage.png"));
                this.TreeFileExplorer.ImageList = treeViewImageList;
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }
        private void TreeFileExplorer_MouseUp(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Set in AddSyncForm_Load from the saved local copy of the mail.
        /// </summary>
        public string localFilePathToUpload = string.Empty;
        /// <summary>
        /// Set by TreeFileExplorer_AfterSelect to the chosen folder's FullPath, or to empty when a
        /// non-folder is chosen.
        /// </summary>
        private string belnoRenPathToUpload;

        /// <summary>
        /// Runs on a worker thread, yet reads radio-button states and the COM mail item directly.
        /// On an upload result of "Success" it stores a rule whose shape depends on the chosen
        /// option and the mail's folder, shows a message, and closes the form.
        /// </summary>
        private void Bgw_syncNow_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // With no folder selected, only an error message is shown and nothing is uploaded.
                if (!string.IsNullOrEmpty(this.belnoRenPathToUpload))
                {
                    CommonParameter commonParameter = new CommonParameter();
                    commonParameter.ParameterList = new List<object>();
                    // The list is positional, so adding or reordering entries changes what
                    // FileUpload receives at each index.
                    commonParameter.ParameterList.Add(0);
                    commonParameter.ParameterList.Add(this.localFilePathToUpload);
                    commonParameter.ParameterList.Add(this.belnoRenPathToUpload);
                    commonParameter.ParameterList.Add(this.selectedMailItem);
                    commonParameter.ParameterList.Add(rdbSyncOne.Checked);
                    commonParameter.ParameterList.Add(rdbSyncAll.Checked);
                    commonParameter.ParameterList.Add(rdbSyncConversation.Checked);
                    var parentFolder = selectedMailItem.Parent as Outlook.Folder;

                    string result = Common.AppManager.FileUpload(commonParameter);
                    // Only the exact string "Success" stores a rule and closes; any other result
                    // leaves the form open with no message from this method.
                    if (result == "Success")
                    {
                        if (rdbSyncConversation.Checked == true)
                        {
                            // Builds a rule with just this mail's conversation; both sync times
                            // come from ReceivedTime in the "g" format (short date and short time
                            // in the current culture).
                            DTOMailSyncConversation syncConversation = new DTOMailSyncConversation();
                            List<ConversationMailItemDetail> conversattionMailItem = new List<ConversationMailItemDetail>();
                            conversattionMailItem.Add(new ConversationMailItemDetail()
                            {
                                ConversationId = this.selectedMailItem.ConversationID,
                                svSyncingPath = this.belnoRenPathToUpload,
                                InboxConversationSyncDateTime = this.selectedMailItem.ReceivedTime.ToString("g"),
                                SentConversationSyncDateTime = this.selectedMailItem.ReceivedTime.ToString("g")
                                
                            });

                            syncConversation.MailItems = conversattionMailItem;
                            UserSettings.SaveUserSettings("BelnoRen_Outlook", syncConversation, "ConversationSync");
                        }
                        else
                        {
                            DTOMailSync syncMail = new DTOMailSync();
                            List<MailItemDetail> mailItem = new List<MailItemDetail>();

                            // Mails outside Inbox and Sent Items store no rule here but still get
                            // the success message below.
                            switch (parentFolder.Name)
                            {
                                case "Inbox":
                                    string emailFrom = Common.AppManager.GetSenderEmailAddress(selectedMailItem);
                                    mailItem.Add(new MailItemDetail()
                                    {
                                        svSyncingPath = this.belnoRenPathToUpload,
                                        EmailFrom = emailFrom,
                                        EmailDateTime = this.selectedMailItem.ReceivedTime.ToString("g")
                                    });

                                    syncMail.MailItems = mailItem;

                                    // Only sync-all stores an inbox rule; sync-one uploads without
                                    // storing one.
                                    if (rdbSyncAll.Checked)
                                    {
                                        // The same object is saved under InboxSync, its fields
                                        // passed through DecryptText, and then saved again under
                                        // SentboxSync.
                                        UserSettings.SaveUserSettings("BelnoRen_Outlook", syncMail, "InboxSync");
                                        foreach (MailItemDetail mailI in syncMail.MailItems)
                                        {
                                            mailI.EmailFrom = EncryptionDecryption.Cryptography.DecryptText(mailI.EmailFrom);
                                            mailI.svSyncingPath = EncryptionDecryption.Cryptography.DecryptText(mailI.svSyncingPath);
                                            mailI.EmailSubject = EncryptionDecryption.Cryptography.DecryptText(mailI.EmailSubject);
                                            mailI.EmailDateTime = EncryptionDecryption.Cryptography.DecryptText(mailI.EmailDateTime);
                                        }
                                        UserSettings.SaveUserSettings("BelnoRen_Outlook", syncMail, "SentboxSync");
                                    }
                                    break;
                                case "Sent Items":
                                    string recipients = Common.AppManager.GetReceiverEmailAddress(selectedMailItem);
                                    // One entry per recipient, skipping empty parts from stray ';'
                                    // characters, timed by CreationTime rather than ReceivedTime.
                                    string[] resipientList = recipients.Split(';');

                                    for (int i = 0; i < resipientList.Length; i++)
                                    {
                                        if (!string.IsNullOrEmpty(resipientList[i]))
                                        {
                                            mailItem.Add(new MailItemDetail()
                                            {
                                                svSyncingPath = this.belnoRenPathToUpload,
                                                EmailFrom = resipientList[i],
                                                EmailDateTime = this.selectedMailItem.CreationTime.ToString("g")
                                            });
                                        }
                                    }
                                    
                                    syncMail.MailItems = mailItem;
                                    if (rdbSyncAll.Checked)
                                    {
                                        // Mirrors the Inbox case in reverse order: SentboxSync
                                        // first, then InboxSync after DecryptText.
                                        UserSettings.SaveUserSettings("BelnoRen_Outlook", syncMail, "SentboxSync");
                                        foreach (MailItemDetail mailI in syncMail.MailItems)
                                        {
                                            mailI.EmailFrom = EncryptionDecryption.Cryptography.DecryptText(mailI.EmailFrom);
                                            mailI.svSyncingPath = EncryptionDecryption.Cryptography.DecryptText(mailI.svSyncingPath);
                                            mailI.EmailSubject = EncryptionDecryption.Cryptography.DecryptText(mailI.EmailSubject);
                                            mailI.EmailDateTime = EncryptionDecryption.Cryptography.DecryptText(mailI.EmailDateTime);
                                        }
                                        UserSettings.SaveUserSettings("BelnoRen_Outlook", syncMail, "InboxSync");
                                    }
                                    break;
                            }
                        }
                        // Shown from the worker thread with DefaultDesktopOnly; CloseForm then
                        // moves the close to the UI thread.
                        MessageBox.Show(ResourceFile.CommonResource.MailSyncDone, "Successful Sync!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        this.CloseForm();
                    }
                }
                else
                {
                    MessageControl.ShowErrorMessageBox(ResourceFile.CommonResource.InvalidSmartValidFolder);
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Runs after DoWork in every case, because DoWork catches its own exceptions. This means
        /// the loader is always hidden and the button is on again for a form that stays open.
        /// </summary>
        private void Bgw_syncNow_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Common.AppManager.HideLoaderOnActiveForm();
            this.btnSyncNow.Enabled = true;
        }

        private void TreeFileExplorer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Array.Find returns the matching type string or null, so only nodes whose Name equals
            // a folder type enable the button; roots and placeholders have an empty Name and
            // disable it.
            if (!string.IsNullOrEmpty(Array.Find(AppConstant.FolderNodeTypes, (element) => element == e.Node.Name)))
            {
                this.btnSyncNow.Enabled = true;
                this.belnoRenPathToUpload = e.Node.FullPath;
            }
            else
            {
                this.btnSyncNow.Enabled = false;
                this.belnoRenPathToUpload = string.Empty;
            }
        }

        /// <summary>
        /// Invoke blocks the worker until Close has run on the UI thread, which is required because
        /// DoWork calls this off that thread.
        /// </summary>
        private void CloseForm()
        {
            this.Invoke(new MethodInvoker(() => this.Close()));
        }
    }
}
