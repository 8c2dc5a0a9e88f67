using System;

using prileno.vCCAPI;
using prileno.vCCAPI.TabPage;

namespace prileno.vCCAPI
{
    /// <summary>
    /// Interface for calling shared node items for TreeNodeItem object in Treeview
    /// </summary>
    public interface ITreeNodeItem
    {
        /// <summary>
        /// The id for the TreeNodeItem. Unique over all TopicTypes.
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Parent item Id.
        /// </summary>
        int ParentId { get; }

        /// <summary>
        /// ObjectType for item.
        /// </summary>
        ObjectTypes ObjectType { get; }

        /// <summary>
        /// Name for item.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Description for item.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// ExtraTag for item. For example UI Version for CommandRule.
        /// </summary>
        string ExtraTag { get; }

        /// <summary>
        /// TemplateId for item.
        /// </summary>
        int TemplateId { get; }

        /// <summary>
        /// Changed to True if this item is locked by current user.
        /// </summary>
        bool LockedByCurrentUser { get; }

        /// <summary>
        /// Read Attribute value
        /// </summary>
        /// <param name="name">Attribute name</param>
        /// <returns>Attribute value, empty string if not exist</returns>
        object GetAttribute(string name);

        /// <summary>
        /// Access rights for current object
        /// </summary>
        TabPageSecurityTypes TabPageSecurityType { get; }

        /// <summary>
        /// Get or set external identifier
        /// </summary>
        string ExternalIdentifier { get; set; }
    }
}
