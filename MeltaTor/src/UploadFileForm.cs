/*
 * Shows a lazily loaded tree of accounts and their contents, fetched from a remote account
 * service, lets the user tick files or pick a folder, and on Ok writes an HTML block of links into
 * the Outlook mail item given to the constructor. At load, each account becomes a root node with a
 * placeholder child, and expanding a node replaces its placeholder with the real children.
 * `checkedNodeList` is the shared state: the check and select handlers add and remove entries, and
 * the Ok button, `GetAccessStatus` and `BuildEmailBody` read it. The Search button's caption
 * doubles as a mode flag. While it reads "Cancel Search", the tree is cut down to the selected
 * node, whose children become search hits carrying a slash-separated path in `ToolTipText`.
 */
using MeltaTor.BusinessObject;
using MeltaTor.BusinessObject.Manager;
using MeltaTor.BusinessObject.Model;
using MeltaTor.BusinessObject.Model.AccessModel;
using MeltaTor.BusinessObject.Model.EmailTemplate;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.BusinessObject.Model.SendLinkModel;
using MeltaTor.BusinessObject.ViewModel;
using System;
using System.Net;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using outLook = Microsoft.Office.Interop.Outlook;
using MeltaTor.BusinessObject.ResourceFile;
using MeltaTor.CommonFIleConfirmation;
using MeltaTor.BusinessObject.MessageNotification;
using MeltaTor.CommonSearch;
using MeltaTor.IconHelpers;
using Exception = System.Exception;
using MeltaTor.Common;
using MeltaTor.Core.AccountClientVerify;
using MeltaTor.Notification;

namespace MeltaTor
{
    public partial class UploadFileForm : Form
    {
        #region Variable
        /// <summary>
        /// Holds one entry per ticked node plus the folder or vault last navigated to;
        /// `TreeFileExplorerUpload_AfterSelect` removes every non-file entry before adding its own,
        /// so at most one navigated entry comes from it.
        /// </summary>
        private List<BusinessObject.Model.SendLinkModel.TreeNodeValueModel> checkedNodeList = new List<BusinessObject.Model.SendLinkModel.TreeNodeValueModel>();
        /// <summary>
        /// Indices 0 to 3 are the four images `CommonImageFile` adds in order, and
        /// `TreeFileExplorerUpload_BeforeExpand` relies on 1 for containers, 2 for vaults and 3 for
        /// folders; file icons added through `_iconListManager` land in this same list.
        /// </summary>
        System.Windows.Forms.ImageList treeViewImageList = new System.Windows.Forms.ImageList();
        /// <summary>
        /// Appends file-type icons to `treeViewImageList` and returns their index, which is used as
        /// a node's `ImageIndex`.
        /// </summary>
        private IconListManager _iconListManager;
        /// <summary>
        /// The message that receives the links; it is also checked for recipients in
        /// `GetAccessStatus` and passed to the tip check in `UploadFileForm_Load`.
        /// </summary>
        private outLook.MailItem mailToAddLink = null;

        /// <summary>
        /// Win32 TreeView values: `TVIF_STATE` says the state fields of a `TVITEM` are valid, and
        /// `TVIS_STATEIMAGEMASK` selects the state-image bits where the check box image lives.
        /// </summary>
        private const int TVIF_STATE = 0x8;
        private const int TVIS_STATEIMAGEMASK = 0xF000;
        private const int TV_FIRST = 0x1100;
        /// <summary>
        /// 0x1100 + 63 gives 0x113F, the TreeView set-item message used by `HideCheckBox`.
        /// </summary>
        private const int TVM_SETITEM = TV_FIRST + 63;

        #endregion Variable

        #region constructor
        public UploadFileForm(outLook.MailItem mailItem)
        {
            InitializeComponent();
            // Colour depth is set before the list is handed to `IconListManager` and before any
            // image is added.
            treeViewImageList.ColorDepth = ColorDepth.Depth32Bit;
            _iconListManager = new IconListManager(treeViewImageList, IconHelpers.IconHelper.IconReader.IconSize.Small);
            mailToAddLink = mailItem;
            // The check handler is wired here rather than in the designer, alongside the
            // designer's select and expand handlers.
            TreeFileExplorerUpload.AfterCheck += new TreeViewEventHandler(Tree_AfterCheck);
        }
        #endregion constructor

        #region Method

        #region TreeViewOperation

        /// <summary>
        /// Acts only on user clicks or keys, since programmatic selections report
        /// `TreeViewAction.Unknown`. A non-file, non-root node replaces the previous navigated
        /// entry. Search is enabled for nodes that are neither files nor containers, such as a root
        /// account node whose Tag was never set, a vault or a folder.
        /// </summary>
        private void TreeFileExplorerUpload_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Action != TreeViewAction.Unknown)
                {
                    if (((string)e.Node.Tag) != AppConstant.FileNodeType && e.Node.Parent != null)
                    {
                        if (checkedNodeList.Count > 0)
                        {
                            // Drops earlier navigated folders or vaults but keeps ticked files, so
                            // moving from folder A to folder B leaves only B.
                            checkedNodeList.RemoveAll(p => p.NodeType != AppConstant.FileNodeType);
                        }

                        // Added the navigated checked item into the list
                        var checkedModel = new TreeNodeValueModel();
                        var selectedNode = e.Node;
                        checkedModel.NodeName = selectedNode.Name;
                        checkedModel.NodeValue = selectedNode.Text;
                        checkedModel.ParentNode = selectedNode.Parent.Text;
                        // The parent's `Name` holds its `link_uri` (set when children are loaded),
                        // which `BuildEmailBody` later uses as the parent folder link.
                        checkedModel.ParentNodePath = selectedNode.Parent.Name;
                        checkedModel.NodeType = (string)selectedNode.Tag;
                        checkedModel.NodeFullPath = selectedNode.FullPath;
                        checkedModel.SelectedTreeNode = selectedNode;
                        checkedNodeList.Add(checkedModel);
                    }

                    // Files and containers cannot be searched under, so the button is disabled and
                    // the method returns before the enable below.
                    if (((string)e.Node.Tag) == AppConstant.FileNodeType || ((string)e.Node.Tag) == AppConstant.ContainerNodeType)
                    {
                        btnSearch.Enabled = false;
                        return;
                    }

                    btnSearch.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageControl.ShowErrorMessageBox(ex.Message);

            }

        }

        /// <summary>
        /// Loads a node's children on demand and runs after `CollapseTreeFileExplorer`, which the
        /// designer subscribes first. It reads the stored token and email, asks the service how
        /// many children the node has, and lets `Utility.ExpandConfirmation` decide. A refusal only
        /// cancels the expand for non-root nodes; root accounts always load.
        /// </summary>
        private void TreeFileExplorerUpload_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                string nodeFullPath = e.Node.FullPath;
                // Removes the placeholder, or children from an earlier expand, so every expand
                // reloads from the service.
                e.Node.Nodes.Clear();
                var userDetails = new DTOUserDeatail();
                userDetails = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
                var countOfNode = Utility.GetChildrenCount(userDetails.delegateToken, userDetails.EmailId, nodeFullPath, true);
                if (!Utility.ExpandConfirmation(nodeFullPath, countOfNode) && e.Node.Parent != null)
                {
                    e.Node.Nodes.Clear();
                    // On refusal a placeholder with the node's own text is put back so the
                    // expander stays visible; `e.Cancel` keeps the node closed.
                    e.Node.Nodes.Add(e.Node.Text);
                    e.Cancel = true;
                }
                else
                {
                    // The wait form is always created and closed but shown only above 50 children:
                    // 51 shows it, 50 does not.
                    var pleaseWait = new PleaseWaitForm(nodeFullPath);
                    if (countOfNode > 50)
                        pleaseWait.Show();
                    // Runs synchronously on the UI thread, which is why the wait cursor was set
                    // first.
                    List<MeltaTor.BusinessObject.ViewModel.AccountDetails.Child> response = AccountClient.GetSelectedNodebyAccountList(userDetails.delegateToken, userDetails.EmailId, nodeFullPath);
                    pleaseWait.Close();
                    if (response != null)
                    {
                        for (int i = 0; i < response.Count; i++)
                        {
                            TreeNode newTreeNode = new TreeNode();
                            newTreeNode.Text = response[i].name;
                            newTreeNode.Tag = response[i].nodeType;
                            // `Name` carries the child's `link_uri`; it becomes the href of the
                            // mail link and, for children of this node, their `ParentNodePath`.
                            newTreeNode.Name = response[i].link_uri;
                            e.Node.Nodes.Add(newTreeNode);

                            // Indexing `Nodes[i]` works because the collection was cleared before
                            // the loop and one node is added per pass, so `Nodes[i]` is the node
                            // just added. Node types not listed keep the default `ImageIndex`.
                            switch (e.Node.Nodes[i].Tag as string)
                            {
                                case AppConstant.FileNodeType:
                                    e.Node.Nodes[i].ImageIndex = _iconListManager.AddFileIcon(response[i].name); break;
                                case AppConstant.VaultNodeType:
                                    e.Node.Nodes[i].ImageIndex = 2; break;
                                case AppConstant.ContainerNodeType:
                                    e.Node.Nodes[i].ImageIndex = 1; break;
                                case AppConstant.FolderNodeType:
                                    e.Node.Nodes[i].ImageIndex = 3; break;
                            }
                            // Non-file nodes lose their check box and get a placeholder child so
                            // they show an expander and load through this handler. `HideCheckBox`
                            // needs the node's handle, so it is called only after the node was
                            // added to the tree.
                            if (response[i].nodeType != AppConstant.FileNodeType)
                            {
                                HideCheckBox(TreeFileExplorerUpload, e.Node.Nodes[i]);
                                e.Node.Nodes[i].Nodes.Add(response[i].name);
                            }
                        }
                    }
                    else
                    {
                        // A null response, as opposed to an empty list, is reported as a missing
                        // file or folder.
                        MessageBox.Show(CommonResource.FileNotExistMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageControl.ShowErrorMessageBox(ex.Message);
            }
            finally
            {
                // Runs on success, refusal and error alike, so the cursor is always restored.
                UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// As the first `BeforeExpand` handler, this collapses the node just before
        /// `TreeFileExplorerUpload_BeforeExpand` reloads its children.
        /// </summary>
        private void CollapseTreeFileExplorer(object sender, TreeViewCancelEventArgs e)
        {
            e.Node.Collapse();
        }

        /// <summary>
        /// Clears only the state-image bits of this one node through `TVM_SETITEM`, which removes
        /// its check box while leaving its text and icons alone. The node must already belong to
        /// `tvw`, or `node.Handle` has no native item to point to.
        /// </summary>
        private void HideCheckBox(System.Windows.Forms.TreeView tvw, System.Windows.Forms.TreeNode node)
        {
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            SendMessage(tvw.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
        }

        #endregion TreeViewOperation

        /// <summary>
        /// Adds four images in a fixed order on the UI thread through `Invoke`, then attaches the
        /// list to the tree. Each call appends them again, so indices 0 to 3 stay the first four
        /// images. A missing image file throws and reaches `ShowAccountList`'s catch.
        /// </summary>
        public void CommonImageFile()
        {
            try
            {
                this.Invoke(new Action(() =>
                {
                    treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\FolderLockImage.png"));
                    treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\NodeTreeImage.png"));
                    treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\FolderImage2.png"));
                    treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\FolderImage.png"));

                    TreeFileExplorerUpload.ImageList = treeViewImageList;
                }));

            }
            catch { throw; }

        }

        #region eventhandler

        /// <summary>
        /// Adds one root node per account that is not a developer account, each with a placeholder
        /// child named like the account so it can be expanded and loaded by
        /// `TreeFileExplorerUpload_BeforeExpand`. The tree must be empty when this starts, because
        /// roots are addressed by a counter starting at 0. Being `async void`, it returns to its
        /// caller at the first `await`.
        /// </summary>
        private async void ShowAccountList()
        {
            try
            { 
                Common.AppManager.ShowLoaderOnActiveForm();
                var userDetails = new DTOUserDeatail();
                userDetails = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
                var response = await AccountClient.GetAccountList(userDetails.delegateToken, userDetails.EmailId);
                if (response != null)
                {
                    // The images are loaded only when the account list arrives; a null response
                    // leaves the tree empty without an image list.
                    CommonImageFile();
                    // Counts only the roots actually added, so skipped developer accounts do not
                    // shift indices: with accounts A (developer) and B, B is added at index 0.
                    int childNodeIndex = 0;
                    for (int i = 0; i < response.Count; i++)
                    {
                        var nodeName = response[i].name;
                        if (!response[i].accountExProperties.developer_account)
                        {
                            // `Invoke` is synchronous, so the lambda reads `childNodeIndex` before
                            // the increment below changes it.
                            this.Invoke(new Action(() =>
                            {

                                TreeFileExplorerUpload.Nodes.Add(nodeName);
                                TreeFileExplorerUpload.Nodes[childNodeIndex].Nodes.Add(nodeName);
                                HideCheckBox(TreeFileExplorerUpload, TreeFileExplorerUpload.Nodes[childNodeIndex]);
                            }));
                            childNodeIndex++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageControl.ShowErrorMessageBox(ex.Message);

            }
            finally
            {
                // Runs even when the account call or image loading throws, so the loader never
                // stays on screen.
                Common.AppManager.HideLoaderOnActiveForm();
            }



        }

        /// <summary>
        /// Handles user ticks only. A ticked non-root node adds an entry, and unticking removes
        /// every entry with that node's `Name`, including one added by
        /// `TreeFileExplorerUpload_AfterSelect`. Unlike the select handler, this does not set
        /// `NodeFullPath`. Root nodes are skipped, and their check boxes are hidden anyway.
        /// </summary>
        private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                TreeNode clickedNode = e.Node;
                if (clickedNode.Checked == true)
                {
                    if (e.Node.Parent != null)
                    {
                        var checkedModel = new TreeNodeValueModel();
                        checkedModel.NodeName = clickedNode.Name;
                        checkedModel.NodeValue = clickedNode.Text;
                        checkedModel.ParentNode = clickedNode.Parent.Text;
                        checkedModel.ParentNodePath = clickedNode.Parent.Name;
                        checkedModel.NodeType = (string)clickedNode.Tag;
                        checkedModel.SelectedTreeNode = clickedNode;
                        checkedNodeList.Add(checkedModel);
                    }
                }
                else
                {
                    if (checkedNodeList.Count > 0)
                    {
                        // A file ticked in the tree and again as a search hit has two entries with
                        // this NodeName (the link_uri): unticking removes both.
                        checkedNodeList.RemoveAll(item => item.NodeName == clickedNode.Name);

                    }
                }
            }

        }
        #endregion eventhandler


        private void CloseForm()
        {
            // Marshals `Close` onto the form's UI thread.
            this.Invoke(new MethodInvoker(() =>
            {
                Close();

            }));
        }

        /// <summary>
        /// Walks up to the root node.
        /// </summary>
        private TreeNode FindTopMostParent(TreeNode node)
        {
            // Recursion depth equals the node's depth in the tree.
            if (node.Parent != null)
            {
                return FindTopMostParent(node.Parent);
            }
            return node;
        }

        /// <summary>
        /// Builds access parameters from the first file entry, or from the first non-file entry
        /// when no file is listed, then asks `Common.AppManager.GetAccessStatus` only when the
        /// account's "FeatureAccountingPackage" feature is false and the mail has recipients.
        /// Errors are shown here and not rethrown, so `BtnOk_Click` goes on to write the mail.
        /// </summary>
        private void GetAccessStatus()
        {
            try
            {
                var getAccessMethodParameters = new GetAccessMethodParameters();
                if (checkedNodeList.Where(p => p.NodeType == AppConstant.FileNodeType).Count() > 0)
                {
                    // In search mode the node is a search hit whose `ToolTipText` is the path:
                    // "Acct/Vault/Docs/a.txt" gives account "Acct", vault "Vault" and parent
                    // folder "Acct/Vault/Docs".
                    if (btnSearch.Text != "Search")
                    {
                        var fileInfo = checkedNodeList.Where(p => p.NodeType == AppConstant.FileNodeType).Select(p => p.SelectedTreeNode).FirstOrDefault();
                        var fullfilePath = fileInfo.ToolTipText.Split('/');
                        getAccessMethodParameters.NodeType = AppConstant.FileNodeType;
                        getAccessMethodParameters.selectedNodeAccountName = fullfilePath[0];
                        getAccessMethodParameters.selectedNodeVault = fullfilePath[1];
                        getAccessMethodParameters.selectedNodeFullPath = fileInfo.ToolTipText;
                        getAccessMethodParameters.selectedNodeParentFolder = string.Join("/", fullfilePath.Take(fullfilePath.Count() - 1));
                    }
                    else
                    {
                        var fileInfo = checkedNodeList.Where(p => p.NodeType == AppConstant.FileNodeType).Select(p => p.SelectedTreeNode).FirstOrDefault();
                        // In normal mode the account is the root ancestor's text, the vault is the
                        // first ancestor tagged as a vault, and the paths come from `FullPath`,
                        // which uses the tree's path separator instead of '/'.
                        var ListOfNode = TreeViewExtensions.AncestorsAndSelf(fileInfo);
                        var accountNode = ListOfNode.Where(p => p.Parent == null).FirstOrDefault();
                        getAccessMethodParameters.NodeType = AppConstant.FileNodeType;
                        getAccessMethodParameters.selectedNodeAccountName = accountNode.Text;
                        getAccessMethodParameters.selectedNodeVault = ListOfNode.Where(p => (string)p.Tag == AppConstant.VaultNodeType).Select(p => p.Text).FirstOrDefault();
                        getAccessMethodParameters.selectedNodeFullPath = fileInfo.FullPath;
                        getAccessMethodParameters.selectedNodeParentFolder = fileInfo.Parent.FullPath;
                    }
                }
                else
                {
                    if (btnSearch.Text != "Search")
                    {
                        var selectedNodeInfo = checkedNodeList.Where(p => p.NodeType != AppConstant.FileNodeType).Select(p => p.SelectedTreeNode).FirstOrDefault();
                        var fullfilePath = selectedNodeInfo.ToolTipText.Split('/');
                        // The folder branch sets no parent folder and records the node as a folder
                        // type whatever its actual tag.
                        getAccessMethodParameters.NodeType = AppConstant.FolderNodeType;
                        getAccessMethodParameters.selectedNodeAccountName = fullfilePath[0];
                        getAccessMethodParameters.selectedNodeVault = fullfilePath[1];
                        getAccessMethodParameters.selectedNodeFullPath = selectedNodeInfo.ToolTipText;
                    }
                    else
                    {
                        var selectedNodeInfo = checkedNodeList.Where(p => p.NodeType != AppConstant.FileNodeType).Select(p => p.SelectedTreeNode).FirstOrDefault();
                        var ListOfNode = TreeViewExtensions.AncestorsAndSelf(selectedNodeInfo);
                        var accountNode = ListOfNode.Where(p => p.Parent == null).FirstOrDefault();
                        getAccessMethodParameters.NodeType = AppConstant.FolderNodeType;
                        getAccessMethodParameters.selectedNodeAccountName = accountNode.Text;
                        getAccessMethodParameters.selectedNodeVault = ListOfNode.Where(p => (string)p.Tag == AppConstant.VaultNodeType).Select(p => p.Text).FirstOrDefault();
                        getAccessMethodParameters.selectedNodeFullPath = selectedNodeInfo.FullPath;
                    }
                }
                var userDetails = new DTOUserDeatail();
                userDetails = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
                var response = AccountClient.GetSelectedNodebyAccountListForStructuredUnstructured(userDetails.delegateToken, userDetails.EmailId, getAccessMethodParameters.selectedNodeAccountName);
                if (response != null)
                {
                    // `Find` returns null when the account lacks this feature key, and the
                    // `.value` read then lands in the catch below.
                    if (!response.accountExProperties.features.Find(p => p.key == "FeatureAccountingPackage").value && mailToAddLink.Recipients.Count > 0)
                    {
                        getAccessMethodParameters.permissionType = 1;
                        getAccessMethodParameters.mailToAddLink = mailToAddLink;
                        getAccessMethodParameters.delegationToken = userDetails.delegateToken;
                        getAccessMethodParameters.userEmail = userDetails.EmailId;
                        Common.AppManager.GetAccessStatus(getAccessMethodParameters);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageControl.ShowErrorMessageBox(ex.Message);
            }
        }
        #region ButtonOperation

        /// <summary>
        /// Builds one HTML link per file entry, counts distinct parent folder names, runs the
        /// access check and renders the template. It then drops a marker at the caret through the
        /// Word editor and swaps the marker in `HTMLBody` for the rendered HTML, so the block lands
        /// where the cursor was. An empty list shows a warning and leaves the form open.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (checkedNodeList.Count > 0)
                {
                    string checkedList = string.Empty;
                    for (int i = 0; i < checkedNodeList.Count; i++)
                    {
                        if (checkedNodeList[i].NodeType == AppConstant.FileNodeType)
                        {
                            // Both href and text are HTML-encoded. Only files produce links here,
                            // so with only a folder selected `checkedList` stays empty and
                            // `BuildEmailBody` links that folder.
                            checkedList = checkedList + "<a href='" + WebUtility.HtmlEncode(checkedNodeList[i].NodeName) + "'><span style='color:blue'>" + WebUtility.HtmlEncode(checkedNodeList[i].NodeValue) + "</span></a><br>";
                        }
                    }

                    // Distinct parent names: files a and b in "Docs" plus c in "Misc" give 2.
                    // Parents are compared by text, so two different folders with the same name
                    // count once.
                    var folderCount = checkedNodeList.Where(p => p.NodeType == AppConstant.FileNodeType).Select(p => p.ParentNode).Distinct().Count();
                    var emailFileCount = checkedNodeList.Where(p => p.NodeType == AppConstant.FileNodeType).Distinct().Count();
                    GetAccessStatus();
                    var bodyContant = BuildEmailBody(checkedList, emailFileCount, folderCount);

                    dynamic wordEditor = mailToAddLink.GetInspector.WordEditor;
                    // The marker text is unlikely to appear in a normal message, so the `Replace`
                    // below hits only the text just inserted.
                    wordEditor.Application.Selection.InsertAfter("~{{|{SVReplaceHere}|}}~");
                    mailToAddLink.HTMLBody = mailToAddLink.HTMLBody.Replace("~{{|{SVReplaceHere}|}}~", bodyContant);
                    CloseForm();
                }
                else
                {
                    MessageControl.ShowWarningMessageBox(CommonResource.NullValueMessage);
                }
            }
            catch (Exception ex)
            {
                MessageControl.ShowErrorMessageBox(ex.Message);
            }

        }

        /// <summary>
        /// Reads the HTML template from the app folder and fills `{AddFiles}`, `{ParentFolder}`,
        /// `{BackgroundColor}`, `{Font}`, `{FontColor}` and `{FileSharingMessage}`. When no content
        /// settings are stored, the style and message placeholders stay in the output. It also
        /// reads `checkedNodeList`, which `BtnOk_Click` guarantees is not empty.
        /// </summary>
        private string BuildEmailBody(string emailFiles, int emailFileCount, int parentFolderCount)
        {
            string emailContent = string.Empty;
            try
            {
                using (StreamReader reader = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "\\HtmlTemplates\\EmailFileTemplate.html"))
                {
                    emailContent = reader.ReadToEnd();
                }


                var model = new ContentSettingModel();
                model = (ContentSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(ContentSettingModel), "ContentSetting");

                if (!string.IsNullOrEmpty(emailFiles))
                {
                    emailContent = emailContent.Replace("{AddFiles}", emailFiles);
                    // A parent folder line appears only when every file shares one parent name;
                    // its link is the first file's `ParentNodePath`, and an empty path drops the
                    // line.
                    if (parentFolderCount == 1)
                    {
                        var parentNodeFolderDetails = checkedNodeList.Where(p => p.NodeType == AppConstant.FileNodeType).FirstOrDefault();
                        if (!string.IsNullOrEmpty(parentNodeFolderDetails.ParentNodePath))
                        {
                            emailContent = emailContent.Replace("{ParentFolder}", "The file can also be found in the folder <a href='" + WebUtility.HtmlEncode(parentNodeFolderDetails.ParentNodePath) + "'><span style='color:blue'>" + WebUtility.HtmlEncode(parentNodeFolderDetails.ParentNode) + "</span></a><br>");
                        }
                        else
                        {
                            emailContent = emailContent.Replace("{ParentFolder}", string.Empty);
                        }
                    }
                    else
                    {
                        emailContent = emailContent.Replace("{ParentFolder}", string.Empty);
                    }

                }
                else
                {
                    // `emailFiles` is empty only when no file entry exists, so entry 0 is the
                    // navigated folder or vault and gets linked instead.
                    emailContent = emailContent.Replace("{AddFiles}", "<a href='" + WebUtility.HtmlEncode(checkedNodeList[0].NodeName) + "'><span style='color:blue'>" + WebUtility.HtmlEncode(checkedNodeList[0].NodeValue) + "</span></a><br>");
                    emailContent = emailContent.Replace("{ParentFolder}", string.Empty);
                }

                if (model != null)
                {
                    emailContent = emailContent.Replace("{BackgroundColor}", model.BackGroundColorCode);
                    emailContent = emailContent.Replace("{Font}", model.Font);
                    emailContent = emailContent.Replace("{FontColor}", model.FontColor);

                    // The message follows the file count: 1 file gives the single-file text, 3
                    // give the multiple-file text, and 0 (a folder link) gives the folder text.
                    if (emailFileCount == 1)
                    {
                        emailContent = emailContent.Replace("{FileSharingMessage}", CommonResource.SingleFileSharingMessage);
                    }
                    else if (emailFileCount > 1)
                    {
                        emailContent = emailContent.Replace("{FileSharingMessage}", CommonResource.MultipleFileSharingMessage);
                    }
                    else
                    {
                        emailContent = emailContent.Replace("{FileSharingMessage}", CommonResource.FolderSharingMessage);
                    }
                }

            }
            catch
            {
                throw;
            }
            return emailContent;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        /// <summary>
        /// Copies each root with `CopyChildren`, depth first, keeping only text and image indices;
        /// `Tag`, `Name`, `ToolTipText` and check state are not carried over.
        /// </summary>
        public void CopyTreeNodes(System.Windows.Forms.TreeView source, System.Windows.Forms.TreeView target)
        {
            TreeNode newNode;
            foreach (TreeNode oNode in source.Nodes)
            {
                newNode = new TreeNode(oNode.Text, oNode.ImageIndex, oNode.SelectedImageIndex);
                CopyChildren(newNode, oNode);
                target.Nodes.Add(newNode);
            }
        }

        /// <summary>
        /// Adds each copy to `parent` before recursing, so child order matches `original` at every
        /// level.
        /// </summary>
        public void CopyChildren(TreeNode parent, TreeNode original)
        {
            TreeNode newNode;
            foreach (TreeNode oNode in original.Nodes)
            {
                newNode = new TreeNode(oNode.Text, oNode.ImageIndex, oNode.SelectedImageIndex);
                parent.Nodes.Add(newNode);
                CopyChildren(newNode, oNode);
            }
        }

        /// <summary>
        /// Mirrors the native TVITEM layout field for field, so the order must not change.
        /// `HideCheckBox` fills only mask, handle, state and state mask. `CharSet.Auto` matches
        /// `SendMessage` so the text pointer would marshal in the same width.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
        private struct TVITEM
        {
            public int mask;
            public System.IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public System.IntPtr lParam;
        }
        /// <summary>
        /// The struct is passed by reference, so the native side receives a pointer to it as the
        /// message's lParam.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern System.IntPtr SendMessage(System.IntPtr hWnd, int Msg, System.IntPtr wParam, ref TVITEM lParam);

        /// <summary>
        /// Toggles between browsing and search using the button caption. "Cancel Search" clears the
        /// list and tree and reloads the accounts. Search asks for a term and, when a node is
        /// selected, removes the other roots and the selected node's siblings, then replaces its
        /// children with hits. Siblings of intermediate ancestors are left in place.
        /// </summary>
        private void BtnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnSearch.Text == "Cancel Search")
                {
                    checkedNodeList.Clear();
                    TreeFileExplorerUpload.Nodes.Clear();
                    // `ShowAccountList` returns at its first `await`, so the lines below run
                    // before the accounts arrive; the tree is already empty, as that method
                    // requires.
                    ShowAccountList();
                    btnSearch.Text = "Search";
                    btnSearch.Enabled = false;
                }
                else
                {
                    var searchForm = new SearchForm();
                    searchForm.ShowDialog();
                    var searchString = searchForm.GetSearchString();
                    if (!string.IsNullOrEmpty(searchString))
                    {
                        if (TreeFileExplorerUpload.SelectedNode != null)
                        {
                            var originalNode = TreeFileExplorerUpload.SelectedNode;
                            var parentNode = FindTopMostParent(TreeFileExplorerUpload.SelectedNode);
                            // Roots are compared by text, so any other root sharing the selected
                            // root's name also stays.
                            var firstLevelTreeNodes = TreeFileExplorerUpload.Nodes.Cast<TreeNode>().Where(x => x.Text != parentNode.Text).ToList();

                            if (firstLevelTreeNodes != null)
                            {
                                foreach (var item in firstLevelTreeNodes)
                                {
                                    TreeFileExplorerUpload.Nodes.Remove(item);
                                }
                            }
                            if (TreeFileExplorerUpload.SelectedNode.Parent != null)
                            {
                                // A copy is walked, since each sibling is taken out of the collection.
                                foreach (TreeNode tn in TreeFileExplorerUpload.SelectedNode.Parent.Nodes.Cast<TreeNode>().ToList())
                                {
                                    if (tn != null && tn != TreeFileExplorerUpload.SelectedNode)
                                    {
                                        tn.Remove();
                                    }
                                }
                            }
                            var response = TreeViewBasicOperation.SearchString(searchString, originalNode.FullPath);
                            // `Clear` runs after `Expand`, so anything the expand loaded is
                            // dropped and only search hits remain.
                            TreeFileExplorerUpload.SelectedNode.Expand();
                            TreeFileExplorerUpload.SelectedNode.Nodes.Clear();
                            if (response != null)
                            {
                                for (int i = 0; i < response.Count; i++)
                                {
                                    TreeNode newTreeNode = new TreeNode();
                                    newTreeNode.Text = response[i].name;
                                    newTreeNode.Tag = response[i].nodeType;
                                    newTreeNode.Name = response[i].link_uri;
                                    // The path with "/nodes/pth/" removed is what
                                    // `GetAccessStatus` splits on '/' in search mode to find the
                                    // account and vault.
                                    newTreeNode.ToolTipText = response[i].dav_uri.Replace("/nodes/pth/", string.Empty);
                                    // Every hit gets a file-type icon and no placeholder child, so
                                    // hits cannot be expanded and keep their check boxes.
                                    newTreeNode.ImageIndex = _iconListManager.AddFileIcon(response[i].name);
                                    TreeFileExplorerUpload.SelectedNode.Nodes.Add(newTreeNode);
                                }
                            }
                            else
                            {
                                MessageBox.Show("The file or folder does not exist");
                            }
                            // The caption now marks search mode for the next click and for
                            // `GetAccessStatus`.
                            btnSearch.Text = "Cancel Search";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageControl.ShowErrorMessageBox(ex.Message);
            }

        }

        /// <summary>
        /// When the tip is due for this mail, it is shown modally and the form closes without
        /// loading accounts; otherwise the account roots are loaded.
        /// </summary>
        private void UploadFileForm_Load(object sender, EventArgs e)
        {
            if (Common.AppManager.IsBelnoRenTipVisible(mailToAddLink))
            {
                var tip = new BelnoRenTip();
                tip.ShowDialog();
                Close();
                return;
            }
            ShowAccountList();
        }

        #endregion ButtonOperation

        #endregion Method
    }
}
