/*
 * Lets the user choose a destination folder in a lazily loaded tree of remote accounts, uploads
 * either chosen local files or the given Outlook mail saved as a .msg file, and then inserts the
 * resulting links into the mail or reports success. Load picks the source files and calls
 * ShowAccountList to fill the root nodes. BeforeExpand fetches each node's children on demand, and
 * AfterSelect records the upload target in BelnoRenPathToUpload and folderList. The upload button
 * checks access and starts a BackgroundWorker, which uploads file by file, reports progress and
 * collects link HTML in emailFiles along with the uploaded names. The completed handler builds the
 * body from a template, inserts it at the caret, clears local copies and closes the form, while
 * the progress Cancel button pauses the worker, confirms, and can delete files already uploaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using MeltaTor.Notification;
using MeltaTor.Core.AccountClientVerify;
using MeltaTor.Common;
using MeltaTor.IconHelpers;
using MeltaTor.BusinessObject;
using System.ComponentModel;
using MeltaTor.BusinessObject.Manager;
using MeltaTor.CommonFIleConfirmation;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.ResourceFile;
using MeltaTor.BusinessObject.Validate;
using MeltaTor.BusinessObject.Model.SendLinkModel;
using System.Threading;
using MeltaTor.BusinessObject.Model;
using Outlook = Microsoft.Office.Interop.Outlook;
using MessageNotification = MeltaTor.BusinessObject.MessageNotification;

namespace MeltaTor
{
    public partial class FilesUploadForm : Form
    {
        /// <summary>
        /// Var declartion starts
        /// </summary>
        private List<TreeNodeValueModel> folderList = new List<TreeNodeValueModel>();
        /// <summary>
        /// Adds per-file icons into treeViewImageList, the same list whose first four fixed images
        /// CommonImageFile loads, so file icons get indexes after those four.
        /// </summary>
        private IconListManager _iconListManager;
        private ImageList treeViewImageList = new ImageList();
        /// <summary>
        /// Filled by the worker with one entry per successful upload, holding the returned server
        /// file name; the progress Cancel handler reads it to list and optionally delete those
        /// files.
        /// </summary>
        private List<ConfirmationFileUploaderModel> belnoRenUploadedFilesList = new List<ConfirmationFileUploaderModel>();
        /// <summary>
        /// When true, the user picks files and links are inserted into the mail body; when false,
        /// the mail itself is saved and uploaded and only a success message is shown.
        /// </summary>
        private bool allowHtmlBinding;
        private Outlook.MailItem mailToAddLink;
        /// <summary>
        /// FullPath of the selected folder-type node, such as Account\Vault\Folder with the default
        /// backslash separator; empty whenever a non-folder node is selected, which blocks the
        /// upload button.
        /// </summary>
        private string BelnoRenPathToUpload;
        /// <summary>
        /// Indicate the type of the menu strip right click
        /// </summary>
        private string selectedMenuStrip;
        /// <summary>
        /// Created in Load; its items are looked up by the keys "New Folder", "Rename" and
        /// "Delete".
        /// </summary>
        private ContextMenuStrip menuStrip;
        /// <summary>
        /// Runs the uploads off the UI thread; handlers are wired in the constructor and it is
        /// started only when it is not already busy.
        /// </summary>
        private BackgroundWorker backgroundWorker = new BackgroundWorker();
        private OpenFileDialog dlgOpenFile = new OpenFileDialog();
        /// <summary>
        /// Protected so a derived form can fill it before Load; a non-empty list makes Load skip
        /// both the file dialog and the mail save.
        /// </summary>
        protected List<string> filesToUpload = new List<string>();
        /// <summary>
        /// Accumulates one HTML anchor per uploaded file; an empty value after the run means
        /// nothing was uploaded, and then no link or success message is produced.
        /// </summary>
        private string emailFiles = string.Empty;
        /// <summary>
        /// Per-file name, description and overwrite choices returned by the confirmation dialog
        /// when chkEdit is checked; its count is the file count used in the message body.
        /// </summary>
        private List<ConfirmationFileUploaderModel> confirmationFileUploaderList = new List<ConfirmationFileUploaderModel>();
        /// <summary>
        /// Shared by all instances; holds the saved .msg file and edited copies, and its files are
        /// deleted after every completed, non-cancelled run.
        /// </summary>
        protected static string attachmentPath = Path.Combine(AppConstant.emailFileSavingLocation, "AttachmentFiles");
        /// <summary>
        /// Holds the worker's own thread so the progress Cancel handler can suspend and resume it
        /// around its dialogs.
        /// </summary>
        private List<Thread> bgWorkersThreads = new List<Thread>();
        /// <summary>
        /// Var declartion ends
        /// </summary>
        public FilesUploadForm(Outlook.MailItem mailItem, bool AllowHtmlBinding)
        {
            // Must run first so the designer controls exist before anything below touches the
            // form.
            InitializeComponent();
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bgw_RunWorkerCompleted);
            // ReportProgress throws InvalidOperationException unless this is true, and CancelAsync
            // likewise requires WorkerSupportsCancellation below.
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            mailToAddLink = mailItem;
            allowHtmlBinding = AllowHtmlBinding;
            _iconListManager = new IconListManager(treeViewImageList, IconHelper.IconReader.IconSize.Small);
        }
        /// <summary>
        /// Page Load event file upload form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilesUploadForm_Load(object sender, EventArgs e)
        {
            // When the tip applies in link-insert mode, the form only shows the tip and closes, so
            // no menu, dialog or tree is set up.
            if(AppManager.IsBelnoRenTipVisible(mailToAddLink) && allowHtmlBinding)
            {
                BelnoRenTip belnoRenTip = new BelnoRenTip();
                belnoRenTip.ShowDialog();
                this.Close();
                return;
            }
            menuStrip = new ContextMenuStrip();
            // CreateContextStrip fills the strip by reference; the three key lookups that follow
            // depend on it naming its items exactly "New Folder", "Rename" and "Delete".
            CommonMenuStrip.CreateContextStrip(ref menuStrip);
            menuStrip.Items["New Folder"].Click += new System.EventHandler(this.MenuItemNewFolder_Click);
            menuStrip.Items["Rename"].Click += new System.EventHandler(this.MenuItemRename_Click);
            menuStrip.Items["Delete"].Click += new System.EventHandler(this.MenuItemDelete_Click);
            TreeFileExplorerUploadFiles.ContextMenuStrip = menuStrip;
            this.TreeFileExplorerUploadFiles.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeFileExplorerUploadFiles_NodeMouseClick);
            dlgOpenFile.Multiselect = true;
            // A derived form that filled filesToUpload before Load (UploadAttachmentForm) uploads
            // those files, without the file dialog or the saved email.
            if (filesToUpload.Count > 0)
            {
                // Pre-filled files show only their file names, one per line, and the button text
                // still follows the link-insert mode.
                btnUploadInserLink.Text = allowHtmlBinding ? "Upload and Insert Link" : "Upload Files";
                textFileUploaded.Text = string.Join(Environment.NewLine, filesToUpload.Select(Path.GetFileName));
                this.ShowAccountList();
                return;
            }
            if (allowHtmlBinding)
            {
                btnUploadInserLink.Text = "Upload and Insert Link";
                if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                {
                   
                    // Full paths replace any earlier list; cancelling the dialog closes the form
                    // without loading the tree.
                    filesToUpload = dlgOpenFile.FileNames.ToList();
                    // Shows the full paths joined by a period.
                    textFileUploaded.Text = string.Join(".", dlgOpenFile.FileNames);
                    this.ShowAccountList();
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                btnUploadInserLink.Text = "Upload Files";
                // Upload-mail mode: the mail is written to attachmentPath as a .msg file, which
                // becomes the single file to upload.
                var selectedMailfilePath = FilesUploadForm.SaveSelectedMailItemOnLocal(mailToAddLink);
                filesToUpload.Add(selectedMailfilePath);
                textFileUploaded.Text = $"Email Message: {mailToAddLink.Subject}.msg";
                this.ShowAccountList();
            }
        }

        /// <summary>
        /// Save the selected mail item to the local attachment folder
        /// </summary>
        /// <param name="selectedMailItem"></param>
        private static string SaveSelectedMailItemOnLocal(Outlook.MailItem selectedMailItem)
        {
            // CreateDirectory also creates any missing parent folders, so this works on first use.
            if (!Directory.Exists(attachmentPath))
            {
                Directory.CreateDirectory(attachmentPath);
            }
            
            // The subject is passed through FileValidation.ReplaceInvalidChars and joined to the
            // ConversationID, so a subject "Report" with ConversationID ABC gives
            // "Report_ABC.msg".
            var messageFileName = $"{FileValidation.ReplaceInvalidChars(selectedMailItem.Subject)}_{selectedMailItem.ConversationID}.msg";

            var attachmentLocalFilePath = Path.Combine(attachmentPath, messageFileName);
            // The body format is switched to HTML before SaveAs, so the saved copy carries the
            // HTML body; Save then persists the same change to the mail item itself.
            selectedMailItem.BodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatHTML;
            selectedMailItem.SaveAs(attachmentLocalFilePath,Outlook.OlSaveAsType.olMSG);
            selectedMailItem.Save();
            return attachmentLocalFilePath;
        }

        /// <summary>
        /// To Handle the right click event even on the treenode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeFileExplorerUploadFiles_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Clearing this marks any following label edit as a new-folder edit unless
                    // Rename is chosen from the menu.
                    selectedMenuStrip = string.Empty;
                    // A right-click does not select a TreeView node by itself. Setting
                    // SelectedNode makes the menu actions work on the clicked node, and it also
                    // raises AfterSelect, which updates BelnoRenPathToUpload and folderList.
                    TreeFileExplorerUploadFiles.SelectedNode = e.Node;
                    // Passes the clicked node's Name, which holds its node type for loaded
                    // children, so the strip can be adjusted for that type before it is shown.
                    CommonMenuStrip.ShowMenuStrip(menuStrip, e.Node.Name);
                    menuStrip.Show(e.Location);
                }
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
            }
        }
        /// <summary>
        /// MenuItemDelete_Click to delete a tree node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            // Acts on SelectedNode, which the right-click handler has just set to the clicked
            // node.
            TreeViewBasicOperation.DeleteNode(TreeFileExplorerUploadFiles.SelectedNode);
        }
        /// <summary>
        /// MenuItemRename_Click to rename a tree node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemRename_Click(object sender, EventArgs e)
        {
            try
            {
                // Read by AfterLabelEdit once the edit ends, so a rename is told apart from a
                // new-folder edit.
                selectedMenuStrip = "Rename";
                TreeNode newNode = TreeFileExplorerUploadFiles.SelectedNode;
                // Label editing is turned on only on request, so an ordinary click never starts an
                // edit.
                TreeFileExplorerUploadFiles.LabelEdit = true;
                newNode.BeginEdit();
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
                LogMessage.LogError(ex);
            }
        }
        /// <summary>
        /// MenuItemNewFolder_Click to create new folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemNewFolder_Click(object sender, EventArgs e)
        {
            // Calls the button handler directly, so it runs whether or not btnNewFolder is
            // currently enabled.
            btnNewFolder_Click(this, null);
        }
        /// <summary>
        /// TreeFileExplorer_BeforeExpand event to expand child node based on user selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeFileExplorer_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                this.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                // FullPath joins the texts from the account root down to this node, and this path
                // is what the server calls below receive.
                string nodePath = e.Node.FullPath;
                var userdetail = new BusinessObject.Model.RequestDTO.DTOUserDeatail();
                userdetail = (BusinessObject.Model.RequestDTO.DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting");
                // The child count is fetched first so the user can be asked before a large folder
                // is loaded.
                long childrenCount = Utility.GetChildrenCount(userdetail.delegateToken, userdetail.EmailId, nodePath);
                // If the confirmation is declined for a non-root node, its children are reset to
                // one placeholder child so the expand glyph stays, and the expansion is cancelled;
                // root account nodes load regardless of the answer.
                if (!Utility.ExpandConfirmation(nodePath, childrenCount) && e.Node.Parent != null)
                {
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.Add(e.Node.Text);
                    e.Cancel = true;
                    return;
                }
                PleaseWaitForm pleaseWaitForm = new PleaseWaitForm(nodePath);
                // The wait form is shown only for more than 50 children; for 50 or fewer it is
                // created and closed without ever being shown.
                if (childrenCount > 50)
                {
                    pleaseWaitForm.Show();
                }
                var selectedNodeChildList = AccountClient.GetSelectedNodebyAccountList(userdetail.delegateToken, userdetail.EmailId, nodePath);
                pleaseWaitForm.Close();
                // A first child labeled "New Folder" is kept, so the loaded children are added
                // after it; otherwise the placeholder and any earlier children are removed before
                // reloading.
                if (e.Node.FirstNode.Text != "New Folder")
                {
                    e.Node.Nodes.Clear();
                }
                if (selectedNodeChildList != null)
                {
                    for (int i = 0; i < selectedNodeChildList.Count; i++)
                    {
                        // Only non-file entries become nodes, so the tree shows accounts, vaults,
                        // containers and folders but never files.
                        if (selectedNodeChildList[i].nodeType != AppConstant.FileNodeType)
                        {
                            TreeNode tn = new TreeNode();

                            tn.Text = selectedNodeChildList[i].name;
                            // Name holds the node type and Tag the link; AfterSelect tests Name
                            // against FolderNodeTypes and stores Tag as the folder link, and
                            // GetAccessStatus finds the vault by Name.
                            tn.Name = selectedNodeChildList[i].nodeType;
                            tn.Tag = selectedNodeChildList[i].link_uri;

                            e.Node.Nodes.Add(tn);
                            switch (selectedNodeChildList[i].nodeType)
                            {

                                case AppConstant.FileNodeType:
                                    tn.ImageIndex = _iconListManager.AddFileIcon(selectedNodeChildList[i].name);
                                    break;
                                case AppConstant.VaultNodeType:
                                    // The fixed indexes match the order CommonImageFile adds
                                    // images: 0 lock, 1 node, 2 second folder image, 3 folder
                                    // image.
                                    tn.ImageIndex = 2;
                                    break;
                                case AppConstant.FolderNodeType:
                                    tn.ImageIndex = 3;
                                    break;
                                case AppConstant.ContainerNodeType:
                                    tn.ImageIndex = 1;
                                    break;
                                default:
                                    break;
                            }
                            // A placeholder child named like its parent gives the new node an
                            // expand glyph; expanding it later replaces the placeholder with real
                            // children.
                            tn.Nodes.Add(selectedNodeChildList[i].name);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
                LogMessage.LogError(ex);
            }
            finally
            {
                // Runs even when a server call throws, so the wait cursor never stays on.
                this.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// CollapseTreeFileExplorer event to restrict the over expand
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CollapseTreeFileExplorer(object sender, TreeViewCancelEventArgs e) =>
                e.Node.Collapse();
        /// <summary>
        /// TreeFileExplorer_AfterSelect event to select a node and show folder operation buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeFileExplorer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // folderList holds at most the one selected folder. BuildEmailBody reads entry
                // zero, and that entry exists whenever BelnoRenPathToUpload is set, because both
                // are set together.
                folderList.Clear();
                // Only node types listed in AppConstant.FolderNodeTypes are upload targets. Any
                // other selection empties BelnoRenPathToUpload, and the upload button then shows
                // the unauthorized-folder message.
                var selectednodeType = Array.Find(AppConstant.FolderNodeTypes, element => element == e.Node.Name);
                // Array.Find returns null when the Name is not in AppConstant.FolderNodeTypes,
                // which sends control to the empty-path branch.
                if (!string.IsNullOrEmpty(selectednodeType))
                {
                    // NodeValue takes the link_uri stored in Tag when the node was loaded, and
                    // BuildEmailBody uses it as the folder link.
                    folderList.Add(new TreeNodeValueModel() { NodeName = e.Node.Text, NodeValue = (String)e.Node.Tag });
                    // Once a folder has been selected, the New Folder button becomes enabled.
                    btnNewFolder.Enabled = true;
                    BelnoRenPathToUpload = e.Node.FullPath;
                    return;
                }
                BelnoRenPathToUpload = string.Empty;
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
            }
        }
        /// <summary>
        /// To set the tree view icon images
        /// </summary>
        public void CommonImageFile()
        {
            try
            {
                // Images are appended in a fixed order that gives indexes 0 to 3, which
                // BeforeExpand hard-codes; the paths are relative to the application base
                // directory.
                treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\FolderLockImage.png"));
                treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\NodeTreeImage.png"));
                treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\FolderImage2.png"));
                treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\FolderImage.png"));
                // Assigned after the four images are added, so the tree starts with the fixed
                // icons in place.
                TreeFileExplorerUploadFiles.ImageList = treeViewImageList;
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
                LogMessage.LogError(ex);
            }
        }
        /// <summary>
        ///To Show Account List
        /// </summary>
        private async void ShowAccountList()
        {
            try
            {
                // Shown here and hidden in the finally block, so the loader is removed even if the
                // account request throws.
                AppManager.ShowLoaderOnActiveForm();
                var userdetail = new BusinessObject.Model.RequestDTO.DTOUserDeatail();
                userdetail = (BusinessObject.Model.RequestDTO.DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting");
                // After the await, execution resumes on the form's UI thread, so the tree can be
                // changed directly below.
                var accountList = await AccountClient.GetAccountList(userdetail.delegateToken, userdetail.EmailId);
                if (accountList != null)
                {
                    CommonImageFile();
                    // i counts only the nodes actually added while j walks every account; with
                    // accounts A (developer) and B, B is added as Nodes[0], so indexing by j would
                    // miss it.
                    int i = 0;
                    for (int j = 0; j < accountList.Count; j++)
                    {
                        var nodetext = accountList[j].name;
                        // Developer accounts are skipped and never appear in the tree.
                        if (!accountList[j].accountExProperties.developer_account)
                        {
                            TreeFileExplorerUploadFiles.Nodes.Add(nodetext);
                            // The placeholder child gives each account node an expand glyph, and
                            // BeforeExpand replaces it with real children.
                            TreeFileExplorerUploadFiles.Nodes[i].Nodes.Add(nodetext);
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
                LogMessage.LogError(ex);
            }
            finally
            {
                // Always hides the loader, whether the list loaded, came back null or failed.
                AppManager.HideLoaderOnActiveForm();
            }
        }
        /// <summary>
        /// Background worker process for upload files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Only the current run's thread is kept, so the cancel handler suspends just this
                // worker.
                bgWorkersThreads.Clear();
                
                // This is the worker's thread, not the UI thread, because DoWork runs in the
                // background.
                bgWorkersThreads.Add(Thread.CurrentThread);
                // Edited copies are written to attachmentPath and the completed handler empties it,
                // so it must exist whether or not a mail was saved there.
                Directory.CreateDirectory(attachmentPath);
                // Per-run results are reset here, so a second upload from the same form starts
                // empty.
                emailFiles = string.Empty;
                belnoRenUploadedFilesList.Clear();
                this.confirmationFileUploaderList.Clear();
                var userDetail = (BusinessObject.Model.RequestDTO.DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting");
                // Without saved user settings nothing is uploaded and emailFiles stays empty, so
                // the completed handler just clears files and closes.
                if (userDetail != null)
                {
                    if (chkEdit.Checked)
                    {
                        // The dialog runs on the form's own thread while this worker waits for its answer.
                        this.Invoke(new MethodInvoker(() => {
                            ConfirmationFileUploader confirmationForm = new ConfirmationFileUploader(filesToUpload);
                            confirmationForm.ShowDialog();
                            this.confirmationFileUploaderList = confirmationForm.GetConfirmationFileUploaderModels();
                        }));
                        // If the dialog returns no files, nothing is uploaded and the progress
                        // panel is never shown.
                        if (this.confirmationFileUploaderList.Count > 0)
                        {
                            var totalCount = this.confirmationFileUploaderList.Count;
                            this.Invoke(new MethodInvoker(() => {
                                // Marshalled to the UI thread; it shows the progress panel and
                                // disables the other buttons so the settings cannot change during
                                // the run.
                                panel1.Visible = true;
                                btnCancel.Enabled = false;
                                btnUploadInserLink.Enabled = false;
                                btnNewFolder.Enabled = false;
                                btnReselectFiles.Enabled = false;
                            }));
                            for (int i = 0; i < this.confirmationFileUploaderList.Count; i++)
                            {
                                BackgroundWorker worker = sender as BackgroundWorker;
                                // Cancellation is checked only before each file, so a file already
                                // being uploaded finishes before the loop stops.
                                if (worker.CancellationPending == true)
                                {
                                    e.Cancel = true;
                                    break;
                                }
                                else
                                {
                                    var UploadFileName = Path.GetFileName(this.confirmationFileUploaderList[i].FilePath);
                                    var attachmentLocalFilePath = attachmentPath + $"\\{confirmationFileUploaderList[i].FileName}";
                                    // The original file is copied into attachmentPath under the
                                    // user's chosen FileName, overwriting any copy left from
                                    // before.
                                    File.Copy(this.confirmationFileUploaderList[i].FilePath, attachmentLocalFilePath, true);
                                    // Progress is the share of files done before this one: with 4
                                    // files it reports 0, 25, 50 and 75, and the completed handler
                                    // sets 100.
                                    var progress = (i * 100) / totalCount;
                                    worker.ReportProgress(progress, UploadFileName);
                                    var filePath = attachmentLocalFilePath.Replace($"{attachmentPath}{UploadFileName}", this.confirmationFileUploaderList[i].FilePath);
                                    var par = new BusinessObject.Model.ExecutionDependency.CommonParameter();
                                    par.ParameterList = new List<object>();
                                    // The first parameter encodes the overwrite choice: 1 when
                                    // OverWriteStatus is true, otherwise 2.
                                    if (this.confirmationFileUploaderList[i].OverWriteStatus)
                                    {
                                        par.ParameterList.Add(1);
                                    }
                                    else
                                    {
                                        par.ParameterList.Add(2);
                                    }
                                    // AppManager.FileUpload reads these by position: mode, source
                                    // path, destination path, then a null and three false flags.
                                    par.ParameterList.Add(filePath);
                                    par.ParameterList.Add(BelnoRenPathToUpload);
                                    par.ParameterList.Add(null);
                                    par.ParameterList.Add(false);
                                    par.ParameterList.Add(false);
                                    par.ParameterList.Add(false);
                                    // The result is split on ';', with item 0 used as the link and
                                    // item 1 as the uploaded file name; "L;report.pdf" gives link
                                    // L and name report.pdf.
                                    var getStatus = AppManager.FileUpload(par).Split(';');
                                    if (getStatus != null)
                                    {
                                        // The user's description is applied to the uploaded file,
                                        // and the returned name is shown next to the link.
                                        var newFileName = AppManager.UpdateDescription(BelnoRenPathToUpload, getStatus[1], this.confirmationFileUploaderList[i].Description);
                                        // Link and text are HTML-encoded, so characters such as &
                                        // or < in a link or name cannot break the inserted markup.
                                        emailFiles += "<a href='" + WebUtility.HtmlEncode(getStatus[0]) + "'><span style='color:blue'>" + WebUtility.HtmlEncode(getStatus[0]) + "</span></a>  " + WebUtility.HtmlEncode(newFileName) + "<br>";
                                        // Recorded as soon as each upload returns, so a later
                                        // cancel can list and delete exactly these files.
                                        this.belnoRenUploadedFilesList.Add( new ConfirmationFileUploaderModel() {isUploaded=true,FileName = getStatus[1] });
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same UI lockdown as the edit path, done before the first file.
                        this.Invoke(new MethodInvoker(() => {
                            panel1.Visible = true;
                            btnCancel.Enabled = false;
                            btnUploadInserLink.Enabled = false;
                            btnNewFolder.Enabled = false;
                            btnReselectFiles.Enabled = false;
                        }));
                        for (int i = 0; i < filesToUpload.Count; i++)
                        {
                            BackgroundWorker worker = sender as BackgroundWorker;
                            if (worker.CancellationPending == true)
                            {
                                e.Cancel = true;
                                break;
                            }
                            else
                            {
                                var progress = (i * 100) / filesToUpload.Count;
                                var UploadFileName = Path.GetFileName(filesToUpload[i]);
                                worker.ReportProgress(progress, UploadFileName);
                                var param = new BusinessObject.Model.ExecutionDependency.CommonParameter();
                                param.ParameterList = new List<object>();
                                // Without the edit dialog every file is sent with mode 1, the same
                                // value the edit path uses for overwrite.
                                param.ParameterList.Add(1);
                                param.ParameterList.Add(filesToUpload[i]);
                                param.ParameterList.Add(BelnoRenPathToUpload);
                                param.ParameterList.Add(null);
                                param.ParameterList.Add(false);
                                param.ParameterList.Add(false);
                                param.ParameterList.Add(false);
                                var getStatus = AppManager.FileUpload(param).Split(';');
                                if (getStatus != null)
                                {
                                    // In this path the link text is the server file name returned
                                    // in item 1.
                                    emailFiles += "<a href='" + WebUtility.HtmlEncode(getStatus[0]) + "'><span style='color:blue'>" + WebUtility.HtmlEncode(getStatus[1]) + "</span></a><br>";
                                    belnoRenUploadedFilesList.Add(new ConfirmationFileUploaderModel() {isUploaded=true, FileName = getStatus[1] });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, but the run still counts as not cancelled, so the
                // completed handler uses the links gathered before the failure.
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
            }
        }
        /// <summary>
        /// Background worker completed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bgw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread; Cancelled is true only when the worker set e.Cancel after a
            // cancel request.
            if (!e.Cancelled)
            {
                if (chkEdit.Checked)
                {
                    if (!string.IsNullOrEmpty(emailFiles))
                    {
                        if (allowHtmlBinding)
                        {
                            // The count passed is the number of files confirmed in the edit
                            // dialog, which selects the single or multiple sharing message.
                            var emailBody = this.BuildEmailBody(emailFiles, this.confirmationFileUploaderList.Count);
                            ((dynamic)mailToAddLink.GetInspector.WordEditor).Application.Selection.InsertAfter("~{{|{SVReplaceHere}|}}~");
                            mailToAddLink.HTMLBody = mailToAddLink.HTMLBody.Replace("~{{|{SVReplaceHere}|}}~", emailBody);
                        }
                        else
                        {
                            // Reports the confirmed count, not the number actually uploaded.
                            MessageNotification.MessageControl.ShowSucessMessageBox(confirmationFileUploaderList.Count + CommonResource.FilesWereUploadedSuccessfullyMsg);
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(emailFiles))
                    {
                        if (allowHtmlBinding)
                        {
                            // Uses the count of files chosen for upload to pick the sharing
                            // message.
                            var emailBody = this.BuildEmailBody(emailFiles, this.filesToUpload.Count);
                            ((dynamic)mailToAddLink.GetInspector.WordEditor).Application.Selection.InsertAfter("~{{|{SVReplaceHere}|}}~");
                            mailToAddLink.HTMLBody = mailToAddLink.HTMLBody.Replace("~{{|{SVReplaceHere}|}}~", emailBody);
                        }
                        else
                        {
                            MessageNotification.MessageControl.ShowSucessMessageBox(this.filesToUpload.Count + $" {CommonResource.FilesWereUploadedSuccessfullyMsg}");
                            // Directory.GetFiles is not recursive, so this removes only the
                            // top-level files of emailFileSavingLocation; files in the
                            // AttachmentFiles subfolder are removed below.
                            if (Directory.Exists(AppConstant.emailFileSavingLocation))
                            {
                                var Files = Directory.GetFiles(AppConstant.emailFileSavingLocation);
                                foreach (var file in Files)
                                {
                                    File.Delete(file);
                                }

                            }
                        }
                    }
                }
                // Every file in attachmentPath is removed after each non-cancelled run, including
                // the saved .msg file and edited copies.
                Array.ForEach(Directory.GetFiles(attachmentPath), File.Delete);
                // Sets the completed state, since the last reported progress stays below 100.
                this.Invoke(new MethodInvoker(() => { progressBar1.Value = 100;
                    lblPercent.Text = string.Format("Progress: {0} %", 100);
                    lblFiles.Text = string.Format("File transfered: {0}", "Completed");
                }));
                // The completed state is painted before the pause, so it is seen before the form closes.
                this.Refresh();
                Thread.Sleep(2000);
            }
            else
            {

                // A cancelled run skips link insertion and file cleanup and only marks the label
                // before closing.
                this.Invoke(new MethodInvoker(() => {
                    lblFiles.Text = string.Format("File transfered: {0}", "Cancelled");
                }));
            }
            // Both outcomes end by closing the form.
            this.CloseForm();
        }
        
        /// <summary>
        /// Background worker progress change event's to update label and progress bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The value comes from the worker's calculation and so lies between 0 and 99.
            this.Invoke(new MethodInvoker(() =>
            {
                progressBar1.Value = e.ProgressPercentage;
                lblPercent.Text = string.Format("Progress: {0} %", e.ProgressPercentage);
                lblFiles.Text = string.Format("File transfered: {0}", e.UserState);
            }));
        }
        /// <summary>
        /// To Get access status
        /// </summary>
        private void GetAccessStatus()
        {
            try
            {
                // With no selection nothing is checked, and the upload still goes ahead.
                if (TreeFileExplorerUploadFiles.SelectedNode != null)
                {
                    BusinessObject.Model.AccessModel.GetAccessMethodParameters AccessMethodParam = new BusinessObject.Model.AccessModel.GetAccessMethodParameters();
                    TreeNode selectedNode = TreeFileExplorerUploadFiles.SelectedNode;
                    // Walks from the selected node up through its ancestors; the one without a
                    // parent is the account root.
                    List<TreeNode> ancestors = MeltaTor.Common.TreeViewExtensions.AncestorsAndSelf(selectedNode);
                    var rootNode = ancestors.Where(p => p.Parent == null).FirstOrDefault();
                    AccessMethodParam.NodeType = AppConstant.FolderNodeType;
                    AccessMethodParam.selectedNodeAccountName = rootNode.Text;
                    // Picks the first node in that chain whose Name is the vault type, or null if
                    // none is found.
                    AccessMethodParam.selectedNodeVault = ancestors.Where(p => p.Name == AppConstant.VaultNodeType).Select(p => p.Text).FirstOrDefault();
                    AccessMethodParam.selectedNodeFullPath = selectedNode.FullPath;
                    var userDetail = (BusinessObject.Model.RequestDTO.DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting");
                    var accountDetail = AccountClient.GetSelectedNodebyAccountListForStructuredUnstructured(userDetail.delegateToken, userDetail.EmailId, AccessMethodParam.selectedNodeAccountName);
                    if (accountDetail != null)
                    {
                        // The access request is sent only when the account has a
                        // FeatureAccountingPackage feature that is false and the mail already has
                        // recipients.
                        var feature = accountDetail.accountExProperties.features.Find(p => p.key == "FeatureAccountingPackage");
                        if (feature != null)
                        {
                            if (!feature.value && mailToAddLink.Recipients.Count > 0)
                            {
                                AccessMethodParam.permissionType = 1;
                                AccessMethodParam.mailToAddLink = mailToAddLink;
                                AccessMethodParam.delegationToken = userDetail.delegateToken;
                                AccessMethodParam.userEmail = userDetail.EmailId;
                                AppManager.GetAccessStatus(AccessMethodParam);
                            }
                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
            }
        }
        /// <summary>
        /// To upload files and insert link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUploadInserLink_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty path means no folder-type node is selected, so the unauthorized-folder
                // message is shown instead.
                if (!string.IsNullOrEmpty(BelnoRenPathToUpload))
                {
                    // RunWorkerAsync throws if the worker is already running, so a second click
                    // during an upload does nothing.
                    if (!backgroundWorker.IsBusy)
                    {
                        // The access check runs synchronously on the UI thread and finishes before
                        // the worker starts.
                        this.GetAccessStatus();
                        backgroundWorker.RunWorkerAsync();
                    }
                }
                else
                {
                    MessageNotification.MessageControl.ShowErrorMessageBox(BusinessObject.ResourceFile.CommonResource.UnAuthorizedFolderMessage);
                }
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
                LogMessage.LogError(ex);
            }
        }
        /// <summary>
        /// To close the form
        /// </summary>
        private void CloseForm()
        {
            // Invoke marshals the close to the UI thread, so the worker-related handlers can call
            // it safely.
            this.Invoke(new MethodInvoker(() => { this.Close(); }));
        }
        /// <summary>
        /// To build the email body with file sharing message
        /// </summary>
        /// <param name="emailFiles"></param>
        /// <param name="emailFileCount"></param>
        /// <returns></returns>
        private string BuildEmailBody(string emailFiles,int emailFileCount)
        {
            var messageBody = string.Empty;
            try
            {
                // The template is read from HtmlTemplates next to the application on every call.
                using (StreamReader reader = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "\\HtmlTemplates\\EmailFileTemplate.html"))
                {
                    messageBody = reader.ReadToEnd();
                }
                var ContentSetting = new BusinessObject.Model.EmailTemplate.ContentSettingModel();
                ContentSetting = (BusinessObject.Model.EmailTemplate.ContentSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(BusinessObject.Model.EmailTemplate.ContentSettingModel), "ContentSetting");
                // The file list and the folder link are filled only when there is link HTML;
                // otherwise those placeholders stay in the body.
                if (!string.IsNullOrEmpty(emailFiles))
                {
                    messageBody = messageBody.Replace("{AddFiles}", emailFiles);
                    // folderList has an entry here because an upload only starts when
                    // BelnoRenPathToUpload is non-empty, which AfterSelect sets in the same step.
                    messageBody = messageBody.Replace("{ParentFolder}", $"The file can also be found in the folder <a href='" + WebUtility.HtmlEncode(folderList[AppConstant.zeroAppconstant].NodeValue) + "'><span style='color:blue'>" + WebUtility.HtmlEncode(folderList[AppConstant.zeroAppconstant].NodeName) + "</span></a><br>");
                }
                // Without saved content settings the color, font and sharing-message placeholders
                // are left unreplaced.
                if (ContentSetting != null)
                {                   
                    messageBody = messageBody.Replace("{BackgroundColor}", ContentSetting.BackGroundColorCode);
                    messageBody = messageBody.Replace("{Font}", ContentSetting.Font);
                    messageBody = messageBody.Replace("{FontColor}", ContentSetting.FontColor);
                    // Chooses the wording by count: 1 gives the single-file message, 3 the
                    // multiple-file message, and 0 an empty string.
                    if (emailFileCount == AppConstant.oneAppConstant)
                    {
                        messageBody = messageBody.Replace("{FileSharingMessage}", CommonResource.SingleFileSharingMessage);
                    }
                    else if (emailFileCount > AppConstant.oneAppConstant)
                    {
                        messageBody = messageBody.Replace("{FileSharingMessage}", CommonResource.MultipleFileSharingMessage);
                    }
                    else
                    {
                        messageBody = messageBody.Replace("{FileSharingMessage}", string.Empty);
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows to the caller with its original stack trace intact.
                throw;
            }
            return messageBody;
        }
        /// <summary>
        /// To Cancel the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e) =>
                this.CloseForm();
        /// <summary>
        /// To Reselect the file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReselectFiles_Click(object sender, EventArgs e)
        {
            try
            {
                if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                {
                    // Replaces the list completely; the chosen folder and tree stay as they are.
                    filesToUpload = dlgOpenFile.FileNames.ToList();                    
                    textFileUploaded.Text=string.Join(".", dlgOpenFile.FileNames);
                }
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
                LogMessage.LogError(ex);
            }
        }
        /// <summary>
        /// To create new folder in the selected path 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Expanding first loads the real children, so the "New Folder" node is added after
                // them and is not removed by the reload.
                TreeFileExplorerUploadFiles.SelectedNode.Expand();
                TreeNode newNode = TreeFileExplorerUploadFiles.SelectedNode.Nodes.Add("New Folder");
                // Label editing is enabled so BeginEdit can put the new node straight into edit
                // mode.
                TreeFileExplorerUploadFiles.LabelEdit = true;
                TreeFileExplorerUploadFiles.SelectedNode.Expand();
                newNode.BeginEdit();
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
                LogMessage.LogError(ex);
            }
        }
        /// <summary>
        /// To rename the existing tree node and to create new folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeFileExplorerUploadFiles_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // The flag chooses between renaming an existing node and creating the folder just
            // added; the last argument to CreateNewFolder tells it which.
            if (selectedMenuStrip == "Rename")
            {
                TreeViewBasicOperation.CreateNewFolder(TreeFileExplorerUploadFiles.SelectedNode, TreeFileExplorerUploadFiles, e, true);
            }
            else
            {
                TreeViewBasicOperation.CreateNewFolder(TreeFileExplorerUploadFiles.SelectedNode, TreeFileExplorerUploadFiles, e, false);
            }
        }

        /// <summary>
        /// Suspend and Resume are themselves marked obsolete, and marking this handler obsolete
        /// keeps the compiler from warning about their use inside it.
        /// </summary>
        [Obsolete]
        private void btnProgressCancel_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (var thread in bgWorkersThreads)
                {
                    // The worker is paused while the dialogs are open, so no further file starts
                    // uploading before the user decides.
                    thread.Suspend();
                }
                DialogResult dialogResult = MessageBox.Show(CommonResource.CancelConfirmation, CommonResource.CancelReConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                switch (dialogResult)
                {
                    case DialogResult.Yes:
                        if (backgroundWorker.WorkerSupportsCancellation)
                        {
                            // CancelAsync only sets CancellationPending; the worker stops at its
                            // next per-file check after it is resumed below.
                            backgroundWorker.CancelAsync();
                        }
                        // Counts files the worker has recorded so far; with none, the user is not
                        // asked about deletion.
                        var UploadedCount = this.belnoRenUploadedFilesList.Where(p => p.isUploaded == true).Count();
                        if (UploadedCount > 0)
                        {
                            var belnoRenUploaderString = string.Empty;
                            belnoRenUploaderString += CommonResource.TheFollowing + UploadedCount + CommonResource.FileswereUploadedBeforeYouCancelledUploadedProcess;
                            for (int i = 0; i < this.belnoRenUploadedFilesList.Count; i++)
                            {
                                if (this.belnoRenUploadedFilesList[i].isUploaded)
                                    belnoRenUploaderString = belnoRenUploaderString + this.belnoRenUploadedFilesList[i].FileName + " \n";
                            }
                            belnoRenUploaderString += CommonResource.DeleteFilesConfirmationMsg;

                            DialogResult dialogResult2 = MessageBox.Show(belnoRenUploaderString, "Belnoren - Status Report", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            switch (dialogResult2)
                            {
                                case DialogResult.Yes:
                                    int deleteCount = AppConstant.zeroAppconstant;
                                    for (int i = 0; i < this.belnoRenUploadedFilesList.Count; i++)
                                    {
                                        if (this.belnoRenUploadedFilesList[i].isUploaded)
                                        {
                                            // Each uploaded file is deleted by joining the
                                            // destination path and its returned name with a
                                            // backslash.
                                            var status = AppManager.DeleteFolder(this.BelnoRenPathToUpload + "\\" + this.belnoRenUploadedFilesList[i].FileName);
                                            if (status != "Success")
                                            {
                                                MessageNotification.MessageControl.ShowErrorMessageBox(status);
                                            }
                                            else
                                            {
                                                deleteCount++;
                                            }
                                        }
                                    }
                                    // Reports only successful deletions: with 3 uploaded files and
                                    // one failure, an error is shown and the count is 2.
                                    MessageNotification.MessageControl.ShowSucessMessageBox($"All {deleteCount} files were deleted.");
                                    break;

                                case DialogResult.No:
                                    break;
                            }
                        }
                        break;
                    case DialogResult.No:
                        break;
                }

                foreach (var thread in bgWorkersThreads)
                {
                    // Runs after either answer, so a declined cancel lets the upload go on from
                    // where it was paused.
                    thread.Resume();
                }

                // Brings focus back to the form, since the dialogs were shown with
                // DefaultDesktopOnly.
                this.Focus();
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
            }
        }
    }
}
