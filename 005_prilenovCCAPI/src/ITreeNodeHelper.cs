using System.Collections.Generic;

using prileno.vCCAPI.Common;

namespace prileno.vCCAPI
{
    /// <summary>
    /// Interface for Hooking New TopicTypes in treeview
    /// </summary>
    public interface ITreeNodeHelper
    {
        //This method can be used to get a copy of a MeasureGroup or MeasureItem in the tree.
        //If a measureitem is copyed, the items in the pidcomment parameter is cleared in the copy.
        System.Windows.Forms.TreeNode GetTreeNodeCopy(int itemId, ObjectTypes objectType);

        /// <summary>
        /// Get collection of ITreeNodeItem from startnode with specific objecttype.
        /// </summary>
        List<ITreeNodeItem> GetTreeNodeChildsByType(ObjectTypes objectType, ITreeNodeItem startNode, string itemName);

        /// <summary>
        /// Get collection of ITreeNodeItem from startnode with specific objecttype.
        /// </summary>
        List<ITreeNodeItem> GetTreeNodeChildsByType(ObjectTypes objectType, ITreeNodeItem startNode);

        /// <summary>
        /// Get collection of ITreeNodeItem from startnode with specific objecttype.
        /// </summary>
        List<ITreeNodeItem> GetTreeNodeChildsByType(List<ObjectTypes> objectType, ITreeNodeItem startNode);

        /// <summary>
        /// Gets a list of TreeNodeItems with the specific DataItemId
        /// </summary>
        List<ITreeNodeItem> GetTreeNodeChildsById(int dataItemId, ObjectTypes objectType);

        /// <summary>
        /// This does the same as the single-type lookup by DataItemId, but matches any of the given
        /// object types.
        /// </summary>
        List<ITreeNodeItem> GetTreeNodeChildsById(int dataItemId, List<ObjectTypes> objectTypes);
    }
}
