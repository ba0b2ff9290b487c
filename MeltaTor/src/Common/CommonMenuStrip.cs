/*
 * Builds and configures a three-item context menu for a tree of vault, folder and container nodes.
 * CreateContextStrip appends New Folder, Rename and Delete items, and ShowMenuStrip then enables
 * or disables them by node type and relabels the first item. ShowMenuStrip reads Items[0], so the
 * strip needs at least one item first, which CreateContextStrip supplies.
 */
using MeltaTor.BusinessObject;
using System.Windows.Forms;

namespace MeltaTor.Common
{
	public static class CommonMenuStrip
	{
		public static void ShowMenuStrip(ContextMenuStrip contextMenuStrip, string nodeType)
		{
			try
			{
				// The label is reset on every call because the default case changes it to "New
				// Vault"; without this, a later vault or folder node would keep that text.
				contextMenuStrip.Items[0].Text = "New Folder";
				switch (nodeType)
				{
					case AppConstant.VaultNodeType:
						contextMenuStrip.Enabled = true;
						for (int i = 0; i < contextMenuStrip.Items.Count; ++i)
							contextMenuStrip.Items[i].Enabled = true;
						break;
					case AppConstant.FolderNodeType:
						contextMenuStrip.Enabled = true;
						for (int i = 0; i < contextMenuStrip.Items.Count; ++i)
							contextMenuStrip.Items[i].Enabled = true;
						break;
					case AppConstant.ContainerNodeType:
						contextMenuStrip.Enabled = false;
						for (int i = 0; i < contextMenuStrip.Items.Count; ++i)
							contextMenuStrip.Items[i].Enabled = false;
						break;
					// Any other node type, including a null string, lands here and leaves only the
					// first item enabled, as "New Vault".
					default:
						contextMenuStrip.Enabled = true;
						contextMenuStrip.Items[0].Text = "New Vault";
						for (int i = 0; i < contextMenuStrip.Items.Count; ++i)
						{
							if (i == 0)
								contextMenuStrip.Items[i].Enabled = true;
							else
								contextMenuStrip.Items[i].Enabled = false;
						}
						break;
				}
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Items are appended rather than replaced, so calling this twice on one strip gives six
		/// items; ShowMenuStrip expects New Folder at index 0.
		/// </summary>
		public static void CreateContextStrip(ref ContextMenuStrip contextMenuStrip)
		{
			try
			{
				ToolStripMenuItem newFolder = new ToolStripMenuItem("New Folder");
				newFolder.Name = "New Folder";
				ToolStripMenuItem rename = new ToolStripMenuItem("Rename");
				rename.Name = "Rename";
				ToolStripMenuItem delete = new ToolStripMenuItem("Delete");
				delete.Name = "Delete";
				contextMenuStrip.Items.Add(newFolder);
				contextMenuStrip.Items.Add(rename);
				contextMenuStrip.Items.Add(delete);
			}
			catch
			{
				throw;
			}
		}
	}
}
