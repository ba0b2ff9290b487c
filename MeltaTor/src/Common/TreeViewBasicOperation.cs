/*
 * Deletes, creates and renames folder nodes in a WinForms tree by passing the node's FullPath to
 * AppManager, then refreshes by collapsing and re-expanding the parent. Each AppManager call
 * counts only the string "Success" as success and shows any other returned string as an error. The
 * delegate token and email come from stored user settings and feed AccountClient, which DeleteNode
 * uses to decide whether to confirm and SearchString uses to query. DeleteNode and CreateNewFolder
 * show exceptions in a message box instead of rethrowing.
 */
using MeltaTor.BusinessObject;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.MessageNotification;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.BusinessObject.ResourceFile;
using MeltaTor.BusinessObject.ViewModel.AccountDetails;
using MeltaTor.Core.AccountClientVerify;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MeltaTor.Common
{
	public static class TreeViewBasicOperation
	{
		#region Remove node
		/// <summary>
		///Remove node
		/// </summary>
		/// <param name="nodeToDelete"></param>
		public static void DeleteNode(TreeNode nodeToDelete)
		{
			try
			{
				DTOUserDeatail userDeatail = new DTOUserDeatail();
				userDeatail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
				// A confirmation dialog appears only when the account has a node at this path;
				// otherwise the folder is deleted without asking.
				if (AccountClient.GetSelectedNodebyAccountList(userDeatail.delegateToken, userDeatail.EmailId, nodeToDelete.FullPath) != null)
				{
					var result = MessageBox.Show(String.Format(CommonResource.DeleteConfirmMessage, nodeToDelete.FullPath), String.Format(CommonResource.DeleteConfirmCaption, nodeToDelete.Text),
						MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
					switch (result)
					{
						case DialogResult.No:
							break;
						case DialogResult.Yes:
							// Deletion runs only after a Yes answer; No leaves the tree untouched.
							var success = AppManager.DeleteFolder(nodeToDelete.FullPath);
							if (success == "Success")
							{
								// Collapsing and then re-expanding the parent refreshes its
								// children after the delete; a root node has no parent, so it is
								// taken out of the tree.
								if (nodeToDelete.Parent == null)
									nodeToDelete.Remove();
								else
								{
									nodeToDelete.Parent.Collapse();
									nodeToDelete.Parent.Expand();
								}
							}
							else
							{
								MessageControl.ShowErrorMessageBox(success);
							}
							break;
					}
				}
				else
				{
					// Same delete and refresh as the confirmed branch, with no prompt.
					var success = AppManager.DeleteFolder(nodeToDelete.FullPath);
					if (success == "Success")
					{
						if (nodeToDelete.Parent == null)
							nodeToDelete.Remove();
						else
						{
							nodeToDelete.Parent.Collapse();
							nodeToDelete.Parent.Expand();
						}
					}
					else
					{
						MessageControl.ShowErrorMessageBox(success);
					}
				}

			}
			catch (Exception ex)
			{
				// Any exception here, including from reading settings, ends as a message box and
				// is not logged, unlike in CreateNewFolder.
				MessageControl.ShowErrorMessageBox(ex.Message);
			}
		}
		#endregion Remove node
		#region Create new folder
		/// <summary>
		/// Create new Folder
		/// </summary>
		/// <param name="selectedNode"></param>
		/// <param name="treeView"></param>
		/// <param name="e"></param>
		/// <param name="isRename"></param>
		public static void CreateNewFolder(TreeNode selectedNode, TreeView treeView, NodeLabelEditEventArgs e, bool isRename)
		{
			try
			{
				// Label editing is switched off before validation, so the tree stays non-editable
				// until the caller turns it back on.
				treeView.LabelEdit = false;
				// This duplicate check compares case-sensitively against the names beside the new
				// folder: the selected node's children, or a renamed node's siblings. It runs before
				// the empty-name check.
				if ((isRename ? selectedNode.Parent?.Nodes ?? treeView.Nodes : selectedNode.Nodes).OfType<TreeNode>().Where(node => node.Text.Equals(e.Label)).FirstOrDefault() == null)
				{
					string success = string.Empty;
					// A null label, which is what ending an edit without a change gives, passes
					// the duplicate check and is rejected here; the whole tree collapses and the
					// edit is cancelled so the old text stays.
					if (string.IsNullOrWhiteSpace(e.Label))
					{
						MessageControl.ShowErrorMessageBox(CommonResource.FolderNameReqMsg);
						treeView.CollapseAll();
						e.CancelEdit = true;
						return;
					}
					else if (e.Label.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' }) != -1)
					{
						MessageControl.ShowErrorMessageBox(CommonResource.FileFolderValidationMsg);
						e.CancelEdit = true;
						return;
					}
					else
					{
						if (isRename)
							success = AppManager.RenameFolder(selectedNode.FullPath, e.Label);
						else
							success = AppManager.CreateNewFolder(selectedNode.FullPath + "\\" + e.Label);
					}
					if (success != "Success")
					{
						MessageControl.ShowErrorMessageBox(success);
					}
				}
				else
				{
					MessageControl.ShowErrorMessageBox(CommonResource.DuplicateFolderMsg);
				}
				// The refresh runs after duplicates and failed calls too, but not after the early
				// returns, and never when the selected node is a root.
				if (selectedNode.Parent != null)
				{
					selectedNode.Parent.Collapse();
					selectedNode.Parent.Expand();
				}
			}
			catch (Exception ex)
			{
				MessageControl.ShowErrorMessageBox(ex.Message);
				LogMessage.LogError(ex);
			}
		}
		#endregion Create new folder

		/// <summary>
		/// Search in Account
		/// </summary>
		/// <param name="searchString">searching key</param>
		/// <param name="selectedNodePath">selected node path</param>
		/// <returns>list of serching keys</returns>
		public static List<Child> SearchString(string searchString, string selectedNodePath)
		{
			try
			{
				DTOUserDeatail userDeatail = new DTOUserDeatail();
				userDeatail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
				// Unlike the other operations, failures here propagate to the caller.
				return AccountClient.GetSearchStringData(userDeatail.delegateToken, userDeatail.EmailId, selectedNodePath, searchString);
			}
			catch
			{
				throw;
			}
		}
	}
}
