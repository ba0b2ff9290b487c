/*
 * Lets the user browse accounts, vaults, folders and files in a tree, optionally narrow it with a
 * search, and insert an HTML link to the chosen node into an Outlook mail body. On load the form
 * either shows a tip dialog and closes, or fills the tree with account root nodes, each given a
 * placeholder child so it can be expanded. Expanding a node swaps its placeholder for children
 * fetched by node path, and selecting a node copies its data into treeNodeValueModel. The Ok
 * button reads that model to check access and write the link. The search button's Text is the mode
 * flag: GetAccessStatus reads it to choose how the selected node's path is worked out.
 */
using Outlook = Microsoft.Office.Interop.Outlook;
using Newtonsoft.Json;
using MeltaTor.BusinessObject;
using MeltaTor.BusinessObject.Manager;
using MeltaTor.BusinessObject.Model.AccessModel;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.Common;
using MeltaTor.CommonFIleConfirmation;
using MeltaTor.CommonSearch;
using MeltaTor.Core;
using MeltaTor.IconHelpers;
using MeltaTor.Notification;
using MeltaTor.Services;
using System;
using System.Net;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Model.SendLinkModel;
using MeltaTor.BusinessObject.MessageNotification;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.ResourceFile;
using MeltaTor.BusinessObject.ViewModel.AccountDetails;

namespace MeltaTor
{
    public partial class LinksUploadForm : Form
    {
        /// <summary>
        /// The mail the link is written into. Only the MailItem constructor sets it, and Load and
        /// btnOk_Click both read it.
        /// </summary>
        Outlook.MailItem mailToAddLink;
        /// <summary>
        /// Data of the last selected non-root node, filled by the AfterSelect handler and read by
        /// btnOk_Click and GetAccessStatus. Cancelling a search replaces it with a fresh instance,
        /// so SelectedTreeNode starts out unset again.
        /// </summary>
        TreeNodeValueModel treeNodeValueModel = new TreeNodeValueModel();
        /// <summary>
        /// One image list serves the whole tree. CommonImageFile appends four fixed images and
        /// _iconListManager adds file icons to the same list. The fixed indices 1–3 used in
        /// BeforeExpand assume those four images sit at the front of the list.
        /// </summary>
        ImageList treeViewImageList = new System.Windows.Forms.ImageList();
        IconListManager _iconListManager;


        /// <summary>
        /// Builds only the controls. The mail item, image list depth and icon manager stay unset.
        /// </summary>
        public LinksUploadForm()
        {
            InitializeComponent();
        }
        public LinksUploadForm(Outlook.MailItem mailItem)
        {
            InitializeComponent();
            mailToAddLink = mailItem;
            // Changing an ImageList's ColorDepth clears its images, so the depth is set here
            // before any icon or image is added.
            treeViewImageList.ColorDepth = ColorDepth.Depth32Bit;
            _iconListManager = new IconListManager(treeViewImageList, IconHelper.IconReader.IconSize.Small);


        }
        /// <summary>
        /// Lazily loads a node's children on expansion. After the user confirms, the placeholder is
        /// replaced by one node per child. Each child's Name holds its link_uri, which later
        /// becomes the href, and its Tag holds its node type. A declined expansion keeps a non-root
        /// node collapsed but expandable. A declined account root still loads.
        /// </summary>
        private void TreeFileExplorerUpload_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {

            try
            {
                this.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                string nodePath = e.Node.FullPath;
                // Removes the placeholder child, so it never shows up next to the real children.
                e.Node.Nodes.Clear();
                DTOUserDeatail userDetail = new DTOUserDeatail();
                userDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
                long childrenCount = Utility.GetChildrenCount(userDetail.delegateToken, userDetail.EmailId, nodePath, true);
                bool expandNode = Utility.ExpandConfirmation(nodePath, childrenCount);
                // When the user declines, a single placeholder is put back and the expansion is
                // cancelled, so the expand glyph stays and the node can be tried again. The Parent
                // check means this only happens for non-root nodes.
                if (!expandNode)
                {
                    if (e.Node.Parent != null)
                    {
                        e.Node.Nodes.Clear();
                        e.Node.Nodes.Add(e.Node.Text);
                        e.Cancel = true;
                        return;
                    }
                }

                // The wait form is always created and closed, but it is shown only for more than
                // 50 children. For example, 51 children shows it and 50 does not.
                PleaseWaitForm pleaseWaitForm = new PleaseWaitForm(nodePath);
                if (childrenCount > 50)
                {
                    pleaseWaitForm.Show();
                }

                var children = Core.AccountClientVerify.AccountClient.GetSelectedNodebyAccountList(userDetail.delegateToken, userDetail.EmailId, nodePath);
                pleaseWaitForm.Close();
                if (children != null)
                {
                    for (int i = 0; i < children.Count; i++)
                    {
                        System.Windows.Forms.TreeNode myNode = new System.Windows.Forms.TreeNode();
                        myNode.Text = children[i].name;
                        myNode.Name = children[i].link_uri;
                        myNode.Tag = children[i].nodeType;
                        e.Node.Nodes.Add(myNode);

                        // e.Node.Nodes[i] is the node just added, because the collection was
                        // cleared and children are added in order. File icons come from the icon
                        // manager by file name. Other types use fixed indices, and an unmatched
                        // type keeps the default image.
                        switch (myNode.Tag)
                        {
                            case AppConstant.FileNodeType:
                                e.Node.Nodes[i].ImageIndex = _iconListManager.AddFileIcon(children[i].name);
                                break;
                            case AppConstant.VaultNodeType:
                                e.Node.Nodes[i].ImageIndex = 2;
                                break;
                            case AppConstant.FolderNodeType:
                                e.Node.Nodes[i].ImageIndex = 3;
                                break;
                            case AppConstant.ContainerNodeType:
                                e.Node.Nodes[i].ImageIndex = 1;
                                break;
                        }

                        // Every non-file child gets a placeholder child named after itself, so it
                        // shows an expand glyph and triggers this handler when opened.
                        if (children[i].nodeType != AppConstant.FileNodeType)
                        {
                            e.Node.Nodes[i].Nodes.Add(children[i].name);
                        }
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(CommonResource.FileNotExistMsg);
                }
                return;
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            finally
            {
                // Runs after both success and a logged exception, so the wait cursor never stays
                // on.
                this.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Subscribed to BeforeExpand ahead of the loading handler, so it runs first on every
        /// expansion attempt.
        /// </summary>
        private void CollapseTreeFileExplorer(object sender, TreeViewCancelEventArgs e)
        {              
            e.Node.Collapse();
        }
        /// <summary>
        /// Runs on the UI thread through Invoke. It appends the folder and node images in a fixed
        /// order, giving indices 0–3 when the list starts empty, then attaches the list to the
        /// tree. An exception thrown inside the delegate surfaces from Invoke and is logged here.
        /// </summary>
        public  void CommonImageFile()
        {
            try
            {
                this.Invoke(new Action(() =>
                {

                    treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\FolderLockImage.png"));

                    treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\NodeTreeImage.png"));
                    treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\FolderImage2.png"));
                    treeViewImageList.Images.Add(Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + "\\Images\\FolderImage.png"));

                    treeFileExplorerLinkUpload.ImageList = treeViewImageList;
                }));
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }

        }
        /// <summary>
        /// Fills the tree with one root node per non-developer account, each with a placeholder
        /// child named after the account. c counts the roots actually added, so Nodes[c] is the
        /// node just created even when accounts are skipped. For example, with accounts A
        /// (developer), B and C, B lands at c=0 while i=1, and C at c=1 while i=2. Invoke is
        /// synchronous, so the lambda reads i before the loop moves on.
        /// </summary>
        private async void ShowAccountList()
        {
            try
            {
                AppManager.ShowLoaderOnActiveForm();
                DTOUserDeatail userDetail = new DTOUserDeatail();
                userDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
                var accountList = await Core.AccountClientVerify.AccountClient.GetAccountList(userDetail.delegateToken, userDetail.EmailId);

                if (accountList != null)
                {
                    CommonImageFile();
                    int c = 0;
                    for (int i = 0; i < accountList.Count; i++)
                    {
                        var accountName = accountList[i].name;
                        if (!accountList[i].accountExProperties.developer_account)
                        {
                            this.Invoke(new Action(() => {

                                treeFileExplorerLinkUpload.Nodes.Add(accountName);
                                treeFileExplorerLinkUpload.Nodes[c].Nodes.Add(accountList[i].name);


                            }));


                            ++c;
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
                // Hides the loader even when fetching the account list failed.
                AppManager.HideLoaderOnActiveForm();
            }

        }
        private void CloseForm()
        {
            // Closes through Invoke so it also works when called off the UI thread.
            this.Invoke(new MethodInvoker(() =>
                    {
                        this.Close();

                    }));
        }

        /// <summary>
        /// Builds the access-check parameters for the selected node, then requests access only when
        /// the account's "FeatureAccountingPackage" feature is off and the mail has recipients.
        /// Exceptions are shown in a message box and not rethrown, so btnOk_Click goes on to insert
        /// the link either way.
        /// </summary>
        private void GetAccessStatus()
        {
            try
            {
                GetAccessMethodParameters selectedNodeData = new GetAccessMethodParameters();

                if (treeNodeValueModel.NodeType == AppConstant.FileNodeType)
                {
                    // In search mode the node's tooltip holds a slash-separated path. Segment 0 is
                    // the account and segment 1 is the vault. For "Acct/Vault/Docs/a.pdf" this
                    // gives account "Acct", vault "Vault" and parent folder "Acct/Vault/Docs".
                    if (btnSearch.Text != "Search")
                    {
                        TreeNode selectedSearchedNode = this.treeNodeValueModel.SelectedTreeNode;
                        var path = selectedSearchedNode.ToolTipText.Split('/');

                        selectedNodeData.NodeType  = AppConstant.FileNodeType;
                        selectedNodeData.selectedNodeAccountName = path[0];
                        selectedNodeData.selectedNodeVault = path[1];
                        selectedNodeData.selectedNodeFullPath = selectedSearchedNode.ToolTipText;
                        selectedNodeData.selectedNodeParentFolder = string.Join("/",path.Take(path.Count() - 1));

                    }
                    else
                    {
                        // Give a path
                        TreeNode selectedNode = this.treeNodeValueModel.SelectedTreeNode;
                        // In browse mode the account is the ancestor with no parent, and the vault
                        // is the first ancestor tagged as a vault, or null if there is none.
                        // FullPath joins node texts with the tree's PathSeparator, which the
                        // designer leaves at its default backslash.
                        List<TreeNode> selectedNodeAncestors = selectedNode.AncestorsAndSelf();
                        TreeNode accountTreeNode = selectedNodeAncestors.Where(p => p.Parent == null).FirstOrDefault();

                        selectedNodeData.NodeType  = AppConstant.FileNodeType;
                        selectedNodeData.selectedNodeAccountName = accountTreeNode.Text;
                        selectedNodeData.selectedNodeVault = selectedNodeAncestors.Where(p => (string)p.Tag == AppConstant.VaultNodeType).Select(p => p.Text).FirstOrDefault();
                        selectedNodeData.selectedNodeFullPath = selectedNode.FullPath;
                        selectedNodeData.selectedNodeParentFolder = selectedNode.Parent.FullPath;

                    }
                }
                else
                {
                    // Folder, vault and container selections take the same two routes as files,
                    // but no parent folder is set.
                    if (btnSearch.Text != "Search")
                    {
                        TreeNode selectedSearchedNode = this.treeNodeValueModel.SelectedTreeNode;
                        var path = selectedSearchedNode.ToolTipText.Split('/');

                        selectedNodeData.NodeType  = AppConstant.FolderNodeType;
                        selectedNodeData.selectedNodeAccountName = path[0];
                        selectedNodeData.selectedNodeVault = path[1];
                        selectedNodeData.selectedNodeFullPath = selectedSearchedNode.ToolTipText;
                    }
                    else
                    {
                        // Give a path
                        TreeNode selectedNode = this.treeNodeValueModel.SelectedTreeNode;
                        List<TreeNode> selectedNodeAncestors = selectedNode.AncestorsAndSelf();
                        TreeNode accountTreeNode = selectedNodeAncestors.Where(p => p.Parent == null).FirstOrDefault();

                        selectedNodeData.NodeType  = AppConstant.FolderNodeType;
                        selectedNodeData.selectedNodeAccountName = accountTreeNode.Text;
                        selectedNodeData.selectedNodeVault = selectedNodeAncestors.Where(p => (string)p.Tag == AppConstant.VaultNodeType).Select(p => p.Text).FirstOrDefault();
                        selectedNodeData.selectedNodeFullPath = selectedNode.FullPath;
                    }


                }

                DTOUserDeatail userDetail = new DTOUserDeatail();
                userDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");

                // Account details are looked up by the account name worked out above.
                var accountDetail = Core.AccountClientVerify.AccountClient.GetSelectedNodebyAccountListForStructuredUnstructured(userDetail.delegateToken, userDetail.EmailId, selectedNodeData.selectedNodeAccountName);

                if (accountDetail != null)
                {
                    if (!accountDetail.accountExProperties.features.Find(p => p.key == "FeatureAccountingPackage").value)
                    {
                        if (mailToAddLink.Recipients.Count > 0)
                        {
                            // These values are filled only on the path that calls
                            // AppManager.GetAccessStatus.
                            selectedNodeData.permissionType = 1;
                            selectedNodeData.mailToAddLink  = mailToAddLink;
                            selectedNodeData.delegationToken = userDetail.delegateToken;
                            selectedNodeData.userEmail = userDetail.EmailId;
                            AppManager.GetAccessStatus(selectedNodeData);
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
        /// Needs a selected non-root node, because only those fill the model; otherwise it shows a
        /// warning. After the access check it inserts the link: a marker string is typed at the
        /// Word editor caret, then replaced in HTMLBody with an anchor whose href is the node's
        /// link_uri and whose text is the node name. Both values are HTML-encoded.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeNodeValueModel != null && treeNodeValueModel.SelectedTreeNode != null)
                {
                    GetAccessStatus();

                    string html = "<html><body>";

                    html += "<a href='" + WebUtility.HtmlEncode(this.treeNodeValueModel.NodeName) + "'><span style='color:blue'>" + WebUtility.HtmlEncode(this.treeNodeValueModel.NodeValue) + "</span></a>";
                    mailToAddLink.GetInspector.WordEditor.Application.Selection.InsertAfter("~{{|{SVReplaceHere}|}}~");
                    // The marker is what ties the caret position to a place in the HTML body.
                    // String.Replace swaps every copy of the marker that the body contains.
                    mailToAddLink.HTMLBody = mailToAddLink.HTMLBody.Replace("~{{|{SVReplaceHere}|}}~", html);
                    CloseForm();
                }
                else
                {
                    MessageControl.ShowWarningMessageBox(CommonResource.NullValueMessage);
                }
            }
            catch (System.Exception ex)
            {
                LogMessage.LogError(ex);
            }

        }

        /// <summary>
        /// When the tip applies, the modal tip dialog is shown and the form closes without loading
        /// accounts. Otherwise ShowAccountList starts without being awaited, so Load returns while
        /// the accounts are still being fetched.
        /// </summary>
        private void LinksUploadForm_Load(object sender, EventArgs e)
        {
            if (AppManager.IsBelnoRenTipVisible(mailToAddLink))
            {
                BelnoRenTip dialog = new BelnoRenTip();
                dialog.ShowDialog();

                this.Close();
                return;
            }
            ShowAccountList();
        }

        /// <summary>
        /// Selections with TreeViewAction.Unknown are ignored, since they were not made by the
        /// user. Search is enabled for every type except file and container. That includes account
        /// roots, whose Tag is null and so falls to the default case.
        /// </summary>
        private void TreeFileExplorerUpload_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                switch ((string)e.Node.Tag)
                {
                    case AppConstant.FileNodeType:
                        btnSearch.Enabled = false;
                        break;
                    case AppConstant.ContainerNodeType:
                        btnSearch.Enabled = false;
                        break;
                    default:
                        btnSearch.Enabled = true;
                        break;
                }
                
                // Account roots are not stored, so selecting one enables Search but leaves the
                // previous selection data in place.
                if (e.Node.Parent != null)
                {
                    TreeNode selNode = e.Node;
                    this.treeNodeValueModel.NodeName = selNode.Name;
                    this.treeNodeValueModel.NodeValue = selNode.Text;
                    this.treeNodeValueModel.ParentNode = selNode.Parent.Text;
                    this.treeNodeValueModel.ParentNodePath = selNode.Parent.Name;
                    this.treeNodeValueModel.NodeType = (string)selNode.Tag;
                    this.treeNodeValueModel.SelectedTreeNode = selNode;

                }
            }

        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.CloseForm();
        }

        /// <summary>
        /// Toggles between running a search and restoring the full tree. A search prunes the tree
        /// down to the selected node's account root and the selected node itself, and lists the
        /// results as its children. Cancelling rebuilds the tree from the account list and clears
        /// the selection model. An empty search string, or having no selected node, leaves the mode
        /// unchanged.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnSearch.Text == "Cancel Search")
                {

                    this.treeNodeValueModel = new TreeNodeValueModel();
                    this.treeFileExplorerLinkUpload.Nodes.Clear();
                    this.ShowAccountList();
                    this.btnSearch.Text = "Search";
                    btnSearch.Enabled = false;
                }
                else
                {
                    SearchForm searchForm = new SearchForm();

                    searchForm.ShowDialog();

                    string strSearch = searchForm.GetSearchString();

                    if (!string.IsNullOrEmpty(strSearch))
                    {
                        if (treeFileExplorerLinkUpload.SelectedNode != null)
                        {
                            TreeNode searchNode = treeFileExplorerLinkUpload.SelectedNode;
                            TreeNode parentNode = FindTopMostParent(treeFileExplorerLinkUpload.SelectedNode);


                            // Roots are compared by Text, so any other root with the same name as
                            // the selected node's account also stays.
                            List<TreeNode> treeNodeToRemove = treeFileExplorerLinkUpload.Nodes.Cast<TreeNode>()
                                    .Where(x => x.Text != parentNode.Text).ToList();
                            if (treeNodeToRemove != null)
                            {
                                foreach (TreeNode node in treeNodeToRemove)
                                {
                                    treeFileExplorerLinkUpload.Nodes.Remove(node);
                                }
                            }

                            // Only the selected node's direct siblings are removed. Siblings of
                            // its higher ancestors below the root stay.
                            if (treeFileExplorerLinkUpload.SelectedNode.Parent != null)
                            {
                                // A copy is walked, since each sibling is taken out of the collection.
                                foreach (TreeNode node in treeFileExplorerLinkUpload.SelectedNode.Parent.Nodes.Cast<TreeNode>().ToList())
                                {
                                    if (node != null && node != treeFileExplorerLinkUpload.SelectedNode)
                                    {
                                        node.Remove();
                                    }
                                }
                            }

                            // Search data
                            var foundNodes = TreeViewBasicOperation.SearchString(strSearch, searchNode.FullPath);
                            // Expand comes before Clear, so any children the BeforeExpand handler
                            // loads are thrown away and replaced by the search results.
                            treeFileExplorerLinkUpload.SelectedNode.Expand();
                            treeFileExplorerLinkUpload.SelectedNode.Nodes.Clear();
                            if (foundNodes != null)
                            {
                                for (int i = 0; i < foundNodes.Count; i++)
                                {
                                    System.Windows.Forms.TreeNode myNode = new System.Windows.Forms.TreeNode();
                                    myNode.Text = foundNodes[i].name;
                                    myNode.Tag = foundNodes[i].nodeType;
                                    myNode.Name = foundNodes[i].link_uri;
                                    // The tooltip keeps the result's path with "/nodes/pth/"
                                    // removed, which GetAccessStatus splits in search mode.
                                    myNode.ToolTipText = foundNodes[i].dav_uri.Replace("/nodes/pth/",string.Empty);

                                    // Every result gets an icon by file name, whatever its type.
                                    // Results get no placeholder child, so none of them can be
                                    // expanded.
                                    myNode.ImageIndex = _iconListManager.AddFileIcon(foundNodes[i].name);
                                    treeFileExplorerLinkUpload.SelectedNode.Nodes.Add(myNode);
                                }
                            }
                            else
                            {
                                MessageBox.Show(@"The file or folder does not exist");
                            }
                            // The new text switches GetAccessStatus to reading paths from
                            // tooltips, and makes the next click cancel the search.
                            this.btnSearch.Text = "Cancel Search";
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
        /// Walks up through Parent until it reaches a node without one and returns that root. The
        /// recursion depth equals the node's level.
        /// </summary>
        private TreeNode FindTopMostParent(TreeNode node)
        {
            if (node.Parent != null)
            {
                return FindTopMostParent(node.Parent);
            }
            else
            {
                return node;
            }
        }



    }
}
