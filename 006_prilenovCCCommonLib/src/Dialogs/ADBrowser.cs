using System;
using System.Windows.Forms;
using prileno.CommonLib.Provider.Directory;

namespace prileno.vCCCommonLib.Dialogs
{
	/// <summary>
	/// Tree of directory containers (DirectoryView) for the user, group and computer pickers. Root
	/// nodes are added and replaced one by one while the domains are connected in the background;
	/// the children of a connected node are read from the directory when it is first expanded.
	/// </summary>
	public class ADBrowser : UserControl
	{
		private TreeView m_TreeView;
		private string m_ErrorText;
		private string m_DomainConnectionText;

		/// <param name="childs">the root views shown at once</param>
		/// <param name="errorText">text of the node shown when the children of a node cannot be read</param>
		/// <param name="domainConnectionText">text added to a domain while it is being connected</param>
		public ADBrowser(DirectoryView[] childs, string errorText, string domainConnectionText)
		{
			m_ErrorText = errorText;
			m_DomainConnectionText = domainConnectionText;

			m_TreeView = new TreeView();
			m_TreeView.Dock = DockStyle.Fill;
			m_TreeView.HideSelection = false;
			m_TreeView.BeforeExpand += new TreeViewCancelEventHandler(TreeView_BeforeExpand);
			this.Controls.Add(m_TreeView);

			foreach (DirectoryView view in childs)
			{
				AddAnotherRootNode(view);
			}
		}

		public TreeView TreeView
		{
			get { return m_TreeView; }
		}

		public TreeNode AddAnotherRootNode(DirectoryView view)
		{
			return AddAnotherRootNode(view, null);
		}

		/// <summary>
		/// Adds a root node for the view; with replaceNode the new node takes its place.
		/// </summary>
		public TreeNode AddAnotherRootNode(DirectoryView view, TreeNode replaceNode)
		{
			TreeNode node = CreateNode(view);
			if (replaceNode != null && replaceNode.TreeView == m_TreeView)
			{
				bool selected = replaceNode.IsSelected;
				m_TreeView.Nodes.Insert(replaceNode.Index, node);
				replaceNode.Remove();
				if (selected)
					m_TreeView.SelectedNode = node;
			}
			else
			{
				m_TreeView.Nodes.Add(node);
			}
			return node;
		}

		/// <summary>
		/// Expands the node; with select its first child (or the node itself) is selected.
		/// </summary>
		public void ExpandNode(TreeNode node, bool select)
		{
			node.Expand();
			if (select)
			{
				m_TreeView.SelectedNode = node.Nodes.Count > 0 ? node.Nodes[0] : node;
			}
		}

		private TreeNode CreateNode(DirectoryView view)
		{
			string text = view.Name;
			if (view.NodeType == TreeNodeType.WAIT)
				text = view.Name + " (" + m_DomainConnectionText + ")";

			TreeNode node = new TreeNode(text);
			node.Tag = view;

			// A domain that is not connected yet gets a placeholder so that it can be expanded;
			// expanding it starts the connect. A connected container gets one if it has children.
			if (view.NodeType == TreeNodeType.DOMAIN)
			{
				node.Nodes.Add(new TreeNode());
			}
			else if (view.DirectoryProvider != null && !view.IsLeafe)
			{
				node.Nodes.Add(new TreeNode());
			}
			return node;
		}

		private void TreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			DirectoryView view = e.Node.Tag as DirectoryView;
			// Only a placeholder is replaced; domains are replaced as a whole by their connected
			// root node.
			if (view == null || view.NodeType == TreeNodeType.DOMAIN || e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
				return;

			e.Node.Nodes.Clear();
			try
			{
				DirectoryView[] childs = view.Childs;
				if (childs != null)
				{
					foreach (DirectoryView child in childs)
					{
						e.Node.Nodes.Add(CreateNode(child));
					}
				}
			}
			catch (Exception)
			{
				e.Node.Nodes.Add(new TreeNode(m_ErrorText));
			}
		}
	}
}
