using System.Windows.Forms;

namespace MeltaTor.BusinessObject.Model.SendLinkModel
{
    /// <summary>A tree node picked for a link: its link and text, its parent's, its type and the node itself.</summary>
    public class TreeNodeValueModel
    {
        public string NodeName { get; set; }
        public string NodeValue { get; set; }
        public string ParentNode { get; set; }
        public string ParentNodePath { get; set; }
        public string NodeType { get; set; }
        public string NodeFullPath { get; set; }
        public TreeNode SelectedTreeNode { get; set; }
    }
}
