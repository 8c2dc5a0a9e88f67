/*
 * Builds and queries WinForms trees of TreeNodeItem objects for one topic. The shape of each tree
 * comes from a NodeObjectTypeCollection, and its contents come from the database or from dynamic
 * module providers. Building runs top-down: a category item creates its required sub-categories
 * and loads its allowed data items, and each data item does the same for its own child types.
 * CreateTreeNode then turns the finished item tree into TreeNode objects, linked both ways through
 * Tag and TreeNode. The role captured at construction filters child types and single-permission
 * items, lock status is loaded or inherited from the parent, and types marked LoadChildsOnSelect
 * defer their children unless listed in CollapsedItems. Static helpers walk parent chains, collect
 * descendants, build type-only trees for role editing, and save and restore expanded and selected
 * nodes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using prileno.vCCCommonLib.Factory;
using prileno.vCCAPI;

using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCCommonLib.User;
using ExceptionHandler = prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;

using prileno.vCCCommonLib.Database;
using prileno.WinCommonLibC.Controls;

using prileno.vCCCommonLib.ModuleAccess;

using prileno.CommonLib.License;

namespace prileno.vCCCommonLib.Helper
{
	public class TreeNodeHelper : ITreeNodeHelper
	{
		public static bool SupressWarningAfterDeleteAborted = false;
		public static bool SupressWarningAfterCopyAborted = false;
		public static string DeleteErrorDetailString = string.Empty;
		/// <summary>
		/// Colors and fonts that CreateTreeNode applies by lock state. They are public and are read
		/// when each node is built, so changing them affects only nodes created afterwards.
		/// </summary>
		public static System.Drawing.Color COLOR_LOCKED_ITEMS_MYSELF = System.Drawing.Color.Red;
		public static System.Drawing.Color COLOR_LOCKED_ITEMS_OTHERUSER = System.Drawing.Color.Gray;
		public static System.Drawing.Color COLOR_NOT_LOCKED = System.Drawing.SystemColors.WindowText;
		public static System.Drawing.Font FONT_LOCKEDBY_MYSELF = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
		public static System.Drawing.Font FONT_LOCKEDBY_OTHERUSER = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
		public static System.Drawing.Font FONT_LOCKEDBY_NOBODY = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);

		private TopicTypes m_TopicType;
		/// <summary>
		/// Role whose object types and per-item permissions filter every tree this instance builds,
		/// unless a caller passes disableSecurity.
		/// </summary>
		private SecurityRole m_CurrentRole;
		private NodeObjectTypeCollection m_NodeObjectTypes;
		/// <summary>
		/// Tree built by InitializeTreeForCopy and searched by GetTreeNodeCopyFromInternalTree, so
		/// repeated lookups do not rebuild from the database.
		/// </summary>
		private TreeView m_CopyTreeView;
		/// <summary>
		/// Items whose lazily loaded children should be built anyway. CreateTreeNodeItemDataItem
		/// compares them by Id, ObjectType and ExternalIdentifier.
		/// </summary>
		private List<TreeNodeItem> m_CollapsedItems;

		public System.Windows.Forms.TreeView CopyTreeView
		{
			get { return m_CopyTreeView; }
			set { m_CopyTreeView = value; }
		}

		/// <summary>
		/// Loads the type layout for topicType once; every tree this instance builds uses it.
		/// </summary>
		public TreeNodeHelper(TopicTypes topicType)
		{
			m_TopicType = topicType;
			m_NodeObjectTypes = ModuleAccessor.GetNodeObjectTypeCollection(topicType);

			// The thread principal must be a vCCPrincipal for this cast. The role is read only
			// here, so later role changes are not seen by this instance.
			vCCPrincipal user = (vCCPrincipal)Thread.CurrentPrincipal;
			m_CurrentRole = user.CurrentRole;
		}

		/// <summary>
		/// Set this before building a tree so that lazily loaded items the user had opened get
		/// their children built again, for example with the result of
		/// GetCollapsedTreeNodeItemsWithLoadChildsOnSelect.
		/// </summary>
		public List<TreeNodeItem> CollapsedItems
		{
			set { m_CollapsedItems = value; }
		}

		public NodeObjectTypeCollection NodeObjectTypes
		{
			get { return m_NodeObjectTypes; }
		}

		public static ITreeNodeItem GetParentTreeNodeItemByType(ObjectTypes objectType, ITreeNodeItem startTreeNodeItem)
		{
			return GetParentTreeNodeItemByType(objectType, startTreeNodeItem, false);
		}

		public static ITreeNodeItem GetParentTreeNodeItemByType(List<ObjectTypes> objectTypes, ITreeNodeItem startTreeNodeItem)
		{
			return GetParentTreeNodeItemByType(objectTypes, startTreeNodeItem, false);
		}

		public static ITreeNodeItem GetParentTreeNodeItemByType(ObjectTypes objectType, ITreeNodeItem startTreeNodeItem, bool includeSelected)
		{
			return GetParentTreeNodeItemByType(new List<ObjectTypes>() { objectType }, startTreeNodeItem, includeSelected);
		}

		/// <summary>
		/// Returns the nearest item whose type is any of objectTypes, or null if the walk reaches
		/// the root without a match. The walk starts at the parent, or at startTreeNodeItem itself
		/// when includeSelected is true. startTreeNodeItem must not be null when includeSelected is
		/// false, since its parent is read directly.
		/// </summary>
		public static ITreeNodeItem GetParentTreeNodeItemByType(List<ObjectTypes> objectTypes, ITreeNodeItem startTreeNodeItem, bool includeSelected)
		{
			TreeNodeItem currentTreeNodeItem = (TreeNodeItem)startTreeNodeItem;

			if (!includeSelected)
			{
				currentTreeNodeItem = ((TreeNodeItem)startTreeNodeItem).ParentTreeNodeItem;
			}

			while (currentTreeNodeItem != null)
			{
				foreach (ObjectTypes objType in objectTypes)
				{
					if (currentTreeNodeItem.ObjectType == objType)
					{
						return currentTreeNodeItem;
					}
				}
				currentTreeNodeItem = currentTreeNodeItem.ParentTreeNodeItem;
			}

			return null;
		}

		/// <summary>
		/// Builds a backslash-separated path from the topmost collected ancestor down to startItem.
		/// Example: C under B under A, with A of objectType, gives the list [C, B, A]; with both
		/// flags true the result is "A\B\C", and with includeRootItem false it is "B\C".
		/// </summary>
		public static string GetPathOfTreeNodeItem(ObjectTypes objectType, ITreeNodeItem startItem, bool includeStartItem, bool includeRootItem)
		{
			List<ITreeNodeItem> parentTreeNodes = GetParentTreeNodes(objectType, startItem, true);

			string path = "";
			int textLength = 0;

			foreach (ITreeNodeItem parentTreeNode in parentTreeNodes)
			{
				if (!includeStartItem)
				{
					includeStartItem = true;
					continue;
				}

				// Keeps the length of the last processed node plus one separator. Because the list
				// ends at the topmost node, this is exactly the prefix removed below when the root
				// is excluded.
				textLength = parentTreeNode.Text.Length + 1;

				if (!string.IsNullOrEmpty(path))
				{
					path = "\\" + path;
				}
				path = parentTreeNode.Text + path;
			}

			if (!includeRootItem)
			{
				// Clamps for a single-segment path, which has no separator. For "A" alone
				// textLength is 2 against a length of 1, so the result is "".
				if (textLength > path.Length)
				{
					textLength = path.Length;
				}

				path = path.Remove(0, textLength);
			}

			return path;
		}

		/// <summary>
		/// Like GetPathOfTreeNodeItem, but the node of rootObjectType is never part of the path
		/// because the loop stops on it. With [C, B, A] and A of that type the result is "B\C", or
		/// "B" when includeStartItem is false. If startItem itself has rootObjectType the result is
		/// empty, because the type check runs before the start item is skipped.
		/// </summary>
		public static string GetPathOfTreeNodeItemToSpecificRootItem(ObjectTypes rootObjectType, ITreeNodeItem startItem, bool includeStartItem)
		{
			List<ITreeNodeItem> parentTreeNodes = GetParentTreeNodes(rootObjectType, startItem, true);

			string path = "";

			foreach (ITreeNodeItem parentTreeNode in parentTreeNodes)
			{
				if (parentTreeNode.ObjectType == rootObjectType)
				{
					break;
				}

				if (!includeStartItem)
				{
					includeStartItem = true;
					continue;
				}

				int textLength = parentTreeNode.Text.Length;
				if (!string.IsNullOrEmpty(path))
				{
					path = "\\" + path;
				}
				path = parentTreeNode.Text + path;
			}

			return path;
		}

		public static List<ITreeNodeItem> GetParentTreeNodes(ObjectTypes objectType, ITreeNodeItem startItem)
		{
			return GetParentTreeNodes(objectType, startItem, false);
		}

		/// <summary>
		/// Collects the chain upward, nearest first, beginning with startItem when includeSelected
		/// is true. It stops after adding the first node whose type equals objectType, or runs to
		/// the root if none matches. With includeSelected true and startItem already of objectType,
		/// the list holds only startItem.
		/// </summary>
		public static List<ITreeNodeItem> GetParentTreeNodes(ObjectTypes objectType, ITreeNodeItem startItem, bool includeSelected)
		{
			List<ITreeNodeItem> parentTreeNodes = new List<ITreeNodeItem>();
			TreeNodeItem currentNode = (TreeNodeItem)startItem;
			while (currentNode != null)
			{
				// The flag is cleared after the first pass, so only the starting node is taken
				// without moving up.
				if (includeSelected)
				{
					includeSelected = false;
				}
				else
				{
					currentNode = currentNode.ParentTreeNodeItem;
				}

				if (currentNode != null)
				{
					parentTreeNodes.Add(currentNode);
					if (currentNode.ObjectType == objectType)
					{
						break;
					}
				}
			}

			return parentTreeNodes;
		}

		/// <summary>
		/// Unlike GetParentTreeNodes, this never stops early: it walks to the root and keeps every
		/// node whose type is objectType or has value 0.
		/// </summary>
		public static List<ITreeNodeItem> GetParentTreeNodesOfType(ObjectTypes objectType, ITreeNodeItem startItem, bool includeSelected)
		{
			List<ITreeNodeItem> parentTreeNodes = new List<ITreeNodeItem>();
			TreeNodeItem currentNode = (TreeNodeItem)startItem;
			while (currentNode != null)
			{
				if (includeSelected)
				{
					includeSelected = false;
				}
				else
				{
					currentNode = currentNode.ParentTreeNodeItem;
				}

				if (currentNode != null)
				{
					if (currentNode.ObjectType == objectType ||
						currentNode.ObjectType == 0)
					{
						parentTreeNodes.Add(currentNode);
					}

				}
			}

			return parentTreeNodes;
		}

		/// <summary>
		/// Depth-first search of the descendants of startItem (the tree's first root node when
		/// null), not of startItem itself. itemId 0 matches the first node of objectType; any other
		/// id needs both Id and type to match. Returns a clone of the found node with its subtree,
		/// so the caller can attach it elsewhere without moving the original.
		/// </summary>
		private TreeNode _GetTreeNodeCopy(int itemId, ObjectTypes objectType, TreeNode startItem, TreeView tree, bool disableSecurity)
		{
			TreeNode startTreeNode = null;

			if (tree == null)
			{
				// Without a tree, a fresh one is built from the virtual root with lock info off,
				// which reads from the database.
				tree = this.CreateTree(disableSecurity, true);
			}

			if (startItem != null)
			{
				startTreeNode = startItem;
			}
			if (startTreeNode == null)
			{
				startTreeNode = tree.Nodes[0];
			}

			foreach (TreeNode node in startTreeNode.Nodes)
			{
				TreeNodeItem childItem = (TreeNodeItem)node.Tag;
				if (itemId != 0 && childItem.Id == itemId && childItem.ObjectType == objectType)
				{
					return (TreeNode)node.Clone();
				}
				else if (itemId == 0 && childItem.ObjectType == objectType)
				{
					return (TreeNode)node.Clone();
				}

				TreeNode subNode = _GetTreeNodeCopy(itemId, objectType, node, tree, disableSecurity);
				if (subNode != null)
				{
					return subNode;
				}
			}

			return null;
		}


		/// <summary>
		/// Must run before GetTreeNodeCopyFromInternalTree, which reads m_CopyTreeView without
		/// building it.
		/// </summary>
		public void InitializeTreeForCopy()
		{
			m_CopyTreeView = CreateTree(false, true);
		}


		/// <summary>
		/// The cached tree then has one top-level node per start category instead of the virtual
		/// root.
		/// </summary>
		public void InitializeTreeForCopy(ObjectTypes startCategory)
		{
			m_CopyTreeView = CreateTree(false, true, new List<ObjectTypes>() { startCategory });
		}

		public void InitializeTreeForCopy(List<ObjectTypes> startCategories)
		{
			m_CopyTreeView = CreateTree(false, true, startCategories);
		}

		/// <summary>
		/// Builds each start category with no parent, so these categories get Id 0 and no inherited
		/// lock. The item trees are then converted to TreeNodes in list order.
		/// </summary>
		private TreeView CreateTree(bool disableSecurity, bool withoutLockInfo, List<ObjectTypes> startCategories)
		{
			List<TreeNodeItem> nodeItems = new List<TreeNodeItem>();

			foreach (ObjectTypes startCategorie in startCategories)
			{
				nodeItems.Add(this.CreateTreeNodeItemCategory(this.m_NodeObjectTypes.GetItem(startCategorie), null, disableSecurity, withoutLockInfo));
			}

			TreeView tree = new TreeView();

			foreach (TreeNodeItem item in nodeItems)
			{
				tree.Nodes.Add(CreateTreeNode(item));
			}

			return tree;
		}

		/// <summary>
		/// Builds from the virtual root item, giving a tree with exactly one top-level node.
		/// </summary>
		private TreeView CreateTree(bool disableSecurity, bool withoutLockInfo)
		{
			List<TreeNodeItem> nodeItems = new List<TreeNodeItem>();
			nodeItems.Add(this.CreateTreeNodeItemCategory(this.m_NodeObjectTypes.GetVirtualRootItem(), null, disableSecurity, withoutLockInfo));

			TreeView tree = new TreeView();

			foreach (TreeNodeItem item in nodeItems)
			{
				tree.Nodes.Add(CreateTreeNode(item));
			}

			return tree;
		}

		/// <summary>
		/// Top-level nodes are matched by type alone, ignoring itemId. Only if none matches is the
		/// subtree of the first top-level node searched; descendants of other top-level nodes are
		/// not searched.
		/// </summary>
		public TreeNode GetTreeNodeCopyFromInternalTree(int itemId, ObjectTypes objectType)
		{
			foreach (TreeNode node in m_CopyTreeView.Nodes)
			{
				if (((TreeNodeItem)node.Tag).ObjectType == objectType)
				{
					return (TreeNode)node.Clone();
				}
			}

			return _GetTreeNodeCopy(itemId, objectType, m_CopyTreeView.Nodes[0], m_CopyTreeView, false);
		}

		/// <summary>
		/// Builds a complete new tree on every call, which means a database load each time.
		/// InitializeTreeForCopy together with GetTreeNodeCopyFromInternalTree reuses one tree
		/// instead.
		/// </summary>
		public TreeNode GetTreeNodeCopy(int itemId, ObjectTypes objectType)
		{
			TreeView tree = this.CreateTree(false, true);
			return _GetTreeNodeCopy(itemId, objectType, tree.Nodes[0], tree, false);
		}

		public TreeNode GetTreeNodeCopy(int itemId, ObjectTypes objectType, bool disableSecurity)
		{
			TreeView tree = this.CreateTree(disableSecurity, true);
			return _GetTreeNodeCopy(itemId, objectType, tree.Nodes[0], tree, disableSecurity);
		}

		/// <summary>
		/// For ObjectTypes.None every descendant is returned and itemName is not applied. Otherwise
		/// descendants of the type are kept only when Text equals itemName exactly, with an
		/// ordinal, case-sensitive comparison.
		/// </summary>
		public List<ITreeNodeItem> GetTreeNodeChildsByType(ObjectTypes objectType, ITreeNodeItem startItem, string itemName)
		{
			if (objectType == ObjectTypes.None || objectType == ObjectTypes.None)
			{
				return GetTreeNodeChilds(null, (TreeNodeItem)startItem);
			}

			var objectTypes = new List<ObjectTypes>();
			objectTypes.Add(objectType);

			List<ITreeNodeItem> treeChilds = GetTreeNodeChildsByType(null, objectTypes, (TreeNodeItem)startItem);

			List<ITreeNodeItem> treeItems = new List<ITreeNodeItem>();
			foreach (ITreeNodeItem tnItem in treeChilds)
			{
				if (tnItem.Text == itemName)
				{
					treeItems.Add(tnItem);
				}
			}

			return treeItems;
		}

		public List<ITreeNodeItem> GetTreeNodeChildsByType(ObjectTypes objectType, ITreeNodeItem startItem)
		{
			if (objectType == ObjectTypes.None || objectType == ObjectTypes.None)
			{
				return GetTreeNodeChilds(null, (TreeNodeItem)startItem);
			}

			var objectTypes = new List<ObjectTypes>();
			objectTypes.Add(objectType);

			return GetTreeNodeChildsByType(null, objectTypes, (TreeNodeItem)startItem);
		}

		public List<ITreeNodeItem> GetTreeNodeChildsByType(List<ObjectTypes> objectTypes, ITreeNodeItem startItem)
		{
			return GetTreeNodeChildsByType(null, objectTypes, (TreeNodeItem)startItem);
		}

		public static List<ITreeNodeItem> GetTreeNodeChildsByType(List<ITreeNodeItem> prevChilds, ObjectTypes objectType, TreeNodeItem startItem)
		{
			var objectTypes = new List<ObjectTypes>();
			objectTypes.Add(objectType);

			return GetTreeNodeChildsByType(prevChilds, objectTypes, startItem);
		}

		/// <summary>
		/// Walks all descendants of startItem in pre-order (a child before its own children) and
		/// appends matches to prevChilds. The same list is passed through the recursion and
		/// returned. A single None entry switches to GetTreeNodeChilds; None mixed with other types
		/// is compared like any type, and an empty type list adds nothing.
		/// </summary>
		public static List<ITreeNodeItem> GetTreeNodeChildsByType(List<ITreeNodeItem> prevChilds, List<ObjectTypes> objectTypes, TreeNodeItem startItem)
		{
			if (objectTypes.Count == 1)
			{
				if (objectTypes[0] == ObjectTypes.None ||
					objectTypes[0] == ObjectTypes.None)
				{
					return GetTreeNodeChilds(prevChilds, startItem);
				}
			}

			List<ITreeNodeItem> treeChilds;
			if (prevChilds == null)
			{
				treeChilds = new List<ITreeNodeItem>();
			}
			else
			{
				treeChilds = prevChilds;
			}

			foreach (TreeNodeItem childItem in startItem.ChildTreeNodeItems)
			{
				foreach (ObjectTypes objType in objectTypes)
				{
					if (childItem.ObjectType == objType)
					{
						treeChilds.Add(childItem);
						// The break adds a child once even if objectTypes lists its type twice.
						break;
					}
				}

				if (childItem.ChildTreeNodeItems != null)
				{
					treeChilds = GetTreeNodeChildsByType(treeChilds, objectTypes, childItem);
				}
			}

			if (treeChilds != null)
			{
				return treeChilds;
			}
			return null;
		}

		/// <summary>
		/// Post-order: a child's descendants are appended before the child itself, so deeper items
		/// come before their ancestors in the list.
		/// </summary>
		public static List<ITreeNodeItem> GetTreeNodeChilds(List<ITreeNodeItem> prevChilds, TreeNodeItem startItem)
		{
			List<ITreeNodeItem> treeChilds;
			if (prevChilds == null)
			{
				treeChilds = new List<ITreeNodeItem>();
			}
			else
			{
				treeChilds = prevChilds;
			}

			foreach (TreeNodeItem childItem in startItem.ChildTreeNodeItems)
			{
				if (childItem.ChildTreeNodeItems != null)
				{
					treeChilds = GetTreeNodeChilds(treeChilds, childItem);
				}

				treeChilds.Add(childItem);
			}

			if (treeChilds != null)
			{
				return treeChilds;
			}

			return null;
		}

		/// <summary>
		/// Loads the data item and builds its subtree with security and lock info on before
		/// filtering. Children of a LoadChildsOnSelect type are not built unless the item is in
		/// CollapsedItems, so the result can then be empty.
		/// </summary>
		public List<ITreeNodeItem> GetTreeNodeChildsById(int dataItemId, ObjectTypes objectType)
		{
			TreeNodeItem item = DataItemsDb.GetDataItemById(dataItemId);
			item = CreateTreeNodeItemDataItem(m_NodeObjectTypes.GetItem(item.ObjectType), item, false, false);

			return GetTreeNodeChildsByType(null, objectType, item);
		}

		public List<ITreeNodeItem> GetTreeNodeChildsById(int dataItemId, List<ObjectTypes> objectTypes)
		{
			TreeNodeItem item = DataItemsDb.GetDataItemById(dataItemId);
			item = CreateTreeNodeItemDataItem(m_NodeObjectTypes.GetItem(item.ObjectType), item, false, false);

			return GetTreeNodeChildsByType(null, objectTypes, item);
		}

		/// <summary>
		/// Matches by Id only and returns a copy of the first pre-order match under startNode (the
		/// first root when null); startNode itself is not compared. Because category nodes carry
		/// their parent's Id, the data item above them is found first.
		/// </summary>
		public static TreeNode GetTreeNodeChildsById(TreeView treeView, int dataItemId, TreeNode startNode, ObjectTypes objectType)
		{
			TreeNode startTreeNode = startNode;
			if (startTreeNode == null)
			{
				startTreeNode = treeView.Nodes[0];
			}

			foreach (TreeNode node in startTreeNode.Nodes)
			{
				TreeNodeItem childItem = (TreeNodeItem)node.Tag;
				if (childItem.Id == dataItemId)
				{
					return (TreeNode)node.Clone();
				}

				TreeNode treeNode = null;

				if (node.Nodes != null)
				{
					treeNode = GetTreeNodeChildsById(treeView, dataItemId, node, objectType);
				}

				if (treeNode != null)
				{
					return (TreeNode)treeNode.Clone();
				}
			}

			return null;
		}

		/// <summary>
		/// Fills parentItem.ChildTreeNodeItems for a data item, visiting child types in AllChilds
		/// order. Required categories become category items, and enterprise-only ones are added
		/// only with an Enterprise license. Allowed data items are loaded, filtered and each built
		/// recursively through CreateTreeNodeItemDataItem, which calls back here.
		/// </summary>
		public void CreateChildTreeNodeItemsForDataItem(NodeObjectType type, TreeNodeItem parentItem, bool disableSecurity, bool withoutLockInfo)
		{
			NodeObjectType parentType = m_NodeObjectTypes.GetItem(parentItem.ObjectType);

			// Alle Kindtypen durchlaufen, um Kategorien und Standarddatensätze zu bekommen
			foreach (ChildNodeObjectType childNodeObjectType in type.AllChilds)
			{
				// A child type absent from the role is skipped entirely, categories and items
				// alike, unless security is disabled.
				if (disableSecurity || m_CurrentRole.ContainsObjectType((int)childNodeObjectType.ChildObjectType))
				{

					if (type.RequiredCategories.Contains(childNodeObjectType))
					{
						NodeObjectType cType = m_NodeObjectTypes.GetItem(childNodeObjectType.ChildObjectType);
						if (!cType.OnlyEnterprise || (ModuleAccessor.License.ProdLicType == ProductType.Enterprise))
						{
							parentItem.ChildTreeNodeItems.Add(CreateTreeNodeItemCategory(cType, parentItem, disableSecurity, withoutLockInfo));
						}
					}
					else if (type.AllowedDataItems.Contains(childNodeObjectType))
					{
						List<ITreeNodeItem> items = GetDataItems(m_NodeObjectTypes.GetItem(childNodeObjectType.ChildObjectType), parentItem);
						foreach (TreeNodeItem item in items)
						{
							// Parent zuweisen
							item.ParentTreeNodeItem = parentItem;

							// Single-permission types also need the individual item to be allowed
							// by Id and ExternalIdentifier; rejected items are dropped without a
							// message.
							if (!disableSecurity && m_NodeObjectTypes.GetItem(item.ObjectType).SinglePermission && !m_CurrentRole.GetSecurityForObjectType(item.ObjectType).IsDataItemAllowed(item.Id, item.ExternalIdentifier))
							{
								continue;
							}

							// Sperre an Kinder weitergeben
							if (!withoutLockInfo && parentItem.Locked &&
								!parentType.LockWithoutChilds)
							{
								// The lock is copied before CreateTreeNodeItemDataItem runs, so
								// that call sees the item as locked and does not read its own lock
								// status. A parent type with LockWithoutChilds does not pass its
								// lock down.
								item.Locked = parentItem.Locked;
								item.LockedBy = parentItem.LockedBy;
								item.LockedByCurrentUser = parentItem.LockedByCurrentUser;
								item.LockedDateTime = parentItem.LockedDateTime;
							}

							// An item of an unknown object type is logged and left out, while the
							// rest of the list is still built.
							NodeObjectType itemType = m_NodeObjectTypes.GetItem(item.ObjectType);
							if (itemType != null)
							{
								parentItem.ChildTreeNodeItems.Add(CreateTreeNodeItemDataItem(itemType, item, disableSecurity, withoutLockInfo));
							}
							else
							{
								ExceptionHandler.vCCException.LogError(ExceptionHandler.vCCExceptionType.Error,
									ExceptionHandler.vCCExceptionSource.vCC,
									ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle),
									"DataItem with ObjectType '" + childNodeObjectType.ChildObjectType.ToString() + "' could not be created, because the type is invalid!");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Chooses the image, loads lock status, decides whether children are built now, and
		/// returns the same item instance it was given. With no extended image, the type's
		/// ImageIndex is used. Otherwise ExtendedImageId above 0 wins over ExtendedImageString as
		/// the key: id 12 looks up "12" in ExtendedImageIndex, and a missing key falls back to
		/// ImageIndex.
		/// </summary>
		public TreeNodeItem CreateTreeNodeItemDataItem(NodeObjectType type, TreeNodeItem item, bool disableSecurity, bool withoutLockInfo)
		{
			bool initializeNow = true;

			if (item.ExtendedImageId == 0 && item.ExtendedImageString == string.Empty)
			{
				item.ImageIndex = type.ImageIndex;
			}
			else
			{
				// extendedImage und nicht die collection ObjectType.Images befuellen
				// wenn es noch mehr extended images gibt und "Standard" sprich das Image den Exe
				// als Defaultmoeglichkeit zeigen will
				string eImage = string.Empty;
				if (item.ExtendedImageId > 0)
				{
					eImage = item.ExtendedImageId.ToString();
				}
				else
				{
					eImage = item.ExtendedImageString;
				}
				if (type.ExtendedImageIndex != null &&
					type.ExtendedImageIndex.ContainsKey(eImage))
				{
					item.ImageIndex = type.ExtendedImageIndex[eImage];
				}
				else
				{
					item.ImageIndex = type.ImageIndex;
				}
			}

			// Lock status is read only for types with a lock type that are categories or dynamic,
			// and only when the item did not already inherit a lock from its parent.
			if (!withoutLockInfo && !item.Locked && type.LockObjectType > 0)
			{
				if (type.Category || type.DynamicDataItems)
				{
					LockDb.LoadItemLockStatus(ref item, type);
				}
			}

			// Lazily loaded types build children only when the item is found in m_CollapsedItems.
			// Initialized records the decision, and CreateTreeNode marks uninitialized nodes in
			// their label.
			if (type.LoadChildsOnSelect)
			{
				initializeNow = false;

				if (m_CollapsedItems != null)
				{
					foreach (TreeNodeItem collItem in m_CollapsedItems)
					{
						if (collItem.Id == item.Id && collItem.ObjectType == item.ObjectType && collItem.ExternalIdentifier == item.ExternalIdentifier)
						{
							initializeNow = true;
							break;
						}
					}
				}

				item.Initialized = initializeNow;
			}

			// For types without LoadChildsOnSelect, initializeNow stays true and Initialized keeps
			// the value it came with.
			if (initializeNow)
			{
				CreateChildTreeNodeItemsForDataItem(type, item, disableSecurity, withoutLockInfo);
			}

			return item;
		}

		/// <summary>
		/// Category counterpart of CreateChildTreeNodeItemsForDataItem, reached from
		/// CreateTreeNodeItemCategory. Here a missing security entry for a single-permission type
		/// drops the item, and the lock is passed down only when parentItem is not null.
		/// </summary>
		public void CreateChildTreeNodeItemsForCategory(NodeObjectType type, TreeNodeItem parentItem, bool disableSecurity, bool withoutLockInfo)
		{
			foreach (ChildNodeObjectType childNodeObjectType in type.AllChilds)
			{
				if (disableSecurity || m_CurrentRole.ContainsObjectType((int)childNodeObjectType.ChildObjectType))
				{
					// RequiredCategory --> create Category Item
					if (type.RequiredCategories.Contains(childNodeObjectType))
					{
						NodeObjectType cType = m_NodeObjectTypes.GetItem(childNodeObjectType.ChildObjectType);
						if (!cType.OnlyEnterprise || (ModuleAccessor.License.ProdLicType == ProductType.Enterprise))
						{
							parentItem.ChildTreeNodeItems.Add(CreateTreeNodeItemCategory(cType, parentItem, disableSecurity, withoutLockInfo));
						}
					}

					// Standard Childs --> create DataItem Childs
					else if (type.AllowedDataItems.Contains(childNodeObjectType))
					{
						List<ITreeNodeItem> items = GetDataItems(m_NodeObjectTypes.GetItem(childNodeObjectType.ChildObjectType), parentItem);
						foreach (TreeNodeItem item in items)
						{
							// Parent zuweisen
							item.ParentTreeNodeItem = parentItem;

							if (!disableSecurity && m_NodeObjectTypes.GetItem(item.ObjectType).SinglePermission)
							{
								SecurityObjectType security = m_CurrentRole.GetSecurityForObjectType(item.ObjectType);
								if (security == null || !m_CurrentRole.GetSecurityForObjectType(item.ObjectType).IsDataItemAllowed(item.Id, item.ExternalIdentifier))
								{
									continue;
								}
							}

							// Sperre an Kinder weitergeben
							if (!withoutLockInfo && parentItem != null)
							{
								// The parent type is looked up per item. The lock copy again
								// happens before CreateTreeNodeItemDataItem, so that call skips
								// its own lock load.
								NodeObjectType parentType = m_NodeObjectTypes.GetItem(parentItem.ObjectType);

								if (!parentType.LockWithoutChilds &&
									parentItem.Locked)
								{
									item.Locked = parentItem.Locked;
									item.LockedBy = parentItem.LockedBy;
									item.LockedByCurrentUser = parentItem.LockedByCurrentUser;
									item.LockedDateTime = parentItem.LockedDateTime;
								}
							}

							NodeObjectType itemType = m_NodeObjectTypes.GetItem(item.ObjectType);
							if (itemType != null)
							{
								parentItem.ChildTreeNodeItems.Add(CreateTreeNodeItemDataItem(itemType, item, disableSecurity, withoutLockInfo));
							}
							else
							{
								ExceptionHandler.vCCException.LogError(ExceptionHandler.vCCExceptionType.Error,
									null,
									ExceptionHandler.vCCExceptionSource.vCC,
									"DataItem with ObjectType '" + childNodeObjectType.ChildObjectType.ToString() + "' could not be created, because the type is invalid!");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Dynamic types come from the module provider; a null result becomes an empty list, and
		/// ParentId is set to the parent's Id. Other types are read from the database by type and
		/// parent Id.
		/// </summary>
		private List<ITreeNodeItem> GetDataItems(NodeObjectType childNodeObjectType, TreeNodeItem parentItem)
		{
			if (childNodeObjectType.DynamicDataItems)
			{
				List<ITreeNodeItem> items = ModuleAccessor.GetDynamicDataItems(childNodeObjectType, parentItem);

				if (items == null)
				{
					return new List<ITreeNodeItem>();
				}

				foreach (TreeNodeItem cItem in items)
				{
					cItem.ParentId = parentItem.Id;
				}

				return items;
			}

			// normale Datensätze
			else
			{
				return DataItemsDb.GetDataItems(childNodeObjectType.ObjectType, parentItem.Id);
			}
		}

		/// <summary>
		/// Creates a category item whose Id and ParentId both equal the parent's Id (0 without a
		/// parent), so a category and its parent data item share one Id and differ only by
		/// ObjectType. Categories never defer their children: CreateChildTreeNodeItemsForCategory
		/// always runs at the end.
		/// </summary>
		public TreeNodeItem CreateTreeNodeItemCategory(NodeObjectType type, TreeNodeItem parentItem, bool disableSecurity, bool withoutLockInfo)
		{
			int parentId = 0;
			if (parentItem != null)
			{
				parentId = parentItem.Id;
			}

			TreeNodeItem item = new TreeNodeItem();
			item.ObjectType = type.ObjectType;
			item.Text = type.CategoryName;
			item.Id = parentId;
			item.ParentId = parentId;
			item.ImageIndex = type.ImageIndex;
			item.ParentTreeNodeItem = parentItem;

			if (!withoutLockInfo)
			{
				NodeObjectType parentType = null;
				if (parentItem != null)
				{
					parentType = m_NodeObjectTypes.GetItem(parentItem.ObjectType);
				}

				// Own lock status is loaded only under an unlocked parent or one whose type has
				// LockWithoutChilds. A top-level category with no parent gets no lock information
				// at all.
				if (parentItem != null)
				{
					if (!parentItem.Locked || parentType.LockWithoutChilds)
					{
						if (type.LockObjectType > 0)
						{
							if (type.Category || type.DynamicDataItems)
							{
								LockDb.LoadItemLockStatus(ref item, type);
							}
						}
					}
				}

				// Lock an Childs weitergeben
				if (parentItem != null && !item.Locked &&
					!parentType.LockWithoutChilds)
				{
					// A category that is still unlocked takes the parent's lock fields, unless the
					// parent type has LockWithoutChilds. parentType is set here because parentItem
					// is not null.
					item.Locked = parentItem.Locked;
					item.LockedBy = parentItem.LockedBy;
					item.LockedByCurrentUser = parentItem.LockedByCurrentUser;
					item.LockedDateTime = parentItem.LockedDateTime;
				}
			}

			CreateChildTreeNodeItemsForCategory(type, item, disableSecurity, withoutLockInfo);

			return item;
		}

		/// <summary>
		/// Builds a tri-state tree of object types rather than data, with one branch per required
		/// category of the virtual root. Each branch gets its own authItems list, and the tree's
		/// Tag holds the type collection.
		/// </summary>
		public static TriStateTreeView CreateAuthTriStateTreeView(TopicTypes topicType)
		{
			NodeObjectTypeCollection objectTypes = ModuleAccessor.GetNodeObjectTypeCollection(topicType);

			NodeObjectType rootType = objectTypes.GetVirtualRootItem();

			TriStateTreeView tree = new TriStateTreeView(objectTypes.Images);
            tree.Tag = new object[] { objectTypes, null };

			foreach (ChildNodeObjectType childType in rootType.RequiredCategories)
			{
				NodeObjectType currentType = objectTypes.GetItem(childType.ChildObjectType);
                tree.Nodes.Add(CreateAuthTreeNode(true, new List<ObjectTypes>(), objectTypes, currentType, 0));
			}

			return tree;
		}

		/// <summary>
		/// Plain-tree variant using the type images. Root categories that have neither the category
		/// flag nor TextForNewItem are left out.
		/// </summary>
		public static TreeView CreateAuthModeTreeView(TopicTypes topicType)
		{
			TreeView tree = new TreeView();

			NodeObjectTypeCollection objectTypes = ModuleAccessor.GetNodeObjectTypeCollection(topicType);

			NodeObjectType rootType = objectTypes.GetVirtualRootItem();
			tree.ImageList = objectTypes.Images;

			foreach (ChildNodeObjectType childType in rootType.RequiredCategories)
			{
				NodeObjectType currentType = objectTypes.GetItem(childType.ChildObjectType);

				if (currentType.Category || !string.IsNullOrEmpty(currentType.TextForNewItem))
				{
					tree.Nodes.Add(CreateAuthTreeNode(false, new List<ObjectTypes>(), objectTypes, currentType, 0));
				}
			}

			return tree;
		}

		/// <summary>
		/// Creates one node per object type whose Id is the integer value of the type, so
		/// SearchAndSetObjectType and SetSecurityForChildItems work on types. Its Tag is an object
		/// array: the item, then the list of selectable items for single-permission types that have
		/// any, otherwise null.
		/// </summary>
		private static TreeNode CreateAuthTreeNode(bool forTriState, List<ObjectTypes> authItems,
			NodeObjectTypeCollection typeCollection, NodeObjectType type, int parentId)
		{
			TreeNodeItem item = new TreeNodeItem();
			item.ObjectType = type.ObjectType;
			if (type.Category)
			{
				item.Text = type.CategoryName;
			}
			else
			{
				item.Text = type.TextForNewItem;
			}
			item.Id = (int)type.ObjectType;
			item.ParentId = parentId;

			int imageIndex;
			if (forTriState)
			{
				// Example: ImageIndex 2 gives 7, the middle of images 6 to 8.
				imageIndex = type.ImageIndex * 3 + 1; // (+1) for the normal image (three images per type in a row)
			}
			else
			{
				imageIndex = type.ImageIndex;
			}

			TreeNode node = new TreeNode(item.Text, imageIndex, imageIndex);
			node.NodeFont = FONT_LOCKEDBY_NOBODY;

			if (type.SinglePermission)
			{
				List<ITreeNodeItem> options = null;

				if (type.DynamicDataItems &&
					type.SinglePermissionByParentObject == ObjectTypes.None)
				{
					options = ModuleAccessor.GetDynamicDataItemsOfType(type);
				}
				else
				{
					options = DataItemsDb.GetDataItemsByType(item.ObjectType);
				}

				if (options.Count > 0)
				{
					node.Tag = new object[] { item, options };
				}
				else
				{
					node.Tag = new object[] { item, null };
				}
			}
			else
			{
				node.Tag = new object[] { item, null };
			}
			item.TreeNode = node;

			// authItems is shared across the whole branch and marks types already expanded.
			// Required categories are always recursed, but allowed data item types already in the
			// list are skipped, which keeps data item types that list each other from recursing
			// without end.
			authItems.Add(type.ObjectType);

			foreach (ChildNodeObjectType childType in type.RequiredCategories)
			{
				NodeObjectType currentType = typeCollection.GetItem(childType.ChildObjectType);

				if (currentType.Category || !string.IsNullOrEmpty(currentType.TextForNewItem))
				{
					// Children receive the same parentId as this node, so every node of an auth
					// tree carries the value given at the top, which is 0.
					node.Nodes.Add(CreateAuthTreeNode(forTriState, authItems, typeCollection, currentType, parentId));
				}
			}

			foreach (ChildNodeObjectType childType in type.AllowedDataItems)
			{
				// alreadyAdded stays true only when the child type is not yet in authItems, and
				// only then is the child built.
				bool alreadyAdded = true;
				foreach (ObjectTypes authType in authItems)
				{
					if (authType == childType.ChildObjectType)
					{
						alreadyAdded = false;
						break;
					}
				}

				if (alreadyAdded)
				{
					NodeObjectType currentType = typeCollection.GetItem(childType.ChildObjectType);

					if (currentType.Category || !string.IsNullOrEmpty(currentType.TextForNewItem))
					{
						node.Nodes.Add(CreateAuthTreeNode(forTriState, authItems, typeCollection, currentType, parentId));
					}
				}
			}

			return node;
		}

		/// <summary>
		/// Checks the first unchecked node whose type Id is typeId and returns true. A match that
		/// is already checked or indeterminate is skipped together with its subtree, and the search
		/// goes on with its siblings. Tags must be the object arrays built by CreateAuthTreeNode.
		/// </summary>
		public static bool SearchAndSetObjectType(TreeNodeCollection nodes, int typeId)
		{
			foreach (TreeNode node in nodes)
			{
				if (((TreeNodeItem)((object[])node.Tag)[0]).Id == typeId)
				{
					if (TriStateTreeView.GetChecked(node) == TriCheckState.Unchecked)
					{
						TriStateTreeView tsTree = (TriStateTreeView)node.TreeView;
						tsTree.SetChecked(node, TriCheckState.Checked);
						return true;
					}
					else
					{
						continue;
					}
				}

				if (node.Nodes != null)
				{
					if (SearchAndSetObjectType(node.Nodes, typeId))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Copies the check state of an auth tree into role, top-down. A checked or indeterminate
		/// node gets its type added if missing: with local rights at the top level, or with the
		/// parent's tab-page restriction below it. A type already present makes sure each ancestor
		/// type is present too. Unchecked nodes end the descent.
		/// </summary>
		public static void SetSecurityForChildItems(TreeNodeCollection nodes, SecurityRole role)
		{
			foreach (TreeNode node in nodes)
			{
				if (TriStateTreeView.GetChecked(node) != TriCheckState.Unchecked)
				{
					// item
					TreeNodeItem item = (TreeNodeItem)((object[])node.Tag)[0];
					// kein Item (noch) nicht vorhanden
					if (!role.ContainsObjectType((int)item.ObjectType))
					{
						// parent item
						TreeNodeItem parent = node.Parent == null ? null : (TreeNodeItem)((object[])node.Parent.Tag)[0];
						// Parents are handled before their children, so the parent restriction
						// read in the else branch was already set in this walk.
						if (parent == null)
						{
							// oberste ebene
							role.SetTabPageRestrictionForObjectType(item, prileno.vCCAPI.TabPage.TabPageSecurityTypes.RightsDefinedLocal);
						}
						else
						{
							// child
							role.SetTabPageRestrictionForObjectType(item, role.GetTabPageRestrictionForObjectType(parent));
						}

					}
					else
					{
						// item schon enthalten, alle parents muessen enthalten sein
						for (TreeNode cNode = node.Parent; cNode != null; cNode = cNode.Parent)
						{
							item = (TreeNodeItem)((object[])cNode.Tag)[0];
							if (!role.ContainsObjectType((int)item.ObjectType))
							{
								role.SetTabPageRestrictionForObjectType(item, prileno.vCCAPI.TabPage.TabPageSecurityTypes.RightsDefinedLocal);
							}
						}
					}

					// Recursion happens only here, inside the branch for nodes that are not
					// unchecked.
					SetSecurityForChildItems(node.Nodes, role);
				}
			}
		}

		/// <summary>
		/// Restores one node from saved state items matched by Id and ObjectType. A non-selected
		/// entry expands the node when the SaveTree profile option is on. The selected entry
		/// selects the node and scrolls to it when selectNode is true or SaveLastSelected is on.
		/// The profile is read once per state item.
		/// </summary>
		public void SetNodeState(TreeNodeItem item, List<TreeStateItem> arr, TreeNode node, bool selectNode)
		{
			foreach (TreeStateItem stateItem in arr)
			{

				if (ProfileData.GetValueAsBoolean(ProfileKeys.SaveTree, false))
				{
					if (stateItem.DataItemId == item.Id && stateItem.ObjectType == item.ObjectType && !stateItem.Selected)
					{
						node.Expand();
					}
				}

				if (selectNode || ProfileData.GetValueAsBoolean(ProfileKeys.SaveLastSelected, false))
				{
					if (stateItem.DataItemId == item.Id && stateItem.ObjectType == item.ObjectType && stateItem.Selected)
					{
						node.TreeView.SelectedNode = node;
						node.EnsureVisible();
					}
				}
			}
		}

		/// <summary>
		/// Pre-order over the whole tree; every Tag must be a TreeNodeItem. A null list leaves the
		/// tree unchanged.
		/// </summary>
		public void SetTreeStatesForNodes(TreeNodeCollection nodes, List<TreeStateItem> arr, bool selectNode)
		{
			if (arr == null)
			{
				return;
			}

			foreach (TreeNode node in nodes)
			{
				TreeNodeItem item = (TreeNodeItem)node.Tag;

				SetNodeState(item, arr, node, selectNode);

				if (node.Nodes != null)
				{
					SetTreeStatesForNodes(node.Nodes, arr, selectNode);
				}
			}
		}

		public List<TreeStateItem> GetTreeStatesFromNodes(TreeNodeCollection nodes)
		{
			return GetTreeStatesFromNodes(nodes, null, false);
		}

		/// <summary>
		/// Records every expanded node and the selected node into arr, appending through the
		/// recursion and returning the same list. A selected node that is also expanded yields two
		/// entries, one with Selected set.
		/// </summary>
		public List<TreeStateItem> GetTreeStatesFromNodes(TreeNodeCollection nodes, List<TreeStateItem> arr, bool refreshTreeView)
		{
			if (arr == null)
			{
				arr = new List<TreeStateItem>();
			}

			foreach (TreeNode node in nodes)
			{
				if (node.IsExpanded)
				{
					TreeNodeItem item = (TreeNodeItem)node.Tag;
					TreeStateItem stateItem = new TreeStateItem(item);

					arr.Add(stateItem);
				}

				if (node.IsSelected)
				{
					TreeNodeItem item = (TreeNodeItem)node.Tag;

					// Wenn man auf einen Knoten klickt, der gerade neu geladen wird, dann kann es passieren, dass
					// der ausgewählte Knoten nicht gefunden wird, cSelectedTreeId = 0
					// Suche einen Parent, der nötig ist zum nachladen
					if (!refreshTreeView)
					{
						// Walks ancestors until one whose type has value 0 (inclusive) or the
						// root. Later matches overwrite earlier ones, so the farthest ancestor
						// with LoadChildsOnSelect in that chain is saved in place of the selected
						// node.
						List<ITreeNodeItem> parents = GetParentTreeNodes(0,item);
						foreach (ITreeNodeItem itemParent in parents)
						{
							if (m_NodeObjectTypes.GetItem(itemParent.ObjectType).LoadChildsOnSelect)
							{
								item = (TreeNodeItem)itemParent;
							}

						}
					}
					TreeStateItem stateItem = new TreeStateItem(item);
					stateItem.Selected = true;

					arr.Add(stateItem);
				}

				if (node.Nodes != null)
				{
					arr = GetTreeStatesFromNodes(node.Nodes, arr, refreshTreeView);
				}
			}
			return arr;
		}

		/// <summary>
		/// Collects every item at any depth whose Initialized flag is set, in pre-order, into
		/// listToAdd. The result fits the CollapsedItems setter.
		/// </summary>
		public static List<TreeNodeItem> GetCollapsedTreeNodeItemsWithLoadChildsOnSelect(List<TreeNodeItem> items, List<TreeNodeItem> listToAdd)
		{
			if (listToAdd == null)
			{
				listToAdd = new List<TreeNodeItem>();
			}

			foreach (TreeNodeItem item in items)
			{
				if (item.Initialized)
				{
					listToAdd.Add(item);
				}

				if (item.ChildTreeNodeItems != null)
				{
					listToAdd = GetCollapsedTreeNodeItemsWithLoadChildsOnSelect(item.ChildTreeNodeItems, listToAdd);
				}
			}

			return listToAdd;
		}

		/// <summary>
		/// Converts an item and all its children recursively into TreeNodes, linking node.Tag and
		/// item.TreeNode to each other. Tooltip wins over Description, and whitespace-only text
		/// counts as empty.
		/// </summary>
		public static TreeNode CreateTreeNode(TreeNodeItem item)
		{
			TreeNode node = new TreeNode();
			node.Text = item.Text;

			if (!string.IsNullOrEmpty(item.Tooltip.Trim()))
			{
				node.ToolTipText = item.Tooltip;
			}
			else if (!string.IsNullOrEmpty(item.Description.Trim()))
			{
				node.ToolTipText = item.Description;
			}

			if (!item.Initialized)
			{
				// The marker is appended only if the label does not already contain it, so an item
				// text that already carries it keeps a single copy.
				string text = GetResources.Res("TreeNodeHelper.TreeNode.NotInitialized.Text");
				if (node.Text.IndexOf(text) < 0)
				{
					node.Text += text;
				}
			}

			node.ImageIndex = item.ImageIndex;
			node.SelectedImageIndex = item.ImageIndex;
			node.NodeFont = FONT_LOCKEDBY_NOBODY;

			// ForeColor auf Default_Color setzen
			node.ForeColor = COLOR_NOT_LOCKED;
			
			// Lock status
			item.TreeNode = node;
			node.Tag = item;
			// Locked nodes are styled by who holds the lock; unlocked nodes keep the default color
			// set above.
			if (item.Locked)
			{
				if (item.LockedByCurrentUser)
				{
					node.NodeFont = FONT_LOCKEDBY_MYSELF;
					node.ForeColor = COLOR_LOCKED_ITEMS_MYSELF;
				}
				else
				{
					node.NodeFont = FONT_LOCKEDBY_OTHERUSER;
					node.ForeColor = COLOR_LOCKED_ITEMS_OTHERUSER;
				}
			}

			if (item.ChildTreeNodeItems != null)
			{
				foreach (TreeNodeItem t in item.ChildTreeNodeItems)
				{
					node.Nodes.Add(CreateTreeNode(t));
				}
			}
			return node;
		}


		/// <summary>
		/// Pre-order search that tests tNode itself first and returns the original node, not a
		/// copy. Because categories share their parent's Id, the data item above them is the one
		/// returned.
		/// </summary>
		public static TreeNode GetTreeNodeChild(TreeNode tNode, int id)
		{
			ITreeNodeItem item = (ITreeNodeItem)tNode.Tag;

			if (item.Id == id)
			{
				return tNode;
			}

			foreach (TreeNode node in tNode.Nodes)
			{
				TreeNode tn = GetTreeNodeChild(node, id);

				if (tn != null)
				{
					return tn;
				}                
			}

			return null;
		}

		/// <summary>
		/// Same Id search over a whole collection, returning the original node of the first
		/// pre-order match, or null when there is none or items is null.
		/// </summary>
		public static TreeNode FindTreeNodeItem(TreeNodeCollection items, int idToFind)
		{
			TreeNodeItem item = null;
			if (items != null)
			{
				foreach (TreeNode node in items)
				{
					if (node.Tag is TreeNodeItem)
					{
						item = (TreeNodeItem)node.Tag;
					}

					if (item.Id == idToFind)
					{
						return node;
					}
					else if (node.Nodes != null)
					{
						TreeNode compItem = FindTreeNodeItem(node.Nodes, idToFind);
						if (compItem != null)
						{
							return compItem;
						}
					}
				}
			}
			return null;
		}
	}
}
