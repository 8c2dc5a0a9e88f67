using prileno.vCCAPI;
using prileno.vCCAPI.TabPage;

namespace prileno.vCCAPI
{
    /// <summary>
    /// Interface for Hooking New TopicTypes in treeview
    /// </summary>
    public interface INewTreeNodeItem
    {
        /// <summary>
        /// Returns the id of the item that this item is based of.
        /// This value is only changed when a new item is copyed or moved.
        /// </summary>
        int TemplateItemID { get;set; }
        
        /// <summary>
        /// Returns the TemplateItemID using binary amd.s.l system.
        /// <returns>The id of the TemplateItem this item is based of.</returns>
        /// </summary>
        int ParameterTemplateID(TabPageTypes farmTabpageType);

        /// <summary>
        /// Returns the TemplateItemID using binary amd.s.l system.
        /// <returns>The id of the TemplateItem this item is based of.</returns>
        /// </summary>
        int ParameterTemplateID(ObjectTypes parameterObjectType);

        /// <summary>
        /// Returns the TemplateItemID using binary amd.s.l system.
        /// <returns>The id of the TemplateItem that was changed on this item is based of.</returns>
        /// </summary>
        int ParameterTemplateIDChanged(TabPageTypes farmTabpageType);

        /// <summary>
        /// Returns the TemplateItemID using binary amd.s.l system.
        /// <returns>The id of the TemplateItem that was changed on this item is based of.</returns>
        /// </summary>
        int ParameterTemplateIDChanged(ObjectTypes parameterObjectType);  
    }
}
