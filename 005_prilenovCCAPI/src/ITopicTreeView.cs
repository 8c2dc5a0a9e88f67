using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.TabPage;

namespace prileno.vCCAPI
{
	/// <summary>
	/// Interface att controls sending topics to detailform must implement.
	/// </summary>
	public interface ITopicTreeView
	{
        /// <summary>
        /// Image for current selected object in tree.
        /// </summary>
        Image SelectedObjectTypeImage { get; }

		/// <summary>
		/// Check the item rules for the new added item.
		/// </summary>
		/// <param name="item">This ia a new item not added to the tree</param>
		/// <param name="newText">This is the the text from new item that not added to the tree</param>
		/// <param name="startNode">This is the list that the new item should be added after.</param>
		/// <param name="showMessage">If true displays warning message when validation failed</param>
		/// <param name="directEdit">true if item only should edited
		/// else item is validate again. If new items text is changed after Edit dialog, use this flag.</param>
		/// <returns>ValidateResults</returns>
		ValidateResults CheckItemTextRules(ITreeNodeItem item, string newText, ITreeNodeItem startNode, bool showMessage, bool directEdit, bool showCancelButton);

		/// <summary>
		/// Redraw tree
		/// </summary>
		 void RedrawTree();

		/// <summary>
		/// Refresh the whole tree
		/// </summary>
		void RefreshTree();

		/// <summary>
		/// Refresh the tree on selected item.
		/// </summary>
		void RefreshTree(ITreeNodeItem startItem);

		/// <summary>
		/// Refresh the tree on selected node.
		/// </summary>
		void RefreshTree(TreeNode startNode);

		/// <summary>
		/// Refresh the tree on selected item id.
		/// </summary>
		void RefreshTree(int startItemId);

		/// <summary>
		/// Make the current selected node in the tree
		/// </summary>
		TreeNode GetSelectedTreeNode();

		/// <summary>
		/// Make the current selected nodes in the tree
		/// </summary>
		List<TreeNode> GetSelectedTreeNodes();

		/// <summary>
		/// Change the current ObjectType for a new created object in TreeView
		/// </summary>
		void ChangeCurrentSubType();

		/// <summary>
		/// Change the image of the specified object in the TreeView
		/// </summary>
		void RefreshImageOfItem(int id);
        /// <summary>
        /// This does the same as the id overload but takes the item itself.
        /// </summary>
        void RefreshImageOfItem(ITreeNodeItem item);

		/// <summary>
		/// Change the current imageId for node in treeview.
		/// </summary>
		void ChangeCurrentImageId(int imageId);

		/// <summary>
		/// Change the new imageid for selected TreeNodeItem
		/// </summary>
		/// <param name="imageId">The new ImageId</param>
		void ChangeCurrentImageId(int treeNodeItemId, int imageId);

		/// <summary>
		/// Select a node in the treeview
		/// Display Tab Page that was selected previously.
		/// If previous tab page selection response (It doesn't apply for all types of parameters) then display Tab Page (0) - Name or Description
		/// </summary>
		/// <param name="item">TreeNodeItem to select</param>
		void SelectTreeNodeItem(ITreeNodeItem item);
		/// <summary>
		/// This does the same as SelectTreeNodeItem(item), except it opens the given tab instead of
		/// the one selected previously.
		/// </summary>
		void SelectTreeNodeItem(ITreeNodeItem item, TabPageTypes tab);

		/// <summary>
		/// Select a node in the treeview
		/// Display Tab Page that was selected previously.
		/// If previous tab page selection response (It doesn't apply for all types of parameters) then display Tab Page (0) - Name or Description
		/// </summary>
		/// <param name="treeNodeItemId">TreeNodeItem Id to select</param>
		void SelectTreeNodeItem(int treeNodeItemId);
		/// <summary>
		/// This is the id-based selection that opens the given tab.
		/// </summary>
		void SelectTreeNodeItem(int treeNodeItemId, TabPageTypes tab);

		/// <summary>
		/// Returns a TreeNodeItem with the specified Id, 
        /// if the node is found in the treeview.
		/// </summary>
		/// <param name="treeNodeItemId">Id of TreeNodeItem</param>
		/// <returns>ITreeNodeItem if it does not exist in the tree, null is returned</returns>
		ITreeNodeItem GetTreeNodeItem(int treeNodeItemId);

        /// <summary>
        /// Root items in tree
        /// </summary>
        TreeNodeCollection RootItems { get; }

		/// <summary>
        /// Set the userControl that will extended current detail form.
		/// </summary>
		/// <param name="extensionControl">UserControl for extending functionality</param>
		void SetExtensionUserControl(Control extensionControl);

		/// <summary>
		/// Delete selected TreeNodeItem.
		/// </summary>
		/// <param name="deleteItem">Item to delete.</param>
		void DeleteTreeNodeItem(ITreeNodeItem deleteItem);

		/// <summary>
		/// Delete all childs from selected TreeNodeItem.
		/// </summary>
		/// <param name="deleteItem">Item to delete childs.</param>
		void DeleteTreeNodeItemChilds(ITreeNodeItem deleteItem);

        /// <summary>
        /// If item is added or moved, treeview must check if some move rules is breaked.
        /// if one move rules is breaked then return false to calling object
        /// to do ignore move this item to new start node.
        /// </summary>
        bool MoveNodesActive { set; }

        /// <summary>
        /// Adds each NewDialogData in childs as a child node under startItem.
        /// </summary>
        void NewTreeNodeChilds(ITreeNodeItem startItem, List<NewDialogData> childs);
	}
}
