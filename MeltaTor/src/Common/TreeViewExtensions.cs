/*
 * Adds TreeNode extensions that list a node's ancestors from the root down, optionally ending with
 * the node itself, by walking Parent links upward and reversing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MeltaTor.Common
{
	public static class TreeViewExtensions
	{
		public static List<TreeNode> Ancestors(this TreeNode node)
			=> AncestorsInternal(node).Reverse().ToList();

		public static List<TreeNode> AncestorsAndSelf(this TreeNode node)
			=> AncestorsInternal(node, true).Reverse().ToList();

		private static IEnumerable<TreeNode> AncestorsInternal(TreeNode node, bool self = false)
		{
			if (self) yield return node;
			while (node.Parent != null)
				yield return node = node.Parent;
		}
	}
}
