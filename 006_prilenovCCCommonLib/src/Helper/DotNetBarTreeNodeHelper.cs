/*
 * Converts WinForms TreeNode trees into DotNetBar AdvTree Nodes. It also finds nodes by the Id of
 * a TreeNodeItem stored in their Tag, which SelectItemInComboTree uses to set a ComboTree's
 * selection.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using prileno.vCCCommonLib.Factory;

namespace prileno.vCCCommonLib.Helper
{
	public class DotNetBarTreeNodeHelper
	{
		public static void SelectItemInComboTree(int id, ComboTree comboTree)
		{
			SelectItemInComboTree(id, comboTree, false);
		}

		/// <summary>
		/// Ids of zero or below are searched only when findLowerZero is true. In that case, and
		/// whenever no node matches, the first root node is selected, so the tree must have at
		/// least one root.
		/// </summary>
		public static void SelectItemInComboTree(int id, ComboTree comboTree, bool findLowerZero)
		{

			Node selNode = null;

			if ((id > 0) || (findLowerZero))
				selNode = FindTreeNodeItem(comboTree.Nodes, id);

			if (selNode != null)
			{
				// ID in ComboTree suchen
				comboTree.SelectedNode = selNode;
			}
			else
			{
				// default Wert setzen
				comboTree.SelectedNode = comboTree.Nodes[0];
			}
		}

		public static Node GetNodeFromTreeNode(TreeNode treeNode)
		{
			// Text, image index and Tag are carried over. The Tag object is shared rather than
			// cloned, and every converted node starts expanded.
			Node adNode = new Node();

			adNode.Text = treeNode.Text;
			adNode.ImageIndex = treeNode.ImageIndex;
			adNode.Tag = treeNode.Tag;
			adNode.Expanded = true;

			if (treeNode.Nodes != null)
			{
				// The recursion copies the whole subtree, depth first.
				foreach (TreeNode adNodeEx in treeNode.Nodes)
				{
					adNode.Nodes.Add(GetNodeFromTreeNode(adNodeEx));
				}
			}

			return adNode;
		}

		public static NodeCollection ConvertFromTreeNodeCollection(TreeNodeCollection treeNodes)
		{
			NodeCollection nodes = new NodeCollection();

			foreach(TreeNode tn in treeNodes)
			{
				nodes.Add(GetNodeFromTreeNode(tn));
			}

			return nodes;
		}

		/// <summary>
		/// Sucht rekursiv den Knoten, dessen TreeNodeItem die gesuchte Id hat
		/// </summary>
		/// <param name="items">zu durchsuchende Knoten</param>
		/// <param name="idToFind">gesuchte Id</param>
		/// <returns>gefundener Knoten oder null</returns>
		public static Node FindTreeNodeItem(NodeCollection items, int idToFind)
		{
			// Depth-first pre-order: a node is tested before its children, and its children before
			// its later siblings, so with duplicate Ids the first one met in that order wins.
			// Nodes whose Tag is not a TreeNodeItem are skipped, but their children are still
			// searched.
			TreeNodeItem tNodeItem = null;

			if (items != null)
			{
				foreach (Node tNode in items)
				{
					if (tNode.Tag is TreeNodeItem)
					{
						tNodeItem = (TreeNodeItem)tNode.Tag;

						if (tNodeItem.Id == idToFind)
						{
							return tNode;
						}
					}

					if (tNode.Nodes != null)
					{
						Node retNode = FindTreeNodeItem(tNode.Nodes, idToFind);

						if (retNode != null)
							return retNode;
					}

				}
			}
			return null;
		}

		/// <summary>
		/// Same search starting from an array of root nodes; child collections go through the
		/// NodeCollection overload.
		/// </summary>
		public static Node FindTreeNodeItem(Node[] items, int idToFind)
		{
			TreeNodeItem tNodeItem = null;

			if (items != null)
			{
				foreach (Node tNode in items)
				{
					if (tNode.Tag is TreeNodeItem)
					{
						tNodeItem = (TreeNodeItem)tNode.Tag;

						if (tNodeItem.Id == idToFind)
						{
							return tNode;
						}
					}

					if (tNode.Nodes != null)
					{
						Node retNode = FindTreeNodeItem(tNode.Nodes, idToFind);

						if (retNode != null)
							return retNode;
					}

				}
			}
			return null;
		}
	}
}
